using System;
using System.Security.Cryptography;
using System.Text;

namespace BelsaNor
{
    /// <summary>
    /// Encrypts text with AES (CBC mode, PKCS7 padding). The program only encrypts: nothing in
    /// it decrypts the result.
    /// </summary>
    public static class AesOperation
    {
        /// <summary>
        /// Encrypts the UTF-8 bytes of plainText with the given IV (16 bytes) and key (16, 24 or
        /// 32 bytes) and returns the cipher text as Base64.
        /// </summary>
        public static string Encrypt(string plainText, byte[] iv, byte[] key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.PKCS7;
                aes.Key = key;
                aes.IV = iv;

                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
                    byte[] cipherBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
                    return Convert.ToBase64String(cipherBytes);
                }
            }
        }
    }
}
