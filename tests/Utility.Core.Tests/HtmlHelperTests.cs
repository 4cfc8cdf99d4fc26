/*
 * Checks the exact markup that the c-prefixed HtmlHelper extensions produce for page and grid
 * buttons, dropdown postbacks, inputs, labels, hidden fields, validation summaries and read-only
 * displays. Each test builds a helper over a view model with Web.Html, optionally with a
 * WebSessionContext and an HTML field prefix, and compares the string from Web.S. Expected strings
 * list attributes alphabetically, ignoring case, so Equal assertions depend on that order. Values
 * are HTML-encoded, which is why quotes inside onclick appear as &#x27; or &#39; and ampersands as
 * &amp;.
 */
using System.Net;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.CloseAccountQueue;
using Utility.Core.Models.Customer;
using Utility.Core.Models.Payment;
using Utility.Core.Models.Supplement;
using Utility.Core.Util;
using Xunit;
using static Utility.Core.Tests.Web;

namespace Utility.Core.Tests
{
    public class HtmlHelperTests
    {
        /// <summary>
        /// With cIsAmount(true) on the property, cDisplayForView shows the value as a dollar
        /// amount, e.g. 12.5m as $12.50.
        /// </summary>
        public class Fee { [cIsAmount(true)] public decimal Amount { get; set; } }

        /// <summary>
        /// Builds a one-entry htmlAttributes dictionary, e.g. A("class", "chk").
        /// </summary>
        private static Dictionary<string, object> A(string key, object value) => new() { [key] = value };

        /// <summary>
        /// Fixed values feed the assertions: "42" is the ParentRin value, "Acme &amp; Co" checks
        /// encoding, and true renders the checkbox checked.
        /// </summary>
        private static IHtmlHelper<CustomerSearchVM> customer(WebSessionContext context = null, string prefix = null)
            => Html(new CustomerSearchVM { ParentRin = "42", LegalName = "Acme & Co", ChkExempCode = true, Can = "77" }, context, prefix);

        [Fact] // H1
        public void Page_buttons_carry_id_name_label_classes_and_onclick()
        {
            var html = customer();
            // Proceed is the primary button and submits the form through formSubmit with its own
            // name as the action.
            Assert.Equal("<input class=\"ontario-button ontario-button--primary\" id=\"btnProceed\" name=\"btnProceed\" onclick=\"javascript: formSubmit(event, &#x27;Proceed&#x27;,document.forms[0]); \" type=\"button\" value=\"Proceed\"></input>",
                S(html.cButton(Buttons.Proceed)));
            Assert.Matches("class=\"ontario-button ontario-button--secondary\" id=\"btnClear\" name=\"btnClear\".*value=\"Clear\"", S(html.cButton(Buttons.Clear)));
            // Cancel carries the cancel class besides the tertiary style.
            Assert.Contains("class=\"ontario-button ontario-button--tertiary cancel\" id=\"btnCancel\"", S(html.cButton(Buttons.Cancel)));
        }

        [Theory] // Help links to the help page of the user's application, language and module in a popup
        [InlineData("ENT", true, "F", HelpModule.AccountsReceivable, "https://apps.test/Help/EnterpriseHelp_F.htm?Content=AR10\\u0026ParentContent=AR1")] // & escaped for the script
        [InlineData("IRP", false, "E", HelpModule.None, "https://apps.test/Help/IrpExternalHelp.htm")]
        [InlineData(null, false, null, HelpModule.AccountsReceivable, "https://apps.test/Help/EnterpriseHelp.htm?Content=AR10\\u0026ParentContent=AR1")]
        public void Help_button_opens_the_help_page_in_a_popup(string app, bool isInternal, string language, HelpModule module, string url)
        {
            // A null app means no session context at all. The third case shows that this falls
            // back to the enterprise page with no language suffix, while language F adds _F and an
            // external IRP user gets IrpExternalHelp.
            var context = app == null ? null : new WebSessionContext { ApplicationType = app, IsInternal = isInternal, UserLanguagePref = language };
            string button = WebUtility.HtmlDecode(S(customer(context).cButton(Buttons.Help, module)));
            Assert.StartsWith("<button class=\"btn disableSpinningWheel btn-info btn-circle cancel help-content", button);
            Assert.Contains("\" id=\"btnHelp\" name=\"btnHelp\"", button);
            // HelpModule.None gives the bare page with no Content query, as in the IRP case.
            Assert.Contains("onclick=\"javascript: var popupWindow = window.open('" + url + "', 'HelpFileWindow'", button);
            Assert.EndsWith("title=\"Help\" type=\"button\"><i class=\"fa fa-question fa-customX\"></i><span class=\"visually-hidden\">help</span></button>", button);
        }

