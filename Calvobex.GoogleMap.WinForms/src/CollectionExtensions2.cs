// More per-item changes the extension classes leave out, written as their neighbours: the item is
// changed in the collection and drawn again on the page.
using System;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    internal static partial class PinLayerExtensions
    {
        /// <summary>
        /// Stores the flag on the ball pin at index, then passes the same index to SendPinInfo, so
        /// a sender that reads the pin from the collection sees the new value.
        /// </summary>
        internal static void SetPinInspectable(this BallPinCollection collection, int index, bool value)
        {
            collection.BallPins[index].Inspectable = value;
            SendPinInfo(collection, index);
        }
    }

    internal static partial class MarkerCollectionExtensions
    {
        /// <summary>
        /// Draws the pin again with its current character, description and display settings.
        /// </summary>
        internal static void RefreshPin(this ClusterableCharPinCollection collection, int index)
        {
            // The pin is read back from the collection, so the redraw reflects whatever setter ran
            // just before this call.
            CharPin pin = collection.Pins[index];
            // The pin's own settings for its display mode win, and the layer's settings for the
            // same mode apply only when those are null. The as cast binds to the layer's result
            // alone, so layer settings of another type give null settings rather than an
            // exception.
            CharPinDisplaySettings settings = pin.GetDisplaySettings(pin.DisplayMode) ?? collection.Layer.GetDisplaySettings(pin.DisplayMode) as CharPinDisplaySettings;
            ((FeatureLayer)collection.Layer).Host.ReadStringAsync("refreshCharPin", new object[] { collection.Layer.Id, index, PinUrlBuilder.BuildCharPinParams(pin, settings), pin.Description });
        }
    }
}

internal static partial class PinCollectionExtensions
{
    /// <summary>
    /// The pin leaves the collection before the page is told, and the layer id and the same index
    /// go to the page as the call's arguments.
    /// </summary>
    internal static void RemovePin(this BubblePinCollection collection, int index)
    {
        collection.Pins.RemoveAt(index);
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync("removeBubblePin", new object[] { collection.Layer.Id, index });
    }
}

internal static partial class PinCollectionExtensions2
{
    /// <summary>
    /// Each setter here changes one flag on the char pin and passes the index on to UpdatePin,
    /// storing before redrawing like the other extensions.
    /// </summary>
    internal static void SetClickable(this CharPinCollection @this, Int32 Index, Boolean Clickable)
    {
        @this.Pins[Index].Clickable = Clickable;
        UpdatePin(@this, Index);
    }

    internal static void SetInspectable(this CharPinCollection @this, Int32 Index, Boolean Inspectable)
    {
        @this.Pins[Index].Inspectable = Inspectable;
        UpdatePin(@this, Index);
    }
}

internal static partial class ClusterableBubblePinExtensions
{
    /// <summary>
    /// Each setter in this class writes one property of the pin at index and hands that index to
    /// RefreshPin, so the changed pin is drawn again.
    /// </summary>
    internal static void SetPinDoubleClickable(this ClusterableBubblePinCollection input, int index, bool newValue)
    {
        input.Pins[index].DoubleClickable = newValue;
        RefreshPin(input, index);
    }

    internal static void SetPinZIndex(this ClusterableBubblePinCollection input, int index, int newValue)
    {
        input.Pins[index].ZIndex = newValue;
        RefreshPin(input, index);
    }

    internal static void SetPinDraggable(this ClusterableBubblePinCollection input, int index, bool newValue)
    {
        input.Pins[index].Draggable = newValue;
        RefreshPin(input, index);
    }
}

internal static partial class ClusterableIconPinExtensions
{
    internal static void SetPinClickable(this ClusterableIconPinCollection a, int index, bool value)
    {
        a.Pins[index].Clickable = value;
        RefreshPin(a, index);
    }

    internal static void SetPinVisible(this ClusterableIconPinCollection a, int index, bool value)
    {
        a.Pins[index].Visible = value;
        RefreshPin(a, index);
    }

    /// <summary>
    /// No redraw follows a removal: the pin leaves the collection, and the layer id and index are
    /// passed to the page.
    /// </summary>
    internal static void RemovePin(this ClusterableIconPinCollection a, int index)
    {
        a.Pins.RemoveAt(index);
        ((FeatureLayer)a.Layer).Host.ReadStringAsync("Remove_Marker( {0}, {1} );", new object[] { a.Layer.Id, index });
    }
}

internal static partial class ClusterableTextPinExtensions
{
    /// <summary>
    /// Here the page is told first and the collection is updated after. The new value travels as a
    /// script argument, so the page does not depend on the stored flag.
    /// </summary>
    internal static void SetShowDescription(this ClusterableTextPinCollection collection, int index, bool value)
    {
        collection.Layer.Host.ReadStringAsync(
            "FeatureCollection.setPinShowDescription('{0}',{1},{2});",
            new object[] { collection.Layer.Id, index, value });
        collection.Pins[index].ShowDescription = value;
    }
}

internal static partial class FoamPinCollectionExtensions
{
    /// <summary>
    /// Writes the z-index, then passes the same index to Refresh.
    /// </summary>
    internal static void SetZIndex(this ClusterableFoamPinCollection collection, int index, int zIndex)
    {
        collection.Pins[index].ZIndex = zIndex;
        Refresh(collection, index);
    }
}

internal static partial class FoamPinCollectionExtensions2
{
    /// <summary>
    /// Each setter stores one property of the foam pin, then calls UpdatePin with the same index.
    /// </summary>
    internal static void SetVisible(this FoamPinCollection collection, int index, bool value)
    {
        collection.Pins[index].Visible = value;
        UpdatePin(collection, index);
    }

    internal static void SetDraggable(this FoamPinCollection collection, int index, bool value)
    {
        collection.Pins[index].Draggable = value;
        UpdatePin(collection, index);
    }

    internal static void SetZIndex(this FoamPinCollection collection, int index, int value)
    {
        collection.Pins[index].ZIndex = value;
        UpdatePin(collection, index);
    }
}

namespace Calvobex.GoogleMap.Features.Collections
{
    internal static partial class RectangleCollectionExtensions
    {
        /// <summary>
        /// Stores the flag on the rectangle, then applies the rectangle's display settings again
        /// for that index.
        /// </summary>
        internal static void SetInspectable(this RectangleCollection collection, int index, bool value)
        {
            collection.Rectangles[index].Inspectable = value;
            ApplyDisplaySettings(collection, index);
        }
    }
}
