using System.IO;
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Html;

namespace Celtic.Web.TagHelpers
{
    public static class HtmlContentExtensions
    {
        /// <summary>
        /// The HTML that the content writes, encoded the way a view writes it.
        /// </summary>
        public static string ToHtmlString(this IHtmlContent content)
        {
            using (var writer = new StringWriter())
            {
                content.WriteTo(writer, HtmlEncoder.Default);
                return writer.ToString();
            }
        }
    }
}
