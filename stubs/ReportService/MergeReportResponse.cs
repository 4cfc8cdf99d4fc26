// Stand-in for the report service (GenOutbound.Standard.service) that renders Crystal Reports
// templates and prints them; neither Crystal Reports nor the printers are here.
namespace GenOutbound.Standard.service
{
    public class MergeReportResponse
    {
        public string MergedFilepath { get; set; }
    }
}
