/*
 * Pairs a location id with its name, both as strings.
 */
namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>An office location.</summary>
    public class CdLocationDto
    {
        public string LocId { get; set; }
        public string LocName { get; set; }
    }
}