        [Fact]
        public void Button_kinds_scripts_and_attributes()
        {
            var html = customer();
            // the denomination partial's Add: client script only, its id given by the caller
            Assert.Equal("<input class=\"ontario-button ontario-button--primary disableSpinningWheel\" ID=\"AddBtn\" name=\"btnAdd\" onclick=\"javascript: btnAddClick1();\" type=\"button\" value=\"Add\"></input>",
                S(html.cButton(Buttons.Add, "btnAddClick1()", true, new { ID = "AddBtn" })));
            Assert.Contains("onclick=\"javascript: check();formSubmit(event, &#x27;Save&#x27;,document.forms[0]); \"", S(html.cButton(Buttons.Save, "check()", false)));
            string quit = S(html.cButton(Buttons.QuitPopUp));
            Assert.StartsWith("<input class=\"ontario-button cancel ontario-button--secondary", quit);
            // QuitPopUp closes the window and returns false, so nothing is posted.
            Assert.Contains("disableSpinningWheel\" id=\"btnQuitPopUp\" name=\"btnQuitPopUp\" onclick=\"javascript: window.close();return false;\"", quit);
            // The caller's class is added after the button's own classes, and data_x becomes
            // data-x.
            Assert.Contains("class=\"ontario-button ontario-button--secondary wide cancel\" data-x=\"1\" id=\"btnBack\"", S(html.cButton(Buttons.Back, new { @class = "wide", data_x = "1" })));
            // Upload renders a button element with an icon rather than an input.
            Assert.Contains("<i class=\"fa fa-upload\" title=\"Upload\"></i><span>  Upload</span></button>", S(html.cButton(Buttons.Upload)));
            // Pay skips client validation (cancel) for the public only
            Assert.Contains("cancel", S(customer(new WebSessionContext { IsInternal = false }).cButton(Buttons.Pay)));
            // Only IsInternal differs from the line above, so it alone decides the cancel class on
            // Pay.
            Assert.DoesNotContain("cancel", S(customer(new WebSessionContext { IsInternal = true }).cButton(Buttons.Pay)));
        }

        [Fact] // H2
        public void Grid_buttons_and_dropdown_postback_call_the_grid_scripts()
        {
            var html = customer();
            // The id joins btn, the button name, the grid name and the key. The key here is a
            // script fragment, "\"+full[4]+\"", spliced into a client-side row template, which is
            // why the markup uses single-quoted attributes. The row index 0 is passed as the
            // string '0'.
            Assert.Equal("<input id='btnSelectCustomerUpdateGrid\"+full[4]+\"' type='button' class='btn-warning btn-w-m btn'  value='Select'  onclick='javascript:formGridSubmit(event,&#39;Select&#39;,&#39;CustomerUpdateGrid&#39;,&#39;0&#39;,&#39;\"+full[4]+\"&#39;,document.getElementsByTagName(&#39;form&#39;)[0]);'></input>",
                S(html.cGridButton(Buttons.Select, "CustomerUpdateGrid", 0, "\"+full[4]+\"", "Select")));
            // A link button puts the caller's script before formGridSubmit inside href and passes
            // null for the event. Its id starts with lnk.
            Assert.Equal("<a id='lnkEditGridA7' class='row'  href='javascript:confirm(&#39;Save row?&#39;)&&formGridSubmit(null,&#39;Edit&#39;,&#39;Grid&#39;,&#39;2&#39;,&#39;A7&#39;,document.getElementsByTagName(&#39;form&#39;)[0]);'>Edit</a>",
                S(html.cGridButton(Buttons.Edit, "Grid", 2, "A7", "Edit", "confirm('Save row?')&&", ButtonType.LinkButton, new { @class = "row" })));
            Assert.Contains("id='lnkViewGrid9' class='btn btn-outline btn-success'  href='javascript:formGridSubmit(null,&#39;View&#39;,&#39;Grid&#39;,&#39;3&#39;,&#39;9&#39;,", S(html.cGridButton(Buttons.View, "Grid", 3, "9", "", ButtonType.ViewButton)));
            // The download button calls DownloadReportFile with the same arguments formGridSubmit
            // would take, the key being the file name.
            Assert.Contains("href='javascript:DownloadReportFile(null,&#39;Download&#39;,&#39;Grid&#39;,&#39;1&#39;,&#39;r.pdf&#39;,", S(html.cGridButton(Buttons.Download, "Grid", 1, "r.pdf", "", ButtonType.DownloadButton)));

            // The value is quoted as a literal 'IL' unless the last argument is true, as below,
            // where this.value is left as a raw script expression.
            Assert.Equal(" formSubmitDropdown(event, 'DropDownChange','State',document.forms[0],'IL');", S(html.CCustomSubmit(Buttons.DropDownChange, "State", "IL")));
            Assert.Equal(" formSubmitDropdown(event, 'DropDownChange','State',document.forms[0],this.value);", S(html.CCustomSubmit(Buttons.DropDownChange, "State", "this.value", true)));
        }

