/*
 * Checks the conversions between view models and their Vo and Dto types: denomination totals,
 * comments, the delete-vehicle screen and the vehicle popup's session data. Round trips fill a Vo
 * with Web.Fill, convert it to the model and back, and compare both as JSON via Web.Json. Any
 * property that is dropped or changed in either direction therefore shows up as a mismatch.
 */
using Utility.Core.Models.Comments;
using Utility.Core.Models.OO.Vehicle;
using Utility.Core.Models.Payment;
using Utility.Core.Models.Supplement;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using Xunit;
using static Utility.Core.Tests.Web;

namespace Utility.Core.Tests
{
    public class ModelTests
    {
        [Fact] // M1
        public void Denomination_total_is_count_times_face_value_with_two_decimals()
        {
            // The total is 3 × 20 = 60, and "60.00" shows that the decimal keeps two decimal
            // places.
            var twenties = new Denomination("20", 3);
            Assert.Equal("60.00", twenties.denTotal.ToString());
            DenominationVo vo = twenties.ToDenominationVo();
            Assert.Equal(("20", (int?)3, 60m), (vo.billCoin, vo.billAmt, vo.denTotal));
            // Both constructors compute 0.25 × 4 = 1.00.
            Assert.Equal("1.00", new Denomination(new DenominationVo { billCoin = "0.25", billAmt = 4 }).denTotal.ToString());
            Assert.Equal("1.00", new Denomination("0.25", 4).denTotal.ToString());
            // A null count gives a total of 0.
            Assert.Equal(0m, new Denomination(new DenominationVo { billCoin = "5", billAmt = null }).denTotal);
        }

        [Theory] // createDenTotal: decimal face values, trimmed; no count or none counted gives 0.00 and a 0 count
        [InlineData(" 0.25 ", 4, "1.00", 4)]
        [InlineData("0.10", 0, "0.00", 0)]
        [InlineData("5", null, "0.00", 0)]
        public void Denomination_createDenTotal(string coin, int? count, string total, int countAfter)
        {
            // denTotal starts at 99 to prove that createDenTotal overwrites it. The coin " 0.25 "
            // checks that whitespace is trimmed, and a null count is set to 0.
            var d = new Denomination { billCoin = coin, billAmt = count, denTotal = 99 };
            d.createDenTotal();
            Assert.Equal(total, d.denTotal.ToString());
            Assert.Equal(countAfter, d.billAmt);
        }

        [Fact] // M2
        public void Comments_carry_every_field_both_ways()
        {
            var row = (CommentsModelVo)Fill(typeof(CommentsModelVo));
            Assert.Equal(Json(row), Json(new CommentsModel(row).ToCommentsModelVo()));

            var section = (CommentsVo)Fill(typeof(CommentsVo));
            // The list and the edit comment are mapped to models here before ToCommentsVo reads
            // them back.
            var vm = new CommentsVM(section) { CommentList = section.CommentList.Select(c => new CommentsModel(c)).ToList(), editComment = new CommentsModel(section.editComment) };
            Assert.Equal(Json(section), Json(vm.ToCommentsVo()));
            vm.editComment = null;
            // A null editComment converts to null.
            Assert.Null(vm.ToCommentsVo().editComment);
        }

        [Fact]
        public void Comments_lists_leave_out_deleted_rows_and_map_flags()
        {
            var vm = new CommentsVM
            {
                CommentList = new List<CommentsModel>
                {
                    new CommentsModel { CommentTxt = "kept", AccessLevel = "P", commentType = "ACC", LastUpdTs = "03/04/2024 10:11:12", LastUpdUserid = "u1", DelAllowed = true },
                    new CommentsModel { CommentTxt = "gone", CmntDeleted = true },
                    new CommentsModel { CommentTxt = "new", CommentNbr = null },
                }
            };
            // The deleted row is left out, and the row with a null CommentNbr comes out as 0.
            List<CommentDtoVO> dtos = vm.getCommentList();
            Assert.Equal(new[] { "kept", "new" }, dtos.Select(d => d.CommentTxt));
            // LastUpdTs is parsed from its month-first string into a DateTime, and DelAllowed true
            // becomes "Y".
            Assert.Equal(("P", "ACC", new DateTime(2024, 3, 4, 10, 11, 12), "u1", 0, "Y"),
                (dtos[0].AccessLevel, dtos[0].CommentType, dtos[0].LastUpdTs, dtos[0].LastUpdUserid, dtos[0].CommentNbr, dtos[0].DelAllowed));
            Assert.Equal("N", dtos[1].DelAllowed);

            List<CommentsModel> back = vm.SetCommentList(dtos);
            // Converting back formats the DateTime as the same string, and "Y"/"N" become
            // true/false.
            Assert.Equal(("kept", "03/04/2024 10:11:12", true, false), (back[0].CommentTxt, back[0].LastUpdTs, back[0].DelAllowed, back[1].DelAllowed));

            var fromVo = vm.GetCommentsModelFromVO(new List<CommentVO> { new CommentVO { AppType = "IRP", CommentNbr = 7, DelAllowed = "Y", HistFlag = "N", LogDel = "L" } });
            // Here DelAllowed "Y" maps to true, HistFlag "N" to IsHistory false, and AppType to
            // ApplicationType.
            Assert.Equal(("IRP", (int?)7, true, false, "L"), (fromVo[0].ApplicationType, fromVo[0].CommentNbr, fromVo[0].DelAllowed, fromVo[0].IsHistory, fromVo[0].LogDel));
        }

