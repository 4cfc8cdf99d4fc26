using System.ComponentModel.DataAnnotations;
using System.Linq;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// The characters a field takes. The text box carries them (data-filter, data-valid-chars,
    /// data-invalid-chars) for a page script to read; on the server a value holding any other
    /// character fails (GEN04). Blank passes.
    /// </summary>
    public abstract class cBaseTextboxFilterAttribute : ValidationAttribute
    {
        public enum FilterType
        {
            Numbers,
            DecimalNumbers,
            SignedDecimalNumbers,
            AlphaNumeric,
            CustomValidCharacters
        }

        private const string Digits = "0123456789";
        private const string Letters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        public FilterType Filter { get; }

        /// <summary>The characters allowed: those of the filter type, or the custom ones given.</summary>
        public string ValidCharacters { get; }

        /// <summary>Characters refused even when ValidCharacters holds them; null for none.</summary>
        public string InvalidCharacters { get; }

        protected cBaseTextboxFilterAttribute(FilterType filterType, string customValidCharacters, string invalidCharacters)
        {
            Filter = filterType;
            InvalidCharacters = invalidCharacters;
            ValidCharacters = filterType switch
            {
                FilterType.Numbers => Digits,
                FilterType.DecimalNumbers => Digits + ".",
                FilterType.SignedDecimalNumbers => Digits + ".-",
                FilterType.AlphaNumeric => Letters + Digits,
                _ => customValidCharacters ?? string.Empty
            };
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            string text = cValidationUtil.toText(value);
            if (StringUtil.isBlank(text) || text.All(c => ValidCharacters.IndexOf(c) >= 0 && (InvalidCharacters == null || InvalidCharacters.IndexOf(c) < 0)))
            {
                return ValidationResult.Success;
            }
            return cValidationUtil.fail(validationContext, "GEN04", validationContext.DisplayName);
        }
    }
}
