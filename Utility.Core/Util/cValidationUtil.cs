using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// What the c* validation attributes share: the value as the user typed it, and the failure
    /// message from the message catalogue.
    /// </summary>
    internal static class cValidationUtil
    {
        /// <summary>The value as text: dates in Constants.DateFormat, numbers in invariant form, null as null.</summary>
        internal static string toText(object value)
        {
            return value is DateTime date ? date.ToString(Constants.DateFormat, CultureInfo.InvariantCulture)
                                          : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The value as a date: a DateTime as it is, text only when it is exactly in Constants.DateFormat.</summary>
        internal static DateTime? toDate(object value)
        {
            if (value is DateTime date) return date;
            return DateTime.TryParseExact(Convert.ToString(value, CultureInfo.InvariantCulture), Constants.DateFormat,
                                          CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsed) ? parsed : null;
        }

        /// <summary>A failure carrying the catalogue message of the code, for the member being validated.</summary>
        internal static ValidationResult fail(ValidationContext validationContext, string code, params string[] args)
        {
            string message = Constants.UtilSettings.ApplicationMessages(code, args).getMessage();
            return validationContext.MemberName == null ? new ValidationResult(message)
                                                        : new ValidationResult(message, new[] { validationContext.MemberName });
        }
    }
}
