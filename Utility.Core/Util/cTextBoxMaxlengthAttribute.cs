/*
 * Checks that a field's text is no longer than a fixed limit, given either as a number or as a
 * MaxLengthType that a switch maps to a shared length. The check turns the value into text with
 * cValidationUtil.toText and builds any failure with cValidationUtil.fail.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// The most characters a field takes. The text box carries it as maxlength; on the server a
    /// longer value fails (GEN03). Blank passes.
    /// </summary>
    public class cTextBoxMaxlengthAttribute : ValidationAttribute
    {
        /// <summary>Fields whose length is shared by every screen.</summary>
        public enum MaxLengthType
        {
            AccountNo, ApplicationNo, CommentTxt, Date, DbaName, FleetExpirationYear, FleetNo, InvoiceNo,
            LegalName, PermitNo, PlateNo, TIN, UnitNo, UsdotNo, VIN
        }

        public int Length { get; }

        public cTextBoxMaxlengthAttribute(int length)
        {
            Length = length;
        }

        public cTextBoxMaxlengthAttribute(MaxLengthType maxLengthType) : this(getLength(maxLengthType))
        {
        }

        /// <summary>
        /// Date takes its limit from the length of Constants.DateFormat, so changing that format
        /// moves the limit. Any member without a case, CommentTxt or one added later, falls through
        /// to 512.
        /// </summary>
        private static int getLength(MaxLengthType maxLengthType) => maxLengthType switch
        {
            MaxLengthType.FleetNo => 3,
            MaxLengthType.FleetExpirationYear => 4,
            MaxLengthType.PlateNo => 7,
            MaxLengthType.PermitNo or MaxLengthType.UsdotNo => 8,
            MaxLengthType.AccountNo or MaxLengthType.ApplicationNo or MaxLengthType.TIN => 9,
            MaxLengthType.Date => Constants.DateFormat.Length,
            MaxLengthType.InvoiceNo or MaxLengthType.UnitNo => 10,
            MaxLengthType.VIN => 17,
            MaxLengthType.LegalName or MaxLengthType.DbaName => 55,
            _ => 512 // CommentTxt
        };

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            string text = cValidationUtil.toText(value);
            // With PlateNo's limit of 7, "ABC1234" passes and "ABC12345" fails.
            if (StringUtil.isBlank(text) || text.Length <= Length)
            {
                return ValidationResult.Success;
            }
            // The message arguments are the display name and the limit as text, such as "7".
            return cValidationUtil.fail(validationContext, "GEN03", validationContext.DisplayName, Length.ToString());
        }
    }
}
