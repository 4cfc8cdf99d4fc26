namespace Utility.Standard.Vo.Report
{
    /// <summary>A point on a PDF page, in points from the bottom left.</summary>
    public class Coordinates
    {
        public float X { get; set; }
        public float Y { get; set; }
    }
}
