/*
 * Drives the ENT MVC host's Customer controller through an in-memory client from the shared EntApp
 * fixture, with redirects turned off. post form-encodes alternating name and value strings. page
 * posts to ProcessRequest with a SubmitButton value and requires status 200. grid posts DataTables
 * paging fields and parses the JSON reply. The tests cover the search form's markup, each button
 * branch, and filtering, sorting and paging over the fixture's customer rows, of which blank
 * criteria match 13.
 */
using System.Net;
using System.Text.Json;
using Utility.Standard.Util;
using Xunit;

namespace EntMvc.Core.Tests
{
    /// <summary>
    /// The collection attribute makes these tests share one EntApp instance and keeps them from
    /// running in parallel with other tests in that collection.
    /// </summary>
    [Collection(EntAppCollection.Name)]
    public class CustomerTests(EntApp app)
    {
        /// <summary>
        /// With redirects off, the Cancel branch's 302 response and its Location header can be
        /// checked directly.
        /// </summary>
        private readonly HttpClient client = app.CreateClient(new() { AllowAutoRedirect = false });

        /// <summary>
        /// Chunk(2) pairs the strings as name then value; an odd count would leave a final
        /// one-element chunk, and p[1] would throw.
        /// </summary>
        private Task<HttpResponseMessage> post(string url, params string[] pairs) => client.PostAsync(url,
            new FormUrlEncodedContent(pairs.Chunk(2).Select(p => KeyValuePair.Create(p[0], p[1]))));

        private async Task<string> page(string button, params string[] fields)
        {
            // The SubmitButton pair is placed before the fields, which picks the ProcessRequest
            // branch.
            HttpResponseMessage response = await post("/Customer/ProcessRequest", ["SubmitButton", button, .. fields]);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return await response.Content.ReadAsStringAsync();
        }

        /// <summary>
        /// The server echoes sEcho "3" back. sColumns starts with an empty column, so column 1 is
        /// CAN and column 3 is BUS_NAME.
        /// </summary>
        private async Task<JsonElement> grid(string url, params string[] fields) => JsonDocument.Parse(await (await post(url,
            ["sEcho", "3", "sColumns", ",CAN,PARENTRIN,BUS_NAME", .. fields])).Content.ReadAsStringAsync()).RootElement;

        /// <summary>
        /// The grid's markup appears only when a search has passed validation.
        /// </summary>
        private const string Grid = "id=\"CustomerGrid\"";
        private static string hidden(string name, string value) => $"<input id=\"{name}\" name=\"{name}\" type=\"hidden\" value=\"{value}\" />";
        private static string parentRin(string value) => $"id=\"ParentRin\" maxlength=\"9\" name=\"ParentRin\" type=\"text\" value=\"{value}\"";

        /// <summary>
        /// Column 4 of each row holds the row key, so the result reads as a comma-joined list of
        /// keys.
        /// </summary>
        private static string ids(JsonElement answer) => string.Join(",", answer.GetProperty("aaData").EnumerateArray().Select(r => r[4].GetString()));

