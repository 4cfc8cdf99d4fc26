namespace Utility.Standard.Dto.IRP
{
    /// <summary>A weight of a fleet in one jurisdiction.</summary>
    public class WeightDto
    {
        public string Juris { get; set; }
    }
}
