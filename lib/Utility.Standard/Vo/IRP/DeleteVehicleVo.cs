/*
 * Holds the state of one supplement's delete-vehicle screen and has no logic. It covers the fleet
 * and supplement heading, the unit, plate and VIN searched for, and the option lists for plate
 * return, plate status, document status and delete reason. It also holds button and grid flags and
 * the grid of vehicle rows, each of which carries its own copies of those option lists.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Vo.IRP
{
    /// <summary>The delete-vehicle screen of a supplement: the fleet, the vehicle searched and the rows being deleted.</summary>
    public class DeleteVehicleVo
    {
        public string AccountNo { get; set; }
        public string FleetNo { get; set; }
        public string SupplementNo { get; set; }
        public string RegistrantName { get; set; }
        public string CMVFleetType { get; set; }
        public string FleetType { get; set; }
        public string FltExpYear { get; set; }
        public string FltExpMonth { get; set; }
        public string SupplementDesc { get; set; }
        public string USDOT { get; set; }
        /// <summary>
        /// A count kept as text rather than as a number.
        /// </summary>
        public string NoOfDeletedVehicle { get; set; }
        public bool isDisplayGrid { get; set; }
        public string UnitNbr { get; set; }
        public string PlateNbr { get; set; }
        public string VIN { get; set; }
        public List<SelectListItemVo> PlateReturnList { get; set; }
        public List<SelectListItemVo> PlateStatusList { get; set; }
        public List<SelectListItemVo> DocumentStatusList { get; set; }
        public List<SelectListItemVo> DeleteReasonList { get; set; }
        public string BillOfSaleDocNo { get; set; }
        public string OriginalPlatePortionOwnerShipDocNo { get; set; }
        public bool disableDoneBtn { get; set; }
        public bool disableVehicleListBtn { get; set; }
        /// <summary>
        /// Dates appear twice: as strings (DeletionDate, PlateReturnDateS) and as nullable DateTime
        /// values (DeleteDate, PlateReturnDate). Nothing here keeps the two forms in step.
        /// </summary>
        public string DeletionDate { get; set; }
        public string PlateReturnDateS { get; set; }
        public bool IsUpdate { get; set; }
        public string CurrentPage { get; set; }
        public DateTime? PlateReturnDate { get; set; }
        public DateTime? DeleteDate { get; set; }
        public List<VehicleListVo> DeletedVehicleVMList { get; set; }
        public string scanDocumentNowOrLater { get; set; }

        /// <summary>One vehicle row of the grid, with its own option lists.</summary>
        public class VehicleListVo
        {
            /// <summary>
            /// SelectFlag and PellavelFlag are booleans, while the plate return, plate status and
            /// document flags below are strings.
            /// </summary>
            public bool SelectFlag { get; set; }
            public bool PellavelFlag { get; set; }
            public string UnitNbr { get; set; }
            public string VIN { get; set; }
            public string vehId { get; set; }
            public string seqNbr { get; set; }
            public string PlateReturnFlag { get; set; }
            public string PlateStatusFlag { get; set; }
            public string PlateReturnDocumentFlag { get; set; }
            public string PlateNbr { get; set; }
            public string BillOfSale { get; set; }
            public string Reason { get; set; }
            public string OriginalPlatePortionOwnerShip { get; set; }
            public DateTime? PlateReturnDate { get; set; }
            public DateTime? DeleteDate { get; set; }
            public string Comment { get; set; }
            public List<SelectListItemVo> PlateReturnList { get; set; }
            public List<SelectListItemVo> PlateStatusList { get; set; }
            /// <summary>
            /// Each row holds four separate document lists: DocumentBOSStatusList,
            /// DocumentStatusList, Document and DeleteReasonList.
            /// </summary>
            public List<SelectListItemVo> DocumentBOSStatusList { get; set; }
            public List<SelectListItemVo> DocumentStatusList { get; set; }
            public List<SelectListItemVo> Document { get; set; }
            public List<SelectListItemVo> DeleteReasonList { get; set; }
            /// <summary>
            /// Proofs follow one pattern: a value, a document reference number and a separate
            /// database document number. For example, ProofOfTotaled goes with
            /// ProofOfTotaledDocRefNbr and ProofOfTotaledDbDocNbr, while plate return has only a
            /// reference number.
            /// </summary>
            public string PlateReturnDocRefNumber { get; set; }
            public string ProofOfSaleDocRefNbr { get; set; }
            public string ProofOfSale { get; set; }
            public string ProofOfSaleDbDocNbr { get; set; }
            public string ProofOfTotaled { get; set; }
            public string ProofOfTotaledDocRefNbr { get; set; }
            public string ProofOfTotaledDbDocNbr { get; set; }
            public string TerminatedLease { get; set; }
            public string TerminatedLeaseDocRefNbr { get; set; }
            public string TerminatedLeaseDbDocNbr { get; set; }
        }
    }
}
