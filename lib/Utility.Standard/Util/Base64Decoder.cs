namespace Utility.Standard.Util
{
    public class Base64Decoder
    {
        /// <summary>The UTF-8 text the Base64 value encodes; null stays null.</summary>
        public string GetDecoded(string value)
        {
            return value == null ? null : System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(value));
        }
    }
}
