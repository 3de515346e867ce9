/*
 * Keeps clustered ball-pin markers on a map host in step with a local pin list. Each method builds
 * a script from the string lookup, passes the layer id plus its own values to the host's
 * ReadStringAsync, and then applies the same change to collection.Pins. Both sides address a pin
 * by its position in the list, so the local list's order has to match the order in which pins were
 * added and removed on the map side.
 */
using System;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;

internal static partial class ClusterableBallPinExtensions
{
	internal static void AddBallPin(this ClusterableBallPinCollection collection, BallPin pin)
	{
		// A pin's own settings for its display mode come first; the layer's settings are the
		// fallback. The `as` cast yields null when the layer returns settings of another type.
		BallPinDisplaySettings settings = pin.GetDisplaySettings(pin.DisplayMode);
		if (settings == null)
		{
			settings = collection.Layer.GetDisplaySettings(pin.DisplayMode) as BallPinDisplaySettings;
		}
		string markerImage = MarkerImageCache.RenderDrawableMarker(settings, pin.Text);

		// Builds one circle image per cluster size. Each image is stored at the enum's integer
		// value, so the values must run 0 to n-1 with no gaps. For example, three sizes valued 0,
		// 1 and 2 fill slots 0 to 2, while a value of 5 would be out of range.
		Array sizes = Enum.GetValues(typeof(ClusterSizeOption));
		string[] clusterImages = new string[sizes.Length];
		foreach (object value in sizes)
		{
			ClusterSizeOption size = (ClusterSizeOption)value;
			ClusterStyleInfo style = new ClusterStyleInfo();
			style.Color = collection.Layer.ClusterDisplaySettings.GetClusterColor(size);
			style.Size = size;
			clusterImages[(int)size] = MarkerImageCache.RenderCircleMarker(style);
		}

		ConnectivityMonitorBase host = collection.Layer.Host;
		string script = StringLookup2.hyx("", 58484);
		// The values are passed by position, so each slot's index decides which value the script
		// receives. Adding, dropping or reordering slots shifts every value after the change.
		object[] args = new object[18];
		args[0] = collection.Layer.Id;
		args[1] = pin.Lat;
		args[2] = pin.Lng;
		args[3] = markerImage;
		args[4] = pin.Description;
		// The image array is serialized to JSON, and then one looked-up substring is replaced by
		// another before the result is passed on.
		args[5] = JsonHelper.Serialize<string[]>(clusterImages).Replace(StringLookup2.hyx("", 62892), StringLookup2.hyx("", 60826));
		args[6] = JsonHelper.Serialize<int[]>(ColorPalette.ClusterSizes);
		args[7] = true;
		args[8] = collection.Layer.ClusterInspectable;
		args[9] = collection.Layer.ClusterClickable;
		args[10] = collection.Layer.ShowDescription;
		args[11] = collection.Layer.Inspectable;
		args[12] = collection.Layer.Clickable;
		args[13] = collection.Layer.DoubleClickable;
		args[14] = collection.Layer.Visible;
		args[15] = collection.Layer.ZIndex;
		args[16] = collection.Layer.Draggable;
		args[17] = collection.Layer.MaxClusteringZoom;
		host.ReadStringAsync(script, args);

		// The pin is added locally only after the script call. Its list index then matches the
		// position that the other methods send for it.
		collection.Pins.Add(pin);
	}

	internal static void SetMarkerInspectable(this ClusterableBallPinCollection collection, int index, bool inspectable)
	{
		ConnectivityMonitorBase host = collection.Layer.Host;
		string script = StringLookup2.hyx("", 58917);
		object[] args = new object[] { collection.Layer.Id, index, inspectable };
		host.ReadStringAsync(script, args);

		// The index is used for both the script and the list. An index outside the list throws
		// here, after the script has already been sent.
		collection.Pins[index].Inspectable = inspectable;
	}

	internal static void SetMarkerDoubleClickable(this ClusterableBallPinCollection collection, int index, bool doubleClickable)
	{
		ConnectivityMonitorBase host = collection.Layer.Host;
		string script = StringLookup2.hyx("", 58255);
		object[] args = new object[] { collection.Layer.Id, index, doubleClickable };
		host.ReadStringAsync(script, args);

		collection.Pins[index].DoubleClickable = doubleClickable;
	}

	internal static void SetMarkersVisible(this ClusterableBallPinCollection collection, bool visible)
	{
		ConnectivityMonitorBase host = collection.Layer.Host;
		string script = StringLookup2.hyx("", 61775);
		object[] args = new object[] { collection.Layer.Id, visible };
		host.ReadStringAsync(script, args);

		// The single layer-wide script call covers every pin. This loop copies the new value into
		// each local pin.
		for (int i = 0; i < collection.Pins.Count; i++)
		{
			collection.Pins[i].Visible = visible;
		}
	}

	internal static void SetMarkersZIndex(this ClusterableBallPinCollection collection, int zIndex)
	{
		ConnectivityMonitorBase host = collection.Layer.Host;
		string script = StringLookup2.hyx("", 58747);
		object[] args = new object[] { collection.Layer.Id, zIndex };
		host.ReadStringAsync(script, args);

		for (int i = 0; i < collection.Pins.Count; i++)
		{
			collection.Pins[i].ZIndex = zIndex;
		}
	}

	internal static void SetMarkerZIndex(this ClusterableBallPinCollection collection, int index, int zIndex)
	{
		ConnectivityMonitorBase host = collection.Layer.Host;
		string script = StringLookup2.hyx("", 59018);
		object[] args = new object[] { collection.Layer.Id, index, zIndex };
		host.ReadStringAsync(script, args);

		collection.Pins[index].ZIndex = zIndex;
	}

	internal static void SetMarkerDraggable(this ClusterableBallPinCollection collection, int index, bool draggable)
	{
		ConnectivityMonitorBase host = collection.Layer.Host;
		string script = StringLookup2.hyx("", 61023);
		object[] args = new object[] { collection.Layer.Id, index, draggable };
		host.ReadStringAsync(script, args);

		collection.Pins[index].Draggable = draggable;
	}

	internal static void SetMarkerPosition(this ClusterableBallPinCollection collection, int index, double lat, double lng)
	{
		ConnectivityMonitorBase host = collection.Layer.Host;
		string script = StringLookup2.hyx("", 60325);
		object[] args = new object[] { collection.Layer.Id, index, lat, lng };
		host.ReadStringAsync(script, args);

		collection.Pins[index].Lat = lat;
		collection.Pins[index].Lng = lng;
	}

	internal static void RemoveMarkerAt(this ClusterableBallPinCollection collection, int index)
	{
		ConnectivityMonitorBase host = collection.Layer.Host;
		string script = StringLookup2.hyx("", 58018);
		object[] args = new object[] { collection.Layer.Id, index };
		host.ReadStringAsync(script, args);

		// RemoveAt moves every later pin down by one. Indices held from before this call then
		// point at a different pin.
		collection.Pins.RemoveAt(index);
	}

	internal static void ClearMarkers(this ClusterableBallPinCollection collection)
	{
		ConnectivityMonitorBase host = collection.Layer.Host;
		string script = StringLookup2.hyx("", 61161);
		object[] args = new object[] { collection.Layer.Id };
		host.ReadStringAsync(script, args);

		// Clearing happens after the script call, so the local list empties only once the request
		// has been issued.
		collection.Pins.Clear();
	}
}
