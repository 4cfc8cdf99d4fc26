// Stand-in for the report service (GenOutbound.Standard.service) that renders Crystal Reports
// templates and prints them; neither Crystal Reports nor the printers are here.
using System.Data;

namespace GenOutbound.Standard.service
{
    /// <summary>A report to render: its template, data and the file to write.</summary>
    public class ReportRequest
    {
        public string CrystalReportTemplatePath { get; set; }
        public DataSet DataSet { get; set; }
        public DataSet SubDataSet { get; set; }
        public string ReportFilePath { get; set; }
        /// <summary>True for an Excel workbook, false for a PDF.</summary>
        public bool IsExcel { get; set; }
    }
}
