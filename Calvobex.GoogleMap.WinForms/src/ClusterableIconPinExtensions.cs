/*
 * Sends commands that add, restyle and change clusterable icon pins on the map page, keeping the
 * layer's Pins list in step. Adding a pin also renders one circle icon per cluster size from the
 * layer's cluster colours. Those icons are sent with a colour palette and the layer's cluster and
 * pin flags. Pins are addressed by list index, and the layer must be a FeatureLayer for its Host
 * to be reached.
 */
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.FeatureLayers;
using System;

internal static partial class ClusterableIconPinExtensions
{
    /// <summary>
    /// The command is sent before the pin is appended. The new pin therefore takes index Pins.Count
    /// as read at send time, and an exception from building or sending leaves Pins unchanged.
    /// </summary>
    internal static void AddPin(this ClusterableIconPinCollection a, IconPin b)
    {
        IconPinDisplaySettings drs = b.GetDisplaySettings(b.DisplayMode);
        bool isUsingStandardDisplaySettings = drs == null;
        if (isUsingStandardDisplaySettings) {
            // We can't really know which kind of display settings the
            // developer is using at this point. This the least-bad
            // compromise.
            drs = a.Layer.GetDisplaySettings(b.DisplayMode) as IconPinDisplaySettings;
        }
        string icc = PinUrlBuilder.BuildIconPinParams(b, drs);
        // rrs has one slot per ClusterSizeOption value, and each icon is stored at that value cast
        // to int, so the values must run from 0 to Length - 1. For example, values 0, 1, 2 fill
        // rrs[0] to rrs[2], while a value of 5 in a three-value enum would throw.
        Array vv = Enum.GetValues(typeof(ClusterSizeOption));
        string[] rrs = new string[vv.Length];
        foreach (ClusterSizeOption dvr in vv) {
            ClusterStyleInfo bwm = new ClusterStyleInfo {
                Color = a.Layer.ClusterDisplaySettings.GetClusterColor(dvr),
                Size = dvr
            };
            rrs[(int)dvr] = MarkerImageCache.RenderCircleMarker(bwm);
        }
        ((FeatureLayer)a.Layer).Host.ReadStringAsync( "var {0} = new IconPin( {1}, {2}, {3}, {4}, {5}, {6}, true, {7}, {8}, {9}, {10}, {11}, {12}, {13}, {14}, {15} );",
            new object[] {
            a.Layer.Id, b.Lat, b.Lng, icc, b.Description,
            JsonHelper.Serialize<string[]>(rrs).Replace("'", "\\'"),
            JsonHelper.Serialize<int[]>(ColorPalette.Colors), true, a.Layer.ClusterInspectable,
            a.Layer.ClusterClickable, a.Layer.ShowDescription, a.Layer.Inspectable,
            a.Layer.Clickable, a.Layer.DoubleClickable,
            a.Layer.Visible, a.Layer.ZIndex, a.Layer.Draggable, a.Layer.MaxClusteringZoom });
        a.Pins.Add(b);
    }

    /// <summary>
    /// Rebuilds one pin's icon parameters from its current DisplayMode and settings and resends
    /// them with its description. Neither the Pins list nor any pin property changes.
    /// </summary>
    internal static void RefreshPin(this ClusterableIconPinCollection a, int b)
    {
        IconPin drn = a.Pins[b];
        IconPinDisplaySettings gym = drn.GetDisplaySettings(drn.DisplayMode);
        bool isUsingStandardDisplaySettings = gym == null;
        if (isUsingStandardDisplaySettings) {
            // We can't really know which kind of display settings the
            // developer is using at this point.  This the least-bad
            // compromise.
            gym = a.Layer.GetDisplaySettings(drn.DisplayMode) as IconPinDisplaySettings;
        }
        string vne = PinUrlBuilder.BuildIconPinParams(drn, gym);
        ((FeatureLayer)a.Layer).Host.ReadStringAsync( "Initialize_MarkerSettings( {0}, {1}, {2}, {3}, {4} );",
            new object[] { a.Layer.Id, b, vne, drn.Description });
    }

    /// <summary>
    /// The setters differ in order. Inspectable, Draggable and ShowDescription update the pin
    /// before sending, while DoubleClickable and ZIndex send first.
    /// </summary>
    internal static void SetPinInspectable(this ClusterableIconPinCollection a, int b, bool e)
    {
        a.Pins[b].Inspectable = e;
        ((FeatureLayer)a.Layer).Host.ReadStringAsync( "Set_MarkerInspectable( {0}, {1}, {2} );",
            new object[] { a.Layer.Id, b, e });
    }

    internal static void SetPinDoubleClickable(this ClusterableIconPinCollection a, int b, bool e)
    {
        ((FeatureLayer)a.Layer).Host.ReadStringAsync( "Set_MarkerDoubleClickable( {0}, {1}, {2} );",
            new object[] { a.Layer.Id, b, e });
        a.Pins[b].DoubleClickable = e;
    }

    /// <summary>
    /// One command covers the whole layer, then every stored pin is updated. With no pins the
    /// command is still sent and the loop does nothing.
    /// </summary>
    internal static void SetAllPinsVisible(this ClusterableIconPinCollection a, bool b)
    {
        ((FeatureLayer)a.Layer).Host.ReadStringAsync( "Set_MarkersVisible( {0}, {1} );",
            new object[] { a.Layer.Id, b });

        for ( int e = 0; e < a.Pins.Count; e++ ) {
            a.Pins[e].Visible = b;
        }
    }

    /// <summary>
    /// Same shape as SetAllPinsVisible: one layer-wide command, then every stored pin gets the same
    /// ZIndex.
    /// </summary>
    internal static void SetAllPinsZIndex(this ClusterableIconPinCollection a, int b)
    {
        ((FeatureLayer)a.Layer).Host.ReadStringAsync( "Set_MarkersZIndex( {0}, {1} );",
            new object[] { a.Layer.Id, b });

        for ( int e = 0; e < a.Pins.Count; e++ ) {
            a.Pins[e].ZIndex = b;
        }
    }

    internal static void SetPinZIndex(this ClusterableIconPinCollection a, int b, int e) 
    {
        ((FeatureLayer)a.Layer).Host.ReadStringAsync( "Set_MarkerZIndex( {0}, {1}, {2} );",
            new object[] { a.Layer.Id, b, e });
        a.Pins[b].ZIndex = e;
    }

    internal static void SetPinDraggable(this ClusterableIconPinCollection a, int b, bool e)// Draggable
    {
        a.Pins[b].Draggable = e;
        ((FeatureLayer)a.Layer).Host.ReadStringAsync( "Set_MarkerDraggable( {0}, {1}, {2} );",
            new object[] { a.Layer.Id, b, e });
    }

    internal static void SetPinShowDescription(this ClusterableIconPinCollection a, int b, bool e)// ShowDescription
    {
        a.Pins[b].ShowDescription = e;
        ((FeatureLayer)a.Layer).Host.ReadStringAsync( "Set_MarkerShowDescription( {0}, {1}, {2} );",
            new object[] { a.Layer.Id, b, e });
    }

    /// <summary>
    /// The local list is emptied before the clear command is sent.
    /// </summary>
    internal static void ClearPins(this ClusterableIconPinCollection a) 
    {
        a.Pins.Clear();
        ((FeatureLayer)a.Layer).Host.ReadStringAsync( "Clear_Markers( {0} );",
            new object[] { a.Layer.Id });
    }
}
