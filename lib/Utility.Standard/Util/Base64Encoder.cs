namespace Utility.Standard.Util
{
    public class Base64Encoder
    {
        /// <summary>Base64 of the text's UTF-8 bytes; null stays null.</summary>
        public string getEncoded(string value)
        {
            return value == null ? null : Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(value));
        }
    }
}
