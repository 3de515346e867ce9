using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace WpfApp.Util.Database
{
    /// <summary>
    /// Stores the settings dictionary as encrypted JSON in the user's roaming AppData folder.
    /// </summary>
    public static class ConfigManager
    {
        // Fonction pour obtenir le chemin du fichier de configuration
        private static string FilePath
        {
            // Every read creates the config directory if it is missing, so even LoadConfig can
            // create a folder on disk.
            get
            {
                // The fallback name is used when there is no managed entry assembly, for example
                // when the code is called from an unmanaged host.
                var applicationName = Assembly.GetEntryAssembly()?.GetName().Name ?? "WeldeTixSeveralHoles";

                // Obtenir le chemin d'accès standard pour les configurations d'application
                string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string configDirectory = Path.Combine(appDataPath, applicationName);

                // S'assurer que le répertoire existe
                if (!Directory.Exists(configDirectory))
                {
                    Directory.CreateDirectory(configDirectory);
                }

                return Path.Combine(configDirectory, "config.json");
            }
        }

        // Sauvegarder la clé d'accès dans le fichier de configuration
        public static void SaveConfig(Dictionary<string, string> dictConfig)
        {
            // A null or empty dictionary is not written, so the previous file stays on disk
            // unchanged. Because of this, saving an empty set can never clear the stored settings.
            if (dictConfig is null ||dictConfig.Count == 0 ) return; // Serialize the object to a JSON string
            string json = JsonSerializer.Serialize(dictConfig);

            // Chiffrer le texte JSON
            string encryptedJson = SeveralHoles.Util.Database.EncryptedKeyFileManagement.Encrypt(json, SeveralHoles.Util.Database.EncryptedKeyFileManagement.LoadEncryptedKey());

            // Enregistrer le texte chiffré dans le fichier
            File.WriteAllText(FilePath, encryptedJson);

        }

        // Charger la clé d'accès depuis le fichier de configuration
        public static Dictionary<string, string> LoadConfig()
        {
            // A missing file yields an empty dictionary. Decryption or JSON failures are not
            // caught and reach the caller.
            if (File.Exists(FilePath))
            {
                string encryptedJson = File.ReadAllText(FilePath);

                // Déchiffrer le texte chiffré
                string decryptedJson = SeveralHoles.Util.Database.EncryptedKeyFileManagement.Decrypt(encryptedJson, SeveralHoles.Util.Database.EncryptedKeyFileManagement.LoadEncryptedKey());

                // Désérialiser le texte JSON en une instance de Dictionary
                Dictionary<string, string> config = JsonSerializer.Deserialize<Dictionary<string, string>>(decryptedJson)
                                            ?? new Dictionary<string, string>();

                return config;
            }
            else return new Dictionary<string, string>();
        }
    }
}
