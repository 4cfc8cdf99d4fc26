/*
 * Renders read-only values, buttons, grid row actions, feet-and-inch inputs, date-picker inputs
 * and image URLs as HTML for Razor views, all as IHtmlHelper extension methods. The read-only
 * helpers pair a visible span with a hidden input for the same property, so the page shows the
 * value and still posts it back with the form. Every cButton overload ends in one method that maps
 * the Buttons value to resource text and then calls CelticButton. CelticButton picks the element
 * and CSS classes and writes an onclick script that calls the page's formSubmit function. The grid
 * and dropdown helpers build the same kind of script by joining strings, so any text passed to
 * them goes into the markup as given.
 */
using Celtic.Web.TagHelpers;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Diagnostics;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Xml.Linq;
using Utility.Standard;
using Utility.Standard.Resources;
using Utility.Standard.Util;



namespace Utility.Core.Util

{
    /// <summary>
    /// A static holder for the extension methods. It keeps no state of its own, so each result
    /// depends only on the arguments, the view's model and context, and the static Constants and
    /// AppResources values it reads.
    /// </summary>
    public static class CelticHtmlHelper
    {
        #region Span Tag Helper Functionalities
        /// <summary>
        /// Wraps the given text in a span with the view-text class, with no encoding. The callers
        /// here pass DisplayFor output, text from helper.Encode, fixed strings, or a dollar amount
        /// built from a number.
        /// </summary>
        private static string getSpanWithPreservingWhitespace(string text)
        {
            return "<span class=\"view-text\">" + text + "</span>";
        }
        #endregion

        #region Display For extension method
        
        /// <summary>
        /// An overload with no name override. Passing null for Name leaves the hidden input with
        /// whatever name cHiddenFor takes from the expression.
        /// </summary>
        public static HtmlString cDisplayForView<TModel, TProperty>(this IHtmlHelper<TModel> helper,
                                        Expression<Func<TModel, TProperty>> expression,
                                        List<SelectListItem> dropdownlist = null,
                                        bool displayBlankforCheckbox = false)
        {
            return cDisplayForView(helper, expression, null, dropdownlist, displayBlankforCheckbox);
        }

        /// <summary>
        /// Renders the read-only form of a property as a view-text span followed by a hidden input
        /// for the same property. The display rule is chosen in this order. If a dropdown list is
        /// given, the stored value is mapped to its item text. Otherwise a bool shows Y or N, a
        /// numeric "{0:0" format is applied to a decimal, amounts flagged as currency get the
        /// dollar label and two decimals, and a format containing hh:mm:ss gets time handling. If
        /// Name is given, it becomes the hidden input's Name attribute.
        /// </summary>
        public static HtmlString cDisplayForView<TModel, TProperty>(this IHtmlHelper<TModel> helper,
                                                                    Expression<Func<TModel, TProperty>> expression,
                                                                    string Name,
                                                                    List<SelectListItem> dropdownlist = null,
                                                                    bool displayBlankforCheckbox = false)
        {
            HtmlString htmlvalue = null;
            // These extra attributes go to every hidden input built below. The same dictionary is
            // passed to getFormatForTextbox, so both calls see the same Name override.
            Dictionary<string, object> HideSpanTag = new Dictionary<string, object>();
            // Only a Name that isNotBlank accepts is added. With a null or blank Name the
            // dictionary stays empty and the default field name is used.
            if (Name.isNotBlank())
            {
                HideSpanTag.Add("Name", Name);
            }
            if (dropdownlist != null)
            {
                // The match is made on the DisplayFor output, which is the rendered and encoded
                // string of the property, not on the raw model value.
                string value = helper.DisplayFor(expression).ToHtmlString();
                // When an item with that Value exists, its Text is encoded and shown. Otherwise
                // the rendered value itself is shown. For example, a value of 2 with an item {
                // Value "2", Text "Active" } displays Active, while a value of 9 displays 9. If
                // several items share the value, First takes the earliest one.
                string text = dropdownlist.Exists(a => a.Value == value) ? helper.Encode(dropdownlist.Where(a => a.Value == value).First().Text) : value;
                // The hidden input keeps the underlying value, not the item text, so a post back
                // carries the same code the dropdown would have sent.
                htmlvalue = new HtmlString(getSpanWithPreservingWhitespace(text) + helper.cHiddenFor(expression, HideSpanTag).ToHtmlString());
            }
            else
            {
                bool IsAmount;
                bool IsCurrency;
                // getIsAmount reports through the two out flags. The dollar formatting below
                // applies only when both flags are true.
                helper.getIsAmount(expression, out IsAmount, out IsCurrency);
                // The format comes from the same lookup the edit text boxes use, and it receives
                // HideSpanTag. That way the view and edit forms render the value the same way.
                string format = helper.getFormatForTextbox(expression, HideSpanTag);

                // Because && binds more tightly than ||, this test reads as format == null ||
                // !format.Contains("hh:mm:ss"). Only a format that contains hh:mm:ss goes to the
                // time branch further down.
                if (format == null || format != null && !(format.Contains("hh:mm:ss")))
                {
                    // The ModelExpression supplies the actual property value as metadata.Model,
                    // which the type checks and formatting below rely on.
                    var metadata = GetModelExpression(helper, expression);

                    // This check comes before any format is looked at, so a boxed bool always
                    // renders as a flag. A nullable bool with no value boxes to null, fails this
                    // test and falls through to the later branches.
                    if (metadata.Model is bool)
                    {
                        // True shows Y. False shows N, or an empty span when
                        // displayBlankforCheckbox is set. Either way the hidden input still
                        // carries the real value.
                        htmlvalue = new HtmlString(((bool)metadata.Model == true ? getSpanWithPreservingWhitespace("Y") : !displayBlankforCheckbox ? getSpanWithPreservingWhitespace("N"):getSpanWithPreservingWhitespace("")) + helper.cHiddenFor(expression, HideSpanTag).ToHtmlString());
                    }
                    else if (format != null && format.StartsWith("{0:0") && !(IsAmount && IsCurrency))
                    {
                        object val = metadata.Model;
                        // Convert.ToDecimal returns 0 for a null model, so an empty property shows
                        // as zero in the pattern. A string that is not a number throws
                        // FormatException. For example, the format {0:0.000} with a model of 2.5
                        // displays 2.500.
                        decimal dec = Convert.ToDecimal(val);
                        string displayStr = string.Format(format, dec);
                        htmlvalue = new HtmlString(getSpanWithPreservingWhitespace(displayStr) + helper.cHiddenFor(expression, HideSpanTag).ToHtmlString());
                    }
                    else
                    {
                        // The text is built one of three ways. A currency amount gets the
                        // lblDollar resource plus two decimals from StringUtil.ConvertToDecimal;
                        // model + string.Empty turns a null model into an empty string first.
                        // Other values with a format are formatted and then encoded. With no
                        // format, DisplayFor renders the value. For example, a currency amount of
                        // 12.5 shows lblDollar followed by 12.50.
                        string displayStr = IsAmount && IsCurrency ? AppResources.lblDollar + string.Format("{0:0.00}", StringUtil.ConvertToDecimal(metadata.Model + string.Empty))
                                                                    : format != null ? helper.Encode(string.Format(format, metadata.Model)) : helper.DisplayFor(expression).ToHtmlString();
                        // For a date, the hidden value is written in the same format as the
                        // display instead of through cHiddenFor, so the posted text matches what
                        // the user sees. This path names the field with NameFor and does not apply
                        // the Name override.
                        if (metadata.Model is DateTime)
                        {
                            htmlvalue = new HtmlString(getSpanWithPreservingWhitespace(displayStr) + helper.cHidden(helper.NameFor(expression), string.Format(format, metadata.Model)).ToHtmlString());
                        }
                        else
                        {
                            // All other values use cHiddenFor, which receives the optional Name
                            // override.
                            htmlvalue = new HtmlString(getSpanWithPreservingWhitespace(displayStr) + helper.cHiddenFor(expression, HideSpanTag).ToHtmlString());
                        }
                    }
                }
                else  //special handling for Time - formatting
                {
                    if (format.Contains("hh:mm:ss"))
                    {
                        // The raw model value is kept so the hidden input can be formatted with
                        // the time pattern, separately from the text shown in the span.
                        object output = GetModelExpression(helper, expression).Model;
                        // The visible text is converted both ways: StringUtil.ConvertToDateTime
                        // parses the DisplayFor output and DateTimeToString renders it again. The
                        // hidden input is named with cNameFor and holds the model formatted with
                        // the pattern that contains hh:mm:ss.
                        htmlvalue = new HtmlString(getSpanWithPreservingWhitespace(StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(helper.DisplayFor(expression).ToHtmlString()))) +
                                    helper.cHidden(helper.cNameFor(expression).ToString(), string.Format(format, output)).ToHtmlString());
                    }
                    else//otherwise goes as usual date time display
                    {
                        htmlvalue = new HtmlString(getSpanWithPreservingWhitespace(StringUtil.DateToString(StringUtil.ConvertToDateTime(helper.DisplayFor(expression).ToHtmlString())))
                                        + helper.cHiddenFor(expression, HideSpanTag).ToHtmlString());
                    }
                }//end - special handling for Time - formatting
            }

