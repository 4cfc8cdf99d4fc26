namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A jurisdiction: code (OH) and name (Ohio).</summary>
    public class CdJurDto
    {
        public string Jur { get; set; }
        public string JurName { get; set; }
    }
}
