/*
 * A view model for finding and cancelling payments. It holds the search criteria a form posts:
 * cart, account, invoice and payment numbers, legal and operating names, an invoice date range and
 * selected payment types. It also carries dropdown option lists and flags that control the grid
 * and dialog. The attributes from Utility.Core.Util attach textbox filtering, length limits, masks
 * and range checks to each input.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Payment
{
    public class CancelPaymentModel : BaseViewModel
    {
        /// <summary>
        /// Nullable, so an empty box binds to null and not 0. The nine-character digits-only limit
        /// keeps typed values at or below 999,999,999, which is within int range.
        /// </summary>
        [Display(Name = "Cart Id")]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public int? cartId { get; set; }
        /// <summary>
        /// AccountNo and invoiceNbr are nullable for the same reason as cartId, and their length
        /// limits come from named MaxLengthType values, not literals.
        /// </summary>
        [Display(Name = "Account No.")]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }
        [Display(Name = "Invoice No.")]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.InvoiceNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? invoiceNbr { get; set; }
        /// <summary>
        /// Kept as a string with a 20-character limit and no digit filter, so letters and
        /// punctuation are accepted here, unlike the other number fields.
        /// </summary>
        [Display(Name = "Payment No.")]
        [cTextBoxMaxlength(20)]
        public string PaymentNo { get; set; }
        [Display(Name = "Legal Name")]
        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string legalName { get; set; }
        [Display(Name = "Operating As")]
        [cTextBoxMaxlength(Utility.Core.Util.cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string dbaName { get; set; }

        /// <summary>
        /// This and invDateTo form an optional range. Each is masked, length-checked,
        /// format-checked and range-checked on its own, and nothing here compares the two dates.
        /// </summary>
        [Display(ResourceType = typeof(AppResources), Name = "lblPaymentFromDate")]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? invDateFrom { get; set; }
        [Display(ResourceType = typeof(AppResources), Name = "lblPaymentToDate")]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public DateTime? invDateTo { get; set; }
        /// <summary>
        /// Holds the chosen value or values as one string, while payTypesddl supplies the options;
        /// the list stays null until something fills it.
        /// </summary>
        public String payTypesSelected { get; set; }
        public List<SelectListItem> payTypesddl { get; set; }
        public bool isGridDisplay { get; set; }

        [cTextBoxMaxlength(20)]
        public String FirstName { get; set; }
        [cTextBoxMaxlength(25)]
        public String LastName { get; set; }
        public bool IsDisplayDialogue { get; set; }
        /// <summary>
        /// Unlike cartId this is a non-nullable int, so a missing posted value binds to 0.
        /// </summary>
        public int hfCartId { get; set; }
        public bool isCancelPayment { get; set; }

        /// <summary>
        /// A second selection and option-list pair, separate from payTypesSelected and payTypesddl.
        /// </summary>
        public string payTypesCADSelected { get; set; }
        public List<SelectListItem> payTypesCADddl { get; set; }

    }
}
