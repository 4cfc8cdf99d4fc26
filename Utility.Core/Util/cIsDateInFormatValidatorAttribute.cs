using System.ComponentModel.DataAnnotations;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// A date field's text must be a real date in Constants.DateFormat (GEN02). Blank passes; a
    /// field bound as DateTime is a date already.
    /// </summary>
    public class cIsDateInFormatValidatorAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (StringUtil.isBlank(cValidationUtil.toText(value)) || cValidationUtil.toDate(value) != null)
            {
                return ValidationResult.Success;
            }
            return cValidationUtil.fail(validationContext, "GEN02", validationContext.DisplayName, Constants.DateFormat.ToUpper());
        }
    }
}
