/*
 * Form model for credential assignment screens, split into regions named E10, E12 and E13 plus a
 * region of custom, supplement and admin fields. Only the E10 inputs carry display names, length
 * limits and character filters; the E12 and E13 fields are plain strings with no attributes. The
 * later region mixes length-limited inputs, dropdown data, a nested SupplementVM and many plain
 * string fields. The constructor sets four panel flags and btnCorrectInventory to false, and every
 * other bool also starts false by default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.CredentialAssignment
{
    public class CredentialAssignmentVM : BaseViewModel
    {
        /// <summary>
        /// Sets these five flags on every new instance, including one created during model binding;
        /// redirectionToMainMenu, chkNewPlateInd and ChkOverrideFromLcs are not listed and keep the
        /// bool default of false.
        /// </summary>
        public CredentialAssignmentVM()
        {
            pnlLCSEnqPlateDetailsE10            = false;
            PnlLCSEnqVehDetailsE10              = false;
            pnlLCSEnqPlateDetailsE12            = false;
            pnlLCSEnqVehDetailsE13              = false;
            btnCorrectInventory                 = false;
        }

        #region E10
        /// <summary>
        /// The filter is given ASCII letters, digits and hyphen, so "AB-123" uses only listed
        /// characters and "AB 123" does not. VehPlateE10 uses the same set.
        /// </summary>
        [Display(Name = nameof(AppResources.lblPlateNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-", null)]
        public string PlateE10 { get; set; }

        public string PlateStatusE10 { get; set; }

        /// <summary>
        /// Capped at nine numeric characters; VehRINE10 has the same limits.
        /// </summary>
        [Display(Name = nameof(AppResources.lblParentRin), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string RINE10 { get; set; }

        /// <summary>
        /// Capped at fifteen characters with the numbers filter; VehSystemVinE10 repeats these
        /// limits.
        /// </summary>
        [Display(Name = nameof(AppResources.lblSystemVin), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(15)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string SystemVinE10 { get; set; }

        [Display(Name = nameof(AppResources.lblPermitNo), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        public string PermitNoE10 { get; set; }

        public string VersionNoE10 { get; set; }

        public string StickerNoE10 { get; set; }

        public string StickerIssueDateE10 { get; set; }

        public string StickerExpDateE10 { get; set; }

        public string RGWE10 { get; set; }

        /// <summary>
        /// This character set has a slash where the plate fields allow a hyphen.
        /// </summary>
        [Display(Name = nameof(AppResources.lblVin), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789/", null)]
        public string VinE10 { get; set; }

        [Display(Name = nameof(AppResources.lblPlateNo), ResourceType = typeof(AppResources))] 
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-", null)]
        public string VehPlateE10 { get; set; }

        [Display(Name = nameof(AppResources.lblParentRin), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string VehRINE10 { get; set; }

        [Display(Name = nameof(AppResources.lblSystemVin), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(15)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string VehSystemVinE10 { get; set; }

        public string EmissionNoE10 { get; set; }

        public string EmissionDateE10 { get; set; }

        /// <summary>
        /// The value is a string limited to two digits and ranged 1 to 10, so "10" fits exactly and
        /// "11" is outside the range.
        /// </summary>
        [Display(Name = nameof(AppResources.lblAxles), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(1,10)]
        public string AxlesE10 { get; set; }

        public string UnladenWgtE10 { get; set; }

        public string StatusE10 { get; set; }
        #endregion

        #region E12
        /// <summary>
        /// From here through E13, fields have no display names or validation attributes.
        /// </summary>
        public string PlateE12 { get; set; }

        public string PlateStatusE12 { get; set; }

        public string RINE12 { get; set; }

        public string SystemVinE12 { get; set; }

        public string PermitNoE12 { get; set; }


        public string VersionNoE12 { get; set; }

        public string StickerNoE12 { get; set; }

        public string StickerIssueDateE12 { get; set; }

        public string StickerExpDateE12 { get; set; }

        public string NewPlateRequiredE12 { get; set; }
        public string OldStickerExpiryDate { get; set; }

        #endregion

        #region E13
        /// <summary>
        /// These fields match the vehicle fields of E10 by name but carry none of their limits.
        /// </summary>
        public string VinE13 { get; set; }

        public string VehPlateE13 { get; set; }

        public string VehRINE13 { get; set; }

        public string VehSystemVinE13 { get; set; }

        public string EmissionNoE13 { get; set; }

        public string EmissionDateE13 { get; set; }

        public string AxlesE13 { get; set; }

        public string UnladenWgtE13 { get; set; }

        public string StatusE13 { get; set; }

        #endregion

        #region Custom, Supplement and Admin Properties
        [cTextBoxMaxlength(8)]
        public string AccountNo { get; set; }
        
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        public string FleetNo { get; set; }

        [cTextBoxMaxlength(50)]
        public string LegalName { get; set; }

        [cTextBoxMaxlength(2)]
        public string FlExpMn { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        public string FlExpYr { get; set; }

        [cTextBoxMaxlength(8)]
        public string SuppNo { get; set; }

        [cTextBoxMaxlength(30)]
        public string SuppDesc { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        public string InvoiceDate { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.InvoiceNo)]
        public string InvoiceNo { get; set; }

        [cTextBoxMaxlength(30)]
        public string SuppStatus { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        public string SuppEffDate { get; set; }

        /// <summary>
        /// An int with an eight-character limit; it is 0 when never set. NoOfVehicle and
        /// totalNoOfVehicle below are separate string fields.
        /// </summary>
        [cTextBoxMaxlength(8)]
        public int NoOfVeh { get; set; }

        [cTextBoxMaxlength(8)]
        public int TotalVeh { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        public string PaymentDate { get; set; }

        public string UnitNo { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        public string Vin { get; set; }

        [cTextBoxMaxlength(15)]
        public string SystemVin { get; set; }

        public string WeightGroupNo { get; set; }

        /// <summary>
        /// Nothing in this class keeps ChkOverrideFromLcs and the string OverrideFromLcs in step;
        /// chkNewPlateInd and NewPlateInd are paired the same way.
        /// </summary>
        public bool ChkOverrideFromLcs { get; set; }

        public string OverrideFromLcs { get; set; }

        [cTextBoxMaxlength(20)]
        public string SSCNo { get; set; }

        [cTextBoxMaxlength(20)]
        public string VicnNo { get; set; }

        public bool chkNewPlateInd { get; set; }

        public string NewPlateInd { get; set; }

        /// <summary>
        /// Nullable, so an empty entry leaves it null rather than holding a default date.
        /// </summary>
        [Display(Name = nameof(AppResources.lblSSCDate), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        public DateTime? SSCDate { get; set; }

        [cTextBoxMaxlength(20)]
        public string PMCVI { get; set; }

        [cTextBoxMaxlength(20)]
        public string SecurityCd { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        public string PlateNo { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PermitNo)]
        public string PermitNo { get; set; }

        [cTextBoxMaxlength(8)]
        public string StickerNo { get; set; }

        [cTextBoxMaxlength(8)]
        public string MV1 { get; set; }

        [cTextBoxMaxlength(8)]
        public string MV2 { get; set; }

        //DropDown objects
        public string selectEDC { get; set; }
        /// <summary>
        /// selectEDC holds the chosen value; the EDC list is null until assigned.
        /// </summary>
        public List<SelectListItem> EDC { get; set; }

        //Supplement VM
        [cTextBoxMaxlength(60)]
        public string Email { get; set; }
        /// <summary>
        /// Null until assigned; no constructor creates it.
        /// </summary>
        public SupplementVM supplementVM { get; set; }

        public string FleetType { get; set; }
        public string USDOT { get; set; }
        public string DbaName { get; set; }
        public string NEW_PLATE_F { get; set; }
        /// <summary>
        /// An int, so it reads 0 until set.
        /// </summary>
        public int hfvehCountForprintingPopUp { get; set; }
        public string totalNoOfVehicle { get; set; }

        public string hfRegId { get; set; }
        public string NoOfVehicle { get; set; }
        public string hfVehStatus { get; set; }
        public string hfplateNo { get; set; }

        public string hfRegPlateNo { get; set; }

        public string hfRegNewPlateF { get; set; }

        public string hfRegStickerNo { get; set; }

        public string hfRegPermitNo { get; set; }

        public string IsForLcs { get; set; }
        public string hfValTagEndDate { get; set; }
        /// <summary>
        /// Six plain string fields with no limits or conversion here.
        /// </summary>
        public string LAST_VEH_TYPE { get; set; }
        public string LAST_PLATE_NBR { get; set; }
        public string LAST_PERMIT_NBR { get; set; }
        public string LAST_STICKER_NBR { get; set; }
        public string LAST_MV1_NBR { get; set; }
        public string LAST_MV2_NBR { get; set; }

        public string fleetEmailId { get; set; }
        public string suppDtoRprntComment { get; set; }
        public string suppDtoElecDeliveryType { get; set; }
        public string isFirstVehicle { get; set; }

        //Properties added for LCS
        public bool PnlLCSEnqVehDetailsE10 { get; set; }
        /// <summary>
        /// These three panel flags and btnCorrectInventory are the ones the constructor sets to
        /// false.
        /// </summary>
        public bool pnlLCSEnqPlateDetailsE10 { get; set; }
        public bool pnlLCSEnqVehDetailsE13 { get; set; }
        public bool pnlLCSEnqPlateDetailsE12 { get; set; }
        public bool btnCorrectInventory { get; set; }
        /// <summary>
        /// Not set in the constructor, but it still starts false as a bool default.
        /// </summary>
        public bool redirectionToMainMenu { get; set; }
        #endregion
    }
}
