namespace Utility.Standard.Dto.OO
{
    /// <summary>A vehicle of a permit account; VinOverrideF is "Y" when the VIN check was overridden.</summary>
    public class McsPermitVehDto
    {
        public int AccountNbr { get; set; }
        public string Vin { get; set; }
        public string PlateNbr { get; set; }
        public string UnitNbr { get; set; }
        public string ModelCcYy { get; set; }
        public string ModelMakeInd { get; set; }
        public string Jurisdiction { get; set; }
        public string VehicleType { get; set; }
        public string VehStatusInd { get; set; }
        public string VinOverrideF { get; set; }
    }
}