        [Fact] // H3
        public void Customer_search_inputs_carry_labels_rules_names_and_hidden_ids()
        {
            // With no prefix, names and ids are the bare property names.
            var html = customer(prefix: null);
            // The label text comes from the property's display name, "Parent RIN", not from the
            // property name.
            Assert.Equal("<label for=\"ParentRin\">Parent RIN</label>", S(html.cLabelFor(m => m.ParentRin)));
            Assert.Equal("<label class=\"chk\" for=\"ChkExempCode\">Exemption Code</label>", S(html.cLabelFor(m => m.ChkExempCode, A("class", "chk"))));
            // For ParentRin the helper adds a numbers-only filter, its valid characters and
            // maxlength 9.
            Assert.Equal("<input data-filter=\"Numbers\" data-valid-chars=\"0123456789\" id=\"ParentRin\" maxlength=\"9\" name=\"ParentRin\" type=\"text\" value=\"42\" />",
                S(html.cTextBoxFor(m => m.ParentRin)));
            Assert.Contains("maxlength=\"55\" name=\"LegalName\" type=\"text\" value=\"Acme &amp; Co\"", S(html.cTextBoxFor(m => m.LegalName)));
            string check = S(html.cCheckBoxFor(m => m.ChkExempCode, A("class", "chk")));
            Assert.StartsWith("<input checked=\"checked\" class=\"chk\"", check);
            // The checkbox is followed by a hidden false input with the same name, so an unchecked
            // box still posts false.
            Assert.Contains("id=\"ChkExempCode\" name=\"ChkExempCode\" type=\"checkbox\" value=\"true\" /><input name=\"ChkExempCode\" type=\"hidden\" value=\"false\" />", check);
            Assert.Equal("<input id=\"AccountNoHDF\" name=\"AccountNoHDF\" type=\"hidden\" value=\"77\" />", S(html.cHidden("AccountNoHDF", "77")));

            var prefixed = customer(prefix: "Cust");
            // With prefix "Cust" the name becomes Cust.ParentRinHDF. The expected id is taken from
            // prefixed.Id rather than written out.
            Assert.Contains("id=\"" + prefixed.Id("ParentRinHDF") + "\" name=\"Cust.ParentRinHDF\"", S(prefixed.cHidden("ParentRinHDF", "42")));
            // The dot in the prefixed name becomes an underscore in the id.
            Assert.Contains("id=\"Cust_DenominationCash1\" name=\"Cust.DenominationCash1\" readonly=\"readonly\"",
                S(prefixed.cTextBox("DenominationCash1", null, A("readonly", "readonly"))));

            html.ViewData.ModelState.AddModelError("", "First problem");
            html.ViewData.ModelState.AddModelError("ParentRin", "Second problem");
            // With false, property errors are listed along with the model-level error (empty key).
            // With true, only the model-level error remains.
            string summary = S(html.cValidationSummary(false));
            Assert.Contains("<li>First problem</li>", summary);
            Assert.Contains("<li>Second problem</li>", summary);
            Assert.DoesNotContain("Second problem", S(html.cValidationSummary(true)));
        }

