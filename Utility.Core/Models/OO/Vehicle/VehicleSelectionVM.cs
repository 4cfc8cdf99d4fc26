/*
 * Holds an account's identifying fields and active-vehicle count for a vehicle selection screen.
 * It carries session data across a vehicle popup in the DataForVehicleFunction string. The pack
 * and unpack methods use the same format as those in VehicleDetailsVM: the flag, account number,
 * IRP function and VIN joined by "##" with a trailing separator, so a string written by either
 * class reads back in the other. setDataFromDataForVehicleFunction rebuilds a SessionContext and
 * restores IsVehiclePopupDuringPermitTransaction on this model.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Serilog;
using Utility.Standard.Dto.OO;
using Utility.Standard.Resources;
using Microsoft.Extensions.Primitives;
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Util;
using Utility.Core.Util;


namespace Utility.Core.Models.OO.Vehicle
{
    public class VehicleSelectionVM : OOBaseViewModel
    {

        /// <summary>
        /// Unlike VehicleSearchVM, the numeric identifiers here have filter and length rules but no
        /// range type.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        public string AccountNo { get; set; }
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        public string TIN { get; set; }
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        public string UsdotNo { get; set; }
        [Display(Name = "lblCustomerName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string LegalName { get; set; }
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.DbaName)]
        public string DbaName { get; set; }
        /// <summary>
        /// A count kept as a string, with only a Numbers filter and no length or range rule.
        /// </summary>
        [Display(Name = "lblNoOfActiveVehiclesw", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string NoOfActiveVehicles { get; set; }
        /// <summary>
        /// Any change to this separator or to the field order must be made in both methods, and
        /// also in VehicleDetailsVM if strings pass between the two classes.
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
            System.Text.StringBuilder DataForVehicleFunction = new System.Text.StringBuilder();

            // The flag goes first, as "True" or "False". For false, account 45, function "F" and a
            // null VIN, the result is "False##45##F####".
            DataForVehicleFunction.Append(isVehiclePopupDuringPermitTransaction);
            DataForVehicleFunction.Append(_dataSeparator);
            DataForVehicleFunction.Append(context.AccountNumber);
            DataForVehicleFunction.Append(_dataSeparator);
            DataForVehicleFunction.Append(context.IrpFunction);
            DataForVehicleFunction.Append(_dataSeparator);
            DataForVehicleFunction.Append(context.VinNo);
            DataForVehicleFunction.Append(_dataSeparator);

            this.DataForVehicleFunction = DataForVehicleFunction.ToString();
        }
        /** The DataForVehicleFunction variable of this class is reverse parsed to refetch the value of popup and session context information.
         *  It also returns the refetched session context information.
         */
        public SessionContext setDataFromDataForVehicleFunction(SessionContext context)
        {
            if (StringUtil.isNotBlank(this.DataForVehicleFunction))
            {
                SessionContext contextFrmVeh = new SessionContext(context);

                // "False##45##F####" splits into ["False","45","F","",""], because
                // StringSplitOptions.None keeps empty parts, so VinNo comes back as an empty
                // string rather than null.
                string[] split = this.DataForVehicleFunction.Split(new string[] { _dataSeparator }, StringSplitOptions.None);

                // AccountNumber is parsed through StringUtil.ConvertToInt; the other parts are
                // assigned as raw text.
                contextFrmVeh.AccountNumber = StringUtil.ConvertToInt(split[1]);
                contextFrmVeh.IrpFunction = split[2];
                contextFrmVeh.VinNo = split[3];

                // The popup flag is stored on this model, not in the returned context.
                IsVehiclePopupDuringPermitTransaction = StringUtil.ConvertToBool(split[0]);
                return contextFrmVeh;
            }
            else
            {
                // With nothing packed, the caller's own context object is returned and no field of
                // this model changes.
                return context;
            }
        }
    }
}
