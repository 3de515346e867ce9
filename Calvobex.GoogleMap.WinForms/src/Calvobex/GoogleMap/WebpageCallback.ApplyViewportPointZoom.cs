/*
 * Unpacks untyped callback payloads by reading named members through dynamic binding, casting each
 * to double or int, and passing them to the matching Raise method on the shared map field.
 */
using Calvobex.GoogleMap;

namespace Calvobex.GoogleMap
{
public partial class WebpageCallback
	{
		#region Private Methods

		//Static Lat Lng
		private void ApplyViewport(object data)
		{
			var target = map;
			var ls = (dynamic)data;
			// A payload missing a member, or holding a value the cast cannot convert, throws at
			// run time before any event is raised.
			double north = (double)ls.north;
			double south = (double)ls.south;
			int zoom = (int)ls.zoom;
			double longitude = (double)ls.longitude;
			double latitude = (double)ls.latitude;
			target.RaiseMapIdle(north,south,zoom,longitude,latitude, (double)ls.lat, (double)ls.lng);
		}
		//Dynamic Lat Lng
		private void ApplyPoint(object data)
		{
			var target = map;
			var ls = (dynamic)data;
			double longitude = (double)ls.longitude;
			// Longitude goes before latitude in this call.
			target.RaiseCenterChanged(longitude, (double)ls.latitude);
		}
		//Dynamc Zoom
		private void ApplyZoom(object data)
		{
			var target = map;
			var ls = (dynamic)data;
			target.RaiseZoomChanged((int)ls.zoom);
		}
		private void ApplyRectangle(object data)
		{
			var target = map;
			var ls = (dynamic)data;
			double north = (double)ls.north;
			double south = (double)ls.south;
			double heading = (double)ls.heading;
			target.RaiseBoundsChanged(north,south,heading,(double)ls.pitch);
		}

		#endregion
	}
}