        [Fact] // M3
        public void DeleteVehicle_screen_carries_every_field_and_row_both_ways()
        {
            var vo = (DeleteVehicleVo)Fill(typeof(DeleteVehicleVo));
            var vm = new DeleteVehicleVM(vo);
            // The filled Vo holds two rows, and both are carried into the VM list.
            Assert.Equal(2, vm.DeletedVehicleVMList.Count);
            Assert.Equal(Json(vo), Json(vm.ToDeleteVehicleVo()));
            Assert.Equal(Json(vo.DeletedVehicleVMList), Json(vm.getVehicleListFromVo(vo.DeletedVehicleVMList).Select(r => r.ToVehicleListVo())));
            // An empty VM gives a null list, not an empty one.
            Assert.Null(new DeleteVehicleVM().ToDeleteVehicleVo().DeletedVehicleVMList);
        }

        [Fact] // M4
        public void Vehicle_popup_data_survives_the_round_trip_and_fills_the_permit_vehicle()
        {
            var session = new SessionContext { AccountNumber = 1234, IrpFunction = "APR", VinNo = "1HGCM82633A004352", Role = "CLERK" };
            var details = new VehicleDetailsVM();
            // The details popup stores the session with the permit flag true, and the selection
            // popup stores it with false.
            details.setDataToDataForVehicleFunction(session, true);
            var selection = new VehicleSelectionVM();
            selection.setDataToDataForVehicleFunction(session, false);

            var other = new SessionContext { AccountNumber = 1, IrpFunction = "X", Role = "ADMIN" };
            var posted = new VehicleDetailsVM { DataForVehicleFunction = details.DataForVehicleFunction };
            SessionContext back = posted.setDataFromDataForVehicleFunction(other);
            // Account, function and VIN come from the posted data, but Role stays ADMIN from the
            // context passed in. The permit flag is restored from the data.
            Assert.Equal((1234, "APR", "1HGCM82633A004352", "ADMIN", true), (back.AccountNumber, back.IrpFunction, back.VinNo, back.Role, posted.IsVehiclePopupDuringPermitTransaction));
            // The context passed in is left unchanged.
            Assert.Equal(1, other.AccountNumber);
            var postedSel = new VehicleSelectionVM { DataForVehicleFunction = selection.DataForVehicleFunction, IsVehiclePopupDuringPermitTransaction = true };
            // The posted flag true is overwritten with the false stored in the data.
            Assert.Equal((1234, false), (postedSel.setDataFromDataForVehicleFunction(other).AccountNumber, postedSel.IsVehiclePopupDuringPermitTransaction));
            // With no stored data, the same context instance is returned.
            Assert.Same(other, new VehicleDetailsVM().setDataFromDataForVehicleFunction(other));

            var model = new VehicleDetailsVM { AccountNo = "1234", Vin = "V1", PlateNo = "P-1", UnitNo = "U1", Year = "2019", Make = "FORD", Jurisdiction = "IL", VehicleType = "TR", VehicleStatus = "A", hfVINOverriden = true };
            var dto = VehicleDetailsVM.getMcsPermitVehDto(model);
            // The string "1234" becomes the number 1234, and hfVINOverriden true becomes "Y".
            Assert.Equal((1234, "V1", "P-1", "U1", "2019", "FORD", "IL", "TR", "A", "Y"),
                (dto.AccountNbr, dto.Vin, dto.PlateNbr, dto.UnitNbr, dto.ModelCcYy, dto.ModelMakeInd, dto.Jurisdiction, dto.VehicleType, dto.VehStatusInd, dto.VinOverrideF));
            model.hfVINOverriden = false;
            Assert.Equal("N", VehicleDetailsVM.getMcsPermitVehDto(model).VinOverrideF);
        }
    }
}
