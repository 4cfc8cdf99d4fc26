using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.Payment;
using Utility.Standard.Vo.Enterprise;

namespace DenominationExample
{
    /// <summary>The cash-drawer counts as a host page reads them: one DenominationVo per bill or coin, three twenties counted.</summary>
    public class DenominationController : Controller
    {
        [HttpGet]
        public IActionResult ProcessRequest()
        {
            string[] faceValues = { "100", "50", "20", "10", "5", "2", "1", "0.25", "0.1", "0.05", "0.01" };
            return View(faceValues.Select(f => new Denomination(new DenominationVo { billCoin = f, billAmt = f == "20" ? 3 : null })).ToList());
        }
    }
}
