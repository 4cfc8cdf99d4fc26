/*
 * Holds the criteria and grid state for a permit lookup. The fields are account, TIN, fleet,
 * permit year, permit and application numbers, legal name, fleet expiration month, supplement
 * number, type and status, permit type and previous permit number. The numeric identifiers bind to
 * nullable int or short types, so an empty box gives null. Each field carries filter, length and
 * range attributes from Utility.Core.Util, plus a flag that shows the grid and a permit-type
 * option list.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Permit
{
    public class PermitWIPVM : BaseViewModel
    {
        /// <summary>
        /// Limited to a literal nine digits, at most 999,999,999, which fits in int.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// Unlike PermitVM's string TIN, this binds to int?, so leading zeros are lost; for example
        /// "012345678" becomes 12345678.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public int? Tin { get; set; }

        /// <summary>
        /// A short? holds up to 32767, and the range check uses the FleetNo type rather than the
        /// IfFleetNo type used in PermitVM.
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        public short? FleetNo { get; set; }

        /// <summary>
        /// Kept as a string even though it is digits-only and range-checked.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblPermitYear", ResourceType = typeof(AppResources))]
        public string PermitYear { get; set; }

        /// <summary>
        /// The alphanumeric filter and PermitNo length are the same ones used for
        /// PreviousPermitNbr.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [Display(Name = "lblPermitNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        public string permitNo { get; set; }

        /// <summary>
        /// A digits-only string, so leading zeros are kept.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.ApplicationNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.ApplicationNo)]
        [Display(Name = "lblAppNo", ResourceType = typeof(AppResources))]
        public string applicationNo { get; set; }

        [Display(Name = "lblCustomerName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string legalName { get; set; }

        /// <summary>
        /// Two digits at most, checked against the FleetExpirationMonth range.
        /// </summary>
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        public short? FleetExpMonth { get; set; }

        /// <summary>
        /// Three digits at most, so up to 999, which fits in short.
        /// </summary>
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        public short? SupplementNo { get; set; }

        /// <summary>
        /// FleetType, SupplementType and SupplementStatus are plain text with a 20-character limit
        /// and no character filter.
        /// </summary>
        [Display(Name = "lblFleetType", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string FleetType { get; set; }

        [Display(Name = "lblSupplementType", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string SupplementType { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string SupplementStatus { get; set; }
        /// <summary>
        /// Defaults to false, so the grid is hidden until this is set.
        /// </summary>
        public bool isDisplayWIPGrid { get; set; }

        /// <summary>
        /// Holds the selected permit type; PermitTypeList supplies the options and stays null until
        /// filled.
        /// </summary>
        [Display(Name = "lblPermitType", ResourceType = typeof(AppResources))]
        public string PermitType { get; set; }
        public List<SelectListItem> PermitTypeList { get; set; }

        [Display(Name = "lblPrevPmtNbr", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        public string PreviousPermitNbr { get; set; }
        /// <summary>
        /// Defaults to false when not posted.
        /// </summary>
        public bool VendorF { get; set; }
    }
}
