/*
 * Checks the view models' validation rules end to end: each test posts raw form strings through
 * Web.Post, which binds and validates them as MVC would for an action parameter, then reads the
 * resulting ModelStateDictionary. The tests assert overall validity, the exact catalogue message
 * held on a failing field, or exactly which keys carry errors.
 */
using Utility.Core.Models.CloseAccountQueue;
using Utility.Core.Models.Customer;
using Utility.Core.Models.Supplement;
using Xunit;
using static Utility.Core.Tests.Web;

namespace Utility.Core.Tests
{
    public class ValidationTests
    {
        /// <summary>
        /// Computed once, when the class is first used, in the MM/dd/yyyy form that the full-date
        /// rule expects. The first test posts it as ToDate and expects success, while the theory
        /// posts it as FrmDate and expects GEN06.
        /// </summary>
        private static readonly string tomorrow = DateTime.Today.AddDays(1).ToString("MM/dd/yyyy");

        [Fact] // V1
        public void Posted_search_passes_when_every_rule_holds_and_when_blank()
        {
            var state = Post<CloseAccountQueueSearchVM>(new() { ["AccountNo"] = "123456789", ["FleetNo"] = "12", ["FrmDate"] = DateTime.Today.ToString("MM/dd/yyyy"), ["ToDate"] = tomorrow });
            // The second argument joins every error message, so a failure reports which rule
            // rejected the post.
            Assert.True(state.IsValid, string.Join("; ", state.Values.SelectMany(v => v.Errors).Select(e => e.ErrorMessage)));
            // Blank values must also pass, so these fields are optional and their rules apply only
            // to entered text.
            Assert.True(Post<CloseAccountQueueSearchVM>(new() { ["AccountNo"] = "", ["FrmDate"] = "" }).IsValid);
            Assert.True(Post<CustomerSearchVM>(new() { ["ParentRin"] = "", ["LegalName"] = "" }).IsValid);
        }

        [Theory] // each rule's failing case, with its catalogue message (code [type] text)
        [InlineData("AccountNo", "1234567890", "GEN03 [E] Account No. cannot be longer than 9 characters.")]
        [InlineData("AccountNo", "12a", "GEN04 [E] Account No. contains a character that is not allowed.")]
        [InlineData("AccountNo", "0", "GEN1225 [E] Account No. must be between 1 and 999999999.")]
        [InlineData("FleetNo", "1000", "GEN03 [E] Fleet No. cannot be longer than 3 characters.")]
        [InlineData("FrmDate", "1/2/2024", "GEN07 [E] From Date must be entered in full as MM/DD/YYYY.")]
        [InlineData("FrmDate", "13/45/2024", "GEN02 [E] From Date must be a valid date in MM/DD/YYYY format.")]
        [InlineData("ToDate", "01/01/1899", "GEN05 [E] To Date must be between 01/01/1900 and 12/31/2099.")]
        [InlineData("FrmDate", "tomorrow", "GEN06 [E] From Date cannot be a future date.")]
        public void Posted_search_fails_each_broken_rule(string field, string value, string message)
        {
            // Attribute arguments must be constants, so the word "tomorrow" stands in for the
            // computed date. Only the one field under test is posted.
            var state = Post<CloseAccountQueueSearchVM>(new() { [field] = value == "tomorrow" ? tomorrow : value });
            Assert.False(state.IsValid);
            // Contains rather than Equal, because a field may collect more than one error.
            Assert.Contains(message, state[field].Errors.Select(e => e.ErrorMessage));
        }

        [Fact]
        public void Posted_customer_and_vehicle_fields_apply_their_filters_and_lengths()
        {
            var customer = Post<CustomerSearchVM>(new() { ["ParentRin"] = "12x", ["NscNumber"] = "AB-1", ["LegalName"] = new string('a', 56) });
            // Each of the three values breaks one rule; 56 characters exceeds LegalName's length
            // limit. The keys are sorted so the comparison does not depend on dictionary order.
            Assert.Equal(new[] { "LegalName", "NscNumber", "ParentRin" }, customer.Where(e => e.Value.Errors.Count > 0).Select(e => e.Key).OrderBy(k => k));
            var vehicle = Post<DeleteVehicleVM>(new() { ["UnitNbr"] = "U #1-A@.", ["PlateNbr"] = "AB 12", ["VIN"] = "1HG/ABC" });
            // The unit number's punctuation and the VIN's slash are accepted, and only the plate
            // value is rejected.
            Assert.Equal(new[] { "PlateNbr" }, vehicle.Where(e => e.Value.Errors.Count > 0).Select(e => e.Key));
        }
    }
}
