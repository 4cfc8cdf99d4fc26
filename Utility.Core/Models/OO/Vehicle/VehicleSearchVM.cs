/*
 * Carries the criteria of a vehicle search: account, TIN and USDOT numbers, names, VIN, plate and
 * unit numbers. It also holds an all-vehicles checkbox and a flag for showing the result grid.
 * Validation is declarative only: Display labels come from AppResources, and custom attributes
 * pick filter, length and range rules by enum value. The class has no methods.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Serilog;
using Utility.Standard.Dto.OO;
using Utility.Standard.Resources;
using Microsoft.Extensions.Primitives;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Util;
using Utility.Core.Util;


namespace Utility.Core.Models.OO.Vehicle
{
    public class VehicleSearchVM : OOBaseViewModel
    {

        /// <summary>
        /// The three numeric identifiers each get Numbers filtering, a length type and a range type
        /// of the same name; the matching fields in VehicleSelectionVM have no range type.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public string UsdotNo { get; set; }
        /// <summary>
        /// The label uses the customer-name resource, but the field binds as LegalName and uses the
        /// LegalName length type.
        /// </summary>
        [Display(Name = "lblCustomerName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string LegalName { get; set; }
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DbaName { get; set; }
        [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        public string Vin { get; set; }
        /// <summary>
        /// Plate and unit rules match VehicleDetailsVM: the plate allows ASCII letters, digits and
        /// the hyphen, and the unit adds @, # and space.
        /// </summary>
        [Display(Name = "lblPlateNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        public string PlateNo { get; set; }
        [Display(Name = "lblUnitNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789@# -")]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
        public string UnitNo { get; set; }
        /// <summary>
        /// A bool binds to false when the form sends no value for it.
        /// </summary>
        [Display(Name = "lblchkForAllVeh", ResourceType = typeof(AppResources))]
        public bool AllVehicles { get; set; }
        public bool isDisplayGrid { get; set; }
    }
}
