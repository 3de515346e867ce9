/*
 * Turns a marker size into its number as text, e.g. Small gives "30".
 */
using Calvobex.GoogleMap.DisplaySettings.Markers;

internal static class SizeFormatter
{
    internal static string ToSizeString(this MarkerSizeOption option)
    {
        int size = (int)option;
        return size.ToString("D");
    }
}
