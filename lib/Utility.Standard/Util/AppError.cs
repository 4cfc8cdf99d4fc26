using System.Text.RegularExpressions;

namespace Utility.Standard.Util
{
    /// <summary>
    /// One message of the catalogue. Its text reads "CODE [T] text", T being the kind:
    /// E error, S severe error, O overridable error, W warning, I information.
    /// </summary>
    public class AppError
    {
        private readonly string message;
        private readonly string type;

        public AppError(string code, string type, string text)
        {
            this.type = type;
            message = code + " [" + type + "] " + text;
        }

        /// <summary>A message already in catalogue form; its kind is read from its "[T]" tag, E when it has none.</summary>
        public AppError(string message)
        {
            this.message = message;
            Match tag = Regex.Match(message ?? "", @"\[(\w)\]");
            type = tag.Success ? tag.Groups[1].Value : "E";
        }

        public bool IsOverridable => type == "O";

        public bool IsInfo => type == "I";

        public bool isError() => type == "E" || type == "S" || type == "O";

        public bool getisOverridable() => IsOverridable;

        public string getMessage() => message;

        public override string ToString() => message;
    }
}
