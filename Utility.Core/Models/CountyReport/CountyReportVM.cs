/*
 * Form model for county report requests. Each selectable field, such as starting year, quarter,
 * fuel type, electronic delivery type, reporting year and printer, is paired with a SelectListItem
 * list to fill its dropdown. Typed inputs carry the project's filter and length attributes. The
 * nested ShowHiddenDetails class holds one bool per report section. There is no constructor, so
 * every list, dictionary and the ShowHideFieldsDetails object stays null until a caller assigns
 * it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.CountyReport
{
    public class CountyReportVM : BaseViewModel
    {
        [Display(Name = nameof(AppResources.lblStartYear), ResourceType = typeof(AppResources))]
        public string StartingYear { get; set; }

        public List<SelectListItem> StartingYearList { get; set; }

        /// <summary>
        /// Limited to one numeric character, so a quarter is a single digit such as "3". EndingQtr
        /// has the same limits.
        /// </summary>
        [Display(Name = nameof(AppResources.lblStartQuarter), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(1)]
        public string StartingQtr { get; set; }

        public List<SelectListItem> StartingQtrList { get; set; }

        [Display(Name = nameof(AppResources.lblEndYear), ResourceType = typeof(AppResources))]
        public string EndingYear { get; set; }

        public List<SelectListItem> EndingYearList { get; set; }

        [Display(Name = nameof(AppResources.lblEndQuarter), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(1)]
        public string EndingQtr { get; set; }

        public List<SelectListItem> EndingQtrList { get; set; }

        /// <summary>
        /// Signed decimal filter with a five-character limit, so a value like "-12.5" uses the full
        /// length.
        /// </summary>
        [Display(Name = nameof(AppResources.hdrMPG), ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cTextBoxMaxlength(5)]
        public string MPG { get; set; }

        [Display(Name = nameof(AppResources.lblFuelType), ResourceType = typeof(AppResources))]
        public string FuelType { get; set; }

        public List<SelectListItem> FuelTypeList { get; set; }

        [Display(Name = nameof(AppResources.lblElectronicDeliveryType), ResourceType = typeof(AppResources))]
        public string ElecDelType { get; set; }

        public List<SelectListItem> ElecDelTypeList { get; set; }
        
        [Display(Name = nameof(AppResources.lblReportingYear), ResourceType = typeof(AppResources))]
        public string ReportingYear { get; set; }

        public List<SelectListItem> ReportingYearList { get; set; }

        /// <summary>
        /// Null until assigned, because no constructor creates it; views reading its flags need it
        /// set first.
        /// </summary>
        public ShowHiddenDetails ShowHideFieldsDetails { get; set; }

        public bool high { get; set; }

        public bool low { get; set; }

        public bool medium { get; set; }

        /// <summary>
        /// Uses the fleet expiration year length and range types rather than a limit of its own.
        /// </summary>
        [Display(Name = nameof(AppResources.lblReturnYear), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string ReturnYear { get; set; }

        /// <summary>
        /// JurList maps string keys to bools and JurNameList maps string keys to ints; both stay
        /// null until assigned.
        /// </summary>
        public Dictionary<string, bool> JurList { get; set; }

        public Dictionary<string, int> JurNameList { get; set; }

        public bool AllCounties { get; set; }

        public string Printer { get; set; }

        public List<SelectListItem> PrinterList { get; set; }

        /// <summary>
        /// Every flag defaults to false, so a new instance shows none of the report sections.
        /// </summary>
        public class ShowHiddenDetails
        {
            public bool HighLowMPGReport { get; set; }

            public bool ConsistentMPGReport { get; set; }

            public bool AnnualMasterFileSummary { get; set; }

            public bool AverageMPGReport { get; set; }
            public bool CountyGallons { get; set; }

            public bool AuditStratificationReport { get; set; }

            public bool AccountDistanceReport { get; set; }
        }
    }
}
