using System.Xml.Serialization;

namespace Utility.Standard.Vo.Report
{
    /// <summary>The queries of ~/XML/CorrSQLs.xml: &lt;CorrSQLs&gt;&lt;DbQuery Sequence="1"&gt;SELECT ...&lt;/DbQuery&gt;...&lt;/CorrSQLs&gt;.</summary>
    public class CorrSQLs
    {
        [XmlElement("DbQuery")]
        public List<DbQuery> DbQuery { get; set; } = new List<DbQuery>();
    }
}
