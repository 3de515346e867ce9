/*
 * Formats transit settings as four separated fields: departure time, arrival time, the list of
 * transit modes, and the routing preference. A null transit type yields null.
 */
using Calvobex.GoogleMap.Directions.Request;
using System.Text;

internal class TransitTypeFormatter
{
    internal static string FormatTransitType(int index, TransitType transitType)
    {
        var sb = default(StringBuilder);
        var result = default(string);

        if (transitType != null)
        {
            sb = new StringBuilder();
            var param = ValueParser.GetSeparator(index);

            sb.Append(DateFormatter.FormatDateTime(index + 1, transitType.DepartureTime));
            sb.Append(param);
            sb.Append(DateFormatter.FormatDateTime(index + 1, transitType.ArrivalTime));
            sb.Append(param);
            // A null or empty mode list gives an empty field that still sits between two
            // separators, so the preference stays in fourth place.
            sb.Append(TransitModeFormatter.FormatTransitModes(index + 1, transitType.ModeCollection));
            sb.Append(param);
            sb.Append(TransitRoutePreferenceFormatter.FormatRoutingPreference(transitType.RoutingPreference));

            result = sb.ToString();
        }

        return result;
    }
}
