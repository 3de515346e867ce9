using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    /// <summary>
    /// Currency lists for the options tab. The codes are the ISO currency symbols of the specific
    /// cultures, the same codes MountOptions and the PDF reports look the local symbol up by.
    /// </summary>
    public static class currencyOperations
    {
        public static List<string> getAllCurrencySymbols()
        {
            return CultureInfo.GetCultures(CultureTypes.SpecificCultures)
                .Select(culture => new RegionInfo(culture.Name).ISOCurrencySymbol)
                .Distinct()
                .OrderBy(symbol => symbol)
                .ToList();
        }
    }
}
