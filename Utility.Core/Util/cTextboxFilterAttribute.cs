namespace Utility.Core.Util
{
    /// <summary>
    /// The character filter of a text field (see cBaseTextboxFilterAttribute): a filter type, or
    /// CustomValidCharacters with the characters allowed.
    /// </summary>
    public class cTextboxFilterAttribute : cBaseTextboxFilterAttribute
    {
        public cTextboxFilterAttribute(FilterType filterType, string customValidCharacters = null, string invalidCharacters = null)
            : base(filterType, customValidCharacters, invalidCharacters)
        {
        }
    }
}
