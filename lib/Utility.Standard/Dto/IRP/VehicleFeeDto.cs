namespace Utility.Standard.Dto.IRP
{
    /// <summary>A vehicle fee of one jurisdiction.</summary>
    public class VehicleFeeDto
    {
        public string Jur { get; set; }
    }
}
