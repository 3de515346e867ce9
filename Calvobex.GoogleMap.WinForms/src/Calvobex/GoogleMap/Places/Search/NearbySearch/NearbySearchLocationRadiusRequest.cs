/*
 * Builds a nearby search request centred on a point by adding a location and a radius to the
 * shared search filters; Validate checks the location before the request is used.
 */
using System.Data;
using Calvobex.GoogleMap.GeoData;
using Newtonsoft.Json;

namespace Calvobex.GoogleMap.Places.Search.NearbySearch
{
	public class NearbySearchLocationRadiusRequest : NearbySearchRequest
	{
		private int radius;

		public NearbySearchLocationRadiusRequest()
		{
			Radius = Numbers.Get(64);
			Location = null;
		}

		public LatLng Location { get; set; }

		public int Radius
		{
			get { return (radius); }
			set
			{
				// Out-of-range values are clamped rather than rejected, so the stored radius
				// always lies between 1 and 50000: 0 or -5 is stored as 1, and 60000 is stored as
				// 50000.
				if (value < 1)
				{
					radius = 1;
					return;
				}
				if (value > 50000)
				{
					radius = 50000;
					return;
				}

				radius = value;
			}
		}

		public void Validate()
		{
			// The constructor leaves Location null, so Validate throws until a caller assigns a
			// location.
			if (Location == null) throw new NoNullAllowedException(StringTable.Get("", 61705));
		}
	}
}
