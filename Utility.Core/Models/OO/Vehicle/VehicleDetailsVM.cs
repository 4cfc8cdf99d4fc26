/*
 * Holds a vehicle's editable details with their validation attributes and dropdown lists, and
 * converts them into a McsPermitVehDto. It also carries session data across a vehicle popup.
 * setDataToDataForVehicleFunction packs a permit-transaction flag plus the account number, IRP
 * function and VIN from a SessionContext into the DataForVehicleFunction string.
 * setDataFromDataForVehicleFunction later splits that string back into a new SessionContext and
 * restores the flag, so the two methods must agree on the "##" separator and the field order.
 * AccountNo, read by getMcsPermitVehDto, is not declared here and comes from AccountSectionBase.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Dto.OO;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.OO.Vehicle
{
    public class VehicleDetailsVM : AccountSectionBase

    {
        /// <summary>
        /// VinSearch has the same label, filter and length as Vin but is a separate property, so a
        /// search entry and the vehicle's VIN bind independently.
        /// </summary>
        [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]

        public string VinSearch { get; set; }

        [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.AlphaNumeric)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        public string Vin { get; set; }

        /// <summary>
        /// Only ASCII letters, digits and the hyphen are listed as valid characters; UnitNo below
        /// also allows @, # and space.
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
        /// Year is held as a string and copied unchanged into ModelCcYy; the VehModelYear range
        /// type applies to it.
        /// </summary>
        [Display(Name = "lblYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.VehModelYear)]
        public string Year { get; set; }
        [Display(Name = "lblMake", ResourceType = typeof(AppResources))]
        public string Make { get; set; }
        [Display(Name = "lblJur", ResourceType = typeof(AppResources))]
        public string Jurisdiction { get; set; }
        [Display(Name = "VehicleType", ResourceType = typeof(AppResources))]
        public string VehicleType { get; set; }
        [Display(Name = "lblvehicleStats", ResourceType = typeof(AppResources))]
        public string VehicleStatus { get; set; }

        public List<SelectListItem> VehicleTypeList { get; set; }
        public List<SelectListItem> MakeList { get; set; }
        public List<SelectListItem> JurisdictionList { get; set; }
        public List<SelectListItem> VehicleStatusList { get; set; }
        [Display(Name = "lblLastUpdatedUserId", ResourceType = typeof(AppResources))]
        public string LastUpdatedUserId { get; set; }
        [Display(Name = "lblLastUpdatedTimeStamp", ResourceType = typeof(AppResources))]
        public string LastUpdatedTimestamp { get; set; }
        [Display(Name = "lblOfficeId", ResourceType = typeof(AppResources))]
        public string OfficeId { get; set; }

        /// <summary>
        /// hfVINOverriden becomes "Y" or "N" in VinOverrideF; hfVINValidated is a string that no
        /// method in this class reads.
        /// </summary>
        public string hfVINValidated { get; set; }
        public bool hfVINOverriden { get; set; }
        public bool ShowVehicleStatusForInquiry { get; set; }
        /// <summary>
        /// Separator shared by the pack and unpack methods; a field value that itself contains "##"
        /// would shift every later part when the string is split.
        /// </summary>
        string _dataSeparator = "##";
        public string DataForVehicleFunction { get; set; }
        public bool QuitPopupWindow { get; set; }
        public bool IsVehiclePopupDuringPermitTransaction { get; set; }

        /** This functions saves additional information in DataForVehicleFunction field, which is passed to vehicle popup and back.
         *  It stores whether this popup was opened during a permit transaction, and the session context information
         *  (account number, IRP function and VIN), so that they can be refetched later.
         */
        public void setDataToDataForVehicleFunction(SessionContext context, Boolean isVehiclePopupDuringPermitTransaction)
        {
            // This local StringBuilder shares the property's name; this.DataForVehicleFunction is
            // assigned only at the end.
            System.Text.StringBuilder DataForVehicleFunction = new System.Text.StringBuilder();

            // Append(bool) writes "True" or "False". For example, true, account 123, function "F"
            // and VIN "V1" give "True##123##F##V1##".
            DataForVehicleFunction.Append(isVehiclePopupDuringPermitTransaction);
            DataForVehicleFunction.Append(_dataSeparator);
            DataForVehicleFunction.Append(context.AccountNumber);
            DataForVehicleFunction.Append(_dataSeparator);
            DataForVehicleFunction.Append(context.IrpFunction);
            DataForVehicleFunction.Append(_dataSeparator);
            // A null VinNo appends nothing, which leaves an empty segment that reads back as an
            // empty string, not null.
            DataForVehicleFunction.Append(context.VinNo);
            // The trailing separator makes Split return a fifth, empty element, which the reader
            // ignores.
            DataForVehicleFunction.Append(_dataSeparator);

            this.DataForVehicleFunction = DataForVehicleFunction.ToString();
        }
        /** The DataForVehicleFunction variable of this class is reverse parsed to refetch the value of popup and session context information.
         *  It also returns the refetched session context information.
         */
        public SessionContext setDataFromDataForVehicleFunction(SessionContext context)
        {
            // When StringUtil.isNotBlank fails, nothing was packed, so the caller's context is
            // returned as is and IsVehiclePopupDuringPermitTransaction keeps its current value.
            if (StringUtil.isNotBlank(this.DataForVehicleFunction))
            {
                // The three assignments below go to this new SessionContext built from context,
                // not to the context object passed in.
                SessionContext contextFrmVeh = new SessionContext(context);

                // For "True##123##F##V1##" this yields ["True","123","F","V1",""]. A string with
                // fewer than three separators makes the index reads below throw
                // IndexOutOfRangeException.
                string[] split = this.DataForVehicleFunction.Split(new string[] { _dataSeparator }, StringSplitOptions.None);

                // Indexes follow the write order: 0 is the flag, 1 the account, 2 the function and
                // 3 the VIN.
                contextFrmVeh.AccountNumber = StringUtil.ConvertToInt(split[1]);
                contextFrmVeh.IrpFunction = split[2];
                contextFrmVeh.VinNo = split[3];

                // Besides returning the context, the method sets the popup flag on the model
                // itself.
                IsVehiclePopupDuringPermitTransaction = StringUtil.ConvertToBool(split[0]);
                return contextFrmVeh;
            }
            else
            {
                return context;
            }
        }

        /// <summary>
        /// Convert.ToInt32 returns 0 for a null AccountNo and throws FormatException for
        /// non-numeric text; the other fields are copied as strings without conversion.
        /// </summary>
        public static McsPermitVehDto getMcsPermitVehDto(VehicleDetailsVM model)
        {
            McsPermitVehDto vehicleDto = new McsPermitVehDto
            {
                AccountNbr = Convert.ToInt32(model.AccountNo),
                Vin = model.Vin,
                PlateNbr = model.PlateNo,
                UnitNbr = model.UnitNo,
                ModelCcYy = model.Year,
                ModelMakeInd = model.Make,
                Jurisdiction = model.Jurisdiction,
                VehicleType = model.VehicleType,
                VehStatusInd = model.VehicleStatus,
                VinOverrideF = model.hfVINOverriden? "Y": "N"

            };
            return vehicleDto;
        }
    }
}
