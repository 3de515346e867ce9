using System;
using System.Globalization;
using System.IO;
using System.Linq;
using WinFormsGraphicsDevice.MWD_api.Data.Import;

namespace WinFormsGraphicsDevice.MWD_api.Utils
{
    public static class Utilities
    {
        /// <summary>
        /// Hyphens become underscores, giving a 36-character string with four underscores.
        /// </summary>
        public static string GenerateID()
        {
            return Guid.NewGuid().ToString().Replace("-", "_");
        }

        /// <summary>
        /// Compares the extension case-insensitively with the TypeOfFile names. No extension or an
        /// unknown one gives unsuported.
        /// </summary>
        public static AReadData.TypeOfFile TypeOfImportingFile(this string path)
        {
            string ext = Path.GetExtension(path).TrimStart('.').ToLower();
            if (!Enum.GetNames(typeof(AReadData.TypeOfFile))
                .ToList()
                    .Select(x => x.ToLower()).Contains(ext))
            {
                return AReadData.TypeOfFile.unsuported;
            }
            return (AReadData.TypeOfFile)Enum.Parse(typeof(AReadData.TypeOfFile), ext);
        }

        /// <summary>
        /// Tries a comma as decimal separator first, then a dot; e.g. "3,75" gives 3.75. Null, or
        /// text that fails both attempts, throws ArgumentException.
        /// </summary>
        public static double StringToDouble(this string input)
        {

            // Clone the current culture and use a comma as decimal separator and a dot as group separator
            CultureInfo numberFormatInfo = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            numberFormatInfo.NumberFormat.NumberDecimalSeparator = ",";
            numberFormatInfo.NumberFormat.NumberGroupSeparator = ".";

            double result;
            // Without a comma the dot can only be the decimal separator, so it is not read as a group separator.
            NumberStyles firstStyles = input != null && input.Contains(",") ? NumberStyles.Any : NumberStyles.Any & ~NumberStyles.AllowThousands;
            if (!double.TryParse(input, firstStyles, numberFormatInfo, out result))
            {
                // If parsing fails, swap the separators and try again
                numberFormatInfo.NumberFormat.NumberDecimalSeparator = ".";
                numberFormatInfo.NumberFormat.NumberGroupSeparator = ",";

                if (!double.TryParse(input, NumberStyles.Any, numberFormatInfo, out result))
                {
                    throw new ArgumentException("The input provided is not a valid number.");
                }
            }
            return result;
        }






    }
}
