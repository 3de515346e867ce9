#region Using Directives

using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;


#endregion Using Directives

internal static partial class TextPinExtensions
{
    #region Functions

    /// <summary>
    /// Sets the z depth of markers
    /// </summary>
    /// <param name="collection">the text pin collection</param>
    /// <param name="id">the pin id</param>
    /// <param name="zindex">the zIndex to set the pin to</param>
    internal static void SetTextPinZIndex(this TextPinCollection collection, int id, int zindex)
    {
        collection.Pins[id].ZIndex = zindex;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.textpin.setZIndex", new object[] { collection.Layer.Id, id, zindex });
    }

    /// <summary>
    /// Tells the JavaScript to turn on/off the hovering descriptions individually for each text pin.
    /// </summary>
    /// <param name="collection">the text pin collection</param>
    /// <param name="id">the pin id</param>
    /// <param name="showDescription">if true, show the description</param>
    internal static void SetTextPinShowDescription(this TextPinCollection collection, int id, bool showDescription)
    {
        collection.Pins[id].ShowDescription = showDescription;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.textpin.showDescription", new object[] { collection.Layer.Id, id, showDescription });
    }


    /// <summary>
    /// tells the javascript to adjust Inspectable for the TextPin
    /// </summary>
    /// <param name="collection">the text pin collection</param>
    /// <param name="id">id of the text pin</param>
    /// <param name="inspectable">true if it can be inspected</param>
    internal static void SetTextPinInspectable(this TextPinCollection collection, int id, bool inspectable)
    {
        collection.Pins[id].Inspectable = inspectable;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.textpin.toggleInspectable", new object[] { collection.Layer.Id, id, inspectable });

    }

    /// <summary>
    /// adjusts clickable boolean for the text at the specified id. 
    /// </summary>
    /// <param name="collection">the text pin collection</param>
    /// <param name="id">id of the text pin</param>
    /// <param name="clickable">true if it can be clicked on</param>
    internal static void SetTextPinClickable(this TextPinCollection collection, int id, bool clickable)
    {
        collection.Pins[id].Clickable = clickable;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.textpin.toggleClickable", new object[] { collection.Layer.Id, id, clickable });
    }

    /// <summary>
    /// Removes a text pin from the map.
    /// </summary>
    /// <param name="collection">the text pin collection</param>
    /// <param name="id">index of the text pin to remove</param>
    internal static void RemoveTextPin(this TextPinCollection collection, int id)
    {
        collection.Pins.RemoveAt(id);
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.textpin.remove", new object[] { collection.Layer.Id, id });
    }

    /// <summary>
    /// Removes all text pins from the map.
    /// </summary>
    /// <param name="collection">the text pin collection</param>
    internal static void ClearTextPins(this TextPinCollection collection)
    {
        collection.Pins.Clear();
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("{0}.textpin.removeAll", new object[] { collection.Layer.Id });
    }

    #endregion Functions
}
