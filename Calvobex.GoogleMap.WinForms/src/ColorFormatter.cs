/*
 * Converts a CalvobexColor to and from "#rrggbb" hex text.
 */
using System.Text;
using Calvobex.GoogleMap.DisplaySettings;

internal partial class ColorFormatter
{
    /// <summary>
    /// Each channel uses "x2", which is lowercase hex padded to two digits, so channels 10, 255 and
    /// 0 give "#0aff00".
    /// </summary>
    internal static string ToHexString(CalvobexColor color)
    {
        var sb = new StringBuilder();
        sb.Append("#");
        sb.Append(color.Red2.ToString("x2"));
        sb.Append(color.Green2.ToString("x2"));
        sb.Append(color.Blue2.ToString("x2"));
        return sb.ToString();
    }

    internal static CalvobexColor ParseColor(string colorString)
    {
        try
        {
            // Every '#' is dropped and the first six characters are read as pairs, so "#1A2b3C"
            // gives 26, 43 and 60; any characters after the sixth are ignored.
            var result = colorString.Replace("#", "");
            var r = result.Substring(0, 2);
            var g = result.Substring(2, 2);
            var b = result.Substring(4, 2);
            return CalvobexColor.FromArgb(
                byte.Parse(r, System.Globalization.NumberStyles.AllowHexSpecifier),
                byte.Parse(g, System.Globalization.NumberStyles.AllowHexSpecifier),
                byte.Parse(b, System.Globalization.NumberStyles.AllowHexSpecifier)
                );
        }
        catch
        {
            // Null, short or non-hex input ends here and returns the default color.
            return default(CalvobexColor);
        }
    }
}
