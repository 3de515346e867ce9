/*
 * Holds one elevation sample: a location with optional elevation and resolution values, all null
 * until assigned.
 */
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Elevation;

public class ElevationResult
{
	public LatLng Location { get; set; }

	public double? Elevation { get; set; }

	public double? Resolution { get; set; }

	public ElevationResult()
	{
		Location = null;
		Elevation = null;
		Resolution = null;
	}
}
