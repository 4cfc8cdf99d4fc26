/*
 * View models for entering a permit. PermitVM holds the account identifiers, an IRP license year
 * and supplement, an IFTA decal count, permit dates kept as strings, comments, and values that
 * round-trip between the form and the server. VehicleDataVM describes one vehicle, with its VIN,
 * make, unit number, model year and option list. PermitVM holds one of them alone and a list of
 * them, and both start null.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.Permit
{
    public class PermitVM : BaseViewModel
    {
        /// <summary>
        /// FleetNo is preset to "1" only when the constant equals "Y" exactly, since the comparison
        /// is case-sensitive. Model binding runs this constructor before it assigns posted values,
        /// so a posted FleetNo still replaces the preset.
        /// </summary>
        public PermitVM()
        {
            if (Utility.Standard.Util.Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }

        /// <summary>
        /// Nullable, so an empty account box binds to null.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }


        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public String CustomerName { get; set; }

        /// <summary>
        /// TIN, USDOTNo and FleetNo are strings with a digits-only filter, so leading zeros typed
        /// by the user are kept rather than dropped as they would be in a numeric type.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public String TIN { get; set; }


        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public String USDOTNo { get; set; }

        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public String FleetNo { get; set; }

        /// <summary>
        /// Uses a literal 55-character limit instead of a MaxLengthType value.
        /// </summary>
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public String DBA { get; set; }

        //FOR IRP - License/Registration Year

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        public Int16? LicenseYear { get; set; }

        /// <summary>
        /// A string limited to three digits, so it holds at most "999".
        /// </summary>
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public String SupplementNo { get; set; }
        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public String SupplementDesc { get; set; }
        /// <summary>
        /// A date field stored as text: the mask and validators check the format, but callers must
        /// parse the string themselves to get a date.
        /// </summary>
        [Display(Name = "lblSupplementEffDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public String SupplementEffDate { get; set; }


        /// <summary>
        /// Four digits at most, so up to 9999 decals, held as a string.
        /// </summary>
        [Display(Name = "lblNoofIFTADecal", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        public String NoOfIFTADecal { get; set; }

        /// <summary>
        /// Defaults to false when the checkbox is not posted.
        /// </summary>
        [Display(Name = "lblThirtyDaysTemp", ResourceType = typeof(AppResources))]
        public Boolean ThirtyDaysTemp { get; set; }

        /// <summary>
        /// PermitEffDate and PermitExpDate use the same string-date validation as
        /// SupplementEffDate, and nothing here checks that one comes before the other.
        /// </summary>
        [Display(Name = "lblEffectiveDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public String PermitEffDate { get; set; }
        [Display(Name = "lblExpirationDate", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public String PermitExpDate { get; set; }

        // vin Override
        public String VINOverrideF { get; set; }
        public String hfVINValidated { get; set; } // used to have the VIN results from the VIN validation call
        public String hfirpVIN { get; set; }//used to validate if there was a VIN change on vehicle level or permit level
        public String hfIsIRPVINChange { get; set; }//used for IRPVaid in next entry after updating of VIN on vehicle level

        /// <summary>
        /// One vehicle entry alongside the full VehicleDataVMList, and neither is created by the
        /// constructor.
        /// </summary>
        public VehicleDataVM VehicleData { get; set; }
        public List<VehicleDataVM> VehicleDataVMList { get; set; }

        /// <summary>
        /// Free-text comment limited by the CommentTxt length type; commentsVM1 carries a separate
        /// CommentsVM.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CommentTxt)]
        public String Comment { get; set; }

        public CommentsVM commentsVM1 { get; set; }

        public String sender_button { get; set; } // used to track if control was on the remove vehicle button or not
        /// <summary>
        /// ErrorMessage, ConfirmText and JavascriptCode are strings sent back to the view.
        /// removeIndex holds a position as text, so it must be parsed before it is used to index
        /// VehicleDataVMList.
        /// </summary>
        public String ErrorMessage { get; set; }
        public String removeIndex { get; set; }
        public String ConfirmText { get; set; }
        public String JavascriptCode { get; set; }
        public IFTASupplementVM iftasupplementVM { get; set; }
    }

    /// <summary>
    /// A plain class without the BaseViewModel base that PermitVM uses.
    /// </summary>
    public class VehicleDataVM
    {
        /// <summary>
        /// The valid-character list allows only ASCII letters and digits, so spaces, hyphens and
        /// other punctuation are filtered out.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789")]
        public string VIN { get; set; }

        /// <summary>
        /// Make holds the selected code, MakeDescription its text, and MakeList the options, which
        /// stay null until filled.
        /// </summary>
        [Display(Name = "lblMake", ResourceType = typeof(AppResources))]
        public string Make { get; set; }

        public string MakeDescription { get; set; }

        /// <summary>
        /// Allows letters and digits plus @, #, space and hyphen.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
        [Display(Name = "lblUnitNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789@# -")]
        public string UnitNo { get; set; }

        /// <summary>
        /// Shares the FleetExpirationYear length limit but is checked against the VehModelYear
        /// range, and it is kept as a string.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.VehModelYear)]

        [Display(Name = "lblYear", ResourceType = typeof(AppResources))]
        public string ModelYear { get; set; }

        public string VinOverrideF { get; set; }                    // VinOverride Flag
        public string PermitNo { get; set; }     // appNbr

        // data needed to create List of SelectedListItems
        public List<SelectListItem> MakeList { get; set; }

    }
}
