#region Using Directives

using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;


#endregion Using Directives

internal static partial class IconPinExtensions
{
    #region Functions

    /// <summary>
    /// Sends the Icon Pin at the specified index to the map again, using its current display settings
    /// </summary>
    /// <param name="collection">the icon pin collection</param>
    /// <param name="id">the index of the item to refresh</param>
    internal static void RefreshIconPin(this IconPinCollection collection, int id)
    {
        IconPin p = collection.Pins[id];

        IconPinDisplaySettings dis = p.GetDisplaySettings(p.DisplayMode) as IconPinDisplaySettings;
        if (dis == null)
        {
            //fall back to the layer's display setting for this mode
            dis = collection.Layer.GetDisplaySettings(p.DisplayMode) as IconPinDisplaySettings;
        }

        string jsonPos = PinUrlBuilder.BuildIconPinParams(p, dis);

        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.iconpin.movetotop", new object[] { collection.Layer.Id, id, jsonPos, p.Description });
    }

    /// <summary>
    /// Sets the z depth of markers
    /// </summary>
    /// <param name="collection">the icon pin collection</param>
    /// <param name="id">the pin id</param>
    /// <param name="zindex">the zIndex to set the pin to</param>
    internal static void SetIconPinZIndex(this IconPinCollection collection, int id, int zindex)
    {
        collection.Pins[id].ZIndex = zindex;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.iconpin.setZIndex", new object[] { collection.Layer.Id, id, zindex });
    }

    /// <summary>
    /// Moves the icon pin to the specified position
    /// </summary>
    /// <param name="collection">the icon pin collection</param>
    /// <param name="id">the pin id</param>
    /// <param name="lat">the latitude</param>
    /// <param name="lng">the longitude</param>
    internal static void SetIconPinPosition(this IconPinCollection collection, int id, double lat, double lng)
    {
        collection.Pins[id].Lat = lat;
        collection.Pins[id].Lng = lng;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.iconpin.setLatLng", new object[] { collection.Layer.Id, id, lat, lng });
    }

    /// <summary>
    /// Tells the JavaScript to turn on/off the hovering descriptions individually for each icon pin.
    /// </summary>
    /// <param name="collection">the icon pin collection</param>
    /// <param name="id">the pin id</param>
    /// <param name="showDescription">if true, show the description</param>
    internal static void SetIconPinShowDescription(this IconPinCollection collection, int id, bool showDescription)
    {
        collection.Pins[id].ShowDescription = showDescription;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.iconpin.showDescription", new object[] { collection.Layer.Id, id, showDescription });
    }

    /// <summary>
    /// tells the Javascript to toggle inspectable on the icon at the specified (index) id
    /// </summary>
    /// <param name="collection">the icon pin collection</param>
    /// <param name="id">id of the icon pin</param>
    /// <param name="inspectable">true if it can be inspected</param>
    internal static void SetIconPinInspectable(this IconPinCollection collection, int id, bool inspectable)
    {
        collection.Pins[id].Inspectable = inspectable;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.iconpin.toggleInspectable", new object[] { collection.Layer.Id, id, inspectable });
    }

    #endregion
}
