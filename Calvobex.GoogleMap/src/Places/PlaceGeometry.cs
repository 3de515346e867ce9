/*
 * Pairs a point location with a viewport box, built either from two values or by splitting a
 * serialized string. Both properties read and write through rusmy.qsmdf.
 */
using Calvobex.GoogleMap.GeoData;
using System.Diagnostics.CodeAnalysis;

namespace Calvobex.GoogleMap.Places
{
	public class PlaceGeometry
	{
		private LatLng xmnnz;
		private LatLngBounds xmnoa;

		public LatLng Location
		{
			get
			{
				return (LatLng) rusmy.qsmdf(2072301, null, this, null);
			}
			set
			{
				object[] args = new object[1] { value };
				rusmy.qsmdf(2072266, null, this, args);
			}
		}

		public LatLngBounds Viewport
		{
			get
			{
				return (LatLngBounds) rusmy.qsmdf(2072107, null, this, null);
			}
			set
			{
				object[] args = new object[1] { value };
				rusmy.qsmdf(2072119, null, this, args);
			}
		}

		public PlaceGeometry(LatLng location, LatLngBounds viewport)
		{
			this.Location = location;
			this.Viewport = viewport;
		}

		internal PlaceGeometry(string serialized, uint level)
		{
			// The separator comes from the nesting level alone. Each part equal to rusit.penxj
			// stands for an absent value and yields null instead of a parsed object.
			string separator = rusit.neciw(level);
			string[] parts = rusit.necix(serialized, separator);
			this.Location = parts[rusmr.qsmdf(0)] == rusit.penxj
					? null
					: new LatLng(parts[rusmr.qsmdf(0)]);
			this.Viewport = parts[rusmr.qsmdf(2)] == rusit.penxj
					? null
					: new LatLngBounds(parts[rusmr.qsmdf(2)]);
		}
	}
}
