/*
 * Serves as the screen model for deleting vehicles from a supplement, mirroring DeleteVehicleVo
 * field for field. A controller builds it from a service record with the record constructor and
 * turns posted form data back into a record with ToDeleteVehicleVo. Dropdown lists cross that
 * boundary through the ToSelectListItems and ToSelectListItemVos extension methods, and the
 * deleted-vehicle grid through ToVMs and ToVOs. The nested VehicleListVM does the same for each
 * grid row with its own pair of conversions. Property attributes attach resource-keyed labels plus
 * length, character-filter, mask and date rules. Properties that neither conversion copies keep
 * their values only for the life of the object.
 */
using System;
using System.Collections.Generic;

using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;

using Utility.Standard.Vo.IRP;
using Utility.Standard.Resources;

using Utility.Core.Extensions;
using Utility.Core.Util;

namespace Utility.Core.Models.Supplement {
    public class DeleteVehicleVM : BaseViewModel {
        /// <summary>
        /// MVC model binding uses this parameterless constructor to create the object from posted
        /// form values, so every property starts at its default (null lists, false flags) until
        /// binding or the caller fills it in.
        /// </summary>
        public DeleteVehicleVM() {
        }
        /// <summary>
        /// Copies every screen field from the service record. The police-report,
        /// plate-portion-ownership and letter-of-authorization document fields, supplementVM, Tin,
        /// SupplementEffDate and DbaName are not read here, so they hold their defaults until the
        /// controller sets them. A null record throws NullReferenceException on the first line.
        /// </summary>
        public DeleteVehicleVM(DeleteVehicleVo deleteVehicleVo) {
            this.AccountNo = deleteVehicleVo.AccountNo;
            this.FleetNo = deleteVehicleVo.FleetNo;
            this.SupplementNo = deleteVehicleVo.SupplementNo;
            this.RegistrantName = deleteVehicleVo.RegistrantName;
            this.CMVFleetType = deleteVehicleVo.CMVFleetType;
            this.FleetType = deleteVehicleVo.FleetType;
            this.FltExpYear = deleteVehicleVo.FltExpYear;
            this.FltExpMonth = deleteVehicleVo.FltExpMonth;
            this.SupplementDesc = deleteVehicleVo.SupplementDesc;
            this.USDOT = deleteVehicleVo.USDOT;
            this.NoOfDeletedVehicle = deleteVehicleVo.NoOfDeletedVehicle;
            this.isDisplayGrid = deleteVehicleVo.isDisplayGrid;
            this.UnitNbr = deleteVehicleVo.UnitNbr;
            this.PlateNbr = deleteVehicleVo.PlateNbr;
            this.VIN = deleteVehicleVo.VIN;
            // The four dropdown lists are converted by extension methods rather than copied by
            // reference, so the view model holds SelectListItem lists while the record keeps its
            // own item type; whether a null list on the record is tolerated depends on those
            // extensions.
            this.PlateReturnList = deleteVehicleVo.PlateReturnList.ToSelectListItems();
            this.PlateStatusList = deleteVehicleVo.PlateStatusList.ToSelectListItems();
            this.DocumentStatusList = deleteVehicleVo.DocumentStatusList.ToSelectListItems();
            this.DeleteReasonList = deleteVehicleVo.DeleteReasonList.ToSelectListItems();
            this.BillOfSaleDocNo = deleteVehicleVo.BillOfSaleDocNo;
            this.OriginalPlatePortionOwnerShipDocNo = deleteVehicleVo.OriginalPlatePortionOwnerShipDocNo;
            this.disableDoneBtn = deleteVehicleVo.disableDoneBtn;
            this.disableVehicleListBtn = deleteVehicleVo.disableVehicleListBtn;
            this.DeletionDate = deleteVehicleVo.DeletionDate;
            this.PlateReturnDateS = deleteVehicleVo.PlateReturnDateS;
            this.IsUpdate = deleteVehicleVo.IsUpdate;
            this.CurrentPage = deleteVehicleVo.CurrentPage;
            this.PlateReturnDate = deleteVehicleVo.PlateReturnDate;
            this.DeleteDate = deleteVehicleVo.DeleteDate;
            // The grid rows go through the ToVMs extension, not through getVehicleListFromVo
            // below, so changing how rows are converted here means changing that extension.
            this.DeletedVehicleVMList = deleteVehicleVo.DeletedVehicleVMList.ToVMs();
            this.scanDocumentNowOrLater = deleteVehicleVo.scanDocumentNowOrLater;
        }
        /// <summary>
        /// Builds a new record by copying back the same set of fields the record constructor reads,
        /// in the same order. The document fields, supplementVM, Tin, SupplementEffDate and DbaName
        /// are left out here as well, so they never reach the record. Adding a field to the round
        /// trip means editing both this method and the constructor.
        /// </summary>
        public DeleteVehicleVo ToDeleteVehicleVo() {
            DeleteVehicleVo deleteVehicleVo = new DeleteVehicleVo();
            deleteVehicleVo.AccountNo = this.AccountNo;
            deleteVehicleVo.FleetNo = this.FleetNo;
            deleteVehicleVo.SupplementNo = this.SupplementNo;
            deleteVehicleVo.RegistrantName = this.RegistrantName;
            deleteVehicleVo.CMVFleetType = this.CMVFleetType;
            deleteVehicleVo.FleetType = this.FleetType;
            deleteVehicleVo.FltExpYear = this.FltExpYear;
            deleteVehicleVo.FltExpMonth = this.FltExpMonth;
            deleteVehicleVo.SupplementDesc = this.SupplementDesc;
            deleteVehicleVo.USDOT = this.USDOT;
            deleteVehicleVo.NoOfDeletedVehicle = this.NoOfDeletedVehicle;
            deleteVehicleVo.isDisplayGrid = this.isDisplayGrid;
            deleteVehicleVo.UnitNbr = this.UnitNbr;
            deleteVehicleVo.PlateNbr = this.PlateNbr;
            deleteVehicleVo.VIN = this.VIN;
            deleteVehicleVo.PlateReturnList = this.PlateReturnList.ToSelectListItemVos();
            deleteVehicleVo.PlateStatusList = this.PlateStatusList.ToSelectListItemVos();
            deleteVehicleVo.DocumentStatusList = this.DocumentStatusList.ToSelectListItemVos();
            deleteVehicleVo.DeleteReasonList = this.DeleteReasonList.ToSelectListItemVos();
            deleteVehicleVo.BillOfSaleDocNo = this.BillOfSaleDocNo;
            deleteVehicleVo.OriginalPlatePortionOwnerShipDocNo = this.OriginalPlatePortionOwnerShipDocNo;
            deleteVehicleVo.disableDoneBtn = this.disableDoneBtn;
            deleteVehicleVo.disableVehicleListBtn = this.disableVehicleListBtn;
            deleteVehicleVo.DeletionDate = this.DeletionDate;
            deleteVehicleVo.PlateReturnDateS = this.PlateReturnDateS;
            deleteVehicleVo.IsUpdate = this.IsUpdate;
            deleteVehicleVo.CurrentPage = this.CurrentPage;
            deleteVehicleVo.PlateReturnDate = this.PlateReturnDate;
            deleteVehicleVo.DeleteDate = this.DeleteDate;
            // Rows return to record form through the ToVOs extension, which pairs with ToVMs in
            // the constructor.
            deleteVehicleVo.DeletedVehicleVMList = this.DeletedVehicleVMList.ToVOs();
            deleteVehicleVo.scanDocumentNowOrLater = this.scanDocumentNowOrLater;
            return deleteVehicleVo;
        }
        #region Vehicle Details

