namespace Utility.Standard.Dto.IRP
{
    /// <summary>The distance of a fleet in one jurisdiction.</summary>
    public class MileageDto
    {
        public string Jur { get; set; }
    }
}
