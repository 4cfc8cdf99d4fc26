namespace Utility.Standard.Dto.OO
{
    /// <summary>A permit type: code, English and French names.</summary>
    public class CdPermitTypesDto
    {
        public string PermitCd { get; set; }
        public string PermitName { get; set; }
        public string PermitNameFr { get; set; }
    }
}