        /// <summary>
        /// Labels come from AppResources by key, so renaming a key breaks the label rather than the
        /// build.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        public string AccountNo { get; set; }

        /// <summary>
        /// The maximum length comes from a named MaxLengthType instead of a literal, and the
        /// numeric filter limits what can be typed.
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string FleetNo { get; set; }

        /// <summary>
        /// Limited to three characters with a numeric filter; for example "007" fits and "1000"
        /// does not.
        /// </summary>
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string SupplementNo { get; set; }

        /// <summary>
        /// The registrant name is capped at 72 characters and uses the account-name label.
        /// </summary>
        [Display(Name = "lblAccountName", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(72)]
        public string RegistrantName { get; set; }

        /// <summary>
        /// CMVFleetType carries the fleet-type label and a 55-character cap, while FleetType below
        /// has no label or limits; both are copied in each direction.
        /// </summary>
        [Display(Name = "lblFleetType", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string CMVFleetType { get; set; }

        public string FleetType { get; set; }

        /// <summary>
        /// The year field uses the combined expiration month/year label, and the month field has
        /// its own month label.
        /// </summary>
        [Display(Name = "lblExpirationMonthYear", ResourceType = typeof(AppResources))]
        public string FltExpYear { get; set; }

        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        public string FltExpMonth { get; set; }

        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SupplementDesc { get; set; }

        public string USDOT { get; set; }

        /// <summary>
        /// The count is kept as a string even though the input is filtered to numbers, so it has to
        /// be parsed before any arithmetic.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblDelVehicle", ResourceType = typeof(AppResources))]
        public string NoOfDeletedVehicle { get; set; }

        #endregion

        #region grid   
        /// <summary>
        /// The grid-visibility flag is copied in both directions, so the view's grid state survives
        /// a trip through the service record.
        /// </summary>
        public bool isDisplayGrid { get; set; }

        /// <summary>
        /// The filter allows only ASCII letters, digits and the five characters @ . # space and
        /// hyphen, and the length comes from the UnitNo type.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789@.# -")]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
        [Display(Name = "lblUnitNo", ResourceType = typeof(AppResources))]
        public string UnitNbr { get; set; }

        /// <summary>
        /// Plate numbers may contain letters, digits and hyphens only.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        [Display(Name = "lblPlateNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789-")]
        public string PlateNbr { get; set; }

        /// <summary>
        /// The VIN filter allows letters, digits and a slash, and the length comes from the VIN
        /// type.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.CustomValidCharacters, "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789/")]
        [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
        public string VIN { get; set; }
        #endregion

        #region dropDow List
        /// <summary>
        /// These lists feed Razor dropdowns directly as SelectListItem and are converted back to
        /// record items in ToDeleteVehicleVo.
        /// </summary>
        public List<SelectListItem> PlateReturnList { get; set; }
        public List<SelectListItem> PlateStatusList { get; set; }
        public List<SelectListItem> DocumentStatusList { get; set; }

        /// <summary>
        /// Each document group below has a display value, a document reference number and a
        /// document number. None of the three groups is copied by either conversion.
        /// </summary>
        [Display(Name = "lblPoliceReport", ResourceType = typeof(AppResources))]
        public string PoliceReport { get; set; }
        public string PoliceReportDocRefNbr { get; set; }
        public string PoliceReportDocNbr { get; set; }

        /// <summary>
        /// This OriginalPlatePortionOwnership differs only in casing from
        /// OriginalPlatePortionOwnerShipDocNo further down, which is the one that is copied.
        /// </summary>
        [Display(Name = "lblOriginalPlatePortionOwnership", ResourceType = typeof(AppResources))]
        public string OriginalPlatePortionOwnership { get; set; }
        public string OriginalPlatePortionOwnershipDocRefNbr { get; set; }
        public string OriginalPlatePortionOwnershipDocNbr { get; set; }

        [Display(Name = "lblletterOfAuth", ResourceType = typeof(AppResources))]
        public string LetterofAuthorization { get; set; }
        public string LetterofAuthorizationDocRefNbr { get; set; }
        public string LetterofAuthorizationDocNbr { get; set; }

        public List<SelectListItem> DeleteReasonList { get; set; }

        /// <summary>
        /// Bill of sale and registration document numbers are the document fields that do cross the
        /// record boundary.
        /// </summary>
        [Display(Name = "lblBillofSale", ResourceType = typeof(AppResources))]
        public string BillOfSaleDocNo { get; set; }

        /// <summary>
        /// Uses the registration label. Don't confuse it with the uncopied
        /// OriginalPlatePortionOwnership group above.
        /// </summary>
        [Display(Name = "lblRegistration", ResourceType = typeof(AppResources))]
        public string OriginalPlatePortionOwnerShipDocNo { get; set; }
        #endregion

        #region ButtonEnableDisable flag
        /// <summary>
        /// The button-state flags are copied in both directions, so the service can decide whether
        /// Done and the vehicle-list button are disabled.
        /// </summary>
        public bool disableDoneBtn { get; set; }
        public bool disableVehicleListBtn { get; set; }
        #endregion "ButtonEnableDisable flag

        #region TextBox
        /// <summary>
        /// The string dates sit alongside the nullable DateTime properties below, and both forms
        /// are copied, so the record can carry text and typed values at the same time.
        /// </summary>
        public string DeletionDate { get; set; }
        public string PlateReturnDateS { get; set; }
        public bool IsUpdate { get; set; }

        public string CurrentPage { get; set; }

        /// <summary>
        /// Because the property is nullable, a blank box binds to null instead of failing
        /// conversion. The attributes add a date mask, a mask-length check, a format check and a
        /// date range.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblPlateReturnDate", ResourceType = typeof(AppResources))]
        public DateTime? PlateReturnDate { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [Display(Name = "lblDelInaDate", ResourceType = typeof(AppResources))]
        public DateTime? DeleteDate { get; set; }
        #endregion

        #region Grid Listing
        /// <summary>
        /// Holds one VehicleListVM per deleted vehicle shown in the grid, and is filled from the
        /// record through ToVMs.
        /// </summary>
        public List<VehicleListVM> DeletedVehicleVMList { get; set; }
        #endregion

        /// <summary>
        /// The top-level scan choice is copied in both directions, unlike the property of the same
        /// name on VehicleListVM.
        /// </summary>
        public string scanDocumentNowOrLater {
            get;set;
        }

        /// <summary>
        /// Neither conversion sets this, so it stays null unless the caller assigns it.
        /// </summary>
        public SupplementVM supplementVM {
            get; set;
        }

        /// <summary>
        /// Nullable, so an unset TIN is null rather than zero.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public int? Tin {
            get; set;
        }

        /// <summary>
        /// Non-nullable and never set by the conversions, so it reads as DateTime.MinValue unless
        /// assigned.
        /// </summary>
        [Display(Name = "lblEffectiveDate", ResourceType = typeof(AppResources))]
        public System.DateTime SupplementEffDate {
            get; set;
        }
        public string DbaName {
            get; set;
        }

        /// <summary>
        /// Wraps each record row in a VehicleListVM, keeping input order; an empty list gives an
        /// empty result. A null list throws at the foreach, and a null element throws inside the
        /// row constructor. The method reads no instance state.
        /// </summary>
        public List<VehicleListVM> getVehicleListFromVo(List<DeleteVehicleVo.VehicleListVo> vehicleListVos) {
            List<DeleteVehicleVM.VehicleListVM> vehicleList = new List<DeleteVehicleVM.VehicleListVM>();
            foreach (DeleteVehicleVo.VehicleListVo vehicleListVo in vehicleListVos)
            {
                DeleteVehicleVM.VehicleListVM vm = new DeleteVehicleVM.VehicleListVM(vehicleListVo);                
                vehicleList.Add(vm);
            }
            return vehicleList;
        }

        #region "VehicleListVM Class"
        /// <summary>
        /// One row of the deleted-vehicle grid, with per-row dropdowns, dates and
        /// supporting-document fields.
        /// </summary>
        public class VehicleListVM {

            /// <summary>
            /// Copies every row field from the record except scanDocumentNowOrLater, which stays
            /// null; a null argument throws on the first assignment.
            /// </summary>
            public VehicleListVM(DeleteVehicleVo.VehicleListVo vehicleListVo) {
                SelectFlag = vehicleListVo.SelectFlag;
                PellavelFlag = vehicleListVo.PellavelFlag;
                UnitNbr = vehicleListVo.UnitNbr;
                VIN = vehicleListVo.VIN;
                vehId = vehicleListVo.vehId;
                // vehId and seqNbr are strings copied through unchanged, so the record built by
                // ToVehicleListVo carries the same values back.
                seqNbr = vehicleListVo.seqNbr;

                PlateReturnFlag = vehicleListVo.PlateReturnFlag;
                PlateStatusFlag = vehicleListVo.PlateStatusFlag;
                PlateReturnDocumentFlag = vehicleListVo.PlateReturnDocumentFlag;
                PlateNbr = vehicleListVo.PlateNbr;
                BillOfSale = vehicleListVo.BillOfSale;
                Reason = vehicleListVo.Reason;
                OriginalPlatePortionOwnerShip = vehicleListVo.OriginalPlatePortionOwnerShip;
                PlateReturnDate = vehicleListVo.PlateReturnDate;
                DeleteDate = vehicleListVo.DeleteDate;
                Comment = vehicleListVo.Comment;
                // Each row has six dropdown lists of its own, converted the same way as the
                // top-level lists.
                PlateReturnList = vehicleListVo.PlateReturnList.ToSelectListItems();
                PlateStatusList = vehicleListVo.PlateStatusList.ToSelectListItems();
                DocumentBOSStatusList = vehicleListVo.DocumentBOSStatusList.ToSelectListItems();
                DocumentStatusList = vehicleListVo.DocumentStatusList.ToSelectListItems();
                Document = vehicleListVo.Document.ToSelectListItems();
                DeleteReasonList = vehicleListVo.DeleteReasonList.ToSelectListItems();
                PlateReturnDocRefNumber = vehicleListVo.PlateReturnDocRefNumber;

                // Proof of sale, proof of totaled and terminated lease each have a display value,
                // a document reference number and a database document number, and all nine values
                // are copied.
                ProofOfSaleDocRefNbr = vehicleListVo.ProofOfSaleDocRefNbr;
                ProofOfSale = vehicleListVo.ProofOfSale;
                ProofOfSaleDbDocNbr = vehicleListVo.ProofOfSaleDbDocNbr;
                ProofOfTotaled = vehicleListVo.ProofOfTotaled;
                ProofOfTotaledDocRefNbr = vehicleListVo.ProofOfTotaledDocRefNbr;
                ProofOfTotaledDbDocNbr = vehicleListVo.ProofOfTotaledDbDocNbr;
                TerminatedLease = vehicleListVo.TerminatedLease;
                TerminatedLeaseDocRefNbr = vehicleListVo.TerminatedLeaseDocRefNbr;
                TerminatedLeaseDbDocNbr = vehicleListVo.TerminatedLeaseDbDocNbr;                
            }
            /// <summary>
            /// Needed so model binding can create rows for the posted grid list.
            /// </summary>
            public VehicleListVM() { }
            /// <summary>
            /// Mirrors the row constructor field for field and again leaves out
            /// scanDocumentNowOrLater, so a round trip keeps every other row value.
            /// </summary>
            public DeleteVehicleVo.VehicleListVo ToVehicleListVo() {
                DeleteVehicleVo.VehicleListVo vehicleListVo = new DeleteVehicleVo.VehicleListVo();
                vehicleListVo.SelectFlag = this.SelectFlag;
                vehicleListVo.PellavelFlag = this.PellavelFlag;
                vehicleListVo.UnitNbr = this.UnitNbr;
                vehicleListVo.VIN = this.VIN;
                vehicleListVo.vehId = this.vehId;
                vehicleListVo.seqNbr = this.seqNbr;
                
                vehicleListVo.PlateReturnFlag = this.PlateReturnFlag;
                vehicleListVo.PlateStatusFlag = this.PlateStatusFlag;
                vehicleListVo.PlateReturnDocumentFlag = this.PlateReturnDocumentFlag;
                vehicleListVo.PlateNbr = this.PlateNbr;
                vehicleListVo.BillOfSale = this.BillOfSale;
                vehicleListVo.Reason = this.Reason;
                vehicleListVo.OriginalPlatePortionOwnerShip = this.OriginalPlatePortionOwnerShip;
                vehicleListVo.PlateReturnDate = this.PlateReturnDate;
                vehicleListVo.DeleteDate = this.DeleteDate;
                vehicleListVo.Comment = this.Comment;
                vehicleListVo.PlateReturnList = this.PlateReturnList.ToSelectListItemVos();
                vehicleListVo.PlateStatusList = this.PlateStatusList.ToSelectListItemVos();
                vehicleListVo.DocumentBOSStatusList = this.DocumentBOSStatusList.ToSelectListItemVos();
                vehicleListVo.DocumentStatusList = this.DocumentStatusList.ToSelectListItemVos();
                vehicleListVo.Document = this.Document.ToSelectListItemVos();
                vehicleListVo.DeleteReasonList = this.DeleteReasonList.ToSelectListItemVos();
                vehicleListVo.PlateReturnDocRefNumber = this.PlateReturnDocRefNumber;

                vehicleListVo.ProofOfSaleDocRefNbr = this.ProofOfSaleDocRefNbr;
                vehicleListVo.ProofOfSale = this.ProofOfSale;
                vehicleListVo.ProofOfSaleDbDocNbr = this.ProofOfSaleDbDocNbr;
                vehicleListVo.ProofOfTotaled = this.ProofOfTotaled;
                vehicleListVo.ProofOfTotaledDocRefNbr = this.ProofOfTotaledDocRefNbr;
                vehicleListVo.ProofOfTotaledDbDocNbr = this.ProofOfTotaledDbDocNbr;
                vehicleListVo.TerminatedLease = this.TerminatedLease;
                vehicleListVo.TerminatedLeaseDocRefNbr = this.TerminatedLeaseDocRefNbr;
                vehicleListVo.TerminatedLeaseDbDocNbr = this.TerminatedLeaseDbDocNbr;
                return vehicleListVo;
            }
            /// <summary>
            /// Both flags are plain bools copied in both directions, and each defaults to false
            /// when a posted row omits it.
            /// </summary>
            public bool SelectFlag { get; set; }
            public bool PellavelFlag { get; set; }
            [Display(Name = "lblUnitNo", ResourceType = typeof(AppResources))]
            public string UnitNbr { get; set; }

            [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
            public string VIN { get; set; }
            public string vehId { get; set; }
            public string seqNbr { get; set; }

            /// <summary>
            /// The plate return, plate status and document values are held as strings, matching the
            /// values of their dropdown lists.
            /// </summary>
            [Display(Name = "lblPlateReturn", ResourceType = typeof(AppResources))]
            public string PlateReturnFlag { get; set; }
            [Display(Name = "lblPlateStatus", ResourceType = typeof(AppResources))]
            public string PlateStatusFlag { get; set; }

            [Display(Name = "lblDocument", ResourceType = typeof(AppResources))]
            public string PlateReturnDocumentFlag { get; set; }

            [Display(Name = "lblPlateNo", ResourceType = typeof(AppResources))]
            public string PlateNbr { get; set; }

            [Display(Name = "lblBillofSale", ResourceType = typeof(AppResources))]
            public string BillOfSale { get; set; }
            [Display(Name = "lblReason", ResourceType = typeof(AppResources))]
            public string Reason { get; set; }
            [Display(Name = "lblRegistration", ResourceType = typeof(AppResources))]
            public string OriginalPlatePortionOwnerShip { get; set; }

            /// <summary>
            /// The row date fields have the same mask, format and range rules as the top-level date
            /// fields, and a blank value binds to null.
            /// </summary>
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaskLengthValidator]
            [cIsDateInFormatValidator]
            [cRange(cRangeAttribute.RangeType.Date)]
            [Display(Name = "lblPlateReturnDate", ResourceType = typeof(AppResources))]
            public DateTime? PlateReturnDate { get; set; }

            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaskLengthValidator]
            [cIsDateInFormatValidator]
            [cRange(cRangeAttribute.RangeType.Date)]
            [Display(Name = "lblDelInaDate", ResourceType = typeof(AppResources))]
            public DateTime? DeleteDate { get; set; }

            /// <summary>
            /// The comment length is capped by the CommentTxt length type.
            /// </summary>
            [Display(Name = "lblComment", ResourceType = typeof(AppResources))]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.CommentTxt)]
            public string Comment { get; set; }
            public List<SelectListItem> PlateReturnList { get; set; }
            public List<SelectListItem> PlateStatusList { get; set; }
            public List<SelectListItem> DocumentBOSStatusList { get; set; }
            public List<SelectListItem> DocumentStatusList { get; set; }
            public List<SelectListItem> Document { get; set; }

            /// <summary>
            /// Neither row conversion copies this, so it holds only what model binding or the
            /// caller puts in it.
            /// </summary>
            public string scanDocumentNowOrLater {
                get;set;
            }

            public List<SelectListItem> DeleteReasonList { get; set; }
            public string PlateReturnDocRefNumber { get; set; }

            /// <summary>
            /// The proof-of-sale label applies to the display value only; its two document numbers
            /// have no label.
            /// </summary>
            [Display(Name = "lblProofOfsale", ResourceType = typeof(AppResources))]
            public string ProofOfSale { get; set; }
            public string ProofOfSaleDocRefNbr { get; set; }
            public string ProofOfSaleDbDocNbr { get; set; }

            [Display(Name = "lblProofTotalleddoc", ResourceType = typeof(AppResources))]
            public string ProofOfTotaled { get; set; }
            public string ProofOfTotaledDocRefNbr { get; set; }
            public string ProofOfTotaledDbDocNbr { get; set; }

            [Display(Name = "lblTerminatedLeaseDoc", ResourceType = typeof(AppResources))]
            public string TerminatedLease { get; set; }
            public string TerminatedLeaseDocRefNbr { get; set; }
            public string TerminatedLeaseDbDocNbr { get; set; }
        }
        #endregion
    }

}
