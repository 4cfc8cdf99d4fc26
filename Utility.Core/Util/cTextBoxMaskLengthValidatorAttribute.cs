using System.ComponentModel.DataAnnotations;
using System.Reflection;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// A value of a field with a cTextBoxMask must fill the whole mask: a shorter or longer one
    /// fails (GEN07, naming the mask's format). Blank passes.
    /// </summary>
    public class cTextBoxMaskLengthValidatorAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            string text = cValidationUtil.toText(value);
            cTextBoxMaskAttribute mask = validationContext.MemberName == null ? null
                : validationContext.ObjectType.GetProperty(validationContext.MemberName)?.GetCustomAttribute<cTextBoxMaskAttribute>();
            if (StringUtil.isBlank(text) || mask == null || text.Length == mask.Mask.Length)
            {
                return ValidationResult.Success;
            }
            return cValidationUtil.fail(validationContext, "GEN07", validationContext.DisplayName, mask.Format);
        }
    }
}
