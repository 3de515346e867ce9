/*
 * Converts an optional travel mode to its integer value, or null when unset, and returns
 * ValueParser.NullableBoolToString of that value.
 */
using Calvobex.GoogleMap.Directions;

internal class TravelModeFormatter
{
    internal static string FormatTravelMode(TravelModeOption? option)
    {
        var selected = option as TravelModeOption?;
        var value = default(int?);

        if(selected != null)
        {
            value = (int?)selected ?? default(int?);
        }
        
        return ValueParser.NullableBoolToString(value);
    }
}
