using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Trident
{
    /// <summary>
    /// Text encryption for saved files: AES-256 (CBC, PKCS7) with key and IV derived from the key
    /// string by PBKDF2 (Rfc2898DeriveBytes). UTF-8 text in, Base64 text out, so the result
    /// survives being written and read back as text.
    /// </summary>
    public static class Cryptography
    {
        private static readonly byte[] salt = Encoding.UTF8.GetBytes("Trident.Cryptography");
        private const int ITERATIONS = 1000;

        /// <summary>
        /// Encrypts the UTF-8 bytes of clear and returns them as Base64.
        /// </summary>
        public static string EncryptString(string clear, string key)
        {
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform enc = aes.CreateEncryptor())
            {
                byte[] data = Encoding.UTF8.GetBytes(clear);
                return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
            }
        }

        /// <summary>
        /// Reverses EncryptString with the same key. A wrong key or text that is not such a cipher
        /// throws (FormatException or CryptographicException).
        /// </summary>
        public static string DecryptString(string cipher, string key)
        {
            using (Aes aes = CreateAes(key))
            using (ICryptoTransform dec = aes.CreateDecryptor())
            {
                byte[] data = Convert.FromBase64String(cipher);
                return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
            }
        }

        private static Aes CreateAes(string key)
        {
            Aes aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(key, salt, ITERATIONS))
            {
                aes.Key = kdf.GetBytes(32);
                aes.IV = kdf.GetBytes(16);
            }
            return aes;
        }
    }
}
