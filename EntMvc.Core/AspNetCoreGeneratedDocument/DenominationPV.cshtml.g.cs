#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.Views_Shared_PartialView_DenominationPV), @"mvc.1.0.view", @"/Views/Shared/PartialView/DenominationPV.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::Microsoft.AspNetCore.Mvc.Rendering;
    using global::Utility.Core;
    using global::Utility.Core.Util;
    #nullable restore
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/Views/Shared/PartialView/DenominationPV.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class Views_Shared_PartialView_DenominationPV : Microsoft.AspNetCore.Mvc.Razor.RazorPage<System.Collections.Generic.List<Utility.Core.Models.Payment.Denomination>>
    {
        private static readonly global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute __tagHelperAttribute_0 = new global::Microsoft.AspNetCore.Razor.TagHelpers.TagHelperAttribute("type", "text/javascript", global::Microsoft.AspNetCore.Razor.TagHelpers.HtmlAttributeValueStyle.DoubleQuotes);
        #line hidden
        #pragma warning disable 0169
        private string __tagHelperStringValueBuffer;
        #pragma warning restore 0169
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperExecutionContext __tagHelperExecutionContext;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner __tagHelperRunner = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperRunner();
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __backed__tagHelperScopeManager = null;
        private global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager __tagHelperScopeManager
        {
            get
            {
                if (__backed__tagHelperScopeManager == null)
                {
                    __backed__tagHelperScopeManager = new global::Microsoft.AspNetCore.Razor.Runtime.TagHelpers.TagHelperScopeManager(StartTagHelperWritingScope, EndTagHelperWritingScope);
                }
                return __backed__tagHelperScopeManager;
            }
        }
        private global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = null!;
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<System.Collections.Generic.List<Utility.Core.Models.Payment.Denomination>> Html { get; private set; } = null!;
        public async override global::System.Threading.Tasks.Task ExecuteAsync()
        {
            WriteLiteral("\r\n");
    Utility.Core.Util.WebSessionContext context = httpContextAccessor.HttpContext.Session.GetSessionContext();
    string index = (string)ViewData["Index"];
    string cashElementName = ViewData["TotalElementNames"].ToString().Split(',')[0];
    string totalElementName = ViewData["TotalElementNames"].ToString().Split(',').Count()>1?ViewData["TotalElementNames"].ToString().Split(',')[1]:"";
    string differenceElementName = ViewData["TotalElementNames"].ToString().Split(',').Count() > 2 ? ViewData["TotalElementNames"].ToString().Split(',')[2] : "";

            WriteLiteral("\r\n<div class=\"box-wrapper\">\r\n    <div class=\"box-title\">\r\n        <h4>");
   Write(Utility.Standard.Resources.AppResources.CashDrawerDenominationTitle);
            WriteLiteral("</h4>\r\n        <div class=\"denomination-btn\">\r\n            <a href=\"javascript:void(0);\"");
            BeginWriteAttribute("id", " id=\"", 829, "\"", 853, 2);
            WriteAttributeValue("", 834, "imgDenClose", 834, 11, true);
WriteAttributeValue("", 845, index, 845, 8, false);
            EndWriteAttribute();
            BeginWriteAttribute("onclick", " onclick=\"", 854, "\"", 886, 3);
            WriteAttributeValue("", 864, "showDen", 864, 7, true);
WriteAttributeValue("", 871, index, 871, 8, false);
            WriteAttributeValue("", 879, "(true);", 879, 7, true);
            EndWriteAttribute();
            WriteLiteral(" style=\"display:none;\" title=\"Open\"><i class=\"fa fa-plus-circle fa-2x\"><span class=\"hide\">Title</span></i></a>\r\n            <a href=\"javascript:void(0);\"");
            BeginWriteAttribute("id", " id=\"", 1040, "\"", 1063, 2);
            WriteAttributeValue("", 1045, "imgDenOpen", 1045, 10, true);
WriteAttributeValue("", 1055, index, 1055, 8, false);
            EndWriteAttribute();
            BeginWriteAttribute("onclick", " onclick=\"", 1064, "\"", 1097, 3);
            WriteAttributeValue("", 1074, "showDen", 1074, 7, true);
WriteAttributeValue("", 1081, index, 1081, 8, false);
            WriteAttributeValue("", 1089, "(false);", 1089, 8, true);
            EndWriteAttribute();
            WriteLiteral(" style=\" display: normal;\" title=\"Close\"><i class=\"fa fa-minus-circle fa-2x\"><span class=\"hide\">Title</span></i></a>\r\n        </div>\r\n    </div>\r\n    <div class=\"box-content\">\r\n");
    if (index == "1")
    {
            WriteLiteral("            <div");
            BeginWriteAttribute("id", " id=\"", 1330, "\"", 1358, 2);
            WriteAttributeValue("", 1335, "denominationDiv", 1335, 15, true);
WriteAttributeValue("", 1350, index, 1350, 8, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n                <div class=\"myTableDenomination scroll-table-container\">\r\n                    <table width=\"100%\" class=\"table dataTable\">\r\n                        <thead>\r\n                            <tr>\r\n                                <th width=\"15%\">");
                           Write(Utility.Standard.Resources.AppResources.CashDrawerDenBillTitle);
            WriteLiteral("</th>\r\n                                <th width=\"15%\"><span class=\"hide\">Hidden</span></th>\r\n                                <th width=\"20%\">");
                           Write(Utility.Standard.Resources.AppResources.CashDrawerCount);
            WriteLiteral("</th>\r\n                                <th width=\"10%\"><span class=\"hide\">Hidden</span></th>\r\n                                <th width=\"40%\">\r\n");
                    if (ViewData["CurrencyType"].ToString() == "CAD")
                    {
                   Write(Utility.Standard.Resources.AppResources.CashDrawerDenoHead);
                    }
                    else
                    {
                   Write(Utility.Standard.Resources.AppResources.lblUsdTotalForCanada);
                    }
            WriteLiteral("                                </th>\r\n                            </tr>\r\n                        </thead>\r\n                        <tbody>\r\n");
               for (int i = 0; i < Model.Count; i++)
              {
            WriteLiteral("                                    <tr>\r\n                                        <td>\r\n");
            WriteLiteral("                                            ");
                                Write(Model[i].billCoin);
            WriteLiteral("  ");
                                Write("  ");
            WriteLiteral("\r\n                                            ");
               Write(Html.HiddenFor(m => m[i].billCoin));
            WriteLiteral("\r\n                                        </td>\r\n                                        <td>X</td>\r\n                                        <td>");
                 Write(Html.cTextBoxFor(m => m[i].billAmt, new Dictionary<string, object> { { "class", "w-150p" }, { "title", @Utility.Standard.Resources.AppResources.CashDrawerDenBillTitle + " " + Model[i].billCoin + " " + @Utility.Standard.Resources.AppResources.CashDrawerCount }, { "aria-label", "Search" } }));
            WriteLiteral("</td>\r\n                                        <td>\r\n                                            <span>");
                       Write("=$");
            WriteLiteral("</span>\r\n                                        </td>\r\n                                        <td>");
                 Write(Html.cTextBoxFor(m => m[i].denTotal, new Dictionary<string, object> { { "class", "AlignRight w-150p" }, { "readonly", "readonly" }, { "title", @Utility.Standard.Resources.AppResources.lblTotal }, { "aria-label", "Search" } }));
            WriteLiteral("</td>\r\n\r\n                                    </tr>\r\n");
              }
            WriteLiteral("                                <tr>\r\n");
               if (ViewData["CurrencyType"].ToString() == "CAD")
                {
            WriteLiteral("                                        <td><strong>");
                           Write(Utility.Standard.Resources.AppResources.CashDrawerDenoHead);
            WriteLiteral("</strong></td>\r\n");
                }
                else
                {
            WriteLiteral("                                        <td><strong>");
                           Write(Utility.Standard.Resources.AppResources.lblUsdTotalForCanada);
            WriteLiteral("</strong></td>\r\n");
                }
            WriteLiteral("                                    <td></td>\r\n                                    <td></td>\r\n                                    <td>");
                   Write("=$");
            WriteLiteral("</td>\r\n");
            WriteLiteral("                                    <td>");
                   Write(Html.cTextBox("DenominationCash" + index, null, new Dictionary<string, object> { { "class", "AlignRight w-150p" }, { "readonly", "readonly" }, { "title", @Utility.Standard.Resources.AppResources.lblTotal }, { "aria-label", "Search" } }));
            WriteLiteral("</td>\r\n                                </tr>\r\n");
            WriteLiteral("                            <tr>\r\n                                <td></td>\r\n                                <td></td>\r\n                                <td>");
             Write(Html.cButton(Utility.Core.Util.Buttons.Add, "btnAddClick"+ index +"()",true));
            WriteLiteral("</td>\r\n                                <td></td>\r\n                                <td></td>\r\n                            </tr>\r\n                        </tbody>\r\n                    </table>\r\n\r\n\r\n                    <!-- <div>\r\n                        <div>");
       Write(Utility.Standard.Resources.AppResources.CashDrawerDenBillTitle);
            WriteLiteral("</div>\r\n                        <div>");
       Write(Utility.Standard.Resources.AppResources.CashDrawerCount);
            WriteLiteral("</div>\r\n                        <div></div>\r\n");
      if (ViewData["CurrencyType"].ToString() == "CAD")
      {
            WriteLiteral("                            <div>");
       Write(Utility.Standard.Resources.AppResources.CashDrawerDenoHead);
            WriteLiteral("</div>\r\n");
      }
      else
      {
            WriteLiteral("                            <div>");
       Write(Utility.Standard.Resources.AppResources.lblUsdTotalForCanada);
            WriteLiteral("</div>\r\n");
      }
            WriteLiteral("\r\n                    </div>\r\n");
  for(int i=0;i<Model.Count;i++)
  {
            WriteLiteral("                            <div>\r\n                                <div>\r\n");
            WriteLiteral("                                    ");
            Write(Model[i].billCoin);
            WriteLiteral("  ");
                                                 Write("   X");
            WriteLiteral("\r\n                                    ");
   Write(Html.HiddenFor(m => m[i].billCoin));
            WriteLiteral("\r\n                                </div>\r\n                                <div>");
      Write(Html.cTextBoxFor(m => m[i].billAmt, new Dictionary<string, object> { { "style", "width:100px" }, { "title", @Utility.Standard.Resources.AppResources.CashDrawerDenBillTitle+" "+Model[i].billCoin+ " "+@Utility.Standard.Resources.AppResources.CashDrawerCount } }));
            WriteLiteral("</div>\r\n                                <div>\r\n                                    <span>");
           Write("=$");
            WriteLiteral("</span>\r\n                                </div>\r\n                                <div>");
               Write(Html.cTextBoxFor(m => m[i].denTotal, new Dictionary<string, object> { { "style", "width:100px;text-align:right" }, { "readonly", "readonly" }, { "title", @Utility.Standard.Resources.AppResources.lblTotal }, { "aria-label", "Search" } }));
            WriteLiteral("</div>\r\n\r\n                            </div>\r\n");
  }
            WriteLiteral("                        <div>\r\n");
       if (ViewData["CurrencyType"].ToString() == "CAD")
      {
            WriteLiteral("                                <div>");
       Write(Utility.Standard.Resources.AppResources.CashDrawerDenoHead);
            WriteLiteral("</div>\r\n");
      }
      else
      {
            WriteLiteral("                                <div>");
       Write(Utility.Standard.Resources.AppResources.lblUsdTotalForCanada);
            WriteLiteral("</div>\r\n");
      }
            WriteLiteral("                            <div></div>\r\n                            <div>");
       Write("=$");
            WriteLiteral("</div>\r\n");
            WriteLiteral("                            <div>");
       Write(Html.cTextBox("DenominationCash"+index, null, new Dictionary<string, object> { { "style", "width:100px;text-align:right" }, { "readonly", "readonly" }, { "title", @Utility.Standard.Resources.AppResources.lblTotal }, { "aria-label", "Search" } }));
            WriteLiteral("</div>\r\n                        </div>\r\n");
            WriteLiteral("                    <div>\r\n                        <div></div>\r\n                        <div>");
       Write(Html.cButton(Utility.Core.Util.Buttons.Add, "btnAddClick"+index+"()",true));
            WriteLiteral("</div>\r\n                        <div></div>\r\n                        <div></div>\r\n                    </div>-->\r\n                </div>\r\n            </div>\r\n");
  }
  else {
            WriteLiteral("            <div");
            BeginWriteAttribute("id", " id=\"", 8891, "\"", 8919, 2);
            WriteAttributeValue("", 8896, "denominationDiv", 8896, 15, true);
WriteAttributeValue("", 8911, index, 8911, 8, false);
            EndWriteAttribute();
            WriteLiteral(">\r\n                <div class=\"myTableDenomination scroll-table-container\">\r\n                    <table width=\"100%\" class=\"table dataTable\">\r\n                        <thead>\r\n                            <tr>\r\n                                <th width=\"15%\">");
                           Write(Utility.Standard.Resources.AppResources.CashDrawerDenBillTitle);
            WriteLiteral("</th>\r\n                                <th width=\"15%\"><span class=\"hide\">Hidden</span></th>\r\n                                <th width=\"20%\">");
                           Write(Utility.Standard.Resources.AppResources.CashDrawerCount);
            WriteLiteral("</th>\r\n                                <th width=\"10%\"><span class=\"hide\">Hidden</span></th>\r\n                                <th width=\"40%\">\r\n");
                    if (ViewData["CurrencyType"].ToString() == "CAD")
                    {
                   Write(Utility.Standard.Resources.AppResources.CashDrawerDenoHead);
                    }
                    else
                    {
                   Write(Utility.Standard.Resources.AppResources.lblUsdTotalForCanada);
                    }
            WriteLiteral("                                </th>\r\n                            </tr>\r\n                        </thead>\r\n                        <tbody>\r\n");
               for (int i = 0; i < Model.Count; i++)
              {
                string[] coinArray = { "2", "0.25", "0.1", "0.05", "0.01"};
                if(!coinArray.Contains(Model[i].billCoin))
                {
            WriteLiteral("                                        <tr>\r\n                                            <td>\r\n");
            WriteLiteral("                                                ");
                                  Write(Model[i].billCoin);
            WriteLiteral("  ");
                                  Write("  ");
            WriteLiteral("\r\n                                                ");
               Write(Html.HiddenFor(m => m[i].billCoin));
            WriteLiteral("\r\n                                            </td>\r\n                                            <td>X</td>\r\n                                            <td>");
                 Write(Html.cTextBoxFor(m => m[i].billAmt, new Dictionary<string, object> { { "class", "w-150p" }, { "title", @Utility.Standard.Resources.AppResources.CashDrawerDenBillTitle + " " + Model[i].billCoin + " " + @Utility.Standard.Resources.AppResources.CashDrawerCount }, { "aria-label", "Search" } }));
            WriteLiteral("</td>\r\n                                            <td>\r\n                                                <span>");
                       Write("=$");
            WriteLiteral("</span>\r\n                                            </td>\r\n                                            <td>");
                 Write(Html.cTextBoxFor(m => m[i].denTotal, new Dictionary<string, object> { { "class", "AlignRight w-150p" }, { "readonly", "readonly" }, { "title", @Utility.Standard.Resources.AppResources.lblTotal }, { "aria-label", "Search" } }));
            WriteLiteral("</td>\r\n\r\n                                        </tr>\r\n");
                }
              
              }
            WriteLiteral("                                <tr>\r\n");
               if (ViewData["CurrencyType"].ToString() == "CAD")
                {
            WriteLiteral("                                        <td><strong>");
                           Write(Utility.Standard.Resources.AppResources.CashDrawerDenoHead);
            WriteLiteral("</strong></td>\r\n");
                }
                else
                {
            WriteLiteral("                                        <td><strong>");
                           Write(Utility.Standard.Resources.AppResources.lblUsdTotalForCanada);
            WriteLiteral("</strong></td>\r\n");
                }
            WriteLiteral("                                    <td></td>\r\n                                    <td></td>\r\n                                    <td>");
                   Write("=$");
            WriteLiteral("</td>\r\n");
            WriteLiteral("                                    <td>");
                   Write(Html.cTextBox("DenominationCash" + index, null, new Dictionary<string, object> { { "class", "AlignRight w-150p" }, { "readonly", "readonly" }, { "title", @Utility.Standard.Resources.AppResources.lblTotal }, { "aria-label", "Search" } }));
            WriteLiteral("</td>\r\n                                </tr>\r\n");
            WriteLiteral("                        <tr>\r\n                            <td></td>\r\n                            <td></td>\r\n                            <td>");
           Write(Html.cButton(Utility.Core.Util.Buttons.Add, "btnAddClick"+ index +"()",true, new { ID = "AddBtn"}));
            WriteLiteral("</td>\r\n                            <td></td>\r\n                            <td></td>\r\n                        </tr>\r\n                        </tbody>\r\n                    </table>\r\n\r\n\r\n                    <!-- <div>\r\n                        <div>");
       Write(Utility.Standard.Resources.AppResources.CashDrawerDenBillTitle);
            WriteLiteral("</div>\r\n                        <div>");
       Write(Utility.Standard.Resources.AppResources.CashDrawerCount);
            WriteLiteral("</div>\r\n                        <div></div>\r\n");
      if (ViewData["CurrencyType"].ToString() == "CAD")
      {
            WriteLiteral("                            <div>");
       Write(Utility.Standard.Resources.AppResources.CashDrawerDenoHead);
            WriteLiteral("</div>\r\n");
      }
      else
      {
            WriteLiteral("                            <div>");
       Write(Utility.Standard.Resources.AppResources.lblUsdTotalForCanada);
            WriteLiteral("</div>\r\n");
      }
            WriteLiteral("\r\n                    </div>\r\n");
  for (int i = 0; i < Model.Count; i++)
  {
    string[] coinArray = { "2", "0.25", "0.1", "0.05", "0.01"};
    if(!coinArray.Contains(Model[i].billCoin))
     {
            WriteLiteral("                            <div>\r\n                                <div>\r\n");
            WriteLiteral("                                    ");
            Write(Model[i].billCoin);
            WriteLiteral("  ");
                                                 Write("   X");
            WriteLiteral("\r\n                                    ");
   Write(Html.HiddenFor(m => m[i].billCoin));
            WriteLiteral("\r\n                                </div>\r\n                                <div>");
      Write(Html.cTextBoxFor(m => m[i].billAmt, new Dictionary<string, object> { { "style", "width:100px" }, { "title", @Utility.Standard.Resources.AppResources.CashDrawerDenBillTitle+" "+Model[i].billCoin+ " "+@Utility.Standard.Resources.AppResources.CashDrawerCount }, { "aria-label", "Search" } }));
            WriteLiteral("</div>\r\n                                <div>\r\n                                    <span>");
           Write("=$");
            WriteLiteral("</span>\r\n                                </div>\r\n                                <div>");
               Write(Html.cTextBoxFor(m => m[i].denTotal, new Dictionary<string, object> { { "style", "width:100px;text-align:right" }, { "readonly", "readonly" }, { "title", @Utility.Standard.Resources.AppResources.lblTotal }, { "aria-label", "Search" } }));
            WriteLiteral("</div>\r\n\r\n                            </div>\r\n");
    }
  }
            WriteLiteral("                        <div>\r\n");
       if (ViewData["CurrencyType"].ToString() == "CAD")
      {
            WriteLiteral("                                <div>");
       Write(Utility.Standard.Resources.AppResources.CashDrawerDenoHead);
            WriteLiteral("</div>\r\n");
      }
      else
      {
            WriteLiteral("                                <div>");
       Write(Utility.Standard.Resources.AppResources.lblUsdTotalForCanada);
            WriteLiteral("</div>\r\n");
      }
            WriteLiteral("                            <div></div>\r\n                            <div>");
       Write("=$");
            WriteLiteral("</div>\r\n");
            WriteLiteral("                            <div>");
       Write(Html.cTextBox("DenominationCash"+index, null, new Dictionary<string, object> { { "style", "width:100px;text-align:right" }, { "readonly", "readonly" }, { "title", @Utility.Standard.Resources.AppResources.lblTotal }, { "aria-label", "Search" } }));
            WriteLiteral("</div>\r\n                        </div>\r\n");
            WriteLiteral("                    <div>\r\n                        <div></div>\r\n                        <div>");
       Write(Html.cButton(Utility.Core.Util.Buttons.Add, "btnAddClick"+index+"()",true));
            WriteLiteral("</div>\r\n                        <div></div>\r\n                        <div></div>\r\n                    </div>-->\r\n                </div>\r\n            </div>\r\n");
  }
            WriteLiteral("    </div>\r\n</div>\r\n\r\n\r\n");
            __tagHelperExecutionContext = __tagHelperScopeManager.Begin("script", global::Microsoft.AspNetCore.Razor.TagHelpers.TagMode.StartTagAndEndTag, "fd896f0458f13be438e8246dfaf25460ccc493f5e530b1d962db9c33d67a1e3655391", async() => {
                WriteLiteral("\r\n    $(document).ready(function () {\r\n        $('#denominationDiv");
Write(index);
                WriteLiteral("').on(\"blur\", 'input:text[name*=\".billAmt\"]', calculate");
Write(index);
                WriteLiteral(");\r\n        //$(document).on(\"blur\", 'input:text[name=\"");
                                            Write(cashElementName);
                WriteLiteral("\"]', calculateTotal);\r\n        calculateOnLoad");
Write(index);
                WriteLiteral("();\r\n        var str1 = '");
Write(context.CurrentAction);
                WriteLiteral("';\r\n        var str2 = '");
Write("RECONCILE_SEARCH");
                WriteLiteral("';\r\n        if (str1 == str2 || str1 == \"RECONCILE_ADJUSTMENT\" || str1 == \"CASH_DRAWER_INITIALIZE\"){\r\n            $('#denominationDiv1').slideUp();\r\n            $('#imgDenClose1').show();\r\n            $('#imgDenOpen1').hide();\r\n            $('#denominationDiv2').slideUp();\r\n            $('#imgDenClose2').show();\r\n            $('#imgDenOpen2').hide();\r\n        }\r\n    });\r\n\r\n    function calculateOnLoad");
Write(index);
                WriteLiteral("() {\r\n        var den = $('input:text[name^=\"");
Write(ViewData.TemplateInfo.HtmlFieldPrefix.ToString());
                WriteLiteral("[\"]');\r\n        var denTotal = den.filter($('input:text[name*=\".denTotal\"]'))\r\n        var cash = $('input:text[name=\"' + '");
                         Write(ViewData.TemplateInfo.HtmlFieldPrefix.ToString());
                WriteLiteral("' + '.DenominationCash");
                                                                       Write(index);
                WriteLiteral("\"]');\r\n        var grandTotal = 0;\r\n\r\n        for (var i = 0; i < denTotal.length; i++) {\r\n            grandTotal += $(denTotal[i]).val() * 1;\r\n        }\r\n        cash.val(grandTotal.toFixed(2));\r\n\r\n    }\r\n    function btnAddClick");
Write(index);
                WriteLiteral("() {\r\n        var thisForm = document.getElementsByTagName('form')[0];\r\n        parseFormAgainForUnObtrusiveValidation($(thisForm));\r\n        $(thisForm).validate();\r\n        if ($(thisForm).valid()) {\r\n            if ('");
              Write(context.IrpFunction);
                WriteLiteral("' == '");
                                                      Write("CASH_DRAWER_HOLD");
                WriteLiteral("' || '");
                                                                                                                       Write(context.IrpFunction);
                WriteLiteral("' == '");
                                                                                                                                                           Write("CASH_DRAWER_MAINTAIN");
                WriteLiteral("') {\r\n                var totalCash = $('input:text[name=\"");
                                            Write(cashElementName);
                WriteLiteral("\"]');\r\n                var cash = $('input:text[name=\"' + '");
                         Write(ViewData.TemplateInfo.HtmlFieldPrefix.ToString());
                WriteLiteral("' + '.DenominationCash");
                                                                                Write(index);
                WriteLiteral("\"]');\r\n                totalCash.val(cash.val());\r\n                closeDen");
Write(index);
                WriteLiteral("();\r\n                resetValidationSummaryFromJavaScript();\r\n            }\r\n            else if ('");
              Write(context.IrpFunction);
                WriteLiteral("' == '");
                                                      Write("CASH_DR_DEPOSIT");
                WriteLiteral("') {\r\n                 var totalCash = $('input:text[name=\"");
                                            Write(cashElementName);
                WriteLiteral("\"]');\r\n                var cash = $('input:text[name=\"' + '");
                         Write(ViewData.TemplateInfo.HtmlFieldPrefix.ToString());
                WriteLiteral("' + '.DenominationCash");
                                                                                Write(index);
                WriteLiteral("\"]');\r\n                totalCash.val(cash.val());\r\n                closeDen");
Write(index);
                WriteLiteral("();\r\n                resetValidationSummaryFromJavaScript();\r\n            }\r\n            else if ('");
              Write(context.IrpFunction);
                WriteLiteral("' == '");
                                                      Write("RECONCILE_SEARCH");
                WriteLiteral("') {\r\n\r\n                var total = $('input:text[name=\"' + '");
                                  Write(ViewData.TemplateInfo.HtmlFieldPrefix.ToString());
                WriteLiteral("' + '.DenominationCash");
                                                                                       Write(index);
                WriteLiteral("\"]');\r\n                var cash = $('input:text[name=\"");
                                            Write(cashElementName);
                WriteLiteral("\"]');\r\n                cash.val(total.val());\r\n\r\n                var userTotal = $('input:text[name=\"");
                                                 Write(totalElementName);
                WriteLiteral("\"]');\r\n                var difference = $('input:text[name=\"");
                                                 Write(differenceElementName);
                WriteLiteral("\"]');\r\n                difference.val((userTotal.val() - cash.val()).toFixed(2));\r\n\r\n                closeDen");
Write(index);
                WriteLiteral("();\r\n                resetValidationSummaryFromJavaScript();\r\n            }\r\n            else if ('");
                  Write(context.IrpFunction);
                WriteLiteral("' == '");
                                                          Write("CASH_DRAWER_INITIALIZE");
                WriteLiteral("') {\r\n                var total = $('input:text[name=\"");
                                          Write(totalElementName);
                WriteLiteral("\"]');\r\n                var totalCash = $('input:text[name=\"");
                                            Write(cashElementName);
                WriteLiteral("\"]');\r\n                var cashDen = $('input:text[name=\"' + '");
                            Write(ViewData.TemplateInfo.HtmlFieldPrefix.ToString());
                WriteLiteral("' + '.DenominationCash");
                                                                                   Write(index);
                WriteLiteral("\"]');\r\n                totalCash.val(cashDen.val());\r\n                total.val(cashDen.val());\r\n                closeDen");
Write(index);
                WriteLiteral("();\r\n                resetValidationSummaryFromJavaScript();\r\n            }\r\n            else {\r\n\r\n                var totalCash = $('input:text[name=\"");
                                            Write(cashElementName);
                WriteLiteral("\"]');\r\n\r\n                // var total = $('input:text[name=\"");
                                             Write(totalElementName);
                WriteLiteral("\"]');\r\n\r\n                var cash = $('input:text[name=\"' + '");
                         Write(ViewData.TemplateInfo.HtmlFieldPrefix.ToString());
                WriteLiteral("' + '.DenominationCash");
                                                                                Write(index);
                WriteLiteral("\"]');\r\n\r\n                totalCash.val(cash.val());\r\n                //   total.val(cash.val());\r\n                var userTotal = $('input:text[name=\"");
                                                 Write(totalElementName);
                WriteLiteral("\"]');\r\n                var difference = $('input:text[name=\"");
                                                 Write(differenceElementName);
                WriteLiteral("\"]');\r\n                difference.val((userTotal.val() - cash.val()).toFixed(2));\r\n\r\n                closeDen");
Write(index);
                WriteLiteral("();\r\n                resetValidationSummaryFromJavaScript();\r\n            }\r\n        }\r\n\r\n    }\r\n\r\n\r\n");
                WriteLiteral("\r\n    function calculate");
Write(index);
                WriteLiteral("() {\r\n\r\n        var namePrefix = $(this).prop('name').substring(0, $(this).prop('name').indexOf('.'));\r\n        var billAmt = $(this);\r\n        var coin = $('input:hidden[name=\"' + namePrefix + '.billCoin\"]');\r\n        var denTotal = $('input:text[name=\"' + namePrefix + '.denTotal\"]');\r\n");
                WriteLiteral("        var total = $('input:text[name=\"' + '");
                         Write(ViewData.TemplateInfo.HtmlFieldPrefix.ToString());
                WriteLiteral("' + '.DenominationCash");
                                                                                Write(index);
                WriteLiteral("\"]');\r\n\r\n        total.val(total.val() - denTotal.val());\r\n        denTotal.val((coin.val() * billAmt.val()).toFixed(2));\r\n        total.val((+total.val() + +denTotal.val()).toFixed(2));\r\n\r\n    }\r\n\r\n\r\n    function showDen");
Write(index);
                WriteLiteral("(open) {\r\n        $('#denominationDiv");
Write(index);
                WriteLiteral("').slideToggle(\"normal\");\r\n        if (open == true) {\r\n            $('#imgDenClose");
Write(index);
                WriteLiteral("').hide();\r\n            $('#imgDenOpen");
Write(index);
                WriteLiteral("').show();\r\n            $('#imgDenOpen");
Write(index);
                WriteLiteral("').focus();\r\n        }\r\n        else {\r\n            $('#imgDenClose");
Write(index);
                WriteLiteral("').show();\r\n            $('#imgDenOpen");
Write(index);
                WriteLiteral("').hide();\r\n            $('#imgDenClose");
Write(index);
                WriteLiteral("').focus();\r\n        }\r\n    }\r\n\r\n    function closeDen");
Write(index);
                WriteLiteral("() {\r\n        $('#denominationDiv");
Write(index);
                WriteLiteral("').slideUp();\r\n        $('#imgDenClose");
Write(index);
                WriteLiteral("').show();\r\n        $('#imgDenOpen");
Write(index);
                WriteLiteral("').hide();\r\n    }\r\n");
            }
            );
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper = CreateTagHelper<global::Microsoft.AspNetCore.Mvc.TagHelpers.ScriptTagHelper>();
            __tagHelperExecutionContext.Add(__Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper);
            __Microsoft_AspNetCore_Mvc_TagHelpers_ScriptTagHelper.Type = (string)__tagHelperAttribute_0.Value;
            __tagHelperExecutionContext.AddTagHelperAttribute(__tagHelperAttribute_0);
            await __tagHelperRunner.RunAsync(__tagHelperExecutionContext);
            if (!__tagHelperExecutionContext.Output.IsContentModified)
            {
                await __tagHelperExecutionContext.SetOutputContentAsync();
            }
            Write(__tagHelperExecutionContext.Output);
            __tagHelperExecutionContext = __tagHelperScopeManager.End();
            WriteLiteral("   ");
        }
        #pragma warning restore 1998
    }
}
#pragma warning restore 1591
