/*
 * Holds the locations of an elevation request and compares requests by value: two are equal when
 * both lists hold equal locations in the same order.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Elevation;

public class LocationElevationRequest
{
	public List<LatLng> LocationCollection { get; private set; }

	public LocationElevationRequest()
	{
		LocationCollection = new List<LatLng>();
	}

	public override bool Equals(object obj)
	{
		LocationElevationRequest locationElevationRequest = obj as LocationElevationRequest;
		if (locationElevationRequest != null)
		{
			return System.Linq.Enumerable.SequenceEqual<LatLng>((IEnumerable<LatLng>)LocationCollection, (IEnumerable<LatLng>)locationElevationRequest.LocationCollection);
		}
		return false;
	}

	public override int GetHashCode()
	{
		// Hashes 2 then 5 give (0*31+2)*31+5 = 67; null entries add 0, and unchecked lets large
		// sums wrap.
		return System.Linq.Enumerable.Aggregate<LatLng, int>(LocationCollection, 0, (hash, location) => unchecked(hash * 31 + (location?.GetHashCode() ?? 0)));
	}
}
