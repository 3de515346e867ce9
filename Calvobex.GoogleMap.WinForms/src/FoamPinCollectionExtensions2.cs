/*
 * Keeps a foam-pin collection and its layer on the map page in step. Each method changes the local
 * Pins list and then calls a "FoamPinCollection_" page function through the layer's Host with the
 * layer Id, so a local index and a page index refer to the same pin. The cast to FeatureLayer
 * throws if the layer is of another type.
 */
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;

internal static partial class FoamPinCollectionExtensions2
{
	internal static void AddFoamPin(this FoamPinCollection collection, FoamPin item)
	{
		// The pin's own settings take precedence over the layer's. The direct cast below throws if
		// the chosen settings are not DrawableMarkerDisplaySettings.
		var displaySettings = item.GetDisplaySettings(item.DisplayMode);
		if (displaySettings == null)
		{
			displaySettings = collection.Layer.GetDisplaySettings(item.DisplayMode) as FoamPinDisplaySettings;
		}

		// The key returned for these settings and the pin's text is sent to the page as the icon.
		var iconKey = MarkerImageCache.RenderDrawableMarker((DrawableMarkerDisplaySettings)displaySettings, item.Text);

		((FeatureLayer)collection.Layer).Host.ReadStringAsync("FoamPinCollection_Add", new object[]
		{
			collection.Layer.Id,
			item.Lat,
			item.Lng,
			iconKey,
			item.Description,
			collection.Layer.ShowDescription,
			collection.Layer.Inspectable,
			collection.Layer.Clickable,
			collection.Layer.DoubleClickable,
			collection.Layer.Visible,
			collection.Layer.ZIndex,
			collection.Layer.Draggable
		});

		collection.Pins.Add(item);
	}

	internal static void RemovePin(this FoamPinCollection collection, int index)
	{
		// Removing locally first and then sending the same index keeps both sides aligned:
		// removing index 1 from [a, b, c] leaves [a, c], with c now at index 1.
		collection.Pins.RemoveAt(index);

		((FeatureLayer)collection.Layer).Host.ReadStringAsync("FoamPinCollection_Remove", new object[]
		{
			collection.Layer.Id,
			index
		});
	}

	internal static void ClearPins(this FoamPinCollection collection)
	{
		collection.Pins.Clear();

		((FeatureLayer)collection.Layer).Host.ReadStringAsync("FoamPinCollection_Clear", new object[]
		{
			collection.Layer.Id
		});
	}

	internal static void SetPosition(this FoamPinCollection collection, int index, double lat, double lng)
	{
		// The local write comes first, so an index that Pins rejects stops the method before the
		// page is called; the same holds for the setters below.
		collection.Pins[index].Lat = lat;
		collection.Pins[index].Lng = lng;

		((FeatureLayer)collection.Layer).Host.ReadStringAsync("FoamPinCollection_SetLocation", new object[]
		{
			collection.Layer.Id,
			index,
			lat,
			lng
		});
	}

	internal static void SetShowDescription(this FoamPinCollection collection, int index, bool showDescription)
	{
		collection.Pins[index].ShowDescription = showDescription;

		((FeatureLayer)collection.Layer).Host.ReadStringAsync("FoamPinCollection_SetShowDescription", new object[]
		{
			collection.Layer.Id,
			index,
			showDescription
		});
	}

	internal static void SetClickable(this FoamPinCollection collection, int index, bool value)
	{
		collection.Pins[index].Clickable = value;

		((FeatureLayer)collection.Layer).Host.ReadStringAsync("FoamPinCollection_SetClickable", new object[]
		{
			collection.Layer.Id,
			index,
			value
		});
	}

	internal static void SetDoubleClickable(this FoamPinCollection collection, int index, bool value)
	{
		collection.Pins[index].DoubleClickable = value;

		((FeatureLayer)collection.Layer).Host.ReadStringAsync("FoamPinCollection_SetDoubleClickable", new object[]
		{
			collection.Layer.Id,
			index,
			value
		});
	}
}
