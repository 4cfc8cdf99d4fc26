/*
 * Names every button a page can post. What reaches a controller is the member's name. The enum's
 * numbers run from 0 in declaration order, so Select is 0, Add 1 and Help 2.
 */
namespace Utility.Core.Util
{
    /// <summary>
    /// The page buttons. cButton gives each one the id and name "btn" + member and posts the member's name
    /// to formSubmit, so the names are part of the pages' contract with their controllers.
    /// </summary>
    public enum Buttons
    {
        /// <summary>
        /// Inserting or removing a member shifts the number of every member after it. Any code that
        /// stores or compares the numeric value, rather than the name, would then see a different
        /// button; only renaming changes the id or the posted name.
        /// </summary>
        Select, Add, Help, Help1, Upload, btnUpload, TaxRateUpload, Download, QuitPopUp, ClosePopUp, Proceed,
        Proceed1, Search, Next, Done, Generate, Pay, PayNow, Save, SaveAs, OK, UpdateExistingVehicle,
        UpdateAnotherVehicle, ProceedAndAddAnotherVehicle, ProceedAndUpdateAnotherVehicle, ProceedAndAddMore,
        Reconcile, Finish, CopyFrom, CompleteDefinition, UpdateRefundStatus, SendEmail, UpdateAll, CompleteReturn,
        CompleteSupplement, Agree, BeginRegistration, UploadToDMS, Reactivate, Preview, Go, Update, CheckRoute,
        CheckRoute1, CheckLocations, RestoreVehicle, RunAnalysis, LoadConditions, SaveAndSubmit, BridgeAnalysis,
        ApproveAnalysis, Approve, ViewReports, ViewLog, AddNewEnvelope, AddNewTrip, AddNewRstriction, CompleteAudit,
        UploadtoClearingHouse, AddUp, GenerateCode, ReviewReconsideration, ReviewReconsiderationAdm, GenerateNOAA,
        ReviewPenaltyWaive, Cancel, DynamicRuleCancel, CancelBill, CancelVehicle, CancelPayment, ConfirmCancel,
        /// <summary>
        /// Numbered members such as Delete1 to Delete4 are separate values with separate ids,
        /// btnDelete1 to btnDelete4. This lets one page carry several buttons of the same kind
        /// while the controller tells them apart by the posted name.
        /// </summary>
        CancelAudit, CancelInvoice, EditRuleCancel, Delete1, Delete2, Delete3, Delete4, Remove, RemoveAll,
        CorrectTaxReturn, DeleteRouteEnvelope, DeleteSelectedTrip, CancelSaveTrip, CancelDisclaimer, ResetAnalysis,
        /// <summary>
        /// Members that already begin with btn, such as btnIn and btnOut here or btnUpload above,
        /// get the prefix again. Their ids become btnbtnIn and btnbtnOut, while the posted name
        /// stays btnIn or btnOut.
        /// </summary>
        RejectAnalysis, Reject, Quit, Quit1, RefreshwithRin, Refresh, Refresh1, ViewList, Back, btnIn, btnOut,
        Custom, GoToWeightGroupSelection, ViewReport, BatchInquiry, Tab, DeleteReports, VINOverride, DropDownChange,
        ViewDocuments, TrlVINOverride, Back1, DeleteWeightGroup, DynamicRuleVerify, AddVariable, AttachCondition,
        AddrOverride, VehAddrOverride, LicenseList, VehicleList, VehicleLookup, AddWeightGroup, Find, Find1, Find2,
        Add1, Add2, Add3, Add4, AddDocument, AddAxle, AddVehicle, AddEdit, AddForwarding, AddBlank, EditRuleAdd,
        AddToCart, Close, SaveQuit, PayLater, btnRemove, btnSrch, CheckDetails, TransactionDetails, CashDrawerCC,
        btnEcheck, btnTransactionSection, AddressCopyFrom, SearchOwner, OldVehicleCopyFrom, Update1, Update2,
        Update3, Update4, Delete, EditRuleDelete, EditRuleSave, DynamicRuleSave, CopyFunction, ExportToExcel,
        Complete, UpdateDelete, CheckIfExists, AddRole, Browse, Submit, UpdateFromPrevYear, ReconcileInquiry, Adjust,
        Discard, PrintReport, SaveSelection, BackWithRefresh, ScanDocument, VehicleByGL, ViewVehicleReport,
        CloseFleet, ViewUploadFile, CashDrawerECheck, InternalEPayment, ExternalEPayment,
        ExportStratificationToExcel, OnlyPost, SetAppeal, ReleaseAppeal, ViewInvoice, UpdateAppealFlag, Recalculate,
        RecalculateFees, InCompleteTaxReturn, QuitOrSave, Footnote, Override, Clear, Clear1, Clear2, Clear3, Clear4,
        EditRuleClear, DynamicRuleClear, Continue, SignOut, BridgeFormula, Draw, Repeat, WIP, ViewHistory,
        ApplicationEnquiry, ApplicationSummary, Apply, Calculate, SaveClose, Invoice, DraftVCE, DraftPermit,
        GotoDocumentUpdate, LoadConditions1, AddToEnt, LoadRoute, EndDateRoute, CashDrawerReport, View, Load, Copy,
        AddUpdate, ClearComment, ApplyPercentage, ShowStatistics, AddVehicleDuringPermitTransaction, ReduceMPGBy,
        Direction, PrintableVersion, LoadSelectedRouteEnvelope, LoadSelectedTrip, ClearLocations, ClearRoute,
        ClearRoute1, ClearTrip, SaveTrip, RestrictionReport, AddRatePoint, AddMap, CreateNew, AddBridge, AddSegment,
        AddTemporaryBridge, Edit, BRRAnalysis, Assign, UpdateNotifyCustomer, RefreshVehicle, SaveMileage, ClearImage,
        /// <summary>
        /// vehicleCheckList starts in lower case and is kept as written, so its id is
        /// btnvehicleCheckList. ResendRegCode is last, so a member appended after it leaves every
        /// existing number unchanged.
        /// </summary>
        vehicleCheckList, CheckRegistration, CorrectInventory, ReAssign, ResendRegCode
    }
}
