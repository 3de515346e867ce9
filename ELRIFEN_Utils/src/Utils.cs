/*
 * Returns an eight-character code of uppercase letters and digits, each drawn from a cryptographic
 * random source.
 */
using System.Security.Cryptography;

namespace ELRIFEN_Utils
{
    public static class Utils
    {
        public static string GenerateConfirmationCode(){
            string result = "";

            string selection = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";

            using (RNGCryptoServiceProvider random = new RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[1];
                // With 36 symbols, 256 % 36 = 4, so limit is 252 and bytes 252 to 255 are redrawn;
                // each symbol then maps to exactly seven byte values, keeping the choice uniform.
                int limit = 256 - (256 % selection.Length);
                for(int i = 0; i < 8; i++){
                    do { random.GetBytes(buffer); } while (buffer[0] >= limit);
                    int nextIndex = buffer[0] % selection.Length;
                    result += selection[nextIndex];
                }
            }

            return result;
        }
    }
}