            // Every branch above assigns htmlvalue, so the null it starts with is not what gets
            // returned.
            return htmlvalue;
        }

        /// <summary>
        /// Builds a ModelExpression for the lambda through the IModelExpressionProvider registered
        /// in the request's services. The cast needs the registered service to be the concrete
        /// ModelExpressionProvider; any other implementation makes the cast throw
        /// InvalidCastException.
        /// </summary>
        private static Microsoft.AspNetCore.Mvc.ViewFeatures.ModelExpression GetModelExpression<TModel, TProperty>(IHtmlHelper<TModel> helper, Expression<Func<TModel, TProperty>> expression)
        {
            var provider = (ModelExpressionProvider)helper.ViewContext.HttpContext.RequestServices.GetService(typeof(IModelExpressionProvider));
            // CreateModelExpression evaluates the lambda against ViewData. The returned Model is
            // the property's current value, and its Metadata describes that property.
            var modelExpression = provider.CreateModelExpression(helper.ViewData, expression);
            return modelExpression;
        }

        #endregion
        
        #region Buttons

        
        

        /// <summary>
        /// Builds the button markup from a Buttons value and its resolved text. It picks a button
        /// or input element, sets the name and id from the enum name, adds a style class for the
        /// button's group and merges the caller's attributes. Last, it writes an onclick script
        /// that runs the optional JavaScript and, unless the click is client-side only, calls
        /// formSubmit with the button's name. The returned TagBuilder is itself the content and is
        /// rendered when the view writes it.
        /// </summary>
        private static IHtmlContent CelticButton(this IHtmlHelper helper, Buttons button, string buttonText, string javascriptfunction, bool isOnlyClientSideProcess, object htmlAttributes, HelpModule helpModule)
        {
            // Help, upload and download buttons need a button element because they hold inner HTML
            // (an icon and text). Every other kind is an input element whose caption is its value
            // attribute.
            TagBuilder ButtonTagBuilder = button == Buttons.Help || button == Buttons.Help1 || button == Buttons.Upload || button == Buttons.btnUpload || button == Buttons.TaxRateUpload || button == Buttons.Download ? new TagBuilder("button") : new TagBuilder("input");
            // Type button means the control does not submit the form by itself; submission happens
            // only through the onclick script. This merge does not replace an existing type, but a
            // type given in htmlAttributes still overrides it later, because that merge does
            // replace.
            ButtonTagBuilder.MergeAttribute("type", "button");
            // The name and the id both come from the enum name; for example, Buttons.Save gives
            // btnSave. This is why numbered variants such as Proceed1 exist: they show the same
            // text under a different name and id.
            ButtonTagBuilder.MergeAttribute("name", "btn" +button.ToString(), true);
            // The session context supplies the help file location and the IsInternal flag that the
            // Pay buttons use further down.
            var sessionContext = helper.ViewContext.HttpContext.Session.GetSessionContext();
            // A help button shows only an icon, so its text goes into the title tooltip. Other
            // buttons show the text as their value.
            if (button == Buttons.Help || button == Buttons.Help1)
            {
                ButtonTagBuilder.MergeAttribute("title", buttonText, true);
            }
            else
            {
                ButtonTagBuilder.MergeAttribute("value", buttonText, true);
            }
            // Calls the one-argument GenerateId extension defined at the end of this class.
            // TagBuilder.GenerateId does not overwrite an id that is already set, and the
            // htmlAttributes merge below replaces existing attributes, so an id supplied by the
            // caller wins.
            ButtonTagBuilder.GenerateId("btn" + button.ToString());
            if (button == Buttons.Help || button == Buttons.Help1)
            {
                // Help buttons get a plain btn base class instead of the shared base class,
                // because the circular icon styling below is applied to them.
                ButtonTagBuilder.AddCssClass("btn");
            }
            else
            {
                // Non-help buttons get the shared base button class. The group class added below
                // goes on top of it.
                ButtonTagBuilder.AddCssClass("ontario-button");

            }
            // Popup close buttons ignore the caller's script and flag. They always close the
            // window on the client and never call formSubmit.
            if (button == Buttons.QuitPopUp || button == Buttons.ClosePopUp)
            {
                ButtonTagBuilder.AddCssClass("cancel ontario-button--secondary");
                isOnlyClientSideProcess = true;
                javascriptfunction = "window.close();return false;";
            }
            else if (button == Buttons.Help || button == Buttons.Help1)
            {
                // Besides the help styling, this adds disableSpinningWheel directly. The general
                // check at the end adds the same class again for every client-only button.
                ButtonTagBuilder.AddCssClass("disableSpinningWheel btn-info btn-circle cancel help-content");
                TagBuilder tb1 = new TagBuilder("i");
                tb1.AddCssClass("fa fa-question fa-customX");
                // SetHtmlContent replaces the inner content rather than adding to it. To append
                // the hidden help caption, the current inner HTML is read back as a string and set
                // again together with the span.
                ButtonTagBuilder.InnerHtml.SetHtmlContent(tb1.ToHtmlString());
                TagBuilder tb = new TagBuilder("span");
                tb.AddCssClass("visually-hidden");
                tb.InnerHtml.SetHtmlContent("help");
                ButtonTagBuilder.InnerHtml.SetHtmlContent(ButtonTagBuilder.InnerHtml.ToHtmlString() + tb.ToHtmlString());
                // Help never posts the form, whatever flag the caller passed.
                isOnlyClientSideProcess = true;
                string helpFile = string.Empty;
                // This is the base help file location for the session. A query string is added to
                // it below only when a specific help module is named.
                helpFile = HelpUtil.getHelpFile(sessionContext);

                // Comparing the ToString values has the same effect as comparing the enum values.
                // HelpModule.None leaves the base help file unchanged.
                if (helpModule.ToString() != HelpModule.None.ToString())
                {
                    List<string> getHelpContentByHelpModuleList = HelpUtil.getHelpContentByHelpModule(sessionContext, helpModule.ToString());
                    // The first entry becomes Content and a second entry becomes ParentContent.
                    // Any further entries are ignored, and an empty list leaves the URL as it was.
                    // For example, the entries Intro and Main give
                    // helpFile?Content=Intro&ParentContent=Main.
                    if (getHelpContentByHelpModuleList.Count > 0)
                    {
                        if (getHelpContentByHelpModuleList.Count > 1)
                        {
                            helpFile = helpFile + "?Content=" + getHelpContentByHelpModuleList[0].ToString() + "&ParentContent=" + getHelpContentByHelpModuleList[1].ToString();
                        }
                        else
                        {
                            helpFile = helpFile + "?Content=" + getHelpContentByHelpModuleList[0].ToString();
                        }
                    }
                }
                // The caller's javascriptfunction is replaced by the popup script that Constants
                // builds for the help URL and the HelpFileWindow window name.
                javascriptfunction = Constants.GiveJavascriptStringForPopupWithoutScriptTag(helpFile, "HelpFileWindow");
            }
            else if (button == Buttons.Upload || button == Buttons.btnUpload || button == Buttons.TaxRateUpload)
            {
                // The upload icon uses buttonText as its tooltip. The visible caption comes from a
                // fixed resource instead: btnTaxRateUpload for tax-rate uploads and btnUpload
                // otherwise, each after two leading spaces.
                TagBuilder i = new TagBuilder("i");
                i.AddCssClass("fa fa-upload");
                i.MergeAttribute("title", buttonText, true);
                TagBuilder span = new TagBuilder("span");
                if (button == Buttons.TaxRateUpload)
                {
                    // SetContent encodes the resource text. The SetHtmlContent calls that assemble
                    // the icon markup do not encode.
                    span.InnerHtml.SetContent("  " + AppResources.btnTaxRateUpload);
                }
                else
                {
                    span.InnerHtml.SetContent("  " + AppResources.btnUpload);
                }
                ButtonTagBuilder.InnerHtml.SetHtmlContent(i.ToHtmlString());
                // As with the help button, the current inner HTML is read back and set again so
                // the caption span follows the icon instead of replacing it.
                ButtonTagBuilder.InnerHtml.SetHtmlContent(ButtonTagBuilder.InnerHtml.ToHtmlString() + span.ToHtmlString());
                ButtonTagBuilder.AddCssClass("btn-success");
            }
            else if (button == Buttons.Download)
            {
                // Download uses the same icon-plus-caption layout as upload, with its own icon and
                // the lblDownload caption, and takes the btn-primary class.
                TagBuilder i = new TagBuilder("i");
                i.AddCssClass("fa fa-download");
                TagBuilder span = new TagBuilder("span");
                span.InnerHtml.SetContent("  " + AppResources.lblDownload);
                ButtonTagBuilder.InnerHtml.SetHtmlContent(i.ToHtmlString());
                ButtonTagBuilder.InnerHtml.SetHtmlContent(ButtonTagBuilder.InnerHtml.ToHtmlString() + span.ToHtmlString());
                ButtonTagBuilder.AddCssClass("btn-primary");
            }
            else if (button == Buttons.Proceed
                || button == Buttons.Proceed1
                || button == Buttons.Search
                || button == Buttons.Search
                || button == Buttons.Next
                || button == Buttons.Done
                || button == Buttons.Generate
                || button == Buttons.Upload
                || button == Buttons.Pay
                || button == Buttons.PayNow
                || button == Buttons.Save
                || button == Buttons.SaveAs
                || button == Buttons.OK
                || button == Buttons.UpdateExistingVehicle
                || button == Buttons.UpdateAnotherVehicle
                || button == Buttons.ProceedAndAddAnotherVehicle
                || button == Buttons.ProceedAndUpdateAnotherVehicle
                || button == Buttons.ProceedAndAddMore
                || button == Buttons.Reconcile
                || button == Buttons.Finish
                || button == Buttons.Download
                || button == Buttons.CopyFrom
                || button == Buttons.CompleteDefinition
                || button == Buttons.UpdateRefundStatus
                || button == Buttons.SendEmail
                || button == Buttons.UpdateAll
                || button == Buttons.CompleteReturn
                || button == Buttons.CompleteSupplement
                || button == Buttons.Agree
                || button == Buttons.BeginRegistration
                || button == Buttons.UploadToDMS
                || button == Buttons.Reactivate
                || button == Buttons.Preview
                || button == Buttons.Go
                || button == Buttons.Add
                || button == Buttons.Update
                || button == Buttons.CheckRoute
                || button == Buttons.CheckRoute1
                || button == Buttons.Agree
                || button == Buttons.CheckLocations
                || button == Buttons.BeginRegistration
                || button == Buttons.RestoreVehicle
                || button == Buttons.RunAnalysis
                || button == Buttons.LoadConditions
                || button == Buttons.SaveAndSubmit
                || button == Buttons.BridgeAnalysis
                || button == Buttons.ApproveAnalysis
                || button == Buttons.Approve
                || button == Buttons.ViewReports
                || button == Buttons.ViewLog
                || button == Buttons.AddNewEnvelope
                || button == Buttons.AddNewTrip
                || button == Buttons.AddNewRstriction
                || button == Buttons.CompleteAudit
                || button == Buttons.UploadtoClearingHouse
                || button == Buttons.AddUp
                || button == Buttons.GenerateCode)

            { ButtonTagBuilder.AddCssClass("ontario-button--primary"); }
            else if (button == Buttons.ReviewReconsideration || button == Buttons.ReviewReconsiderationAdm || button == Buttons.GenerateNOAA || button == Buttons.ReviewPenaltyWaive)
            {
                // Review and notice-generation buttons use the success style instead of the
                // primary one. The same four buttons also appear in the cancel-class list further
                // down, so they get both classes.
                ButtonTagBuilder.AddCssClass("btn-success");
            }
            else if (button == Buttons.Cancel
                || button == Buttons.DynamicRuleCancel
                || button == Buttons.CancelBill
                || button == Buttons.CancelVehicle
                || button == Buttons.CancelPayment
                || button == Buttons.ConfirmCancel
                || button == Buttons.CancelAudit
                || button == Buttons.CancelInvoice
                || button == Buttons.EditRuleCancel
                || button == Buttons.Delete1
                || button == Buttons.Delete2
                || button == Buttons.Delete3
                || button == Buttons.Delete4
                || button == Buttons.Remove
                || button == Buttons.RemoveAll
                || button == Buttons.CorrectTaxReturn
                || button == Buttons.DeleteRouteEnvelope
                || button == Buttons.DeleteSelectedTrip
                || button == Buttons.CancelSaveTrip
                || button == Buttons.CancelDisclaimer
                || button == Buttons.ResetAnalysis
                || button == Buttons.RejectAnalysis
                || button == Buttons.Reject

                )
            {
                // Cancel, delete, remove, reset and reject kinds get the tertiary style. Several
                // of them, such as Cancel, CancelBill, CancelVehicle and CancelPayment, also get
                // the cancel class below.
                ButtonTagBuilder.AddCssClass("ontario-button--tertiary");
            }
            else
            {


                // Any value not named in the lists above gets the secondary style. This includes
                // Quit, Refresh, Back and values whose caption came out empty.
                ButtonTagBuilder.AddCssClass("ontario-button--secondary");
            }
            if (htmlAttributes != null)
            {
                // AnonymousObjectToHtmlAttributes turns property names into attribute names and
                // changes underscores to hyphens. For example, new { data_row = 3 } becomes
                // data-row with the value 3.
                IDictionary<string, object> dictionary = HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes);
                // The caller's class is added to the classes already built instead of replacing
                // them. It is then removed from the dictionary so the merge below cannot overwrite
                // those classes.
                if (dictionary.ContainsKey("class"))
                {
                    ButtonTagBuilder.AddCssClass(dictionary["class"].ToString());
                    dictionary.Remove("class");
                }

                if (dictionary.Count > 0)
                {
                    // The remaining attributes replace existing ones, so a caller can override the
                    // name, id, type or value. The onclick attribute is set later without
                    // replacing, so an onclick supplied by the caller stays in place and the
                    // generated script is not used.
                    ButtonTagBuilder.MergeAttributes(dictionary, true);
                }
            }
            // These buttons also carry the cancel class. The list overlaps the style groups above;
            // for example, Cancel is both tertiary and cancel, and ReviewReconsideration is both
            // success and cancel.
            if (button == Buttons.Quit
                        || button == Buttons.Quit1
                        || button == Buttons.RefreshwithRin
                        || button == Buttons.Refresh
                        || button == Buttons.Refresh1
                        || button == Buttons.ViewList
                        || button == Buttons.QuitPopUp
                        || button == Buttons.Back
                        || button == Buttons.btnIn
                        || button == Buttons.btnOut
                        || button == Buttons.Custom
                        || button == Buttons.GoToWeightGroupSelection
                        || button == Buttons.ViewReport
                        || button == Buttons.BatchInquiry
                        || button == Buttons.ViewReport
                        || button == Buttons.Tab
                        || button == Buttons.Cancel
                        || button == Buttons.CancelBill
                        || button == Buttons.CancelVehicle
                        || button == Buttons.CancelPayment
                        || button == Buttons.DeleteReports
                        || button == Buttons.VINOverride
                        || button == Buttons.DropDownChange
                        || button == Buttons.ViewDocuments
                        || button == Buttons.DeleteRouteEnvelope
                        || button == Buttons.CancelSaveTrip
                        || button == Buttons.TrlVINOverride
                        || button == Buttons.ReviewReconsideration
                        || button == Buttons.ReviewReconsiderationAdm
                        || button == Buttons.GenerateNOAA
                        || button == Buttons.ReviewPenaltyWaive)
            {
                ButtonTagBuilder.AddCssClass("cancel");
            }
            // Pay and PayNow get the cancel class only when the session's IsInternal flag is
            // false. Internal sessions keep these buttons without it.
            if ((button == Buttons.Pay || button == Buttons.PayNow) && !sessionContext.IsInternal)
            {
                ButtonTagBuilder.AddCssClass("cancel");
            }
            StringBuilder stringBuilder = new StringBuilder();

