/*
 * Extracts the text inside the first pair of square brackets in an error message, or an empty
 * string if there is none.
 */
using System;
using System.Text.RegularExpressions;
using System.Resources;

using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Util
{
  public static class ErrorResourceManager
    {
    static string GetMsgType(string errorMessage)
    {
    
    Regex ObjAlphaPattern = new Regex(@"(?<=\[)(.*?)(?=\])");
     Match m = ObjAlphaPattern.Match(errorMessage);
     return  Convert.ToString(m.Groups[0]);
    }
    }
}
