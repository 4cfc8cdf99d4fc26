namespace Utility.Standard.Vo
{
    /// <summary>One entry of a drop-down list.</summary>
    public class SelectListItemVo
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public bool Selected { get; set; }
    }
}
