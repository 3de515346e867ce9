/*
 * Parses a color string; null and unparsable input both give default(CalvobexColor).
 */
using Calvobex.GoogleMap.DisplaySettings;

internal class ColorParser
{
    internal static CalvobexColor ParseColorOrDefault(string color)
    {
        return color == null ? default(CalvobexColor) : ColorFormatter.ParseColor(color);
    }
}