        [Fact]
        public void Inputs_take_a_callers_name_amount_formats_dates_and_wrappers()
        {
            var counts = Html(new List<Denomination> { new Denomination("20", 3) });
            int i = 0; // the partial's loop index
            // The captured index i makes the name [0].billAmt. The id starts with z because the
            // name begins with [ rather than a letter.
            Assert.Equal("<input class=\"w-150p\" data-filter=\"Numbers\" data-valid-chars=\"0123456789\" id=\"z0__billAmt\" maxlength=\"4\" name=\"[0].billAmt\" type=\"text\" value=\"3\" />",
                S(counts.cTextBoxFor(m => m[i].billAmt, A("class", "w-150p"))));
            // The total is 3 × 20 = 60, shown with two decimals.
            Assert.Contains("name=\"[0].denTotal\" readonly=\"readonly\" type=\"text\" value=\"60.00\"", S(counts.cTextBoxFor(m => m[i].denTotal, A("readonly", "readonly"))));

            var queue = Html(new CloseAccountQueueSearchVM { FleetNo = "7", FrmDate = "01/02/2024" });
            // A caller's Name attribute, upper or lower case (next line), replaces the generated
            // name, and the id follows it as Outer_FleetNo.
            Assert.Contains("id=\"Outer_FleetNo\" maxlength=\"3\" name=\"Outer.FleetNo\"", S(queue.cTextBoxFor(m => m.FleetNo, A("Name", "Outer.FleetNo"))));
            Assert.Contains("id=\"Outer_FleetNo\" name=\"Outer.FleetNo\" type=\"hidden\" value=\"7\"", S(queue.cHiddenFor(m => m.FleetNo, A("name", "Outer.FleetNo"))));
            // The prefix "Search" applies to the date input, which is wrapped in the datepicker
            // group with a calendar icon and given mask and range attributes.
            Assert.Equal("<div class=\"input-group date datepicker\"><input data-mask=\"99/99/9999\" data-range-max=\"12/31/2099\" data-range-min=\"01/01/1900\" id=\"Search_FrmDate\" maxlength=\"10\" name=\"Search.FrmDate\" type=\"text\" value=\"01/02/2024\" /><span class=\"input-group-addon\"><i class=\"fa fa-calendar-alt\"></i></span></div>",
                S(queue.cTextBoxForBootstrapDatetime(m => m.FrmDate, "Search")));

            var vehicle = Html(new DeleteVehicleVM { FleetNo = "5", SupplementNo = "11", DeleteDate = new DateTime(2024, 3, 4) });
            // A DateTime renders month first, so month 3, day 4 gives 03/04 followed by the year.
            Assert.Contains("name=\"DeleteDate\" type=\"text\" value=\"03/04/2024\"", S(vehicle.cTextBoxFor(m => m.DeleteDate)));
            // The first expression is the feet field followed by an ft span, and the second is the
            // inch field followed by an in label. Both take the Veh prefix.
            string feetInch = S(vehicle.cEditForFeetAndInch(m => m.FleetNo, m => m.SupplementNo, "Veh"));
            Assert.Contains("class=\"widthForFeetInchAndOther3Chars\" data-filter=\"Numbers\" data-valid-chars=\"0123456789\" id=\"Veh_FleetNo\" maxlength=\"3\" name=\"Veh.FleetNo\" type=\"text\" value=\"5\" /><span class=\"spanForLabel noMandatoryStar\">ft</span>", feetInch);
            Assert.EndsWith("name=\"Veh.SupplementNo\" type=\"text\" value=\"11\" /><label class=\"noMandatoryStar\" for=\"Veh_SupplementNo\">in</label>", feetInch);
        }

