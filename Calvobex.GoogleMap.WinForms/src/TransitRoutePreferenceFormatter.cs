/*
 * Converts an optional transit routing preference to its integer value, or null when no preference
 * is set, and returns ValueParser.NullableBoolToString of it.
 */
using Calvobex.GoogleMap.Directions.Request;

internal class TransitRoutePreferenceFormatter
{
    internal static string FormatRoutingPreference(TransitRoutePreferenceOption? option)
    {
        var selected = option as TransitRoutePreferenceOption?;
        var value = default(int?);

        if(selected != null)
        {
            value = (int?)selected ?? default(int?);
        }
        
        return ValueParser.NullableBoolToString(value);
    }
}
