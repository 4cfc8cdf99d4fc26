using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Customer
{
    /// <summary>
    /// Criteria of the customer search page. Its grid script posts Can, ParentRin and LegalName as the
    /// search's AccountNo, ParentRin and CustomerName through hidden fields.
    /// </summary>
    public class CustomerSearchVM : BaseViewModel
    {
        [Display(Name = "lblParentRin", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ParentRin { get; set; }

        [Display(Name = "lblNscNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(15)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.AlphaNumeric)]
        public string NscNumber { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string LegalName { get; set; }

        [Display(Name = "lblExemptionCode", ResourceType = typeof(AppResources))]
        public bool ChkExempCode { get; set; }

        /// <summary>The customer account number.</summary>
        public string Can { get; set; }

        public bool IsDisplayGrid { get; set; }
    }
}
