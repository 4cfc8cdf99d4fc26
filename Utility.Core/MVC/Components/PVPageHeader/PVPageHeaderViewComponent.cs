/*
 * Renders a page header as HTML built in code: a div tagged with the display page, two headings
 * from the model, and, when a default button is named, a script that makes Enter press it. Model
 * text goes through Append, so it is HTML-encoded; only fixed markup uses AppendHtml.
 */
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewComponents;
using Utility.Core.Util;

namespace Utility.Core.MVC.Components.PVPageHeader
{
    /// <summary>
    /// The header at the top of a page's form: the page detail and function, and the form's default
    /// button, which Enter in any field of the form presses.
    /// </summary>
    public class PVPageHeaderViewComponent : ViewComponent
    {
        public const string ComponentName = "PVPageHeader";

        public IViewComponentResult Invoke(ControllerConstants.DisplayPage displayPage, PageHeaderModel model, string default_button)
        {
            HtmlContentBuilder header = new HtmlContentBuilder();
            header.AppendHtml("<div class=\"page-header\" data-display-page=\"").Append(displayPage.ToString()).AppendHtml("\">");
            header.AppendHtml("<h2>").Append(model?.PageDetail).AppendHtml("</h2>");
            header.AppendHtml("<h3>").Append(model?.EntFun).AppendHtml("</h3></div>");
            // With no button named, no script is written and Enter keeps the browser's own
            // behaviour.
            if (!string.IsNullOrEmpty(default_button))
            {
                // The script finds the form around itself through document.currentScript, so the
                // component must be rendered inside the form. Enter in a textarea or on a button
                // keeps its usual effect.
                header.AppendHtml("<script>(function(){var f=document.currentScript.closest('form');if(!f)return;"
                    + "f.addEventListener('keydown',function(e){var b=f.querySelector('input[name="
                    + JavaScriptEncoder.Default.Encode(default_button)
                    + "]');if(e.key==='Enter'&&b&&e.target.tagName!=='TEXTAREA'&&e.target.type!=='submit'&&e.target.type!=='button'){e.preventDefault();b.click();}});})();</script>");
            }
            return new HtmlContentViewComponentResult(header);
        }
    }
}
