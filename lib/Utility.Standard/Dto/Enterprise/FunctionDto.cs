namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A function a menu tab opens: its text (target) and URL.</summary>
    public class FunctionDto
    {
        public string FunctionTxt { get; set; }
        public string FunctionUrl { get; set; }
    }
}
