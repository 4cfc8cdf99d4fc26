using GenDataLayer.Dao;
using GenDataLayer.Dao.Sql;
using GenUtil.Dto.Enterprise;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.Customer;
using Utility.Core.Util;
using Utility.Standard.Util;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The customer search page: ProcessRequest shows it and acts on the button that the page's
    /// formSubmit names; getCustomerListForInsert answers the page's DataTables grid.
    /// </summary>
    public class CustomerController : Controller
    {
        public const string ControllerName = "Customer";
        private const string CustomerSearchView = "CustomerSearch";
        private readonly AppUtil appUtil;
        private readonly CustomerDao customerDao = new CustomerDaoSql();

        public CustomerController(AppUtil appUtil)
        {
            this.appUtil = appUtil;
        }

        [HttpGet]
        public IActionResult ProcessRequest()
        {
            return View(CustomerSearchView, new CustomerSearchVM());
        }

        [HttpPost]
        public IActionResult ProcessRequest(CustomerSearchVM model, string SubmitButton)
        {
            switch (SubmitButton)
            {
                case nameof(Buttons.Proceed):
                    foreach (AppError error in appUtil.ValidateForRequiredAtleastOneField(new[] { model.ParentRin, model.NscNumber, model.LegalName }, "ENT").getIrpError())
                    {
                        ModelState.AddModelError(string.Empty, error.getMessage());
                    }
                    // The grid searches the account (AccountNoHDF, from Can) by the NSC number typed.
                    model.Can = model.NscNumber;
                    model.IsDisplayGrid = ModelState.IsValid;
                    break;
                case nameof(Buttons.Clear):
                    ModelState.Clear();
                    model = new CustomerSearchVM();
                    break;
                case nameof(Buttons.Cancel):
                    return Redirect(Url.Content("~/"));
            }
            return View(CustomerSearchView, model);
        }

        /// <summary>
        /// The grid's server-side data, a page of BLOCK_SIZE rows sorted by the column whose sName the
        /// script sends; each row is the select cell, CAN, PARENTRIN, BUS_NAME and the row key.
        /// </summary>
        [HttpPost("getCustomerListForInsert"), HttpPost(ControllerName + "/getCustomerListForInsert")]
        public IActionResult getCustomerListForInsert(string sEcho, int iDisplayStart, int iSortCol_0, string sSortDir_0, string sColumns,
                                                      string AccountNo, string ParentRin, string CustomerName)
        {
            string sortColumn = (sColumns ?? string.Empty).Split(',').ElementAtOrDefault(iSortCol_0);
            int total = customerDao.getCustomerCount(AccountNo, ParentRin, CustomerName);
            List<CustomerDto> customers = customerDao.getCustomerList(AccountNo, ParentRin, CustomerName, sortColumn,
                                                                      sSortDir_0 == "desc", iDisplayStart, Constants.UtilSettings.BLOCK_SIZE);
            return Json(new
            {
                sEcho,
                iTotalRecords = total,
                iTotalDisplayRecords = total,
                aaData = customers.Select(c => new[] { string.Empty, c.Can, c.ParentRin, c.BusName, c.CustomerId.ToString() }),
                isServerSide = true
            });
        }
    }
}
