using System.Collections.Generic;
using System.Globalization;
using System.Text;
using GoogleMap.GoogleData;

/// <summary>
/// Converts Rgba colors into strings supported by Google Maps.
/// </summary>
internal class RgbaFormatter
{
    /// <summary>
    /// Converts an Rgba color into a string format supported by Google Maps,
    /// in the format "rgba(r, g, b, a)".
    /// </summary>
    /// <param name="clr">Rgba color</param>
    /// <returns>the formatted string, empty when no color is given</returns>
    internal static string FormatRgba(Rgba clr)
    {
        string rtn = "";
        if (clr != null)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("rgba(");
            sb.Append(clr.R);
            sb.Append(",");
            sb.Append(clr.G);
            sb.Append(",");
            sb.Append(clr.B);
            sb.Append(",");
            sb.Append(clr.A.ToString(CultureInfo.InvariantCulture));
            sb.Append(")");
            rtn = sb.ToString();
        }
        return rtn;
    }

    /// <summary>
    /// Iterates the list of Rgba colors adding them to
    /// the returned string by converting each Rgba to a
    /// string with the method <see cref="FormatRgba"/>,
    /// separated by the string obtained from the tab count.
    /// </summary>
    /// <param name="tabs">tab count used for the separator</param>
    /// <param name="list">the colors</param>
    /// <returns>the formatted string, empty when no color is given</returns>
    internal static string FormatRgbaList(int tabs, List<Rgba> list)
    {
        bool hasAny = list != null && list.Count > 0;
        if (!hasAny)
            return "";

        string TAB = ValueParser.GetSeparator(tabs);
        StringBuilder sb = new StringBuilder();
        for (int index = 0; index < list.Count; index++)
        {
            sb.Append(FormatRgba(list[index]));
            if (index < list.Count - 1)
                sb.Append(TAB);
        }
        return sb.ToString();
    }
}
