using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// The bounds of a field. Numbers outside them fail (GEN1225); for RangeType.Date a date outside
    /// 1 January of the settings' MinYear to 31 December of MaxYear fails (GEN05), as in
    /// AppUtil.ValidateDate. Blank passes, and so does a value that is not a number or a date:
    /// the filter and date-format rules report those.
    /// </summary>
    public class cRangeAttribute : ValidationAttribute
    {
        public enum RangeType
        {
            AccountNo, ApplicationNo, TIN, UsdotNo, FleetNo, IfFleetNo, SupplementNo, FleetExpirationMonth,
            FleetExpirationYear, VehModelYear, Date
        }

        private readonly RangeType? rangeType;
        private readonly int minimum;
        private readonly int maximum;

        public cRangeAttribute(int minimum, int maximum)
        {
            this.minimum = minimum;
            this.maximum = maximum;
        }

        public cRangeAttribute(RangeType rangeType)
        {
            this.rangeType = rangeType;
        }

        /// <summary>The lowest value allowed, as the user types it.</summary>
        public string Minimum => getBounds().minimum;

        /// <summary>The highest value allowed, as the user types it.</summary>
        public string Maximum => getBounds().maximum;

        /// <summary>Registration years and dates follow the settings' MinYear and MaxYear (AppUtil.ValidateYear, ValidateDate).</summary>
        private (string minimum, string maximum) getBounds() => rangeType switch
        {
            null => (minimum.ToString(), maximum.ToString()),
            RangeType.AccountNo or RangeType.ApplicationNo or RangeType.TIN => ("1", "999999999"),
            RangeType.UsdotNo => ("1", "99999999"),
            RangeType.FleetNo or RangeType.IfFleetNo => ("1", "999"),
            RangeType.SupplementNo => ("0", "999"),
            RangeType.FleetExpirationMonth => ("1", "12"),
            RangeType.VehModelYear => ("1900", "2100"),
            RangeType.FleetExpirationYear => (Constants.UtilSettings.MinYear, Constants.UtilSettings.MaxYear),
            _ => (StringUtil.DateToString(new DateTime(StringUtil.ConvertToInt(Constants.UtilSettings.MinYear), 1, 1)),
                  StringUtil.DateToString(new DateTime(StringUtil.ConvertToInt(Constants.UtilSettings.MaxYear), 12, 31)))
        };

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            string text = cValidationUtil.toText(value);
            if (StringUtil.isBlank(text))
            {
                return ValidationResult.Success;
            }
            var (low, high) = getBounds();
            if (rangeType == RangeType.Date)
            {
                DateTime? date = cValidationUtil.toDate(value);
                return date == null || (date.Value.Date >= cValidationUtil.toDate(low) && date.Value.Date <= cValidationUtil.toDate(high)) ? ValidationResult.Success
                    : cValidationUtil.fail(validationContext, "GEN05", validationContext.DisplayName, low, high);
            }
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal number)
                || (number >= decimal.Parse(low, CultureInfo.InvariantCulture) && number <= decimal.Parse(high, CultureInfo.InvariantCulture)))
            {
                return ValidationResult.Success;
            }
            return cValidationUtil.fail(validationContext, "GEN1225", validationContext.DisplayName, low, high);
        }
    }
}
