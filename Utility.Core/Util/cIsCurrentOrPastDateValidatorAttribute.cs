using System;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Util
{
    /// <summary>
    /// A date field must not be later than today (GEN06). Blank passes, and so does text that is
    /// not a date: cIsDateInFormatValidator reports that.
    /// </summary>
    public class cIsCurrentOrPastDateValidatorAttribute : ValidationAttribute
    {
        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            DateTime? date = cValidationUtil.toDate(value);
            if (date == null || date.Value.Date <= DateTime.Today)
            {
                return ValidationResult.Success;
            }
            return cValidationUtil.fail(validationContext, "GEN06", validationContext.DisplayName);
        }
    }
}