            // The script starts with a javascript: label, followed by the caller's script with a
            // semicolon added if one is missing, and then the formSubmit call unless the click is
            // client-only. For example, Save with "validate()" and isOnlyClientSideProcess false
            // gives "javascript: validate();formSubmit(event, 'Save',document.forms[0]); ".
            stringBuilder.Append("javascript: ");
            if (javascriptfunction.isNotBlank()) stringBuilder.Append(javascriptfunction.EndsWith(";") ? javascriptfunction : javascriptfunction + ";");
            if (!isOnlyClientSideProcess)
            {
                stringBuilder.Append("formSubmit(event, '");
                // Appending the enum writes its name, so formSubmit gets the same name as the one
                // in the button's id, such as Save.
                stringBuilder.Append(button);
                stringBuilder.Append("',document.forms[0]); ");
            }


            // Client-only buttons are marked disableSpinningWheel. This includes the popup-close
            // and help buttons, whose flag was forced to true above.
            if (isOnlyClientSideProcess)
            {
                ButtonTagBuilder.AddCssClass("disableSpinningWheel");

            }


            // MergeAttribute without the replace flag leaves an onclick already set from
            // htmlAttributes untouched.
            ButtonTagBuilder.MergeAttribute("onclick", stringBuilder.ToString());

            return ButtonTagBuilder;
        }

        /// <summary>
        /// Returns only a JavaScript statement, not markup, so it can be placed inside an event
        /// attribute. When isCommandArgumentJavaScriptVar is true, the argument is written without
        /// quotes and so is evaluated as a script expression. For example, Go with target ddlType
        /// and argument this.value gives ...document.forms[0],'this.value'); when quoted and
        /// ...document.forms[0],this.value); when not quoted.
        /// </summary>
        public static HtmlString CCustomSubmit(this IHtmlHelper helper, Buttons button, string target, string commandArgument = "",bool isCommandArgumentJavaScriptVar = false)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(" formSubmitDropdown(event, '");
            stringBuilder.Append(button);
            if (isCommandArgumentJavaScriptVar)
            {
                stringBuilder.Append("','" + target + "',document.forms[0]," + commandArgument + ");");
            }
            else
            {
                stringBuilder.Append("','" + target + "',document.forms[0],'" + commandArgument + "');");
            }
            HtmlString hstr = new HtmlString(stringBuilder.ToString());
            return hstr;
        }


        /// <summary>
        /// An overload with no confirmation script. The empty string makes the generated script
        /// start directly with the submit call.
        /// </summary>
        public static HtmlString cGridButton(this IHtmlHelper helper, Buttons button, string target, int index, string commandArgument, string buttonText, ButtonType buttonType = ButtonType.button, object htmlAttributes = null)
        {
            return cGridButton(helper, button, target, index, commandArgument, buttonText, string.Empty, buttonType, htmlAttributes);
        }

        /// <summary>
        /// Builds a grid row action as a raw HTML string. Select, View, Delete, Edit and Download
        /// types give an icon link, LinkButton gives a text link, and any other type gives an input
        /// element. Each one runs a script that first executes confirmJavascript and then calls
        /// formGridSubmit (DownloadReportFile for downloads) with the button name, target, row
        /// index and command argument. The caller's attributes are written as name='value' pairs
        /// inside the tag.
        /// </summary>
        public static HtmlString cGridButton(this IHtmlHelper helper, Buttons button, string target, int index, string commandArgument, string buttonText, string confirmJavascript, ButtonType buttonType = ButtonType.button, object htmlAttributes = null)
        {
            string attributesHtmlString = string.Empty;
            StringBuilder stringBuilder = new StringBuilder();
            Dictionary<string, object> dictionary = new Dictionary<string, object>();

            if (htmlAttributes != null)
            {
                // The attributes are copied into a plain Dictionary so the class entry can be set
                // by key below.
                dictionary = new Dictionary<string, object>(HtmlHelper.AnonymousObjectToHtmlAttributes(htmlAttributes));
            }

            // For the plain button type, the caller's classes come first, then btn-warning btn-w-m
            // btn. For example, the class wide becomes "wide btn-warning btn-w-m btn". With no
            // caller class, only the built classes are set.
            if (buttonType == ButtonType.button)
            {
                string attributeClasses = string.Empty;
                if (dictionary.ContainsKey("class"))
                {
                    attributeClasses = dictionary["class"]?.ToString() + " ";
                }
                dictionary["class"] = attributeClasses + "btn-warning btn-w-m btn";

            }
            else if (buttonType == ButtonType.ViewButton || buttonType == ButtonType.SaveButton || buttonType == ButtonType.DownloadButton)
            {
                // View, Save and Download types share the outline success classes, which also
                // follow any caller classes.
                string attributeClasses = string.Empty;
                if (dictionary.ContainsKey("class"))
                {
                    attributeClasses = dictionary["class"]?.ToString() + " ";
                }
                dictionary["class"] = attributeClasses + "btn btn-outline btn-success";
            }
            else if(buttonType == ButtonType.DeleteButton)
            {
                // Delete and Edit types both get btn btn-outline btn-danger-outline after any
                // caller classes.
                string attributeClasses = string.Empty;
                if (dictionary.ContainsKey("class"))
                {
                    attributeClasses = dictionary["class"]?.ToString() + " ";
                }
                dictionary["class"] = attributeClasses + "btn btn-outline btn-danger-outline";
            }
            else if (buttonType == ButtonType.EditButton)
            {
                string attributeClasses = string.Empty;
                if (dictionary.ContainsKey("class"))
                {
                    attributeClasses = dictionary["class"]?.ToString() + " ";
                }
                dictionary["class"] = attributeClasses + "btn btn-outline btn-danger-outline";
            }

            if (dictionary != null && dictionary.Count > 0)
            {
                foreach (var item in dictionary)
                {
                    // Each attribute is written as key='value' followed by a space. Values are
                    // inserted as given, so a value must not contain a single quote or it ends the
                    // attribute early. For example, { class = "x", title = "Row" } gives class='x'
                    // title='Row' .
                    stringBuilder.Append(string.Format("{0}='{1}' ", item.Key, item.Value));
                }
                attributesHtmlString = stringBuilder.ToString();
                // The builder is cleared so the same instance can assemble the element markup
                // next.
                stringBuilder.Clear();
            }

            if (buttonType == ButtonType.LinkButton)
            {
                // Each argument in the script is wrapped in single quotes, and then every ' is
                // written as &#39; so it cannot end the single-quoted href early; the browser
                // decodes the entity before running the script. The id joins lnk, the button name,
                // the target and commandArgument, so Edit, grid1 and 5 give lnkEditgrid15.
                // confirmJavascript is placed directly before the call, so it must end in a
                // statement separator.
                string href_ = @"javascript:" + confirmJavascript + "formGridSubmit(null,'" + button.ToString() + "','" + target + "','" + index.ToString() + "','" + commandArgument + "',document.getElementsByTagName('form')[0]);";
                stringBuilder.Append("<a id='lnk" + button.ToString() + target + commandArgument + "' " + attributesHtmlString + " href='" + href_.Replace("'", "&#39;") + "'>" + buttonText + "</a>");
            }
            else if (buttonType == ButtonType.SelectButton)
            {
                string href_ = @"javascript:" + confirmJavascript + "formGridSubmit(null,'" + button.ToString() + "','" + target + "','" + index.ToString() + "','" + commandArgument + "',document.getElementsByTagName('form')[0]);";
                // Select, View, Delete and Edit build the same script. They differ only in the
                // title, the icon class and the hidden caption, and buttonText is not shown for
                // them.
                stringBuilder.Append("<a title='Select' class='btn btn-sm btn-outline btn-success grid-icon' id='lnk" + button.ToString() + target + commandArgument + "' " + attributesHtmlString + " href='" + href_.Replace("'", "&#39;") + "'><i class='fa fa-check-square-o'><span class='hide'>Select</span></i></a>");
            }
            else if (buttonType == ButtonType.ViewButton)
            {
                string href_ = @"javascript:" + confirmJavascript + "formGridSubmit(null,'" + button.ToString() + "','" + target + "','" + index.ToString() + "','" + commandArgument + "',document.getElementsByTagName('form')[0]);";
                stringBuilder.Append("<a title='View' class='btn btn-sm btn-outline btn-success grid-icon' id='lnk" + button.ToString() + target + commandArgument + "' " + attributesHtmlString + " href='" + href_.Replace("'", "&#39;") + "'><i class='fa fa-eye' ><span class='hide'>View</span></i></a>");
            }
            else if (buttonType == ButtonType.DeleteButton)
            {
                string href_ = @"javascript:" + confirmJavascript + "formGridSubmit(null,'" + button.ToString() + "','" + target + "','" + index.ToString() + "','" + commandArgument + "',document.getElementsByTagName('form')[0]);";
                stringBuilder.Append("<a title='Delete' class='btn btn-sm btn-outline btn-success grid-icon'  id='lnk" + button.ToString() + target + commandArgument + "' " + attributesHtmlString + " href='" + href_.Replace("'", "&#39;") + "'><i class='fa fa-trash' ><span class='hide'>Delete</span></i></a>");
            }
            else if (buttonType == ButtonType.EditButton)
            {
                string href_ = @"javascript:" + confirmJavascript + "formGridSubmit(null,'" + button.ToString() + "','" + target + "','" + index.ToString() + "','" + commandArgument + "',document.getElementsByTagName('form')[0]);";
                stringBuilder.Append("<a title='Edit' class='btn btn-sm btn-outline btn-success grid-icon'  id='lnk" + button.ToString() + target + commandArgument + "' " + attributesHtmlString + " href='" + href_.Replace("'", "&#39;") + "'><i class='fa fa-edit' ><span class='hide'>Edit</span></i></a>");
            }
            else if (buttonType == ButtonType.DownloadButton)
            {
                // A download calls DownloadReportFile with the same arguments instead of
                // formGridSubmit.
                string href_ = @"javascript:" + confirmJavascript + "DownloadReportFile(null,'" + button.ToString() + "','" + target + "','" + index.ToString() + "','" + commandArgument + "',document.getElementsByTagName('form')[0]);";
                stringBuilder.Append("<a title='Download' class='btn btn-sm btn-outline btn-success grid-icon' id='lnk" + button.ToString() + target + commandArgument + "' " + attributesHtmlString + " href='" + href_.Replace("'", "&#39;") + "'><i class='fa fa-floppy-o' ><span class='hide'>Download</span></i></a>");
            }
            else
            {
                // Any other type, such as ButtonType.button, produces an input element. Its type
                // attribute is the enum name, for example type='button', its value is buttonText,
                // and its onclick passes the real event instead of null. Its id uses the btn
                // prefix instead of lnk.
                string href_ = @"javascript:" + confirmJavascript + "formGridSubmit(event,'" + button.ToString() + "','" + target + "','" + index.ToString() + "','" + commandArgument + "',document.getElementsByTagName('form')[0]);";
                stringBuilder.Append("<input id='btn" + button.ToString() + target + commandArgument + "' type='" + buttonType.ToString() + "' " + attributesHtmlString + " value='" + buttonText + "'  onclick='" + href_.Replace("'", "&#39;") + "'></input>");
            }
            return new HtmlString(stringBuilder.ToString());
        }


        /// <summary>
        /// The most common overload: the caption comes from the switch, a click submits to the
        /// server, and there are no extra attributes and no help module.
        /// </summary>
        public static IHtmlContent cButton(this IHtmlHelper helper, Buttons button)
        {
            return cButton(helper, button, string.Empty, false,null,HelpModule.None);
        }

        /// <summary>
        /// For help buttons tied to a module. The module decides the Content query values in the
        /// help URL that CelticButton builds.
        /// </summary>
        public static IHtmlContent cButton(this IHtmlHelper helper, Buttons button, HelpModule helpModule)
        {
            return cButton(helper, button, string.Empty, false, null, helpModule);
        }
        /// <summary>
        /// Adds the caller's attributes and keeps the default server submit with no script.
        /// </summary>
        public static IHtmlContent cButton(this IHtmlHelper helper, Buttons button, object htmlAttributes)
        {
            return cButton(helper, button, string.Empty, false, htmlAttributes, HelpModule.None);
        }

        /// <summary>
        /// Lets the caller run a script before the submit, or only that script when
        /// isOnlyClientSideProcess is true.
        /// </summary>
        public static IHtmlContent cButton(this IHtmlHelper helper, Buttons button, string javascriptfunction, bool isOnlyClientSideProcess)
        {
            return cButton(helper, button, javascriptfunction, isOnlyClientSideProcess, null, HelpModule.None);
        }

        /// <summary>
        /// Looks up the caption for the button in AppResources and passes everything on to
        /// CelticButton. Several enum values share one resource, for example Find, Find1 and Find2,
        /// so a page can hold more than one such button with different names and ids. Values with
        /// no case, and OnlyPost on purpose, get an empty caption.
        /// </summary>
        public static IHtmlContent cButton(this IHtmlHelper helper, Buttons button, string javascriptfunction, bool isOnlyClientSideProcess, object htmlAttributes, HelpModule helpModule = HelpModule.None)
        {
            string buttonText = "";
            
            switch (button)
            {
                #region Button Details
                case Buttons.Proceed:
                case Buttons.Proceed1:
                    buttonText = AppResources.btnProceed;
                    break;
                case Buttons.Refresh:
                case Buttons.Refresh1:
                    buttonText = AppResources.btnRefresh;
                    break;
                case Buttons.Quit:
                case Buttons.Quit1:
                    buttonText = AppResources.btnQuit;
                    break;
                case Buttons.Help:
                case Buttons.Help1:
                    buttonText = AppResources.btnHelp;
                    break;
                case Buttons.Back:
                case Buttons.Back1:
                    buttonText = AppResources.btnBack;
                    break;
                case Buttons.Search:
                    buttonText = AppResources.btnSearch;
                    break;
                case Buttons.EditRuleCancel:
                case Buttons.DynamicRuleCancel:
                case Buttons.Cancel:
                case Buttons.CancelSaveTrip:
                    buttonText = AppResources.btnCancel;
                    break;
                case Buttons.CompleteDefinition:
                    buttonText = AppResources.btnFinish;
                    break;
                case Buttons.Generate:
                    buttonText = AppResources.btnGenerate;
                    break;
                case Buttons.GoToWeightGroupSelection:
                    buttonText = AppResources.btnGoToWgtGroupSelection;
                    break;
                case Buttons.DeleteWeightGroup:
                    buttonText = AppResources.btnDeleteWgtGrp;
                    break;
                case Buttons.Done:
                    buttonText = AppResources.btnDone;
                    break;
                case Buttons.RefreshwithRin:
                    buttonText = AppResources.btnrefreshWithRin;
                    break;
                    
                case Buttons.DynamicRuleVerify:
                    buttonText = AppResources.btnVerify;
                    break;
                    
                    
                case Buttons.AddVariable:
                    buttonText = AppResources.btnAddVariable;
                    break;

                case Buttons.AttachCondition:
                    buttonText = AppResources.lblAttachCondition;
                    break;
                    
                case Buttons.AddrOverride:
                case Buttons.VehAddrOverride:
                    buttonText = AppResources.btnOverrideq;
                    break;
                    
                    
                case Buttons.LicenseList:
                    buttonText = AppResources.btnLicList;
                    break;
                    
                    
                case Buttons.VehicleList:
                    buttonText = AppResources.btnVehList;
                    break;
                case Buttons.VehicleLookup:
                    buttonText = AppResources.btnVehicleLookup;
                    break;
                    
                    
                case Buttons.AddWeightGroup:
                    buttonText = AppResources.btnAddWgtGrp;
                    break;
                case Buttons.ConfirmCancel:
                    buttonText = AppResources.btnConfirmCancel;
                    break;
                case Buttons.CopyFrom:
                    buttonText = AppResources.btnCopyFrom;
                    break;
                case Buttons.Find:
                case Buttons.Find1:
                case Buttons.Find2:
                    buttonText = AppResources.btnFind;
                    break;
                case Buttons.Add:
                case Buttons.Add1:
                case Buttons.Add2:
                case Buttons.Add3:
                case Buttons.Add4:
                case Buttons.AddDocument:
                case Buttons.AddAxle:
                    buttonText = AppResources.btnAdd;
                    break;
                case Buttons.AddNewRstriction:
                    buttonText = AppResources.btnAddnewRestriction;
                    break;
                case Buttons.AddNewEnvelope:
                    buttonText = AppResources.btnAddNewEnvelope;
                    break;
                case Buttons.AddNewTrip:
                    buttonText = AppResources.btnAddNewTrip;
                    break;
                case Buttons.AddVehicle:
                    buttonText = AppResources.lblAddVehicle;
                    break;
                case Buttons.AddEdit:
                    buttonText = AppResources.lblAddEdit;
                    break;
                case Buttons.AddForwarding:
                    buttonText = AppResources.lblAddForwording;
                    break;
                case Buttons.AddBlank:
                    buttonText = AppResources.btnAddBlank;
                    break;
                case Buttons.EditRuleAdd:
                    buttonText = AppResources.btnAddRuleGroup;
                    break;
                
                case Buttons.CancelBill:
                    buttonText = AppResources.btnCancelBill;
                    break;
                    
                    
                case Buttons.AddToCart:
                    buttonText = AppResources.btnAddtoCart;
                    break;
                    
                    
                case Buttons.Remove:
                    buttonText = AppResources.btnRemove;
                    break;
                    
                    
                case Buttons.ViewReports:
                    buttonText = AppResources.lblViewReport;
                    break;
                    
                    
                case Buttons.ViewLog:
                    buttonText = AppResources.btnViewLog;
                    break;
                    
                    
                case Buttons.BatchInquiry:
                    buttonText = AppResources.btnBatchInquiry;
                    break;

                case Buttons.DeleteReports:
                    buttonText = AppResources.btnDeleteReports;
                    break;
                    
                    
                case Buttons.Close:
                    buttonText = AppResources.btnClose;
                    break;
                case Buttons.SaveQuit:
                    buttonText = AppResources.btnSaveQuit;
                    break;
                    
                    
                case Buttons.Pay:
                    // Pay and PayNow read different resources, pay and btnPay, although both get
                    // the primary style in CelticButton.
                    buttonText = AppResources.pay;
                    break;
                case Buttons.PayNow:
                    buttonText = AppResources.btnPay;
                    break;
                case Buttons.PayLater:
                    buttonText = AppResources.btnPayLater;
                    break;
                    
                    
                case Buttons.btnRemove:
                    buttonText = AppResources.btnRemove;
                    break;
                    
                    
                case Buttons.btnSrch:
                    buttonText = AppResources.btnSearch;
                    break;
                    
                    
                case Buttons.CheckDetails:
                    buttonText = AppResources.btnCheckdetails;
                    break;
                    
                    
                case Buttons.TransactionDetails:
                    buttonText = AppResources.btnTransactionDetails;
                    break;
                    
                    
                case Buttons.CashDrawerCC:
                    buttonText = AppResources.CashDrawerCC;
                    break;
                    
                    
                case Buttons.btnEcheck:
                    buttonText = AppResources.btnEcheck;
                    break;

                case Buttons.btnTransactionSection:
                    buttonText = AppResources.lblTransactionSection;
                    break;

                case Buttons.Select:
                    buttonText = AppResources.btnSelect;
                    break;

                case Buttons.AddressCopyFrom:
                    buttonText = AppResources.btnCopyFrom;//Address copy
                    break;

                case Buttons.SearchOwner:
                    buttonText = AppResources.btnSearchOwner;
                    break;

                case Buttons.OldVehicleCopyFrom:
                    buttonText = AppResources.btnSearch;//Used for old vehicle search
                    break;
                case Buttons.CancelVehicle:
                    buttonText = AppResources.btnCancelVehicle;//Used for fleet vehicle delete
                    break;
                case Buttons.Update:
                case Buttons.Update1:
                case Buttons.Update2:
                case Buttons.Update3:
                case Buttons.Update4:
                    buttonText = AppResources.btnUpdate;
                    break;
                case Buttons.Delete:
                case Buttons.Delete1:
                case Buttons.Delete2:
                case Buttons.Delete3:
                case Buttons.Delete4:
                    buttonText = AppResources.btnDelete;
                    break;
                case Buttons.EditRuleDelete:
                    buttonText = AppResources.btnDeleteRuleGroup;
                    break;
                case Buttons.EditRuleSave:
                case Buttons.DynamicRuleSave:
                case Buttons.Save:
                    buttonText = AppResources.btnSave;
                break;
                    
                case Buttons.CopyFunction:
                    buttonText = AppResources.btnCopyFunction;
                    break;
                    
                case Buttons.ExportToExcel:
                    buttonText = AppResources.btnExportToExcel;
                    break;
                    
                case Buttons.Complete:
                    buttonText = AppResources.btnComplete;
                    break;
                    
                case Buttons.CompleteAudit:
                    buttonText = AppResources.btnCompleteAudit;
                    break;
                    
                case Buttons.UploadtoClearingHouse:
                    buttonText = AppResources.btnUpldToClearingHouse;
                    break;
                case Buttons.UpdateDelete:
                    buttonText = AppResources.lblUpdateDelete;
                    break;
                case Buttons.CheckIfExists:
                    buttonText = AppResources.btnCheckIfExist;
                    break;
                case Buttons.AddRole:
                    buttonText = AppResources.lblAddRole;
                    break;
                case Buttons.Browse:
                    buttonText = AppResources.lblBrowse;
                    break;
                case Buttons.Submit:
                    buttonText = AppResources.btnSubmit;
                    break;
                case Buttons.ViewList:
                    buttonText = AppResources.lblViewList;
                    break;
                case Buttons.UpdateRefundStatus:
                    buttonText = AppResources.btnUpdateRefundStatus;
                    break;
                case Buttons.btnOut:
                    buttonText = AppResources.btnOut;
                    break;
                case Buttons.btnIn:
                    buttonText = AppResources.btnIn;
                    break;
                case Buttons.UpdateFromPrevYear:
                    buttonText = AppResources.btnUpdateFromPreviousYear;
                    break;
                case Buttons.Reconcile:
                    buttonText = AppResources.lblReconcile;
                    break;
                case Buttons.ReconcileInquiry:
                    buttonText = AppResources.btnReconcileInquiry;
                    break;
                case Buttons.QuitPopUp:
                    buttonText = AppResources.btnQuit;
                    break;
                case Buttons.ClosePopUp:
                    buttonText = AppResources.btnClose;
                    break;
                case Buttons.Adjust:
                    buttonText = AppResources.btnAdjust;
                    break;
                case Buttons.Discard:
                    buttonText = AppResources.btnDiscard;
                    break;
                case Buttons.PrintReport:
                    buttonText = AppResources.btnPrintReport;
                    break;
                case Buttons.SaveSelection:
                    buttonText = AppResources.btnSaveSelection;
                    break;
                case Buttons.BackWithRefresh:
                    buttonText = AppResources.btnBackWithRefresh;
                    break;
                case Buttons.CancelPayment:
                    buttonText = AppResources.btnCancelPayment;
                    break;
                case Buttons.ScanDocument:
                    buttonText = AppResources.lblScanDocuments;
                    break;
                case Buttons.VehicleByGL:
                    buttonText = AppResources.lblViewVehicelByGL;
                    break;
                case Buttons.ViewVehicleReport:
                    buttonText = AppResources.lblViewVehicleDetail;
                    break;
                case Buttons.CloseFleet:
                    buttonText = AppResources.btnCloseFleet;
                    break;
                case Buttons.ViewUploadFile:
                    buttonText = AppResources.lblViewUploadFile;
                    break;
                case Buttons.CashDrawerECheck:
                    buttonText = AppResources.CashDrawerECheck;
                    break;
                case Buttons.InternalEPayment:
                    buttonText = AppResources.InternalEPayment;
                    break;
                case Buttons.ExternalEPayment:
                    buttonText = AppResources.ExternalEPayment;
                    break;
                case Buttons.ExportStratificationToExcel:
                    buttonText = AppResources.btnExportStratificationToExcel;
                    break;
                case Buttons.btnUpload:
                    buttonText = AppResources.btnUpload;
                    break;
                case Buttons.OnlyPost:
                    buttonText = string.Empty;
                    break;
                case Buttons.SetAppeal:
                    buttonText = AppResources.lblSetAppeal;
                    break;
                case Buttons.ReleaseAppeal:
                    buttonText = AppResources.lblReleaseAppeal;
                    break;
                case Buttons.ViewInvoice:
                    buttonText = AppResources.lblViewInvoice;
                    break;
                case Buttons.UpdateAppealFlag:
                    buttonText = AppResources.btnUpdateAppealFlag;
                    break;
                case Buttons.Recalculate:
                    buttonText = AppResources.lblRecalculate;
                    break;
                case Buttons.RecalculateFees:
                    buttonText = AppResources.lblRecalculate;
                    break;
                case Buttons.CancelInvoice:
                    buttonText = AppResources.btnCancelInvoice;
                    break;
                case Buttons.RemoveAll:
                    buttonText = AppResources.btnRemoveAll;
                    break;
                case Buttons.InCompleteTaxReturn:
                    buttonText = AppResources.lblInCompleteTaxReturn;
                    break;
                case Buttons.QuitOrSave:
                    buttonText = AppResources.btnQuitOrSave;
                    break;
                case Buttons.CorrectTaxReturn:
                    buttonText = AppResources.btnCorrectTaxReturn;
                    break;
                case Buttons.CancelAudit:
                    buttonText = AppResources.btnCancelAudit;
                    break;
                case Buttons.OK:
                    buttonText = AppResources.btnOK;
                    break;
                case Buttons.TaxRateUpload:
                    buttonText = AppResources.btnTaxRateUpload;
                    break;
                case Buttons.Footnote:
                    buttonText = AppResources.btnFootnote;
                    break;
                case Buttons.Upload:
                    buttonText = AppResources.btnUpload;
                    break;
                case Buttons.Override:
                    buttonText = AppResources.btnOverride;
                    break;
                case Buttons.Clear:
                case Buttons.Clear1:
                case Buttons.Clear2:
                case Buttons.Clear3:
                case Buttons.Clear4:
                case Buttons.EditRuleClear:
                case Buttons.DynamicRuleClear:
                    buttonText = AppResources.btnClear;
                    break;
                case Buttons.Continue:
                    buttonText = AppResources.lblContinue;
                    break;
                case Buttons.SignOut:
                    buttonText = AppResources.lblSignOut;
                    break;
                case Buttons.BridgeFormula:
                    buttonText = AppResources.btnBridgeFormula;
                    break;
                case Buttons.Draw:
                    buttonText = AppResources.lblDraw;
                    break;
                case Buttons.Repeat:
                    buttonText = AppResources.btnRepeat;
                    break;
                case Buttons.VINOverride:
                case Buttons.TrlVINOverride:
                    buttonText = AppResources.lblVINOverride;
                    break;
                case Buttons.WIP:
                    buttonText = AppResources.btnWIP;
                    break;
                case Buttons.ViewHistory:
                    buttonText = AppResources.btnViewHistory;
                    break;
                case Buttons.ApplicationEnquiry:
                    buttonText = AppResources.btnApplicationEnquiry;
                    break;
                case Buttons.ApplicationSummary:
                    buttonText = AppResources.btnApplicationSummary;
                    break;
                case Buttons.Apply:
                    buttonText = AppResources.btnApply;
                    break;
                case Buttons.Calculate:
                    buttonText = AppResources.btnCalculate;
                    break;
                case Buttons.SaveClose:
                    buttonText = AppResources.lblSaveClose;
                    break;
                case Buttons.Invoice:
                    buttonText = AppResources.lblInvoice;
                    break;
                case Buttons.DraftVCE:
                    buttonText = AppResources.lblDraftVCE;
                    break;
                case Buttons.DraftPermit:
                    buttonText = AppResources.lblDraftPermit;
                    break;
                case Buttons.GotoDocumentUpdate:
                    buttonText = AppResources.btnGotoDocumentUpdate;
                    break;
                case Buttons.LoadConditions:
                case Buttons.LoadConditions1:
                    buttonText = AppResources.btnLoad;
                    break;
                case Buttons.AddToEnt:
                    buttonText = AppResources.lblAddtoEnterrise;
                    break;
                case Buttons.UpdateExistingVehicle:
                    buttonText = AppResources.UpdateExistingVehicle;
                    break;
                case Buttons.UpdateAnotherVehicle:
                    buttonText = AppResources.UpdateAnotherVehicle;
                    break;
                case Buttons.ProceedAndAddAnotherVehicle:
                    buttonText = AppResources.ProceedAndAddAnotherVehicle;
                    break;
                case Buttons.ProceedAndUpdateAnotherVehicle:
                    buttonText = AppResources.ProceedAndUpdateAnotherVehicle;
                    break;

                case Buttons.LoadRoute:
                    buttonText = AppResources.btnLoadRoute;
                    break;
                case Buttons.EndDateRoute:
                    buttonText = AppResources.btnEndDateRoute;
                    break;
                #endregion
                case Buttons.Next:
                    buttonText = AppResources.btnNext;
                    break;
                case Buttons.CashDrawerReport:
                    buttonText = AppResources.btnCashDrawerReport;
                    break;
                case Buttons.View:
                    buttonText = AppResources.lblView;
                    break;
                case Buttons.Load:
                    buttonText = AppResources.hdrLoad;
                    break;
                case Buttons.Copy:
                    buttonText = AppResources.lblCopy;
                    break;
                case Buttons.Finish:
                    buttonText = AppResources.lblFinish;
                    break;
                case Buttons.AddUpdate:
                    buttonText = AppResources.btnAddUpdate;
                    break;
                case Buttons.ClearComment:
                    buttonText = AppResources.btnClearComment;
                    break;
                case Buttons.SaveAs:
                    buttonText = AppResources.btnSaveAs;
                    break;
                case Buttons.ApplyPercentage:
                    buttonText = AppResources.btnApplyPercentage;
                    break;
                case Buttons.Download:
                    buttonText = AppResources.lblDownload;
                    break;
                case Buttons.ShowStatistics:
                    buttonText = AppResources.lblShowStatistics;
                    break;
                case Buttons.CompleteReturn:
                    buttonText = AppResources.lblCompleteReturn;
                    break;
                case Buttons.CompleteSupplement:
                    buttonText = AppResources.lblCompleteSupplement;
                    break;
                case Buttons.ProceedAndAddMore:
                    buttonText = AppResources.btnProceedAndAddMore;
                    break;
                case Buttons.AddVehicleDuringPermitTransaction:
                    buttonText = AppResources.lblAddVehicle;
                    break;
                case Buttons.SendEmail:
                    buttonText = AppResources.btnSendEmail;
                    break;
                case Buttons.UpdateAll:
                    buttonText = AppResources.btnUpdateAll;
                    break;
                case Buttons.ViewDocuments:
                    buttonText = AppResources.btnViewDocuments;
                    break;
                case Buttons.ReduceMPGBy:
                    buttonText = AppResources.btnReduceMPGBy;
                    break;
                case Buttons.Agree:
                    buttonText = AppResources.lblAgree;
                    break;
                case Buttons.CancelDisclaimer:
                    buttonText = AppResources.btnCancel;
                    break;
                case Buttons.BeginRegistration:
                    buttonText = AppResources.btnBeginRegistration;
                    break;
                case Buttons.UploadToDMS:
                    // The caption of UploadToDMS depends on configuration. It is btnUploadToDMS
                    // when StringUtil.equalsIgnoreCase matches
                    // IrpSettings.IsDisplayDocumentScanLink with Y, and btnUpdateDocumentStatus
                    // otherwise. The name and id stay btnUploadToDMS either way.
                    buttonText = StringUtil.equalsIgnoreCase(Constants.IrpSettings.IsDisplayDocumentScanLink, "Y") ? AppResources.btnUploadToDMS : AppResources.btnUpdateDocumentStatus;
                    break;
                case Buttons.RestoreVehicle:
                    buttonText = AppResources.btnRestoreVehicle;
                    break;
                case Buttons.CheckRoute:
                case Buttons.CheckRoute1:
                    buttonText = AppResources.btnCheckRoute;
                    break;
                case Buttons.Direction:
                    buttonText = AppResources.btnDirection;
                    break;
                case Buttons.PrintableVersion:
                    buttonText = AppResources.btnPrintableVersion;
                    break;
                case Buttons.DeleteRouteEnvelope:
                    buttonText = AppResources.btnDeleteRouteEnvelope;
                    break;
                case Buttons.Reactivate:
                    buttonText = AppResources.btnReactivate;
                    break;
                case Buttons.LoadSelectedRouteEnvelope:
                    buttonText = AppResources.btnLoadSelectedRouteEnvelope;
                    break;
                case Buttons.Preview:
                    buttonText = AppResources.btnPreview;
                    break;
                case Buttons.LoadSelectedTrip:
                    buttonText = AppResources.btnLoadSelectedTrip;
                    break;
                case Buttons.DeleteSelectedTrip:
                    buttonText = AppResources.btnDeleteSelectedTrip;
                    break;
                case Buttons.Go:
                    buttonText = AppResources.btnGo;
                    break;
                case Buttons.CheckLocations:
                    buttonText = AppResources.btnCheckLocations;
                    break;
                case Buttons.ClearLocations:
                    buttonText = AppResources.btnClearLocations;
                    break;
                case Buttons.ClearRoute:
                case Buttons.ClearRoute1:
                    buttonText = AppResources.btnClearRoute;
                    break;
                case Buttons.ClearTrip:
                    buttonText = AppResources.btnClearTrip;
                    break;
                case Buttons.SaveTrip:
                    buttonText = AppResources.btnSaveTrip;
                    break;
                case Buttons.RestrictionReport:
                    buttonText = AppResources.btnRestrictionReport;
                    break;
                case Buttons.AddRatePoint:
                    buttonText = AppResources.lblAddRatePoint;
                    break;
                case Buttons.AddMap:
                    buttonText = AppResources.lblAddMap;
                    break;
                case Buttons.CreateNew:
                    buttonText = AppResources.lblCreateNew;
                    break;
                case Buttons.AddBridge:
                    buttonText = AppResources.lblAddBridgeBtn;
                    break;
                case Buttons.AddSegment:
                    buttonText = AppResources.lblAddSegment;
                    break;
                case Buttons.ResetAnalysis:
                    buttonText = AppResources.ResetAnalysis;
                    break;
                case Buttons.RunAnalysis:
                    buttonText = AppResources.RunAnalysis;
                    break;
                case Buttons.SaveAndSubmit:
                    buttonText = AppResources.SaveAndSubmit;
                    break;
                case Buttons.BridgeAnalysis:
                    buttonText = AppResources.BridgeAnalysis;
                    break;
                case Buttons.AddTemporaryBridge:
                    buttonText = AppResources.lblAddTemporaryBridge;
                    break;
                case Buttons.ApproveAnalysis:
                    buttonText = AppResources.lblApproveAnalysis;
                    break;
                case Buttons.RejectAnalysis:
                    buttonText = AppResources.lblRejectAnalysis;
                    break;
                case Buttons.Edit:
                    buttonText = AppResources.btnEdit;
                    break;
                case Buttons.Approve:
                    buttonText = AppResources.lblApprove;
                    break;
                case Buttons.Reject:
                    buttonText = AppResources.btnReject;
                    break;
                case Buttons.BRRAnalysis:
                    buttonText = AppResources.BRRAnalysis;
                    break;
                case Buttons.Assign:
                    buttonText = AppResources.lblAssign;
                    break;
                case Buttons.UpdateNotifyCustomer:
                    buttonText = AppResources.btnUpdateNotifyCustomer;
                    break;
                case Buttons.RefreshVehicle:
                    buttonText = AppResources.btnRefreshVehicle;
                    break;
                case Buttons.SaveMileage:
                    buttonText = AppResources.btnSaveMileage;
                    break;
                case Buttons.ClearImage:
                    buttonText = AppResources.btnClearImage;
                    break;
                case Buttons.ReviewReconsideration:
                    buttonText = AppResources.btnReviewReconsideration;
                    break;
                case Buttons.ReviewReconsiderationAdm:
                    buttonText = AppResources.btnReviewReconsiderationAdm;
                    break;
                case Buttons.GenerateNOAA:
                    buttonText = AppResources.btnGenerateNOAA;
                    break;
                case Buttons.ReviewPenaltyWaive:
                    buttonText = AppResources.lblReviewPenaltyWaiver;
                    break;
                case Buttons.vehicleCheckList:
                    buttonText = AppResources.lblVehicleChecklist;
                    break;
                case Buttons.AddUp:
                    buttonText = AppResources.btnAddUp;
                    break;
                case Buttons.CheckRegistration:
                    buttonText = AppResources.btnCheckRegistration;
                    break;
                case Buttons.CorrectInventory:
                    buttonText = AppResources.btnCorrectInventory;
                    break;
                case Buttons.ReAssign:
                    buttonText = AppResources.lblReassign;
                    break;
                case Buttons.GenerateCode:
                    buttonText = AppResources.lblRegistrationCode;
                    break;
                case Buttons.ResendRegCode:
                    buttonText = AppResources.lblResendRegistrationCode;
                    break;
                // Values with no mapping, such as Custom or Tab, render with empty text. They
                // still get a name, an id, style classes and the submit script.
                default:
                    buttonText = "";
                    break;
            }
            // htmlAttributes and helpModule are passed straight through. CelticButton may still
            // replace javascriptfunction and isOnlyClientSideProcess for popup and help buttons.
            return helper.CelticButton(button, buttonText, javascriptfunction, isOnlyClientSideProcess,htmlAttributes,helpModule);
        }

        #endregion

        #region Edit Textbox for Mesaurement - Feet and Inch
        /// <summary>
        /// A shortcut with no parent prefix. Both expressions must share TProperty, because one
        /// generic parameter covers the two of them.
        /// </summary>
        public static HtmlString cEditForFeetAndInch<TModel, TProperty>(this IHtmlHelper<TModel> helper,
                                                                        Expression<Func<TModel, TProperty>> expressionFeet,
                                                                        Expression<Func<TModel, TProperty>> expressionInch)
        {
            return cEditForFeetAndInch(helper, expressionFeet, expressionInch, string.Empty);
        }
        public static HtmlString cEditForFeetAndInch<TModel, TProperty>(this IHtmlHelper<TModel> helper,
                                                                        Expression<Func<TModel, TProperty>> expressionFeet,
                                                                        Expression<Func<TModel, TProperty>> expressionInch,
                                                                        string parentPropertyName)
        {
            return cEditForFeetAndInch(helper, expressionFeet, expressionInch, parentPropertyName, new Dictionary<string, object>());
        }
        /// <summary>
        /// Renders a feet text box with an ft caption and, when Constants.IsCanadianJurisdiction is
        /// false, an inch text box with an in label. Each box gets the common attributes plus a
        /// width class, and a Name prefixed with parentPropertyName so the value binds into a
        /// nested object. If the copied attributes already hold a Name key, Dictionary.Add throws
        /// ArgumentException.
        /// </summary>
        public static HtmlString cEditForFeetAndInch<TModel, TProperty>(this IHtmlHelper<TModel> helper,
                                                                        Expression<Func<TModel, TProperty>> expressionFeet,
                                                                        Expression<Func<TModel, TProperty>> expressionInch,
                                                                        string parentPropertyName,
                                                                        Dictionary<string, object> commonAttributes)
        {
            var sb = new StringBuilder();
            Dictionary<string, object> ht = new Dictionary<string, object>();
            foreach (var item in commonAttributes)
            {
                ht.addToAttributesDictionary(item.Key, item.Value);
            }
            // When IsCanadianJurisdiction is true, only the feet box is shown, and it takes the
            // six-character width class. Otherwise it takes the three-character class.
            ht.addToAttributesDictionary("class", Constants.IsCanadianJurisdiction ? "widthForFeetInchAndOther6Chars" : "widthForFeetInchAndOther3Chars");

            string strFeet = helper.cNameFor(expressionFeet).ToString();
            // For example, the parent Trailer and the field name Length give Trailer.Length, the
            // dotted name used for a nested property.
            if (parentPropertyName.isNotBlank()) strFeet = parentPropertyName + "." + strFeet;
            ht.Add("Name", strFeet);
            sb.Append(helper.cTextBoxFor(expressionFeet, ht));
            sb.Append("<span class=\"spanForLabel noMandatoryStar\">" + AppResources.lblFt + "</span>");


            if (!Constants.IsCanadianJurisdiction)
            {
                sb.Append("&nbsp;");
                // The dictionary is cleared and rebuilt so the feet box's Name and class do not
                // carry over to the inch box.
                ht.Clear();

                foreach (var item in commonAttributes)
                {
                    ht.addToAttributesDictionary(item.Key, item.Value);
                }
                ht.addToAttributesDictionary("class", "widthForFeetInchAndOther3Chars");
                string strInch = helper.cNameFor(expressionInch).ToString();
                if (parentPropertyName.isNotBlank()) strInch = parentPropertyName + "." + strInch;
                // The label's for value is taken from the prefixed name by changing [, ] and .
                // into underscores. For example, Axles[0].Inch becomes Axles_0__Inch, which
                // matches an id built the same way.
                var inchId = strInch.Replace('[', '_').Replace(']', '_').Replace('.', '_');
                ht.Add("Name", strInch);
                sb.Append(helper.cTextBoxFor(expressionInch, ht));
                sb.Append(helper.cLabelFor(expressionInch, AppResources.lblIn, new { @class = "noMandatoryStar", @for = inchId }));
            }
            return new HtmlString(sb.ToString());
        }
        #endregion

        #region New Javascript Calendar control
        public static HtmlString cTextBoxForBootstrapDatetime<TModel, TProperty>(this IHtmlHelper<TModel> helper,
                                                                        Expression<Func<TModel, TProperty>> expression)
        {
            // A shortcut with no parent prefix and no extra attributes.
            return cTextBoxForBootstrapDatetime(helper, expression, string.Empty);
        }
        public static HtmlString cTextBoxForBootstrapDatetime<TModel, TProperty>(this IHtmlHelper<TModel> helper,
                                                                        Expression<Func<TModel, TProperty>> expression,
                                                                        string parentPropertyName)
        {
            return cTextBoxForBootstrapDatetime(helper, expression, parentPropertyName, new Dictionary<string, object>());
        }

        public static HtmlString cTextBoxForBootstrapDatetime<TModel, TProperty>(this IHtmlHelper<TModel> helper,
                                                                                Expression<Func<TModel, TProperty>> expression,
                                                                                Dictionary<string, object> commonAttributes)
        {
            // A null attribute dictionary is replaced with an empty one here. The four-argument
            // overload loops over commonAttributes, so it needs a non-null value.
            return cTextBoxForBootstrapDatetime(helper, expression, string.Empty, commonAttributes ?? new Dictionary<string, object>());
        }

        /// <summary>
        /// Puts the text box inside a div with the input-group date datepicker classes, followed by
        /// an input-group-addon span holding a calendar icon. The Name rule matches the
        /// feet-and-inch editor: the parent prefix is added when given, and a Name already copied
        /// from commonAttributes makes Add throw.
        /// </summary>
        public static HtmlString cTextBoxForBootstrapDatetime<TModel, TProperty>(this IHtmlHelper<TModel> helper,
                                                                        Expression<Func<TModel, TProperty>> expression,
                                                                        string parentPropertyName,
                                                                        Dictionary<string, object> commonAttributes)
        {
            Dictionary<string, object> ht = new Dictionary<string, object>();
            foreach (var item in commonAttributes)
            {
                ht.addToAttributesDictionary(item.Key, item.Value);
            }

            string strName = helper.cNameFor(expression).ToString();
            if (parentPropertyName.isNotBlank()) strName = parentPropertyName + "." + strName;
            ht.Add("Name", strName);

            TagBuilder tb = new TagBuilder("div");
            tb.AddCssClass("input-group date datepicker");
            // The text box HTML goes in first. The addon is then appended by reading back and
            // resetting the inner HTML, because SetHtmlContent replaces rather than adds.
            tb.InnerHtml.SetHtmlContent(helper.cTextBoxFor(expression, ht).ToString());
            TagBuilder tb1 = new TagBuilder("span");
            tb1.AddCssClass("input-group-addon");
            tb1.InnerHtml.SetHtmlContent("<i class=\"fa fa-calendar-alt\"></i>");
            tb.InnerHtml.SetHtmlContent(tb.InnerHtml.ToHtmlString() + tb1.ToHtmlString());
            return new HtmlString(tb.ToHtmlString());
        }

        #endregion

        #region Display For view of Feet And Inch
        public static HtmlString cDisplayViewForFeetAndInch<TModel, TProperty>(this IHtmlHelper<TModel> helper,
                                                                                Expression<Func<TModel, TProperty>> expressionFeet,
                                                                                Expression<Func<TModel, TProperty>> expressionInch)
        {
            // A shortcut with no parent prefix.
            return cDisplayViewForFeetAndInch(helper, expressionFeet, expressionInch, string.Empty);
        }

        /// <summary>
        /// The read-only counterpart of cEditForFeetAndInch. Each part is a cDisplayForView span
        /// plus a hidden input posted under the prefixed name, followed by a view label with the ft
        /// or in caption. When Constants.IsCanadianJurisdiction is false, the inch part follows
        /// after two non-breaking spaces.
        /// </summary>
        public static HtmlString cDisplayViewForFeetAndInch<TModel, TProperty>(this IHtmlHelper<TModel> helper,
                                                                                Expression<Func<TModel, TProperty>> expressionFeet,
                                                                                Expression<Func<TModel, TProperty>> expressionInch,
                                                                                string parentPropertyName)
        {
            var sb = new StringBuilder();


            string strFeet = helper.cNameFor(expressionFeet).ToString();
            if (parentPropertyName.isNotBlank()) strFeet = parentPropertyName + "." + strFeet;
            // This four-argument call binds to the overload with a Name parameter, so strFeet
            // becomes the hidden input's Name. It passes no dropdown list and false for the
            // blank-checkbox flag.
            sb.Append(helper.cDisplayForView(expressionFeet, strFeet, null, false));
            sb.Append(helper.cLabelForView(expressionFeet, " " + AppResources.lblFt));


            if (!Constants.IsCanadianJurisdiction)
            {
                sb.Append("&nbsp;&nbsp;");

                string strInch = helper.cNameFor(expressionInch).ToString();
                if (parentPropertyName.isNotBlank()) strInch = parentPropertyName + "." + strInch;
                // The inch part is built the same way under its own prefixed name, so both
                // measurements post back separately.
                sb.Append(helper.cDisplayForView(expressionInch, strInch, null, false));
                sb.Append(helper.cLabelForView(expressionInch, " " + AppResources.lblIn));
            }
            return new HtmlString(sb.ToString());
        }
        #endregion

        /// <summary>
        /// Lets callers generate an id with one argument. Passing an empty replacement string to
        /// TagBuilder.GenerateId drops characters that are not valid in an id instead of
        /// substituting them. The instance method of this name takes two arguments, so a
        /// one-argument call binds to this extension.
        /// </summary>
        public static void GenerateId(this TagBuilder tagBuilder, string value)
        {
            tagBuilder.GenerateId(value, "");
        }
        /// <summary>
        /// Builds a URL to the image endpoint, with the path URL-encoded as the FileName query
        /// value. applicationUrl is used exactly as given, so it must end with a slash. For
        /// example, /app/ and logos/a b.png give
        /// /app/BaseImage/ProcessRequest/Image?FileName=logos%2fa+b.png.
        /// </summary>
        public static IHtmlContent cSrcForImageTags(this IHtmlHelper helper, string ImagePath, string applicationUrl)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(applicationUrl);
            sb.Append("BaseImage/ProcessRequest/Image?FileName=");
            sb.Append(System.Web.HttpUtility.UrlEncode(ImagePath));
             HtmlString html = new HtmlString(sb.ToString());
            return html;
        }
    }
}
