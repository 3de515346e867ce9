/*
 * Turns callbacks from the map page into .NET events and service notifications on the Map control.
 * Each Raise method builds its event arguments from raw numbers only when a subscriber is
 * attached, so unobserved events allocate nothing. The Handle methods pass a request id or
 * position and a JSON payload unchanged to the matching service or KML layer collection, which
 * does the parsing. PanToBounds goes the other way, passing a bounds request to the bounds
 * controller after the core has been initialized.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Styles;
using Microsoft.Web.WebView2.Core;

namespace Calvobex.GoogleMap
{
	public partial class Map : UserControl, IMapControl
	{
		public void PanToBounds(LatLngBounds bounds)
		{
			// Runs before the notify, so the bounds controller is never handed a request before
			// the map core has been through initialization.
			mapCore.EnsureInitialized();
			boundsController.Notify(bounds);
		}

		public bool RefreshProxySettings()
		{
			// The bool from WriteProxyAddress is returned unchanged, so the caller sees that
			// method's own success result.
			return ProxySettings.WriteProxyAddress();
		}

		internal void RaiseMapInitialized(double latitude, double longitude, int zoom, double northEastLat, double northEastLng, double southWestLat, double southWestLng)
		{
			LatLng center = new LatLng(latitude, longitude);
			// Stays default when nobody subscribes, because the bounds object is built only for
			// the handler.
			LatLngBounds bounds = default(LatLngBounds);
			if (mapInitializedHandler != null)
			{
				bounds = new LatLngBounds(northEastLat, northEastLng, southWestLat, southWestLng);
				mapInitializedHandler(this, new MapInitializedEventArgs(center, zoom, bounds));
			}
			// Set after the handler runs, so the flag becomes true even with no subscriber, but a
			// handler that reads IsMapInitialized during the event still sees false.
			IsMapInitialized = true;
		}

		internal void RaiseMapIdle(double latitude, double longitude, int zoom, double northEastLat, double northEastLng, double southWestLat, double southWestLng)
		{
			LatLngBounds bounds = default(LatLngBounds);
			if (mapIdleHandler != null)
			{
				LatLng center = new LatLng(latitude, longitude);
				bounds = new LatLngBounds(northEastLat, northEastLng, southWestLat, southWestLng);
				mapIdleHandler(this, new MapIdleEventArgs(center, zoom, bounds));
			}
		}

		internal void RaiseCenterChanged(double latitude, double longitude)
		{
			if (mapCenterChangedHandler != null)
			{
				LatLng center = new LatLng(latitude, longitude);
				mapCenterChangedHandler(this, new MapCenterChangedEventArgs(center));
			}
		}

		internal void RaiseZoomChanged(int level)
		{
			if (mapZoomChangedHandler != null)
			{
				mapZoomChangedHandler(this, new MapZoomChangedEventArgs(level));
			}
		}

		internal void RaiseBoundsChanged(double northEastLat, double northEastLng, double southWestLat, double southWestLng)
		{
			if (mapBoundsChangedHandler != null)
			{
				LatLngBounds bound = new LatLngBounds(northEastLat, northEastLng, southWestLat, southWestLng);
				mapBoundsChangedHandler(this, new MapBoundsChangedEventArgs(bound));
			}
		}

		internal void RaiseMouseDown(double x, double y, double latitude, double longitude)
		{
			if (mapMouseDownHandler != null)
			{
				// Pixel coordinates arrive as doubles and the int cast truncates toward zero, e.g.
				// x = 12.9 becomes 12 and -0.7 becomes 0.
				mapMouseDownHandler(this, new MapMouseEventArgs(new Point((int)x, (int)y), new LatLng(latitude, longitude)));
			}
		}

		internal void RaiseMouseUp(double x, double y, double latitude, double longitude)
		{
			if (mapMouseDoubleClickHandler != null)
			{
				mapMouseDoubleClickHandler(this, new MapMouseEventArgs(new Point((int)x, (int)y), new LatLng(latitude, longitude)));
			}
		}

		internal void RaiseMouseMove(double x, double y, double latitude, double longitude)
		{
			if (mapMouseMoveHandler != null)
			{
				mapMouseMoveHandler(this, new MapMouseEventArgs(new Point((int)x, (int)y), new LatLng(latitude, longitude)));
			}
		}

		internal void RaiseMouseClick(double x, double y, double latitude, double longitude, int button)
		{
			if (mapMouseClickHandler != null)
			{
				// The integer button code is cast straight to MouseButtonOption with no range
				// check, so the page's codes must match the enum's numeric values.
				mapMouseClickHandler(this, new MapMouseClickEventArgs(new Point((int)x, (int)y), new LatLng(latitude, longitude), (MouseButtonOption)button));
			}
		}

		internal void RaiseMouseOver(double x, double y, double latitude, double longitude)
		{
			if (mapMouseDoubleClickHandler2 != null)
			{
				mapMouseDoubleClickHandler2(this, new MapMouseEventArgs(new Point((int)x, (int)y), new LatLng(latitude, longitude)));
			}
		}

		internal void HandleGeocodeResponse(int requestId, string json)
		{
			// The request id and JSON pass through untouched; any parsing happens inside the
			// service.
			GeocodingService.RaiseGeocodingCompleted(requestId, json);
		}

		internal void HandleGeocodeError(int requestId, string json)
		{
			GeocodingService.RaiseReverseGeocodingCompleted(requestId, json);
		}

		internal void HandleDirectionsResponse(int requestId, string json)
		{
			DirectionsService.RaiseCompleted(requestId, json);
		}

		internal void HandlePlacesResponse(string json, int position)
		{
			// The argument order differs from the other handlers: JSON comes first, followed by a
			// position instead of a request id.
			AutoCompleteService.RaiseAutoCompleteEnd(json, position);
		}

		internal void HandleElevationResponse(int requestId, string json)
		{
			ElevationService.RaiseCompleted(requestId, json);
		}

		internal void HandlePlacesError(int requestId, string json, bool polling)
		{
			PlacesService.RaiseSearchCompleted(requestId, json, polling);
		}

		internal void HandlePlacesStatus(int requestId, string json)
		{
			PlacesService.RaiseDetailsCompleted(requestId, json);
		}

		internal void HandleKmlLoaded(string json, string divId)
		{
			// The divId is forwarded with the JSON so the collection receives both values.
			KmlLayerCollection.HandleLayerLoaded(json, divId);
		}

		internal void HandleKmlLoadError(string json)
		{
			KmlLayerCollection.HandleLayerLoadError(json);
		}

		internal void ProcessPendingActions()
		{
			if (ControlHandles.hll(this))
			{
				// BeginInvoke queues mapEventHandler to run asynchronously on the thread that owns
				// this control's handle, so the caller returns without waiting for it to finish.
				BeginInvoke(mapEventHandler);
			}
		}
	}
}
