/*
 * Renders the cash-drawer partial through the app's composite view engine, using a hand-built
 * HttpContext, view data and view context, then checks the HTML it produces with regular
 * expressions and substring matches. Both cases feed the same six denominations and expect the
 * currency to decide which rows appear. The scope's HttpContext, with an in-memory session, is set
 * on the accessor before the view is fetched and rendered, so anything reading the current request
 * during rendering finds it.
 */
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Utility.Core.Models.Payment;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using Xunit;

namespace EntMvc.Core.Tests
{
    /// <summary>P4: the cash-drawer partial rendered by the web app's view engine the way a host page renders it.</summary>
    [Collection(EntAppCollection.Name)]
    public class DenominationPVTests(EntApp app)
    {
        /// <summary>
        /// Each case gives the Index view-data value, the currency and the face values the rendered
        /// rows must show, in order; CAD keeps every face, while USD drops 2, 0.25 and 0.01.
        /// </summary>
        [Theory]
        [InlineData("1", "CAD", "100,20,2,1,0.25,0.01")]
        [InlineData("2", "USD", "100,20,1")]
        public async Task Partial_renders_the_count_rows_and_the_named_totals(string index, string currency, string rows)
        {
            // The array also serves as the expected face for each row index, so a rendered Den[i]
            // name can be checked against faces[i].
            string[] faces = { "100", "20", "2", "1", "0.25", "0.01" };
            // Only the 20 row (count 3) and the 0.25 row (count 4) carry a count; every other row
            // has a null billAmt, so both filled and empty count fields are rendered.
            var model = faces.Select(f => new Denomination(new DenominationVo { billCoin = f, billAmt = f == "20" ? 3 : f == "0.25" ? 4 : null })).ToList();

            using IServiceScope scope = app.Services.CreateScope();
            IServiceProvider services = scope.ServiceProvider;
            // RequestServices points at the scope, so per-request services used by the view come
            // from this same scope.
            var http = new DefaultHttpContext { RequestServices = services };
            // The session store (SQL Server) is not here: an empty session in memory stands in for it.
            http.Features.Set<ISessionFeature>(new SessionFeature { Session = new DistributedSession(new MemoryDistributedCache(Options.Create(new MemoryDistributedCacheOptions())),
                "s", TimeSpan.FromMinutes(1), TimeSpan.FromMinutes(1), () => true, NullLoggerFactory.Instance, true) });
            // The accessor gets this context so code that reads the current request through
            // IHttpContextAccessor while rendering sees the in-memory session.
            services.GetRequiredService<IHttpContextAccessor>().HttpContext = http;
            // EnsureSuccessful throws when the engine cannot find the path, so a moved or renamed
            // partial fails here rather than producing an empty render.
            IView view = services.GetRequiredService<ICompositeViewEngine>().GetView(null, "/Views/Shared/PartialView/DenominationPV.cshtml", false).EnsureSuccessful(null).View;
            // Index suffixes the cash-total field and the add-button handler, TotalElementNames
            // lists the three input names the script fills, and CurrencyType selects the rows and
            // the column header.
            var viewData = new ViewDataDictionary<List<Denomination>>(services.GetRequiredService<IModelMetadataProvider>(), new ModelStateDictionary())
            {
                Model = model, ["Index"] = index, ["TotalElementNames"] = "cash,total,difference", ["CurrencyType"] = currency
            };
            // With this prefix the helpers write names such as Den[1].billAmt and ids such as
            // Den_DenominationCash1, which the patterns below expect.
            viewData.TemplateInfo.HtmlFieldPrefix = "Den";
            var writer = new StringWriter();
            // RenderAsync writes into the StringWriter, which is read only after the task
            // completes.
            await view.RenderAsync(new ViewContext(new ActionContext(http, new RouteData(), new ActionDescriptor()), view, viewData,
                new TempDataDictionary(http, services.GetRequiredService<ITempDataProvider>()), writer, new HtmlHelperOptions()));
            string html = writer.ToString();
            // The partial keeps an old layout of the same rows inside an HTML comment.
            string table = Regex.Replace(html, "<!--.*?-->", "", RegexOptions.Singleline);

            // Each match captures the row index and the hidden billCoin value, and requires the
            // attributes in the order name, type, value.
            var shown = Regex.Matches(table, "name=\"Den\\[(\\d)\\]\\.billCoin\" type=\"hidden\" value=\"([^\"]*)\"");
            // Joining the captured values rebuilds the expected list, for example 100,20,1 for
            // USD, so both which rows appear and their order are checked.
            Assert.Equal(rows, string.Join(",", shown.Select(m => m.Groups[2].Value)));
            // Row names keep the model index rather than being renumbered: in the USD case the 1
            // row must be Den[3], because faces[3] is 1.
            Assert.All(shown, m => Assert.Equal(faces[int.Parse(m.Groups[1].Value)], m.Groups[2].Value));
            // The count input for the 20 row keeps its value 3, and its title wraps the face
            // between two resource strings.
            Assert.Contains("name=\"Den[1].billAmt\" title=\"" + AppResources.CashDrawerDenBillTitle + " 20 " + AppResources.CashDrawerCount + "\" type=\"text\" value=\"3\"", table);
            // A row total is face times count: 20 × 3 = 60, shown with two decimals as 60.00.
            Assert.Contains("name=\"Den[1].denTotal\" readonly=\"readonly\" title=\"" + AppResources.lblTotal + "\" type=\"text\" value=\"60.00\"", table);
            // 0.25 × 4 = 1.00 appears only for CAD, because the USD case leaves out the 0.25 row.
            Assert.Equal(currency == "CAD", table.Contains("name=\"Den[4].denTotal\" readonly=\"readonly\" title=\"" + AppResources.lblTotal + "\" type=\"text\" value=\"1.00\""));
            // The header text depends on the currency and follows the th tag after a CRLF.
            Assert.Contains("<th width=\"40%\">\r\n" + (currency == "CAD" ? AppResources.CashDrawerDenoHead : AppResources.lblUsdTotalForCanada), table);
            // The Index value is appended to both the id and the prefixed name of the read-only
            // cash-total field.
            Assert.Contains("id=\"Den_DenominationCash" + index + "\" name=\"Den.DenominationCash" + index + "\" readonly=\"readonly\"", table);
            // The add button calls a handler whose name also ends in the Index value.
            Assert.Contains("onclick=\"javascript: btnAddClick" + index + "();\"", table);
            // The script reads the prefixed cash total and fills the fields that TotalElementNames names.
            Assert.Contains("$('input:text[name=\"' + 'Den' + '.DenominationCash" + index + "\"]')", html);
            // These checks run on the full html: total and difference are the second and third
            // entries of TotalElementNames.
            Assert.Contains("var userTotal = $('input:text[name=\"total\"]');\r\n                var difference = $('input:text[name=\"difference\"]');", html);
            // cash, the first entry, becomes the selector for the total-cash input.
            Assert.Contains("var totalCash = $('input:text[name=\"cash\"]');", html);
        }
    }
}
