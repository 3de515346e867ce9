/*
 * Extension methods that keep a clusterable pin collection and its map layer in step. Each method
 * looks up a script with StringLookup2, sends it through the layer's host with ReadStringAsync,
 * and passes the layer Id first so the script knows which layer to act on. Each method also writes
 * the same change into the local Pins list. AddFoamPin draws the pin image and one cluster image
 * per size option before sending, while the setters pass an index or a value. Most methods send
 * first and update locally after; SetVisible and ClearMarkers change the local list first.
 */
using System;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;

internal static partial class FoamPinCollectionExtensions
{
	internal static void AddFoamPin(this ClusterableFoamPinCollection collection, FoamPin pin)
	{
		// Settings made for the pin's own display mode take priority. The layer's settings for
		// that mode are only a fallback, and the "as" cast turns them into null if they are not
		// FoamPinDisplaySettings.
		FoamPinDisplaySettings settings = pin.GetDisplaySettings(pin.DisplayMode);
		if (settings == null)
		{
			settings = collection.MarkerLayer.GetDisplaySettings(pin.DisplayMode) as FoamPinDisplaySettings;
		}
		// The direct cast lets null through unchanged but throws if the settings are not
		// DrawableMarkerDisplaySettings.
		string markerImage = MarkerImageCache.RenderDrawableMarker((DrawableMarkerDisplaySettings)settings, pin.Text);

		Array sizeOptions = Enum.GetValues(typeof(ClusterSizeOption));
		// Slots are filled by each option's integer value, so the enum values must run from 0 to
		// Length-1 with no gaps. For example, three options valued 0, 1 and 2 fill slots 0 to 2,
		// but a value of 5 would throw.
		string[] clusterImages = new string[sizeOptions.Length];
		foreach (object value in sizeOptions)
		{
			ClusterSizeOption sizeOption = (ClusterSizeOption)value;
			ClusterStyleInfo style = new ClusterStyleInfo();
			// The colour of each cluster image comes from the layer's cluster settings, one lookup
			// per size option.
			style.Color = collection.MarkerLayer.ClusterDisplaySettings.GetClusterColor(sizeOption);
			style.SizeOption = sizeOption;
			clusterImages[(int)sizeOption] = MarkerImageCache.RenderCircleMarker(style);
		}

		ConnectivityMonitorBase host = collection.MarkerLayer.Host;
		string script = StringLookup2.Get("", 60224);
		object[] args = new object[]
		{
			collection.MarkerLayer.Id,
			pin.Lat,
			pin.Lng,
			markerImage,
			pin.Description,
			JsonHelper.Serialize<string[]>(clusterImages).Replace(StringLookup2.Get("", 62352), StringLookup2.Get("", 59012)),
			JsonHelper.Serialize<int[]>(ColorPalette.Colors),
			true,
			collection.MarkerLayer.ClusterInspectable,
			collection.MarkerLayer.ClusterClickable,
			collection.MarkerLayer.ShowDescription,
			collection.MarkerLayer.Inspectable,
			collection.MarkerLayer.Clickable,
			collection.MarkerLayer.DoubleClickable,
			collection.MarkerLayer.Visible,
			collection.MarkerLayer.ZIndex,
			collection.MarkerLayer.Draggable,
			collection.MarkerLayer.MaxClusteringZoom
		};
		// Nothing from this call is checked before the pin is added locally.
		host.ReadStringAsync(script, args);

		// The pin is appended, so its position in Pins is Count-1. The index-based setters below
		// address it by that position.
		collection.Pins.Add(pin);
	}

	internal static void SetInspectable(this ClusterableFoamPinCollection collection, int index, bool value)
	{
		ConnectivityMonitorBase host = collection.MarkerLayer.Host;
		string script = StringLookup2.Get("", 61856);
		// The index is passed to the script as is and must also be a valid position in Pins for
		// the local update.
		host.ReadStringAsync(script, new object[] { collection.MarkerLayer.Id, index, value });
		collection.Pins[index].Inspectable = value;
	}

