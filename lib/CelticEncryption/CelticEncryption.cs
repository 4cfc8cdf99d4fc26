using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace CelticEncryption
{
    /// <summary>
    /// The algorithms EncryptData and DecryptData offer; part 002 passes Constants.DefaultEncryptionType.
    /// </summary>
    public enum EncryptionType
    {
        AES
    }

    /// <summary>
    /// Reversible encryption of stored credentials. The key is derived from the secret held by the
    /// environment variable named keyName and from the date (to the second) given with the value,
    /// so a value decrypts only with the same secret and the same date it was encrypted with.
    /// The result is Base64 of a random IV followed by the cipher text.
    /// </summary>
    public static class CelticEncryption
    {
        public static string EncryptData(EncryptionType type, string value, string keyName, DateTime date)
        {
            using SymmetricAlgorithm alg = createAlgorithm(type, keyName, date);
            byte[] cipher = alg.EncryptCbc(Encoding.UTF8.GetBytes(value), alg.IV);
            return Convert.ToBase64String(alg.IV.Concat(cipher).ToArray());
        }

        public static string DecryptData(EncryptionType type, string value, string keyName, DateTime date)
        {
            using SymmetricAlgorithm alg = createAlgorithm(type, keyName, date);
            byte[] data = Convert.FromBase64String(value);
            int ivLength = alg.BlockSize / 8;
            return Encoding.UTF8.GetString(alg.DecryptCbc(data.AsSpan(ivLength), data.AsSpan(0, ivLength)));
        }

        private static SymmetricAlgorithm createAlgorithm(EncryptionType type, string keyName, DateTime date)
        {
            SymmetricAlgorithm alg = type switch
            {
                EncryptionType.AES => Aes.Create(),
                _ => throw new ArgumentOutOfRangeException(nameof(type))
            };
            string secret = Environment.GetEnvironmentVariable(keyName);
            byte[] salt = Encoding.UTF8.GetBytes(date.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture));
            alg.Key = Rfc2898DeriveBytes.Pbkdf2(secret, salt, 10000, HashAlgorithmName.SHA256, alg.KeySize / 8);
            return alg;
        }
    }
}
