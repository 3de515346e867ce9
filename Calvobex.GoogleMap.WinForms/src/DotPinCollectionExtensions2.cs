using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;

internal static class DotPinCollectionExtensions2
{
    /// <summary>
    /// Adds a dot pin to the list inside the dot pin collection. This pin is automatically added to the map as well.
    /// </summary>
    /// <param name="collection">The dot pin collection to add the pin to.</param>
    /// <param name="pin">The dot pin to add to the map</param>
    internal static void AddPin(this DotPinCollection collection, DotPin pin)
    {
        DotPinDisplaySettings displaySettings = pin.GetDisplaySettings(pin.DisplayMode);
        if (displaySettings == null)
        {
            displaySettings = collection.Layer.GetDisplaySettings(pin.DisplayMode) as DotPinDisplaySettings;
        }

        string markerSettings = PinUrlBuilder.BuildDotPinParams(pin, displaySettings);

        ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 61554), new object[] { collection.Layer.Id, pin.Lat, pin.Lng, markerSettings, pin.Description, collection.Layer.ShowDescription,
                                              collection.Layer.Inspectable, collection.Layer.Clickable, collection.Layer.DoubleClickable, collection.Layer.Visible, collection.Layer.ZIndex, collection.Layer.Draggable });

        collection.Pins.Add(pin);
    }
    /// <summary>
    /// Changes whether a marker can be double clicked on the map.
    /// This function modifies a marker inside a dot pin collection.
    /// </summary>
    /// <param name="collection">The dot pin collection holding the marker.</param>
    /// <param name="index">The index of the dot pin to change whether the marker is double clickable.</param>
    /// <param name="doubleClickable">Boolean indicating if the marker can be double clicked.</param>
    internal static void SetPinDoubleClickable(this DotPinCollection collection, int index, bool doubleClickable)
    {
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 59285), new object[] { collection.Layer.Id, index, doubleClickable });

        collection.Pins[index].DoubleClickable = doubleClickable;
    }
    /// <summary>
    /// Changes whether a marker can be clicked on the map. This provides interactivity for when a marker is clicked and an info window is shown.
    /// This function modifies a marker inside a dot pin collection.
    /// </summary>
    /// <param name="collection">The dot pin collection holding the marker.</param>
    /// <param name="index">The index of the dot pin to change whether the marker is clickable.</param>
    /// <param name="clickable">Boolean indicating if the marker is clickable. When true a marker can be clicked on the map, such as to show an info window.</param>
    internal static void SetPinClickable(this DotPinCollection collection, int index, bool clickable)
    {
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 63300), new object[] { collection.Layer.Id, index, clickable });

        collection.Pins[index].Clickable = clickable;
    }
    /// <summary>
    /// Sets whether a marker is visible on the map.
    /// This method modifies a marker inside a dot pin collection.
    /// </summary>
    /// <param name="collection">The dot pin collection holding the marker.</param>
    /// <param name="index">The index of the dot pin to show or hide.</param>
    /// <param name="visible">Boolean indicating if the marker is visible on the map.</param>
    internal static void SetPinVisible(this DotPinCollection collection, int index, bool visible)
    {
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 63337), new object[] { collection.Layer.Id, index, visible });

        collection.Pins[index].Visible = visible;
    }
    /// <summary>
    /// Update the Z Index of a given marker inside a dot pin collection.
    /// </summary>
    /// <param name="collection">The dot pin collection holding the marker.</param>
    /// <param name="index">The index value of the dot pin to modify.</param>
    /// <param name="zIndex">The Z index value to set for the marker.</param>
    internal static void SetPinZIndex(this DotPinCollection collection, int index, int zIndex)
    {
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 57533), new object[] { collection.Layer.Id, index, zIndex });

        collection.Pins[index].ZIndex = zIndex;
    }
    /// <summary>
    /// Updates a marker's location on the map. This method updates a marker inside a dot pin collection.
    /// </summary>
    /// <param name="collection">The dot pin collection holding the marker.</param>
    /// <param name="index">The index of the dot pin to update.</param>
    /// <param name="lat">This specifies the updated latitude of the marker on the map.</param>
    /// <param name="lng">This specifies the updated longitude of the marker on the map.</param>
    internal static void SetPinPosition(this DotPinCollection collection, int index, double lat, double lng)
    {
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 58492), new object[] { collection.Layer.Id, index, lat, lng });

        collection.Pins[index].Lat = lat;
        collection.Pins[index].Lng = lng;
    }
    /// <summary>
    /// Removes a marker from the map as well as the dot pin collection. For a dot pin collection, the method removes a single dot pin's marker.
    /// </summary>
    /// <param name="collection">The dot pin collection holding the marker.</param>
    /// <param name="index">This specifies the index of the dot pin to remove from the map and the list inside the dot pin collection.</param>
    internal static void RemovePinAt(this DotPinCollection collection, int index)
    {
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 60443), new object[] { collection.Layer.Id, index });

        collection.Pins.RemoveAt(index);
    }
    /// <summary>
    /// Clears all markers on the map that are part of the dot pin collection. It does not remove the parent container, but all markers within it.
    /// </summary>
    /// <param name="collection">The dot pin collection to clear.</param>
    internal static void ClearPins(this DotPinCollection collection)
    {
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 59415), new object[] { collection.Layer.Id });

        collection.Pins.Clear();
    }
}