	internal static void SetClickable(this ClusterableFoamPinCollection collection, int index, bool value)
	{
		ConnectivityMonitorBase host = collection.MarkerLayer.Host;
		string script = StringLookup2.Get("", 60848);
		host.ReadStringAsync(script, new object[] { collection.MarkerLayer.Id, index, value });
		collection.Pins[index].Clickable = value;
	}

	internal static void SetDoubleClickable(this ClusterableFoamPinCollection collection, int index, bool value)
	{
		ConnectivityMonitorBase host = collection.MarkerLayer.Host;
		string script = StringLookup2.Get("", 61572);
		host.ReadStringAsync(script, new object[] { collection.MarkerLayer.Id, index, value });
		collection.Pins[index].DoubleClickable = value;
	}

	internal static void SetAllVisible(this ClusterableFoamPinCollection collection, bool value)
	{
		ConnectivityMonitorBase host = collection.MarkerLayer.Host;
		string script = StringLookup2.Get("", 60628);
		host.ReadStringAsync(script, new object[] { collection.MarkerLayer.Id, value });
		// The map change covers the whole layer, so every local pin gets the same flag.
		for (int i = 0; i < collection.Pins.Count; i++)
		{
			collection.Pins[i].Visible = value;
		}
	}

	internal static void SetVisible(this ClusterableFoamPinCollection collection, int index, bool value)
	{
		// The local flag is set before the script is sent, which is the reverse of the other
		// setters.
		collection.Pins[index].Visible = value;
		ConnectivityMonitorBase host = collection.MarkerLayer.Host;
		string script = StringLookup2.Get("", 60010);
		host.ReadStringAsync(script, new object[] { collection.MarkerLayer.Id, index, value });
	}

	internal static void SetZIndex(this ClusterableFoamPinCollection collection, int zIndex)
	{
		ConnectivityMonitorBase host = collection.MarkerLayer.Host;
		string script = StringLookup2.Get("", 60649);
		// The z-index applies to the whole layer, so there is no index argument and every pin is
		// updated.
		host.ReadStringAsync(script, new object[] { collection.MarkerLayer.Id, zIndex });
		for (int i = 0; i < collection.Pins.Count; i++)
		{
			collection.Pins[i].ZIndex = zIndex;
		}
	}

	internal static void SetDraggable(this ClusterableFoamPinCollection collection, int index, bool value)
	{
		ConnectivityMonitorBase host = collection.MarkerLayer.Host;
		string script = StringLookup2.Get("", 61707);
		host.ReadStringAsync(script, new object[] { collection.MarkerLayer.Id, index, value });
		collection.Pins[index].Draggable = value;
	}

	internal static void SetShowDescription(this ClusterableFoamPinCollection collection, int index, bool value)
	{
		ConnectivityMonitorBase host = collection.MarkerLayer.Host;
		string script = StringLookup2.Get("", 62442);
		host.ReadStringAsync(script, new object[] { collection.MarkerLayer.Id, index, value });
		collection.Pins[index].ShowDescription = value;
	}

	internal static void SetPosition(this ClusterableFoamPinCollection collection, int index, double lat, double lng)
	{
		ConnectivityMonitorBase host = collection.MarkerLayer.Host;
		string script = StringLookup2.Get("", 61648);
		host.ReadStringAsync(script, new object[] { collection.MarkerLayer.Id, index, lat, lng });
		// Both coordinates are stored locally only after the script has received them together.
		collection.Pins[index].Lat = lat;
		collection.Pins[index].Lng = lng;
	}

	internal static void ClearMarkers(this ClusterableFoamPinCollection collection)
	{
		// The local list is emptied before the host is told to remove the layer's markers.
		collection.Pins.Clear();
		ConnectivityMonitorBase host = collection.MarkerLayer.Host;
		string script = StringLookup2.Get("", 61544);
		host.ReadStringAsync(script, new object[] { collection.MarkerLayer.Id });
	}
}
