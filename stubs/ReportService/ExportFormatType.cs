// Stand-in for the report service (GenOutbound.Standard.service) that renders Crystal Reports
// templates and prints them; neither Crystal Reports nor the printers are here.
namespace GenOutbound.Standard.service
{
    /// <summary>The file a report is exported to: Unknown gives the report's PDF.</summary>
    public enum ExportFormatType
    {
        Unknown,
        Excel
    }
}
