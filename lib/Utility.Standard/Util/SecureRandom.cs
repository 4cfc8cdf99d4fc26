using System.Security.Cryptography;

namespace Utility.Standard.Util
{
    /// <summary>Random numbers from the system's cryptographic generator.</summary>
    public class SecureRandom
    {
        /// <summary>A number from minValue up to, not including, maxValue; minValue when the range is empty.</summary>
        public int Next(int minValue, int maxValue)
        {
            return maxValue <= minValue ? minValue : RandomNumberGenerator.GetInt32(minValue, maxValue);
        }
    }
}
