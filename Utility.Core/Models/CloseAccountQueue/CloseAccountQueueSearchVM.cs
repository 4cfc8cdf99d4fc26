/*
 * Model for a close-account queue search form, holding filters for account number, from/to dates,
 * queue status and fleet number, each with the project's length, filter, mask and range
 * attributes. The status choices live in the public field queueStatusList. The QueueStatusList
 * property reads and writes that same field, and it starts as an empty list, so the dropdown has
 * something to bind to before any statuses are loaded.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.CloseAccountQueue
{
    public class CloseAccountQueueSearchVM : BaseViewModel
    {
        [Display(Name = nameof(AppResources.lblAccountNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }

        /// <summary>
        /// Only the from date carries the current-or-past date validator; ToDate has the same
        /// format, mask and range checks but no such check.
        /// </summary>
        [Display(Name = nameof(AppResources.lblFromDate), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cIsCurrentOrPastDateValidator]
        public string FrmDate { get; set; }

        [Display(Name = nameof(AppResources.lblToDate), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string ToDate { get; set; }


        [Display(Name = nameof(AppResources.lblQueueStatus), ResourceType = typeof(AppResources))]
        public string QueueStatus { get; set; }

        /// <summary>
        /// Getter and setter go straight to the public field queueStatusList, so assigning through
        /// either name replaces the one shared list.
        /// </summary>
        public List<SelectListItem> QueueStatusList { get { return queueStatusList; } set { queueStatusList = value; } }


        public bool isDisplayCustGrid { get; set; }

        [Display(Name = nameof(AppResources.lblFleetNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { get; set; }


        /// <summary>
        /// Starts as an empty list rather than null, so a form built with the parameterless
        /// constructor can still render the status dropdown.
        /// </summary>
        public List<SelectListItem> queueStatusList = new List<SelectListItem>();

        public CloseAccountQueueSearchVM() { }
    }
}
