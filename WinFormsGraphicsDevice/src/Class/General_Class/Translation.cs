/*
 * Translates interface words through a table loaded once, when the object is built, from
 * translate.csv beside the executable. start reads the "actualLanguage" configuration and keeps
 * the table rows that have at least two columns. Both lookups match the first column without
 * regard to case. They then return the column chosen by language: ru-RU 1, zh-CN 2, es-ES 3. A
 * static flag set for Spanish forces column 3 in every instance. When the table is empty, the
 * language is plain English, or a lookup fails, the input word comes back unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;
using System.Windows.Forms;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    public class Translation
    {
        private Main Main;

        public List<List<string>> Lista
        {
            get { return lista; }
            set { lista = value; }
        }

        List<List<string>> lista = new List<List<string>>();
        /// <summary>
        /// Static and only ever set to true, so once any instance reads "es-ES", every instance
        /// returns column 3 for the rest of the process.
        /// </summary>
        private static bool spanish;

        public string Language
        {
            get { return language; }
            set { language = value; }
        }
        string language = "";
        

        public Translation(Main Main)
        {
            this.Main = Main;
            start();
        }

        private void start()
        {
            try
            {
                // Kept when the setting is missing or empty, or when reading the configuration
                // throws.
                string final = "en-US";
                try
                {
                    List<DatabaseDefaultConfiguration> listConfigurationsDefault = DatabaseExtraction.getAllConfigurations();
                    if (listConfigurationsDefault.Any(x => x.configName == "actualLanguage"))
                    {
                        var aux = listConfigurationsDefault.First(x => x.configName == "actualLanguage").stringValue;
                        // "es-ES" is not copied into the language. Language stays "en-US" and the
                        // spanish flag selects column 3 instead, which is why the English early
                        // exits below also test !spanish.
                        if (aux != "" && aux != "es-ES")
                        {
                            final = aux;
                        }
                        else if (aux == "es-ES")
                        {
                            spanish = true;
                        }
                    }
                }
                catch { }

                Language = final;

                // With no file the list stays empty and every lookup returns its word unchanged.
                string path = Application.StartupPath + "\\translate.csv";
                Lista = new List<List<string>>();

                if (!File.Exists(path))
                {
                    return;
                }

                // Each line is split on ';' into one list of columns, and the first column is the
                // lookup key.
                var result = FileOperations.readTXTfile(path, ';', 10000);
                for (int i = 0; i < result.result.Count(); i++)
                {
                    // Rows shorter than two columns are dropped so that First() and column 1
                    // exist. Columns 2 and 3 can still be absent.
                    if (result.result[i].Count >= 2)
                    {
                        Lista.Add(result.result[i]);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A null word is returned as is if the table is empty. Otherwise ToLower throws, and the
        /// catch returns null.
        /// </summary>
        public string getTranslation(string word)
        {
            try
            {

                if (this.Lista.Count == 0)
                {
                    return word;
                }

                if (this.language == "en-US" && !spanish)
                {
                    return word;
                }

                // Any language code not listed below reads column 1.
                int index = 1;

                switch (language)
                {
                    case "ru-RU":
                        index = 1;
                        break;

                    case "zh-CN":
                        index = 2;
                        break;

                    case "es-ES":
                        index = 3;
                        break;
                }

                if (spanish)
                {
                    index = 3;
                }

                if (Lista.Any(x => x.First().ToLower() == word.ToLower()))
                {
                    // If the matched row is shorter than the index, the indexer throws and the
                    // catch returns the word. For example, under zh-CN a row with two columns
                    // yields the input word, not a translation.
                    return Lista.First(x => x.First().ToLower() == word.ToLower())[index];
                }

                return word;
            }
            catch
            {
                return word;
            }
        }

        /// <summary>
        /// Static lookup through Main's Translation instance. A null word becomes "".
        /// </summary>
        public static String getTranslation(String word, Main Main)
        {
            try
            {

                if (word == null)
                {
                    word = "";
                }

                if (Main.Translation.Lista.Count == 0)
                {
                    return word;
                }


                if (Main.Translation.language == "en-US" && !spanish)
                {
                    return word;
                }

                // Unlike the instance method, an unlisted language reads column 0. This returns
                // the key as written in the file, so "save" comes back as "Save" if the file has
                // "Save".
                int index = 0;
                switch (Main.Translation.language)
                {
                    case "ru-RU":
                        index = 1;
                        break;

                    case "zh-CN":
                        index = 2;
                        break;

                    case "es-ES":
                        index = 3;
                        break;
                }

                if (spanish)
                {
                    index = 3;
                }

                if (Main.Translation.Lista.Any(x => x.First().ToLower() == word.ToLower()))
                {
                    List<String> aux = Main.Translation.Lista.FirstOrDefault(x => x.First().ToLower() == word.ToLower());
                    // Falls back to the word when the column is missing, null or empty, instead of
                    // throwing.
                    return (aux != null && index < aux.Count() && aux[index] != null && aux[index] != "") ? aux[index] : word;
                }

                return word;
            }
            catch
            {
                return word;
            }
        }


    
    }
}
