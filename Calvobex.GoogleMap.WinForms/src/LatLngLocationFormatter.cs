/*
 * Writes a latitude/longitude location as latitude, separator, longitude, each passed through
 * ValueParser.NullableBoolToString, with the separator taken from the index; a null location
 * yields null.
 */
using Calvobex.GoogleMap.Directions.Request;
using System.Text;

internal class LatLngLocationFormatter
{
    internal static string FormatLatLngLocation(int index, LatLngLocation location)
    {
        var sb = default(StringBuilder);
        var result = default(string);

        if (location != null)
        {
            sb = new StringBuilder();
            var param = ValueParser.GetSeparator(index);

            sb.Append(ValueParser.NullableBoolToString(location.Lat));

            sb.Append(param);
            sb.Append(ValueParser.NullableBoolToString(location.Lng));

            result = sb.ToString();
        }

        return result;
    }
}
