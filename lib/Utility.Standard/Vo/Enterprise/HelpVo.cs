using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>
    /// The help content ids of Xml/HelpVo.xml:
    /// &lt;HelpVo&gt;&lt;Help Module="AccountsReceivable" Function="" Language="" Internal="" Content="..." ParentContent="..."/&gt;&lt;/HelpVo&gt;
    /// </summary>
    [XmlRoot("HelpVo")]
    public class HelpVo
    {
        [XmlIgnore]
        public bool IsInternal { get; set; }

        [XmlElement("Help")]
        public List<HelpContentVo> Helps { get; set; } = new List<HelpContentVo>();

        /// <summary>
        /// The content id, then the parent content id when there is one, of the entry that fits the
        /// module and, most closely, the function, the language and internal or external use.
        /// Empty when no entry fits.
        /// </summary>
        public List<string> getContent(string module, string function, string language)
        {
            string internalFlag = IsInternal ? "Y" : "N";
            HelpContentVo help = Helps
                .Where(h => string.Equals(h.Module, module, System.StringComparison.OrdinalIgnoreCase)
                    && fits(h.Function, function) && fits(h.Language, language) && fits(h.Internal, internalFlag))
                .OrderByDescending(h => !string.IsNullOrWhiteSpace(h.Function))
                .ThenByDescending(h => !string.IsNullOrWhiteSpace(h.Language))
                .ThenByDescending(h => !string.IsNullOrWhiteSpace(h.Internal))
                .FirstOrDefault();
            List<string> contents = new List<string>();
            if (help != null)
            {
                contents.Add(help.Content);
                if (!string.IsNullOrWhiteSpace(help.ParentContent))
                {
                    contents.Add(help.ParentContent);
                }
            }
            return contents;
        }

        private static bool fits(string entryValue, string value)
        {
            return string.IsNullOrWhiteSpace(entryValue) || string.Equals(entryValue, value, System.StringComparison.OrdinalIgnoreCase);
        }
    }
}
