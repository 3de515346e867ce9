/*
 * Encrypts any object as JSON with an RSA public key and returns Base64, and reverses that with
 * the private key to rebuild an object. Both directions reload the key fields through
 * GenerateKeys, convert between text and UTF-16 bytes, and run the bytes through
 * TransformInBlocks. Its block size is 11 bytes under the key length when encrypting and the full
 * key length when decrypting. Decrypt chooses the result type from the Action it is given.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace ELRIFEN_Utils
{
    /// <summary>
    /// Selects the type Decrypt deserializes into; RegistUser is the only value.
    /// </summary>
    public enum Action { RegistUser }

    public class Encrypter
    {
        #region Attributes

        /// <summary>
        /// Set only by GenerateKeys, which runs in the constructor and again at the start of every
        /// Encrypt and Decrypt call.
        /// </summary>
        private RSAParameters publicKey;

        private RSAParameters privateKey;

        #endregion //Attributes

        #region Constructor

        public Encrypter()
        {
            this.GenerateKeys();
        }

        #endregion //Constructor

        #region Methods
        
        public void GenerateKeys()
        {
            RSACryptoServiceProvider tempKey =
                    new RSACryptoServiceProvider(2048);
            
            //Private key        
            this.privateKey = new RSAParameters();
            this.privateKey.Exponent = Convert.FromBase64String(
                            "AQAB");
            this.privateKey.Modulus = Convert.FromBase64String(
                "lhtB8yoF3LEg6bZp7CPiLjtR9wCc8PfNRiBNnUvHrWmR34vB49dir2W2TXXm" +
                "lZ/1XIO7ARPB6WZZ0vdlnnDYHuNAHDk/VdUNGENT0REXfxjaN9knOWwQyTdp" +
                "ePMbWNnFhpaAZw/xbtho/oIC3sFO22vWMHAG3pQEVQojGEMHPkuJmAyB2E6V" +
                "JWgOm7d3vpNdtomD0y8RkSiLNTcc7PSPno/KR6z5Bw7edBkobh+PAHQ+CyoW" +
                "dnUP0YLe/B67KYR4qx0LChh70gIdFPFcXSCOz4SmT+fzmKoZVJ07bUN2qQIK" +
                "R4zGmTCEj8/vV1wu/6sVXjCFVmW36d3wOZQ/+2uRZw==");
            this.privateKey.P = Convert.FromBase64String(
                "PRIVATE_KEY_P_BASE64");
            this.privateKey.Q = Convert.FromBase64String(
                "PRIVATE_KEY_Q_BASE64");
            this.privateKey.DP = Convert.FromBase64String(
                "PRIVATE_KEY_DP_BASE64");
            this.privateKey.DQ = Convert.FromBase64String(
                "PRIVATE_KEY_DQ_BASE64");
            this.privateKey.Exponent = Convert.FromBase64String(
                "AQAB");
            this.privateKey.InverseQ = Convert.FromBase64String(
                "PRIVATE_KEY_INVERSEQ_BASE64");
            this.privateKey.D = Convert.FromBase64String(
                "PRIVATE_KEY_D_BASE64");

            //Public key
            this.publicKey = new RSAParameters();
            this.publicKey.Exponent = Convert.FromBase64String(
                            "AQAB");
            // Uses the same Modulus text as the private key, which is what lets Decrypt reverse
            // Encrypt's output.
            this.publicKey.Modulus = Convert.FromBase64String(
                "lhtB8yoF3LEg6bZp7CPiLjtR9wCc8PfNRiBNnUvHrWmR34vB49dir2W2TXXm" +
                "lZ/1XIO7ARPB6WZZ0vdlnnDYHuNAHDk/VdUNGENT0REXfxjaN9knOWwQyTdp" +
                "ePMbWNnFhpaAZw/xbtho/oIC3sFO22vWMHAG3pQEVQojGEMHPkuJmAyB2E6V" +
                "JWgOm7d3vpNdtomD0y8RkSiLNTcc7PSPno/KR6z5Bw7edBkobh+PAHQ+CyoW" +
                "dnUP0YLe/B67KYR4qx0LChh70gIdFPFcXSCOz4SmT+fzmKoZVJ07bUN2qQIK" +
                "R4zGmTCEj8/vV1wu/6sVXjCFVmW36d3wOZQ/+2uRZw==");
        }

        /// <summary>
        /// Runs transform on each blockSize-byte piece of data (the last may be shorter) and joins
        /// the results.
        /// </summary>
        private static byte[] TransformInBlocks(byte[] data, int blockSize, Func<byte[], byte[]> transform)
        {
            using (MemoryStream output = new MemoryStream())
            {
                for (int offset = 0; offset < data.Length; offset += blockSize)
                {
                    // Math.Min shortens only the final piece: 400 bytes with blockSize 245 give
                    // pieces of 245 and 155, and empty data yields an empty array.
                    byte[] block = new byte[Math.Min(blockSize, data.Length - offset)];
                    Array.Copy(data, offset, block, 0, block.Length);
                    byte[] transformed = transform(block);
                    output.Write(transformed, 0, transformed.Length);
                }
                return output.ToArray();
            }
        }

        /// <summary>
        /// Returns Base64 of one or more RSA blocks; a payload too large for one block is split
        /// across several.
        /// </summary>
        public string Encrypt(object obj)
        {
            this.GenerateKeys();

            string json = JsonConvert.SerializeObject(obj);

            byte[] encryptedData;
            byte[] dataToEncrypt;
            
            // UTF-16 takes two bytes per character, so with a 2048-bit key and PKCS#1 v1.5 padding
            // (245 bytes max), JSON over 122 characters spans several blocks.
            dataToEncrypt = Encoding.Unicode.GetBytes(json);

            RSACryptoServiceProvider encrypter =
                new RSACryptoServiceProvider();
            // ImportParameters sets KeySize to the modulus length, which fixes the block sizes
            // used below.
            encrypter.ImportParameters(this.publicKey);

            // The 11 bytes are PKCS#1 v1.5 padding overhead, and false selects that padding. With
            // a 2048-bit key each piece holds at most 245 bytes and encrypts to 256, so 200 JSON
            // characters (400 bytes) become pieces of 245 and 155, then 512 bytes, then 684 Base64
            // characters.
            encryptedData = TransformInBlocks(dataToEncrypt, encrypter.KeySize / 8 - 11, block => encrypter.Encrypt(block, false));
            
            string encryptedString =
                    Convert.ToBase64String(encryptedData);

            return encryptedString;
        }

        public object Decrypt(string toDecryptString, Action action)
        {
            this.GenerateKeys();

            object result = null;

            byte[] dataToDecrypt = Convert.FromBase64String(
                                toDecryptString);
            byte[] decryptedData;

            RSACryptoServiceProvider decrypter =
                                new RSACryptoServiceProvider();
            decrypter.ImportParameters(this.privateKey);

            // Every ciphertext block from Encrypt is exactly KeySize/8 bytes, so the input is cut
            // at that size; input whose length is not a multiple of it leaves a short last block
            // that RSA decryption rejects.
            decryptedData = TransformInBlocks(dataToDecrypt, decrypter.KeySize / 8, block => decrypter.Decrypt(block, false));
            // Decoding waits until all blocks are joined because 245 is odd, so one UTF-16
            // character's two bytes can land in different blocks.
            string decryptedString = Encoding.Unicode.GetString(
                decryptedData);

            // Any other Action value returns null.
            if (action == Action.RegistUser)
            {
                result = JsonConvert.DeserializeObject<TellaRio.User>(
                decryptedString);
            }

            return result;
        }
        #endregion //Methods
    }
}
