/*
 * Carries the criteria of a transaction search form, a dropdown list for the permit type, and
 * flags used by the result view. Each input is a string, and the custom attributes tie it to a
 * filter, range, length, mask or date-format rule by enum value. Display takes each label from the
 * AppResources entry named in Name. The class has no methods, so all checking is declared through
 * these attributes.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Serilog;
using Utility.Standard.Dto.OO;
using Utility.Standard.Resources;
using Microsoft.Extensions.Primitives;
using Utility.Core.Util;
using System.ComponentModel.DataAnnotations;


namespace Utility.Core.Models.OO.Transaction
{
    public class TransactionSearchVM : OOBaseViewModel
    {
        /// <summary>
        /// Accepts numbers only and is checked against the AccountNo range and length types; the
        /// value stays a string and is not converted in this class.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string AccountNo { get; set; }


        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string LegalName { get; set; }


        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DBAname { get; set; }


        [Display(Name = "lblPermitVCENo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        public string PermitVCENo { get; set; }


        /// <summary>
        /// The year takes its range and length rules from the FleetExpirationYear types, with a
        /// Numbers filter.
        /// </summary>
        [Display(Name = "lblPermitYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
         [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        public string PermitYear { get; set; }
        /// <summary>
        /// Dropdown choices for PermitVCEType; a form post sends back only the selected value, so
        /// this list must be filled again before the view is shown a second time.
        /// </summary>
        public List<SelectListItem> PermitVCETypeList { get; set; }
        [Display(Name = "lblPermitVWAType", ResourceType = typeof(AppResources))]
        public string PermitVCEType { get; set; }
        public string PermitVCETypeDesc { get; set; }

        /// <summary>
        /// The From and To dates carry the same five rules: length, Date mask, mask-length check,
        /// format check and Date range. Nothing in this class compares From with To, so an inverted
        /// pair passes these attributes.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [Display(Name = "lblPermitEndDateFrom", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string ExpiryFromDate { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [Display(Name = "lblPermitEndDateTo", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string ExpiryToDate { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.ApplicationNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.ApplicationNo)]
        [Display(Name = "lblAppNo", ResourceType = typeof(AppResources))]
        public string ApplicationNo { get; set; }
        /// <summary>
        /// Flags without validation attributes; each binds as an ordinary boolean, so it is false
        /// when the form sends no value for it.
        /// </summary>
        public bool isDisplayGrid { get; set; }
        public bool  DateChange{get;set;}
        public bool LoadDimensionChange { get; set; }
        public bool RouteChange { get; set; }
    }
}
