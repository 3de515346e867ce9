// Stand-in for NETCore.Encrypt's EncryptProvider: AES (CBC, PKCS7) over System.Security.Cryptography,
// with the key and IV given as UTF-8 text and the cipher text as Base64, as the library does.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NETCore.Encrypt
{
    public static class EncryptProvider
    {
        public static string AESEncrypt(string data, string key, string iv)
        {
            using var aes = CreateAes(key, iv);
            var plainBytes = Encoding.UTF8.GetBytes(data);
            using var encryptor = aes.CreateEncryptor();
            return Convert.ToBase64String(encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
        }

        public static string AESDecrypt(string data, string key, string iv)
        {
            using var aes = CreateAes(key, iv);
            var cipherBytes = Convert.FromBase64String(data);
            using var decryptor = aes.CreateDecryptor();
            return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
        }

        /// <summary>The key must be 32 characters (AES-256) and the IV 16, as the library requires.</summary>
        private static Aes CreateAes(string key, string iv)
        {
            if (key == null || key.Length != 32) throw new ArgumentException("The AES key must be 32 characters.", nameof(key));
            if (iv == null || iv.Length != 16) throw new ArgumentException("The AES IV must be 16 characters.", nameof(iv));
            var aes = Aes.Create();
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = Encoding.UTF8.GetBytes(key);
            aes.IV = Encoding.UTF8.GetBytes(iv);
            return aes;
        }
    }
}
