/*
 * Writes a latitude/longitude waypoint as three fields in the order latitude, longitude, stopover.
 * Each is passed through ValueParser.NullableBoolToString, and they are joined by the separator
 * for the index. A null waypoint yields null, not an empty string.
 */
using Calvobex.GoogleMap.Directions.Request;
using System.Text;

internal class LatLngWayPointFormatter
{
    internal static string FormatLatLngWayPoint(int index, LatLngWayPoint wayPoint)
    {
        var sb = default(StringBuilder);
        var result = default(string);

        if (wayPoint != null)
        {
            sb = new StringBuilder();
            var param = ValueParser.GetSeparator(index);

            sb.Append(ValueParser.NullableBoolToString(wayPoint.Lat));

            sb.Append(param);
            sb.Append(ValueParser.NullableBoolToString(wayPoint.Lng));

            sb.Append(param);
            sb.Append(ValueParser.NullableBoolToString(wayPoint.Stopover));

            result = sb.ToString();
        }

        return result;
    }
}