        [Fact]
        public async Task P1_HostStartsAndFollowsEntDefaultRoute()
        {
            // ENT: {controller=Login}/{action=ProcessRequest}/{displayPage=ENT_GENERAL_PUBLIC_MESSAGE_PAGE}; the sign-in
            // controller belongs to the larger program, so "/" finds no action here.
            Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("/")).StatusCode);
            // The controller-only URL and the explicit page name must render the same search page.
            foreach (string url in new[] { "/Customer", "/Customer/ProcessRequest/ENT_GENERAL_PUBLIC_MESSAGE_PAGE" })
            {
                HttpResponseMessage response = await client.GetAsync(url);
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                // The link to Customer/ProcessRequest leaves out the default action.
                Assert.Contains("<form action=\"/Customer\" id=\"btnProceed\" method=\"post\">", await response.Content.ReadAsStringAsync());
            }
        }

        [Fact]
        public async Task P2_SearchPageShowsFormAndProceedShowsGrid()
        {
            string html = await client.GetStringAsync("/Customer/ProcessRequest");
            foreach (string part in new[] {
                "<label for=\"ParentRin\">Parent RIN</label>", "<label for=\"NscNumber\">NSC No.</label>", "<label for=\"LegalName\">Legal Name</label>",
                "data-filter=\"Numbers\" data-valid-chars=\"0123456789\" id=\"ParentRin\" maxlength=\"9\" name=\"ParentRin\" type=\"text\"",
                "data-filter=\"AlphaNumeric\"", "id=\"NscNumber\" maxlength=\"15\"", "id=\"LegalName\" maxlength=\"55\"",
                "id=\"ChkExempCode\" name=\"ChkExempCode\" type=\"checkbox\"", "for=\"ChkExempCode\">Exemption Code</label>",
                "id=\"btnProceed\" name=\"btnProceed\" onclick=\"javascript: formSubmit(event, &#x27;Proceed&#x27;,document.forms[0]); \" type=\"button\" value=\"Proceed\"",
                "id=\"btnClear\"", "value=\"Clear\"", "id=\"btnCancel\"", "value=\"Cancel\"", "id=\"btnHelp\"", "Help/EnterpriseHelp.htm?Content=AccountsReceivable", "title=\"Help\"",
                "name=\"SubmitButton\"", "name=\"__RequestVerificationToken\"" })
                Assert.Contains(part, html);
            Assert.DoesNotContain(Grid, html);

            // The antiforgery token is copied from the GET page and posted back with the form.
            string token = html.Split("name=\"__RequestVerificationToken\" type=\"hidden\" value=\"")[1].Split('"')[0];
            html = await page("Proceed", "ParentRin", "700000001", "LegalName", "Acme", "__RequestVerificationToken", token);
            Assert.Contains(Grid, html);
            // The hidden fields carry the criteria to the grid script; the CAN field is empty
            // because only Parent RIN and name were entered.
            Assert.Contains(hidden("AccountNoHDF", ""), html);
            Assert.Contains(hidden("ParentRinHDF", "700000001"), html);
            Assert.Contains(hidden("CustomerNameHDF", "Acme"), html);
        }

        [Fact]
        public async Task ProcessRequest_Branches()
        {
            // Proceed with no criterion: the at-least-one message in the summary, no grid.
            string html = await page("Proceed", "ParentRin", "", "NscNumber", "", "LegalName", " ");
            Assert.Contains("<div class=\"validation-summary-errors\" data-valmsg-summary=\"true\"><ul><li>" + Constants.UtilSettings.ApplicationMessages("ENTPAY67").getMessage(), html);
            Assert.DoesNotContain(Grid, html);
            // A field rule broken: its message, no grid, the text kept.
            html = await page("Proceed", "ParentRin", "12AB");
            // Only the validation summary is searched, so the field label must appear inside the
            // error message itself.
            Assert.Contains("Parent RIN", html.Split("validation-summary-errors")[1].Split("</div>")[0]);
            Assert.DoesNotContain(Grid, html);
            Assert.Contains(parentRin("12AB"), html);
            // The NSC number alone is a criterion, and the account the grid searches.
            html = await page("Proceed", "NscNumber", "X1");
            Assert.Contains(Grid, html);
            // The NSC number is carried to the grid script as AccountNoHDF.
            Assert.Contains(hidden("AccountNoHDF", "X1"), html);
            // Clear: the form comes back empty, without the grid.
            html = await page("Clear", "ParentRin", "700000001", "LegalName", "Acme");
            Assert.Contains(parentRin(""), html);
            Assert.DoesNotContain(Grid, html);
            Assert.DoesNotContain("Acme", html);
            // Cancel leaves for the application's start.
            HttpResponseMessage cancel = await post("/Customer/ProcessRequest", "SubmitButton", "Cancel");
            Assert.Equal(HttpStatusCode.Redirect, cancel.StatusCode);
            // The redirect goes to the application root.
            Assert.Equal("/", cancel.Headers.Location.OriginalString);
            // The grid's Select (and any other button): the page again with what was posted, no grid.
            html = await page("Select", "ParentRin", "700000001", "GridTarget", "CustomerUpdateGrid", "GridArgument", "3");
            Assert.Contains(hidden("ParentRinHDF", "700000001"), html);
            Assert.DoesNotContain(Grid, html);
        }

        [Fact]
        public async Task P3_GridDataAnswersTheDataTablesScript()
        {
            // The script's '../getCustomerListForInsert', from the page.
            string url = new Uri(new Uri("http://localhost/Customer/ProcessRequest"), "../getCustomerListForInsert").AbsolutePath;
            JsonElement answer = await grid(url, "iDisplayStart", "0", "iSortCol_0", "3", "sSortDir_0", "desc",
                "AccountNo", "", "ParentRin", "700000001", "CustomerName", "Acme");
            Assert.Equal("3", answer.GetProperty("sEcho").GetString());
            // 11 rows match, and the first page holds 10 of them. Sorting column 3 descending puts
            // "Acme 11" (key 1) first and "Acme 02" (key 10) tenth.
            Assert.Equal(11, answer.GetProperty("iTotalRecords").GetInt32());
            Assert.Equal(11, answer.GetProperty("iTotalDisplayRecords").GetInt32());
            Assert.True(answer.GetProperty("isServerSide").GetBoolean());
            Assert.Equal(10, answer.GetProperty("aaData").GetArrayLength());
            Assert.Equal("[\"\",\"100000001\",\"700000001\",\"Acme 11\",\"1\"]", answer.GetProperty("aaData")[0].GetRawText());
            Assert.Equal("[\"\",\"100000010\",\"700000001\",\"Acme 02\",\"10\"]", answer.GetProperty("aaData")[9].GetRawText());
        }

        /// <summary>Blank criteria match every row; the name matches from its start; a page is BLOCK_SIZE (10) rows from
        /// iDisplayStart; a column outside the grid's three sorts by CAN; ties by the row key.</summary>
        [Theory]
        [InlineData("", "", "", "1", "asc", "0", 13, "1,2,3,4,5,6,7,8,9,10")]
        [InlineData("", "", "", "1", "asc", "10", 13, "11,12,13")]
        [InlineData("", "", "Acme", "3", "asc", "0", 11, "11,10,9,8,7,6,5,4,3,2")]
        [InlineData("", "", "Zed", "3", "asc", "0", 1, "12")]
        [InlineData("100000012", "", "", "1", "asc", "0", 1, "12")]
        [InlineData("", "700000002", "", "3", "desc", "0", 2, "12,13")]
        [InlineData("", "700000002", "", "9", "desc", "0", 2, "13,12")]
        [InlineData("", "700000001", "Acme", "2", "desc", "10", 11, "11")]
        [InlineData("100000012", "700000001", "", "1", "asc", "0", 0, "")]
        public async Task GridData_SearchSortAndPaging(string can, string parentRin, string name, string sortColumn, string direction, string start, int total, string expected)
        {
            // Each case sets the three criteria, the sort column and direction, and the start row
            // of the page.
            JsonElement answer = await grid("/Customer/getCustomerListForInsert", "AccountNo", can, "ParentRin", parentRin, "CustomerName", name,
                "iSortCol_0", sortColumn, "sSortDir_0", direction, "iDisplayStart", start);
            // The total counts all matching rows before paging; the keys come from one page only.
            Assert.Equal(total, answer.GetProperty("iTotalRecords").GetInt32());
            Assert.Equal(expected, ids(answer));
        }
    }
}
