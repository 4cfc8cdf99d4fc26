/*
 * Pairs a PermitType string with its PermitNameE string.
 */
namespace Utility.Standard.Dto.OO
{
    public class CdPmtTypeDto
    {
        public string PermitType { get; set; }
        public string PermitNameE { get; set; }
    }
}
