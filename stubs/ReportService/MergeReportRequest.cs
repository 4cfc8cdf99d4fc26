// Stand-in for the report service (GenOutbound.Standard.service) that renders Crystal Reports
// templates and prints them; neither Crystal Reports nor the printers are here.
namespace GenOutbound.Standard.service
{
    /// <summary>PDF files to merge, in order, into MergeFolderPath/MergeFileName.</summary>
    public class MergeReportRequest
    {
        public List<string> Files { get; set; }
        public string MergeFolderPath { get; set; }
        public string MergeFileName { get; set; }
        /// <summary>True to write "Page n of N" at the foot of every page.</summary>
        public bool IsDisplayPageNbr { get; set; }
    }
}
