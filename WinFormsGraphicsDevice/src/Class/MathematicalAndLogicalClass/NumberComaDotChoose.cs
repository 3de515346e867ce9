/*
 * Turns typed numeric text into a double whether a comma or a dot marks the decimals.
 * DotComaSelection tries comma-decimal first, falls back to dot-decimal, and returns 0 when
 * neither parses. tryParse only reports whether text is accepted under the current culture or with
 * its separators swapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass
{
    public class NumberComaDotChoose
    {
        public static double DotComaSelection(string number)
        {
            System.Globalization.CultureInfo customCulture = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            customCulture.NumberFormat.NumberDecimalSeparator = ",";
            customCulture.NumberFormat.NumberGroupSeparator = ".";
            double Value;
            // Without a comma, thousands grouping is refused, so "1.5" fails here instead of
            // reading as 15, and the dot-decimal pass below returns 1.5; "1.234,5" gives 1234.5
            // here.
            System.Globalization.NumberStyles firstStyles = number != null && number.Contains(",") ? System.Globalization.NumberStyles.Any : System.Globalization.NumberStyles.Any & ~System.Globalization.NumberStyles.AllowThousands;
            if (!double.TryParse(number, firstStyles, customCulture, out Value))
            {
                customCulture.NumberFormat.NumberDecimalSeparator = ".";
                customCulture.NumberFormat.NumberGroupSeparator = ",";
                if (!double.TryParse(number, System.Globalization.NumberStyles.Any, customCulture, out Value))
                    return 0;
            }

            return Value;
        }

        public static bool tryParse(string texto)
        {
            try
            {
                double Value0;
                if (double.TryParse(texto, out Value0))
                    return true;
                // Swaps comma and dot through a placeholder, then rejects text with more than one
                // of either, such as "1.234.5". A null texto throws here, and the catch returns
                // false.
                if (double.TryParse(texto.Replace(",", "A").Replace(".", ",").Replace("A", "."), out Value0))
                {
                    List<string> numerosSplited = texto.Split(new char[] { '.' }).ToList();
                    List<string> numerosSplited2 = texto.Split(new char[] { ',' }).ToList();
                    if(numerosSplited.Count()> 2 || numerosSplited2.Count()>2)  return false;
                    return true;
                }
                return false;
            }
            catch 
            {
                return false;
            }
        }

    }
}
