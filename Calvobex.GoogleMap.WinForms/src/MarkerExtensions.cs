using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;

/// <summary>
/// Icon changes: each keeps the icon collection in step and passes the change to the page, in the
/// way <see cref="TextPinExtensions"/> does for text pins.
/// </summary>
internal static class IconMarkerExtensions
{
    private static void Send(IconCollection collection, string script, params object[] parameters)
    {
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync(script, parameters);
    }

    /// <summary>
    /// Adds the icon at the end of the collection.
    /// </summary>
    internal static void AddIcon(IconCollection collection, Icon icon)
    {
        collection.Icons.Add(icon);
        Send(collection, "{0}.icon.add", collection.Layer.Id, icon.Lat, icon.Lng, icon.Text, icon.Description);
    }

    /// <summary>
    /// Sets whether the icon can be inspected.
    /// </summary>
    internal static void SetIconInspectable(IconCollection collection, int index, bool inspectable)
    {
        collection.Icons[index].Inspectable = inspectable;
        Send(collection, "{0}.icon.toggleInspectable", collection.Layer.Id, index, inspectable);
    }

    /// <summary>
    /// Removes the icon at the index.
    /// </summary>
    internal static void RemoveIcon(IconCollection collection, int index)
    {
        collection.Icons.RemoveAt(index);
        Send(collection, "{0}.icon.remove", collection.Layer.Id, index);
    }

    /// <summary>
    /// Shows or hides the icon at the index.
    /// </summary>
    internal static void SetIconVisible(IconCollection collection, int index, bool visible)
    {
        collection.Icons[index].Visible = visible;
        Send(collection, "{0}.icon.setVisible", collection.Layer.Id, index, visible);
    }

    internal static void ClearIcons(IconCollection collection)
    {
        collection.Icons.Clear();
        Send(collection, "{0}.icon.removeAll", collection.Layer.Id);
    }

    /// <summary>
    /// Draws the icon at the index again with its current text, description and display mode.
    /// </summary>
    internal static void RefreshIconDisplay(IconCollection collection, int index)
    {
        Icon icon = collection.Icons[index];
        Send(collection, "{0}.icon.update", collection.Layer.Id, index, icon.Text, icon.Description, (int)icon.DisplayMode);
    }

    internal static void SetIconDoubleClickable(IconCollection collection, int index, bool doubleClickable)
    {
        collection.Icons[index].DoubleClickable = doubleClickable;
        Send(collection, "{0}.icon.toggleDoubleClickable", collection.Layer.Id, index, doubleClickable);
    }

    internal static void SetIconZIndex(IconCollection collection, int index, int zIndex)
    {
        collection.Icons[index].ZIndex = zIndex;
        Send(collection, "{0}.icon.setZIndex", collection.Layer.Id, index, zIndex);
    }

    internal static void SetIconDraggable(IconCollection collection, int index, bool draggable)
    {
        collection.Icons[index].Draggable = draggable;
        Send(collection, "{0}.icon.toggleDraggable", collection.Layer.Id, index, draggable);
    }

    internal static void SetIconShowDescription(IconCollection collection, int index, bool showDescription)
    {
        collection.Icons[index].ShowDescription = showDescription;
        Send(collection, "{0}.icon.showDescription", collection.Layer.Id, index, showDescription);
    }
}

/// <summary>
/// The text pin changes <see cref="TextPinExtensions"/> leaves out, written as its others.
/// </summary>
internal static partial class TextPinExtensions
{
    internal static void AddTextPin(this TextPinCollection collection, TextPin pin)
    {
        collection.Pins.Add(pin);
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.textpin.add", new object[] { collection.Layer.Id, pin.Lat, pin.Lng, pin.Text, pin.Description });
    }

    internal static void UpdateTextPin(this TextPinCollection collection, int id)
    {
        TextPin pin = collection.Pins[id];
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.textpin.update", new object[] { collection.Layer.Id, id, pin.Text, pin.Description, (int)pin.DisplayMode });
    }

    internal static void SetTextPinLocation(this TextPinCollection collection, int id, double lat, double lng)
    {
        collection.Pins[id].Lat = lat;
        collection.Pins[id].Lng = lng;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.textpin.setLocation", new object[] { collection.Layer.Id, id, lat, lng });
    }

    internal static void SetTextPinDraggable(this TextPinCollection collection, int id, bool draggable)
    {
        collection.Pins[id].Draggable = draggable;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.textpin.toggleDraggable", new object[] { collection.Layer.Id, id, draggable });
    }
}
