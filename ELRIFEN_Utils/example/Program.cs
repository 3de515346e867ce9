using System;
using System.IO;
using Newtonsoft.Json;
using TellaRio;

namespace ELRIFEN_Utils.Example
{
    /// <summary>
    /// Draws a confirmation code, logs the error text given and encrypts a user of the name and
    /// e-mail given (decrypting it back only where the library's GenerateKeys made the key pair).
    /// Usage: ELRIFEN_Utils.Example.exe "error text" [name] [e-mail]
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("GenerateConfirmationCode: " + Utils.GenerateConfirmationCode());

            Log.LogError(new Exception(args.Length > 0 ? args[0] : "example error"));
            DateTime today = DateTime.UtcNow;
            string log = @"c:\Logs\RALRELIA_LOGS\[" + today.Year + "-" + today.Month + "-" + today.Day + "] WS_Exceptions.txt";
            Console.WriteLine("LogError wrote " + Path.GetFullPath(log) + ":\n" + File.ReadAllText(log));

            User user = new User { name = args.Length > 1 ? args[1] : "Ana", email = args.Length > 2 ? args[2] : "ana@mail.example" };
            Console.WriteLine("User: " + JsonConvert.SerializeObject(user));
            try
            {
                Encrypter encrypter = new Encrypter();
                string encrypted = encrypter.Encrypt(user);
                Console.WriteLine("Encrypt: " + encrypted);
                Console.WriteLine("Decrypt: " + JsonConvert.SerializeObject(encrypter.Decrypt(encrypted, Action.RegistUser)));
            }
            catch (Exception e)
            {
                Console.WriteLine("Encrypter: GenerateKeys made no key pair (" + e.GetType().Name + ": " + e.Message + ")");
            }
        }
    }
}
