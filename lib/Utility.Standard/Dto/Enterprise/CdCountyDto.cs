namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A county: its code, name and FIPS number.</summary>
    public class CdCountyDto
    {
        public string HutCntyCd { get; set; }
        public string CntyName { get; set; }
        public int FipsCntyCd { get; set; }
    }
}
