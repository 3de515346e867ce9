using Calvobex.GoogleMap.Directions.Request;
using System.Text;

/// <summary>
/// An address waypoint in the page's text form, as <see cref="LatLngWayPointFormatter"/> writes a
/// position waypoint: the address, then whether it is a stopover.
/// </summary>
internal class AddressWayPointFormatter
{
    internal static string FormatAddressWayPoint(int index, AddressWayPoint wayPoint)
    {
        if (wayPoint == null)
            return null;

        var sb = new StringBuilder();
        sb.Append(ValueParser.EmptyToPlaceholder(wayPoint.Address));
        sb.Append(ValueParser.GetSeparator(index));
        sb.Append(ValueParser.NullableBoolToString(wayPoint.Stopover));
        return sb.ToString();
    }
}
