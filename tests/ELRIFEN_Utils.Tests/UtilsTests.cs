/*
 * Checks the format of confirmation codes and the file error logging writes to. The logging test
 * redirects the current folder so the log's fixed path lands in a temporary folder, then reads
 * back the one file created.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ELRIFEN_Utils.Tests
{
    public class UtilsTests
    {
        [Fact]
        public void ConfirmationCodeHasEightUppercaseLettersOrDigits()
        {
            string code = Utils.GenerateConfirmationCode();

            Assert.Equal(8, code.Length);
            // Only length and alphabet are checked, not how the characters are chosen.
            Assert.All(code, c => Assert.Contains(c, "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789"));
        }

        [Fact]
        public void ErrorGoesToTheFileOfTheUtcDay()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // With MONO_IOMAP the log path c:\Logs\RALRELIA_LOGS\ lies under the current folder.
            Directory.CreateDirectory(Path.Combine(folder, "c:", "Logs", "RALRELIA_LOGS"));
            string current = Environment.CurrentDirectory;
            // The previous folder is restored in finally, even if LogError throws.
            Environment.CurrentDirectory = folder;
            try
            {
                Log.LogError(new InvalidOperationException("first failure"));
            }
            finally
            {
                Environment.CurrentDirectory = current;
            }

            DateTime today = DateTime.UtcNow;
            // Single requires that the log produced exactly one file anywhere under the folder.
            string log = Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Single();
            // Year, month and day are joined without leading zeros.
            Assert.EndsWith("[" + today.Year + "-" + today.Month + "-" + today.Day + "] WS_Exceptions.txt", log);
            Assert.Contains("first failure", File.ReadAllText(log));
            Directory.Delete(folder, true);
        }
    }
}
