/*
 * Keeps a secret string in an encrypted text file under the user's roaming application-data
 * folder, and offers two separate AES helpers. The one-argument Encrypt and Decrypt use the
 * NETCore.Encrypt library with the class's key and iv fields, and SaveEncryptedKey and
 * LoadEncryptedKey build on that pair. The two-argument overloads use System.Security.Cryptography
 * directly with a key the caller supplies, so text must be decrypted with the same pair of
 * overloads that encrypted it. The random-key helpers fill buffers from RandomNumberGenerator.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;
using System.Text;

namespace SeveralHoles.Util.Database
{
    public static class EncryptedKeyFileManagement
    {
        // O arquivo de configuração ficará em AppData/SuaAplicação/encryptedConfig.txt
        private static string EncryptedConfigPath
        {
            // Rebuilt on every access. The folder is named after the entry assembly, or after a
            // fixed name when there is none, and is created if missing, so callers can write to
            // the returned path at once.
            get
            {
                string appName = Assembly.GetEntryAssembly()?.GetName().Name ?? "WeldeTixSeveralHoles";
                string folderPath = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                    appName
                );

                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                return Path.Combine(folderPath, "encryptedConfig.txt");
            }
        }

        // Suas chaves fixas (ajuste como preferir)
        private static string key = "YOUR_32_CHARACTER_AES_KEY_HERE__";
        private static string iv = "YOUR_16_CHAR_IV_";

        public static string Encrypt(string plainText)
        {
            return NETCore.Encrypt.EncryptProvider.AESEncrypt(plainText, key, iv);
        }

        public static string Decrypt(string plainText)
        {
            return NETCore.Encrypt.EncryptProvider.AESDecrypt(plainText, key, iv);
        }

        /// <summary>
        /// The parameter hides the static key field only inside this method. Encrypt still reads
        /// the field for the AES key, and the parameter is the text being encrypted.
        /// </summary>
        public static void SaveEncryptedKey(string key)
        {
            string encryptedContent = Encrypt(key);
            File.WriteAllText(EncryptedConfigPath, encryptedContent);
        }

        public static string LoadEncryptedKey()
        {
            // On first use no file exists, so a key of 32 random bytes is made, saved encrypted
            // and returned. 32 bytes give a 44-character Base64 string.
            if (!File.Exists(EncryptedConfigPath))
            {
                // Se o arquivo não existe, criamos com uma chave aleatória.
                string defaultKey = GenerateRandomKey(32);
                SaveEncryptedKey(defaultKey);
                return defaultKey;
            }

            string content = File.ReadAllText(EncryptedConfigPath);
            return Decrypt(content);
        }

        public static byte[] GenerateRandomKeyBytes()
        {
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                // Por exemplo, gerando 32 bytes como chave
                byte[] tmp = new byte[32];
                rng.GetBytes(tmp);
                return tmp;
            }
        }

        public static string GenerateRandomKey(int keySizeInBytes)
        {
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] tmp = new byte[keySizeInBytes];
                rng.GetBytes(tmp);
                return Convert.ToBase64String(tmp);
            }
        }

        public static string Encrypt(string plainText, string key)
        {
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.KeySize = 256;
                aesAlg.BlockSize = 128;
                aesAlg.Mode = CipherMode.CBC;

                byte[] keyBytes = new byte[32]; // AES-256 key
                byte[] ivBytes = new byte[16];  // IV é sempre 16 bytes para AES
                // Copies at most 32 UTF-8 bytes of the key and leaves the rest of the 32-byte
                // array zero; for example, a 10-character ASCII key fills bytes 0–9. The count
                // uses key.Length in characters, which never exceeds the UTF-8 byte count.
                Array.Copy(Encoding.UTF8.GetBytes(key), keyBytes, Math.Min(key.Length, keyBytes.Length));

                aesAlg.Key = keyBytes;
                aesAlg.IV = ivBytes;

                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        // Disposing the writer flushes it and disposes the CryptoStream, which
                        // writes the final padded block. ToArray after this block therefore
                        // returns the complete ciphertext.
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }
                        return Convert.ToBase64String(msEncrypt.ToArray());
                    }
                }
            }
        }

        public static string Decrypt(string cipherText, string key)
        {
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.KeySize = 256;
                aesAlg.BlockSize = 128;
                aesAlg.Mode = CipherMode.CBC;

                byte[] keyBytes = new byte[32];
                byte[] ivBytes = new byte[16];
                Array.Copy(Encoding.UTF8.GetBytes(key), keyBytes, Math.Min(key.Length, keyBytes.Length));

                aesAlg.Key = keyBytes;
                aesAlg.IV = ivBytes;

                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);
                // Throws FormatException if the input is not valid Base64.
                byte[] buffer = Convert.FromBase64String(cipherText);

                using (MemoryStream msDecrypt = new MemoryStream(buffer))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {
                            return srDecrypt.ReadToEnd();
                        }
                    }
                }
            }
        }
    }
}
