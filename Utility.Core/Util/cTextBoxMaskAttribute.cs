using System.Linq;
using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// The input mask of a text field, carried as data-mask for a page script to read: 9 stands for a digit.
    /// cTextBoxMaskLengthValidator checks a posted value against its length.
    /// </summary>
    public class cTextBoxMaskAttribute : System.Attribute
    {
        public enum PatternType
        {
            Date
        }

        public PatternType Pattern { get; }

        public cTextBoxMaskAttribute(PatternType pattern)
        {
            Pattern = pattern;
        }

        /// <summary>For Date, Constants.DateFormat with its letters as 9: 99/99/9999.</summary>
        public string Mask => new string(Constants.DateFormat.Select(c => char.IsLetter(c) ? '9' : c).ToArray());

        /// <summary>The form the user is told to type: for Date, MM/DD/YYYY.</summary>
        public string Format => Constants.DateFormat.ToUpper();
    }
}