        [Fact] // H4
        public void Read_only_display_gives_the_text_and_its_hidden_field()
        {
            var queue = Html(new CloseAccountQueueSearchVM { QueueStatus = "O", FleetNo = "7", AccountNo = "<b>" });
            var statuses = new List<SelectListItem> { new SelectListItem("Closed", "C"), new SelectListItem("Open & pending", "O") };
            // The shown text is the matching item's text for value O, encoded, and the hidden
            // input keeps the raw value O.
            Assert.Equal("<span class=\"view-text\">Open &amp; pending</span><input id=\"QueueStatus\" name=\"QueueStatus\" type=\"hidden\" value=\"O\" />",
                S(queue.cDisplayForView(m => m.QueueStatus, statuses)));
            // Without a list the value itself is shown, and both the text and the hidden value are
            // encoded.
            Assert.Matches("^<span class=\"view-text\">&lt;b&gt;</span><input .*id=\"AccountNo\" maxlength=\"9\" name=\"AccountNo\" type=\"hidden\" value=\"&lt;b&gt;\" />$", S(queue.cDisplayForView(m => m.AccountNo)));
            // A name argument renames only the hidden input, giving Row.FleetNo and id
            // Row_FleetNo.
            Assert.EndsWith("id=\"Row_FleetNo\" maxlength=\"3\" name=\"Row.FleetNo\" type=\"hidden\" value=\"7\" />", S(queue.cDisplayForView(m => m.FleetNo, "Row.FleetNo")));
        }

        [Fact]
        public void Read_only_display_of_flags_amounts_dates_feet_inch_and_images()
        {
            var yes = customer();
            Assert.StartsWith("<span class=\"view-text\">Y</span><input ", S(yes.cDisplayForView(m => m.ChkExempCode)));
            var no = Html(new CustomerSearchVM());
            Assert.StartsWith("<span class=\"view-text\">N</span>", S(no.cDisplayForView(m => m.ChkExempCode)));
            // With the third argument true, false is shown as empty text instead of N.
            Assert.StartsWith("<span class=\"view-text\"></span>", S(no.cDisplayForView(m => m.ChkExempCode, null, true)));

            var quarters = new Denomination { billCoin = "0.25", billAmt = 3 };
            // createDenTotal sets denTotal to 0.25 × 3 = 0.75 before the display is rendered.
            quarters.createDenTotal();
            var count = Html(quarters);
            string total = S(count.cDisplayForView(m => m.denTotal));
            Assert.StartsWith("<span class=\"view-text\">0.75</span><input ", total);
            Assert.EndsWith("id=\"denTotal\" name=\"denTotal\" type=\"hidden\" value=\"0.75\" />", total);
            // The integer count shows with no decimals.
            Assert.StartsWith("<span class=\"view-text\">3</span>", S(count.cDisplayForView(m => m.billAmt)));
            Assert.StartsWith("<span class=\"view-text\">$12.50</span>", S(Html(new Fee { Amount = 12.5m }).cDisplayForView(m => m.Amount)));

            var vehicle = Html(new DeleteVehicleVM { SupplementEffDate = new DateTime(2024, 1, 2), DeleteDate = new DateTime(2024, 3, 4), FleetNo = "5", SupplementNo = "11" });
            string date = S(vehicle.cDisplayForView(m => m.SupplementEffDate));
            Assert.StartsWith("<span class=\"view-text\">01/02/2024</span><input ", date);
            Assert.EndsWith("id=\"SupplementEffDate\" name=\"SupplementEffDate\" type=\"hidden\" value=\"01/02/2024\" />", date);
            Assert.StartsWith("<span class=\"view-text\">03/04/2024</span>", S(vehicle.cDisplayForView(m => m.DeleteDate)));
            string feetInch = S(vehicle.cDisplayViewForFeetAndInch(m => m.FleetNo, m => m.SupplementNo, "Veh"));
            // The labels' for attributes use the bare property names, while the hidden inputs
            // carry the Veh prefix. The two parts are separated by two &nbsp;.
            Assert.Contains("<span class=\"view-text\">5</span><input data-filter=\"Numbers\" data-valid-chars=\"0123456789\" id=\"Veh_FleetNo\" maxlength=\"3\" name=\"Veh.FleetNo\" type=\"hidden\" value=\"5\" /><label class=\"noMandatoryStar\" for=\"FleetNo\"> ft</label>&nbsp;&nbsp;", feetInch);
            Assert.EndsWith("name=\"Veh.SupplementNo\" type=\"hidden\" value=\"11\" /><label class=\"noMandatoryStar\" for=\"SupplementNo\"> in</label>", feetInch);

            // The path is appended to the base URL plus BaseImage/ProcessRequest/Image. The file
            // name is URL-encoded, so / becomes %2f and a space becomes +.
            Assert.Equal("https://apps.test/BaseImage/ProcessRequest/Image?FileName=img%2fa+b.png", S(vehicle.cSrcForImageTags("img/a b.png", "https://apps.test/")));
        }
    }
}
