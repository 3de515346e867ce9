/*
 * Turns waypoints into text: each one is dispatched by runtime type to the address or lat/lng
 * formatter, and lists are joined by a key-chosen separator.
 */
using Calvobex.GoogleMap.Directions.Request;
using System.Collections.Generic;
using System.Text;

internal class WayPointFormatter
{
  internal static string FormatWayPoint(int key, IWayPoint wayPoint)
  {
    AddressWayPoint addressWayPoint = wayPoint as AddressWayPoint;
    var isAddress = addressWayPoint != null;
    LatLngWayPoint latLngWayPoint = wayPoint as LatLngWayPoint;
    // Address is tested first; a waypoint of neither type gives an empty string.
    if (isAddress)
      return AddressWayPointFormatter.FormatAddressWayPoint(key, addressWayPoint);
    if (latLngWayPoint != null)
      return LatLngWayPointFormatter.FormatLatLngWayPoint(key, latLngWayPoint);
    return "";
  }

  internal static string FormatWayPoints(int key, List<IWayPoint> wayPoints)
  {
    if (wayPoints == null || wayPoints.Count == 0)
      return "";
    StringBuilder builder = new StringBuilder();
    for (var index = 0; index < wayPoints.Count; index++)
    {
      // Items use key + 1, while the separator uses key.
      builder.Append(FormatWayPoint(key + 1, wayPoints[index]));
      // Three waypoints give two separators, none trailing.
      if (index < wayPoints.Count - 1)
      {
        builder.Append(ValueParser.GetSeparator(key));
      }
    }
    return builder.ToString();
  }
}
