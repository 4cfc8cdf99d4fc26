using System.Xml.Serialization;

namespace Utility.Standard.Vo.Enterprise
{
    /// <summary>
    /// One help entry of Xml/HelpVo.xml. A blank Function, Language or Internal ("Y"/"N") fits any
    /// value; Content and ParentContent are the ids the help page opens at.
    /// </summary>
    public class HelpContentVo
    {
        [XmlAttribute] public string Module { get; set; }
        [XmlAttribute] public string Function { get; set; }
        [XmlAttribute] public string Language { get; set; }
        [XmlAttribute] public string Internal { get; set; }
        [XmlAttribute] public string Content { get; set; }
        [XmlAttribute] public string ParentContent { get; set; }
    }
}
