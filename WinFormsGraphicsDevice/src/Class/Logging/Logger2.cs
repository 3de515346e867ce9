/*
 * Appends timestamped lines of named numeric values to debug.log, in a folder under the user's
 * application data, but only while IsDebugEnabled is true.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace WinFormsGraphicsDevice.Class.Logging
{
    public static class Logger2
    {
        // Follows the same LoggingEnabled setting (logging.config) that turns Logger on.
        public static bool IsDebugEnabled { get; set; }
            = Logger.LoggingEnabled;
        private static readonly string logFilePath;

        /// <summary>
        /// Runs once before first use. CreateDirectory does nothing if the folder already exists.
        /// </summary>
        static Logger2()
        {
            string appFolder = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "O-Jalnetra, Lda"
            );

            Directory.CreateDirectory(appFolder);

            logFilePath = Path.Combine(appFolder, "debug.log");
        }


        /// <summary>
        /// Example: source "Fit" with {a: 1.5} appends "[timestamp] [Fit] a=1.500". Values are
        /// formatted in the current culture, so the decimal mark may be a comma.
        /// </summary>
        public static void Log(string source, Dictionary<string, double> values)
        {
            if (!IsDebugEnabled)
                return;

            string ts = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string body = string.Join(" | ", values
                .Select(kvp => $"{kvp.Key}={kvp.Value:0.000}"));
            string line = $"[{ts}] [{source}] {body}";

            try
            {
                // Write failures are swallowed, so file errors never reach the caller.
                File.AppendAllText(logFilePath, line + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }
    }
}
