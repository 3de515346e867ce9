/*
 * Keeps a ClusterableIconPinCollection's local Pins list and the page's markers for the same layer
 * in step. Each method changes pin state and sends a script call through the layer's Host, keyed
 * by the layer Id and, for a single pin, its list index. AddPin and RefreshPin resolve display
 * settings (the pin's own, or else the layer's) and build chart parameters with PinUrlBuilder.
 * AddPin also renders one cluster image per ClusterSizeOption. Pins are addressed by position, so
 * the local list and the page must keep the same order. ClearPins empties both.
 */
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.FeatureLayers;
using System;

internal static partial class ClusterableIconPinExtensions
{
    internal static void AddPin(this ClusterableIconPinCollection collection, IconPin pin)
    {
        // The pin's own settings for its current display mode; null means it has none for that
        // mode.
        IconPinDisplaySettings displaySettings = pin.GetDisplaySettings(pin.DisplayMode);
        bool isUsingStandardDisplaySettings = displaySettings == null;
        if (isUsingStandardDisplaySettings) {
            // We can't really know which kind of display settings the
            // developer is using at this point. This the least-bad
            // compromise.
            displaySettings = collection.Layer.GetDisplaySettings(pin.DisplayMode) as IconPinDisplaySettings;
        }
        // If the layer's settings were not IconPinDisplaySettings, the as cast above leaves
        // displaySettings null here.
        string pinParams = PinUrlBuilder.BuildIconPinParams(pin, displaySettings);
        // Enum.GetValues returns the values sorted by numeric value.
        Array clusterSizes = Enum.GetValues(typeof(ClusterSizeOption));
        // One slot per ClusterSizeOption value.
        string[] clusterImages = new string[clusterSizes.Length];
        foreach (ClusterSizeOption size in clusterSizes) {
            // Each size's colour comes from the layer's cluster display settings.
            ClusterStyleInfo style = new ClusterStyleInfo {
                Color = collection.Layer.ClusterDisplaySettings.GetClusterColor(size),
                Size = size
            };
            // The enum's integer value is the slot, so the values must run from 0 to Length-1; for
            // example, values 0, 1 and 2 fill slots 0 to 2, and any gap would index past the
            // array.
            clusterImages[(int)size] = MarkerImageCache.RenderCircleMarker(style);
        }
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync( "var {0} = new IconPin( {1}, {2}, {3}, {4}, {5}, {6}, true, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15} );",
            new object[] {
            collection.Layer.Id, pin.Lat, pin.Lng, pinParams, pin.Description,
            JsonHelper.Serialize<string[]>(clusterImages).Replace("'", "\\'"),
            JsonHelper.Serialize<int[]>(ColorPalette.Colors), true, collection.Layer.ClusterInspectable,
            collection.Layer.ClusterClickable, collection.Layer.ShowDescription, collection.Layer.Inspectable,
            collection.Layer.Clickable, collection.Layer.DoubleClickable,
            collection.Layer.Visible, collection.Layer.ZIndex, collection.Layer.Draggable, collection.Layer.MaxClusteringZoom });
        // Appended after the page call, so the new pin's index is the old Count.
        collection.Pins.Add(pin);
    }

    /// <summary>
    /// Sends fresh parameters and the description for an existing index; the local list is not
    /// changed.
    /// </summary>
    internal static void RefreshPin(this ClusterableIconPinCollection collection, int index)
    {
        IconPin pin = collection.Pins[index];
        // Settings are resolved in the same order as in AddPin.
        IconPinDisplaySettings displaySettings = pin.GetDisplaySettings(pin.DisplayMode);
        bool isUsingStandardDisplaySettings = displaySettings == null;
        if (isUsingStandardDisplaySettings) {
            // We can't really know which kind of display settings the
            // developer is using at this point.  This the least-bad
            // compromise.
            displaySettings = collection.Layer.GetDisplaySettings(pin.DisplayMode) as IconPinDisplaySettings;
        }
        // Unlike AddPin, no cluster images are rendered here.
        string pinParams = PinUrlBuilder.BuildIconPinParams(pin, displaySettings);
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync( "Initialize_MarkerSettings( {0}, {1}, {2}, {3}, {4} );",
            new object[] { collection.Layer.Id, index, pinParams, pin.Description });
    }

    /// <summary>
    /// Local flag first, then the page call.
    /// </summary>
    internal static void SetPinInspectable(this ClusterableIconPinCollection collection, int index, bool inspectable)
    {
        collection.Pins[index].Inspectable = inspectable;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync( "Set_MarkerInspectable( {0}, {1}, {2} );",
            new object[] { collection.Layer.Id, index, inspectable });
    }

    /// <summary>
    /// Page call first, then the local flag, so an index outside Pins throws only after the call is
    /// sent.
    /// </summary>
    internal static void SetPinDoubleClickable(this ClusterableIconPinCollection collection, int index, bool doubleClickable)
    {
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync( "Set_MarkerDoubleClickable( {0}, {1}, {2} );",
            new object[] { collection.Layer.Id, index, doubleClickable });
        collection.Pins[index].DoubleClickable = doubleClickable;
    }

    /// <summary>
    /// One page call covers the whole layer, then each local pin is updated.
    /// </summary>
    internal static void SetAllPinsVisible(this ClusterableIconPinCollection collection, bool visible)
    {
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync( "Set_MarkersVisible( {0}, {1} );",
            new object[] { collection.Layer.Id, visible });

        // With no pins, only the page call takes effect.
        for ( int i = 0; i < collection.Pins.Count; i++ ) {
            collection.Pins[i].Visible = visible;
        }
    }

    /// <summary>
    /// Same shape as SetAllPinsVisible, for the z-index.
    /// </summary>
    internal static void SetAllPinsZIndex(this ClusterableIconPinCollection collection, int zIndex)
    {
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync( "Set_MarkersZIndex( {0}, {1} );",
            new object[] { collection.Layer.Id, zIndex });

        for ( int i = 0; i < collection.Pins.Count; i++ ) {
            collection.Pins[i].ZIndex = zIndex;
        }
    }

    /// <summary>
    /// Page call first, then the local pin.
    /// </summary>
    internal static void SetPinZIndex(this ClusterableIconPinCollection collection, int index, int zIndex) 
    {
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync( "Set_MarkerZIndex( {0}, {1}, {2} );",
            new object[] { collection.Layer.Id, index, zIndex });
        collection.Pins[index].ZIndex = zIndex;
    }

    /// <summary>
    /// Local flag first, then the page call.
    /// </summary>
    internal static void SetPinDraggable(this ClusterableIconPinCollection collection, int index, bool draggable)// Draggable
    {
        collection.Pins[index].Draggable = draggable;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync( "Set_MarkerDraggable( {0}, {1}, {2} );",
            new object[] { collection.Layer.Id, index, draggable });
    }

    /// <summary>
    /// Local flag first, then the page call.
    /// </summary>
    internal static void SetPinShowDescription(this ClusterableIconPinCollection collection, int index, bool showDescription)// ShowDescription
    {
        collection.Pins[index].ShowDescription = showDescription;
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync( "Set_MarkerShowDescription( {0}, {1}, {2} );",
            new object[] { collection.Layer.Id, index, showDescription });
    }

    /// <summary>
    /// Empties the local list before asking the page to clear the layer's markers.
    /// </summary>
    internal static void ClearPins(this ClusterableIconPinCollection collection) 
    {
        collection.Pins.Clear();
        ((FeatureLayer)collection.Layer).Host.ReadStringAsync( "Clear_Markers( {0} );",
            new object[] { collection.Layer.Id });
    }
}
