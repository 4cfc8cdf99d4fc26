/*
 * Renders the customer search page: one form that posts ParentRin, NscNumber, the ChkExempCode
 * checkbox and LegalName to the customer controller's ProcessRequest action, with Proceed, Clear,
 * Cancel and Help buttons. When Model.IsDisplayGrid is true it adds an empty CustomerGrid table,
 * which a DataTables script fills one page at a time by POSTing to getCustomerListForInsert. The
 * model's Can, ParentRin and LegalName go into hidden fields that the script reads before every
 * request, so paging and sorting reuse the same criteria. Output is written in document order, and
 * each script block passes through the shared tag-helper scope manager between Begin and End.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Customer_CustomerSearch), @"mvc.1.0.view", @"/Views/Customer/CustomerSearch.cshtml")]
namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Constants = Utility.Standard.Util.Constants;
    using EntMvc.Core.Controllers;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using Utility.Core.Util;
    using Utility.Core.Models;
    using Utility.Core.MVC.Components.PVPageHeader;

    /// <summary>
    /// The Identifier metadata ties the class to the .cshtml path that the view engine uses to look
    /// views up. CreateNewOnMetadataUpdate asks hot reload to build a replacement type rather than
    /// patch this one in place.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Customer/CustomerSearch.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Customer_CustomerSearch : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<global::Utility.Core.Models.Customer.CustomerSearchVM>
    {
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        /// <summary>
        /// Context of the script element being rendered. Begin on the scope manager sets it and End
        /// hands back the enclosing context, so it only means something between one Begin and its
        /// matching End.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        /// <summary>
        /// One runner serves both script elements; RunAsync processes whatever tag helpers the
        /// current context holds, which here is only the ScriptTagHelper.
        /// </summary>
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                // The scope manager is created on first use and then reused for every script block
                // on the page.
                if (__backed__tagHelperScopeManager == null)
                {
                    // The two RazorPage callbacks let the manager redirect writes into a buffer
                    // while a tag's body is captured, so the script text ends up in the tag's
                    // content instead of going straight to the page.
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        /// <summary>
        /// Reassigned from CreateTagHelper for each script element; only its Type is set, taken
        /// from the shared type attribute.
        /// </summary>
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper;
        /// <summary>
        /// The view engine assigns these injected helpers before ExecuteAsync runs. The default!
        /// initialiser only silences the nullable warning, so reading them any earlier would give
        /// null.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<global::Utility.Core.Models.Customer.CustomerSearchVM> Html { get; private set; } = default!;
        public Views_Customer_CustomerSearch()
        {
        }
        /// <summary>
        /// Shared by both script tags. Its value sets ScriptTagHelper.Type, and the attribute
        /// itself is added to the output so that the rendered tag still carries
        /// type="text/javascript".
        /// </summary>
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "text/javascript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        /// <summary>
        /// Writes the whole page body from top to bottom: title and layout setup, then the form
        /// with the page header, inputs and buttons, the optional results table, the hidden
        /// criteria fields and the history script, and finally the grid script after the form
        /// closes.
        /// </summary>
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
    // The browser title is the search header, a spaced dash, then the enterprise default title,
    // all taken from the resource strings.
    ViewBag.Title = AppResources.hdrCustomerSearch + " - " + AppResources.lblDefaultTitleEnterprise;
    // This view writes only the body; the view engine then renders the enterprise page layout
    // around it.
    Layout = "~/Views/Shared/_EnterprisePageLayout.cshtml";
    ViewBag.ViewPath = @"~/views/customer/customersearch.cshtml";

            WriteLiteral("\r\n\r\n\r\n\r\n\r\n");
// Everything up to the hidden fields and the history script is posted to ProcessRequest on the
// customer controller.
using (Html.BeginForm("ProcessRequest", CustomerController.ControllerName, FormMethod.Post, new { id = "btn" + Buttons.Proceed }))
{
    // Rendered inside the using block, so the partial's hidden fields are posted together with the
    // search.
    await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
    Write(CelticGenericHtmlHelper.cValidationSummary(Html, false));
    // The page header names btnProceed as its default button, so that button acts for the search
    // form.
    Write(await Component.InvokeAsync(PVPageHeaderViewComponent.ComponentName, new
{
    displayPage = ControllerConstants.DisplayPage.Search,
    model = new PageHeaderModel() { PageDetail = AppResources.hdrCustomer, EntFun = AppResources.lblNewClient },
    default_button = "btnProceed"
}));
            WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n                <div class=\"box-title\">\r\n                    <h4>");
                   Write(AppResources.hdrCustomerSearch);
            WriteLiteral(@"</h4>
                </div>
                <div class=""box-content"">
                    <div class=""row"">
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label""> ");
                                    // Label and text box take the same m => m.ParentRin
                                    // expression, so both refer to one model property. The same
                                    // pairing repeats for NscNumber and LegalName.
                                    Write(CelticGenericHtmlHelper.cLabelFor<Utility.Core.Models.Customer.CustomerSearchVM, string>(Html, m => m.ParentRin));
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                 Write(CelticGenericHtmlHelper.cTextBoxFor<Utility.Core.Models.Customer.CustomerSearchVM, string>(Html, m => m.ParentRin));
            WriteLiteral(@"</div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label""> ");
                                    Write(CelticGenericHtmlHelper.cLabelFor<Utility.Core.Models.Customer.CustomerSearchVM, string>(Html, m => m.NscNumber));
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                 Write(CelticGenericHtmlHelper.cTextBoxFor<Utility.Core.Models.Customer.CustomerSearchVM, string>(Html, m => m.NscNumber));
            WriteLiteral(@"</div>
                        </div>
                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-box labelCheckBox"">
                                <div class=""ontario-checkboxes__item"">
                                    ");
                               // The exemption checkbox and its label take the ontario-checkboxes
                               // classes, so they render in the checkbox style rather than as
                               // plain inputs.
                               Write(CelticGenericHtmlHelper.cCheckBoxFor<Utility.Core.Models.Customer.CustomerSearchVM>(Html, m => m.ChkExempCode,
                            new Dictionary<string, Object> { { "class", "ontario-checkboxes__input" }, { "aria-label","Checkbox" } }));
            WriteLiteral("\r\n                                    ");
                               // This label is typed for a bool property because ChkExempCode
                               // holds the checkbox value. The attribute dictionary adds the
                               // checkbox label class.
                               Write(CelticGenericHtmlHelper.cLabelFor<Utility.Core.Models.Customer.CustomerSearchVM, bool>(Html, m => m.ChkExempCode,
                            
                           new Dictionary<string, Object> { { "class", "ontario-checkboxes__label" } }));
            WriteLiteral("\r\n                                </div>\r\n                                </div>\r\n                            </div>\r\n");
            WriteLiteral(@"                        <div class=""col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p"">
                            <div class=""input-label""> ");
                                    Write(CelticGenericHtmlHelper.cLabelFor<Utility.Core.Models.Customer.CustomerSearchVM, string>(Html, m => m.LegalName));
            WriteLiteral("</div>\r\n                            <div class=\"input-box\">");
                 Write(CelticGenericHtmlHelper.cTextBoxFor<Utility.Core.Models.Customer.CustomerSearchVM, string>(Html, m => m.LegalName));
            WriteLiteral("</div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n        <div class=\"bottom-button\">\r\n            <ul>\r\n                <li>");
               // Proceed is the button the page header names as default_button. The four buttons
               // render in this fixed order inside the bottom button list.
               Write(CelticHtmlHelper.cButton(Html, Buttons.Proceed));
            WriteLiteral("</li>\r\n                <li>");
               Write(CelticHtmlHelper.cButton(Html, Buttons.Clear));
            WriteLiteral("</li>\r\n                <li>");
               Write(CelticHtmlHelper.cButton(Html, Buttons.Cancel));
            WriteLiteral("</li>\r\n                <li>");
               // Unlike the other three, the Help button also takes the AccountsReceivable help
               // module.
               Write(CelticHtmlHelper.cButton(Html, Buttons.Help, Utility.Core.Util.HelpModule.AccountsReceivable));
            WriteLiteral("</li>\r\n            </ul>\r\n        </div>\r\n");
        // The table exists only when IsDisplayGrid is set. The initialisation script below is
        // emitted either way and finds no #CustomerGrid when the flag is false.
        if (Model.IsDisplayGrid)
        {
            // The four header cells line up with the four aoColumns entries in the grid script.
            // The first cell, with visually hidden text, sits over the Select button column. The
            // empty tbody is filled by DataTables from the server's response.
            WriteLiteral(@"            <div class=""wrapper wrapper-content animated fadeInUp"">
                <div class=""box-wrapper"">
                    <div class=""box-content"">
                        <table class=""table dataTable table-bordered"" id=""CustomerGrid"">
                            <thead>
                                <tr>
                                    <th><span class=""visually-hidden"">th</span></th>
                                    <th>");
                                   Write(AppResources.lblAccountNo);
            WriteLiteral("</th>\r\n                                    <th>");
                                   Write(AppResources.lblParentRin);
            WriteLiteral("</th>\r\n                                    <th>");
                                   Write(AppResources.lblLegalName);
            WriteLiteral(@"</th>
                                </tr>
                            </thead>
                            <tbody></tbody>
                        </table>
                    </div>

                </div>
            </div>
");
        }
            WriteLiteral("    </div>\r\n");
// These three hidden fields feed the grid's POST parameters AccountNo, ParentRin and CustomerName.
// Renaming one means changing the matching Html.Id lookup in the grid script too.
Write(CelticGenericHtmlHelper.cHidden(Html, "AccountNoHDF",Model.Can));
Write(CelticGenericHtmlHelper.cHidden(Html, "ParentRinHDF",Model.ParentRin));
Write(CelticGenericHtmlHelper.cHidden(Html, "CustomerNameHDF",Model.LegalName));
            // This script block is inside the form's using block, so it renders before the form's
            // closing tag. The grid script further down renders after that tag.
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "1b3c3b70295ba0113cf5d266fdfc39fb1057110d04e4b828736217177d5d4b8f24019", async() => {
                // If a later page is in the browser history, coming back to this page moves
                // forward to it again. This keeps Back from returning to a stale search result.
                WriteLiteral("\r\n    window.history.forward(1);\r\n");
            }
            );
            // A new ScriptTagHelper is created for each script element and added to the current
            // context, so RunAsync processes it with the type attribute set below.
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Type = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            // The tag helper runs before the content check below, because only after it has run
            // can the output tell whether the body was replaced.
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            // When no tag helper has replaced the content, the script body inside the tag is
            // rendered as written.
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            // Closing the scope restores the context that Begin replaced, so the second script
            // element starts from a clean state.
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("\r\n");
}
// The grid script opens outside the form's using block, so it follows the form's closing tag. The
// lambda only supplies the body text, which the scope manager collects as the tag's content.
__tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "1b3c3b70295ba0113cf5d266fdfc39fb1057110d04e4b828736217177d5d4b8f25418", async() => {
    // bServerSide together with sAjaxSource makes DataTables ask the server for every page, sort
    // and redraw. bFilter and bLengthChange are set to false, which removes the search box and the
    // page-size menu, so the hidden criteria are the only filter sent.
    WriteLiteral("\r\n    $(document).ready(function () {\r\n        $(\'#CustomerGrid\').dataTable(\r\n            {\r\n                \"bJQueryUI\": false,\r\n                \"sPaginationType\": \"full_numbers\",\r\n                \"bFilter\": false,\r\n                \"bLengthChange\": false,\r\n                \"aLengthMenu\": [");
    // Page size is fixed at BLOCK_SIZE: the length menu has only that one entry, and the length
    // selector is turned off.
    Write(Constants.UtilSettings.BLOCK_SIZE);
    WriteLiteral("],\r\n                \"iDisplayLength\": Number(");
    Write(Constants.UtilSettings.BLOCK_SIZE);
    // aaSorting starts on column 1, CAN, descending, since column 0 holds buttons and is not
    // sortable. After each draw, fnDrawCallback copies isServerSide from the last JSON reply into
    // the feature flag. A reply with isServerSide false therefore makes later paging happen in the
    // browser over the rows already loaded.
    WriteLiteral(@"),
                ""bAutoWidth"": false,
                ""bServerSide"": true,
                ""bDestroy"": true,
                ""aaSorting"": [[1, ""desc""]],
                ""sServerMethod"": ""POST"",
                ""sAjaxSource"": '../getCustomerListForInsert',
                ""fnDrawCallback"": function (oSettings) {
                    oSettings.oFeatures.bServerSide = oSettings.jqXHR.responseJSON.isServerSide;
                },
                ""fnServerData"": function (sSource, aoData, fnCallback, oSettings) {
                    oSettings.jqXHR = $.ajax({
                        ""type"": ""POST"",
                        ""url"": sSource,
                        ""data"": aoData,
                        ""success"": function (data, success, json) {
                            fnCallback(data);
                            if (data.isServerSide == false) {
                                var pageno = (oSettings._iDisplayStart / """);
    // BLOCK_SIZE is written inside quotes here, but JavaScript division turns the string into a
    // number. A display start of 20 with a block size of 10 gives page 2, which is the third page.
    Write(Constants.UtilSettings.BLOCK_SIZE);
    // When the server sends isServerSide false, the grid is moved to that page and redrawn after
    // fnCallback has drawn the returned rows.
    WriteLiteral(@""");
                                $('#CustomerGrid').DataTable().page(pageno).draw();
                            }
                        },
                        ""error"": function (error1, error2) {
                            alert(""Error Type:"" + error1.toString() + ""\n"" + ""Error Details:"" + error2.toString());
                        }
                    });
                },
                ""fnServerParams"": function (aoData) {
                    var accountNo = ""#");
    // Html.Id turns each hidden field's name into its rendered element id, so each selector
    // becomes '#' followed by that id.
    Write(Html.Id("AccountNoHDF"));
    WriteLiteral("\";\r\n                    var parentRin = \"#");
    Write(Html.Id("ParentRinHDF"));
    WriteLiteral("\";\r\n                    var customerName = \"#");
    Write(Html.Id("CustomerNameHDF"));
    // The selectors are read with val() inside fnServerParams, which DataTables calls before every
    // request. Each page or sort request therefore sends the hidden fields' current values.
    WriteLiteral("\";\r\n\r\n                    aoData.push({ \"name\": \"");
    Write("AccountNo");
    WriteLiteral("\", \"value\": $(accountNo).val() },\r\n                        { \"name\": \"");
    Write("ParentRin");
    WriteLiteral("\", \"value\": $(parentRin).val() },\r\n                        { \"name\": \"");
    Write("CustomerName");
    WriteLiteral(@""", ""value"": $(customerName).val() },
                    );
                },
                ""aoColumns"": [
                    {
                        ""sName"": """",
                        ""bSearchable"": false,
                        ""bSortable"": false,
                        ""mRender"": function (data, type, full) {
                            return """);
                                // The row array carries a fifth element, full[4], after the four
                                // displayed columns. The embedded quotes close the JavaScript
                                // string, add full[4], and reopen it, so each Select button
                                // carries its own row's value.
                                Write(CelticHtmlHelper.cGridButton(Html, Buttons.Select,"CustomerUpdateGrid",0,"\"+full[4]+\"",AppResources.btnSelect));
    // Column 0 has no sName and is excluded from searching and sorting. The other three columns
    // take elements 1 to 3 of the row array, in order, and are left-aligned.
    WriteLiteral("\";\r\n                        },\r\n                        \"sWidth\": \"5%\"\r\n                    },\r\n                    { \"sName\": \"CAN\", \"sClass\": \"leftAlign\" },\r\n                    { \"sName\": \"PARENTRIN\", \"sClass\": \"leftAlign\" },\r\n                    { \"sName\": \"BUS_NAME\", \"sClass\": \"leftAlign\" }\r\n\r\n                ]\r\n            });\r\n    });\r\n");
}
);
// The second script element goes through the same steps as the first: create the helper, attach
// it, set Type, add the attribute, run it, then write the output.
__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
// The sName values go to the server with each request and name the sort column. Keep them in step
// with the column order and with what getCustomerListForInsert accepts.
__tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Type = (string)__tagHelperAttribute_0.Value;
__tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
if (!__tagHelperExecutionContext.Output.IsContentModified)
{
await __tagHelperExecutionContext.SetOutputContentAsync();
}
Write(__tagHelperExecutionContext.Output);
// Ends the second scope, so no tag is left open in the manager at the end of the page.
__tagHelperExecutionContext = __tagHelperScopeManager.End();
WriteLiteral("\r\n\r\n\r\n");
        }
    }
}
