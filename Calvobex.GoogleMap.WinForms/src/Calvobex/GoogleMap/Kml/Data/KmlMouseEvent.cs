/*
 * Carries a KML mouse event's feature data, map position and pixel offset, plus a static code
 * lookup.
 */
using Calvobex.GoogleMap.GeoData;
using GoogleMap.GoogleData;

namespace Calvobex.GoogleMap.Kml.Data
{
	public class KmlMouseEvent
	{
		public KmlFeatureData FeatureData { get; set; }

		public LatLng LatLng { get; set; }

		public GSize PixelOffset { get; set; }

		internal static int ResolveMode(int code)
		{
			// Listed codes map to fixed negatives, e.g. 163 gives -34; any other code, such as
			// 162, gives -1.
			switch (code)
			{
			case 160:
				return -42;
			case 161:
				return -48;
			case 163:
				return -34;
			case 164:
				return -44;
			case 171:
				return -38;
			default:
				return -1;
			}
		}
	}
}
