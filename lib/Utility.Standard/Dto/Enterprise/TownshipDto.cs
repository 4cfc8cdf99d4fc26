namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A township, and the town name used in addresses.</summary>
    public class TownshipDto
    {
        public int TownshipId { get; set; }
        public string TownshipName { get; set; }
        public string AddrTownName { get; set; }
    }
}
