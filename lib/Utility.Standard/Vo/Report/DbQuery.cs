using System.Xml.Serialization;

namespace Utility.Standard.Vo.Report
{
    /// <summary>One query of the correspondence SQL file, run in Sequence order.</summary>
    public class DbQuery
    {
        [XmlAttribute]
        public int Sequence { get; set; }
        [XmlText]
        public string Sql { get; set; }
    }
}
