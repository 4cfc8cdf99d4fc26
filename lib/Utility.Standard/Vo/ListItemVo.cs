/*
 * Holds a single string Value and nothing else.
 */
namespace Utility.Standard.Vo
{
    public class ListItemVo
    {
        public string Value { get; set; }
    }
}
