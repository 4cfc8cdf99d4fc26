namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A menu tab of the code table, with the application it belongs to (ENT, IRP, O/O, IFTA, FTAX, LIC).</summary>
    public class CdTabDto
    {
        public int TabId { get; set; }
        public string ApplicationType { get; set; }
    }
}
