/*
 * Extension methods on ClusterableCharPinCollection that keep the layer's host and the local Pins
 * list in step. Each method first passes the host, through ReadStringAsync, a string from
 * StringLookup2 and an argument array that starts with the layer's Id. It then applies the same
 * change to the pins held in memory. The index-based methods call the host before they index Pins,
 * so an out-of-range index reaches the host call before the list indexer throws. AddCharPin also
 * builds the pin's parameters and one cluster image for each ClusterSizeOption value from the
 * layer's settings.
 */
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features.Markers;
using System;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    internal static partial class MarkerCollectionExtensions
    {
        internal static void AddCharPin(this ClusterableCharPinCollection collection, CharPin pin)
        {
            // The pin's own settings for its current display mode come first.
            CharPinDisplaySettings settings = pin.GetDisplaySettings(pin.DisplayMode);
            if (settings == null)
            {
                // When the pin has no settings for that mode, the layer's settings for the same
                // mode are used; the as cast yields null if the layer returns another settings
                // type.
                settings = collection.Layer.GetDisplaySettings(pin.DisplayMode) as CharPinDisplaySettings;
            }
            // The parameters are built from whichever settings were chosen above.
            string pinParams = PinUrlBuilder.BuildCharPinParams(pin, settings);

            // One image slot is made for each ClusterSizeOption value, so the array length follows
            // the enum's member count.
            Array sizes = Enum.GetValues(typeof(ClusterSizeOption));
            string[] clusterImages = new string[sizes.Length];
            foreach (ClusterSizeOption size in sizes)
            {
                ClusterStyleInfo style = new ClusterStyleInfo();
                style.Color = collection.Layer.ClusterDisplaySettings.GetClusterColor(size);
                style.Size = size;
                // Each image is stored at the enum's numeric value, so those values must run from
                // 0 to Length - 1. For example, members 0, 1 and 2 fill an array of length 3,
                // while a member valued 5 would throw IndexOutOfRangeException.
                clusterImages[(int)size] = MarkerImageCache.RenderCircleMarker(style);
            }

            ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 57861), new object[]
            {
                collection.Layer.Id,
                pin.Lat,
                pin.Lng,
                pinParams,
                pin.Description,
                JsonHelper.Serialize<string[]>(clusterImages).Replace(StringLookup2.hyx("", 57425), StringLookup2.hyx("", 63076)),
                JsonHelper.Serialize<int[]>(ColorPalette.ClusterSizes),
                true,
                collection.Layer.ClusterInspectable,
                collection.Layer.ClusterClickable,
                collection.Layer.ShowDescription,
                collection.Layer.Inspectable,
                collection.Layer.Clickable,
                collection.Layer.DoubleClickable,
                collection.Layer.Visible,
                collection.Layer.ZIndex,
                collection.Layer.Draggable,
                collection.Layer.MaxClusteringZoom
            });
            // The pin is appended only after the host call, so while that call runs, Count still
            // equals the index the new pin then takes.
            collection.Pins.Add(pin);
        }

        internal static void SetInspectable(this ClusterableCharPinCollection collection, int index, bool value)
        {
            ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 60839), new object[]
            {
                collection.Layer.Id,
                index,
                value
            });
            // The local flag is written after the host call. If the index is out of range, the
            // host has already received the change when this line throws.
            collection.Pins[index].Inspectable = value;
        }

        internal static void SetClickable(this ClusterableCharPinCollection collection, int index, bool value)
        {
            ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 63440), new object[]
            {
                collection.Layer.Id,
                index,
                value
            });
            collection.Pins[index].Clickable = value;
        }

        internal static void SetDoubleClickable(this ClusterableCharPinCollection collection, int index, bool value)
        {
            ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 59049), new object[]
            {
                collection.Layer.Id,
                index,
                value
            });
            collection.Pins[index].DoubleClickable = value;
        }

        internal static void SetAllVisible(this ClusterableCharPinCollection collection, bool visible)
        {
            ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 60359), new object[]
            {
                collection.Layer.Id,
                visible
            });
            // A single host call covers the whole layer, and this loop then gives every local pin
            // the same value.
            for (int i = 0; i < collection.Pins.Count; i++)
            {
                collection.Pins[i].Visible = visible;
            }
        }

        internal static void SetVisible(this ClusterableCharPinCollection collection, int index, bool value)
        {
            ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 62572), new object[]
            {
                collection.Layer.Id,
                index,
                value
            });
            collection.Pins[index].Visible = value;
        }

        internal static void SetAllZIndex(this ClusterableCharPinCollection collection, int zIndex)
        {
            ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 58310), new object[]
            {
                collection.Layer.Id,
                zIndex
            });
            // As with visibility, one host call covers the layer and the loop copies the z-index
            // to each local pin.
            for (int i = 0; i < collection.Pins.Count; i++)
            {
                collection.Pins[i].ZIndex = zIndex;
            }
        }

        internal static void SetZIndex(this ClusterableCharPinCollection collection, int index, int zIndex)
        {
            ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 58520), new object[]
            {
                collection.Layer.Id,
                index,
                zIndex
            });
            collection.Pins[index].ZIndex = zIndex;
        }

        internal static void SetDraggable(this ClusterableCharPinCollection collection, int index, bool value)
        {
            ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 62126), new object[]
            {
                collection.Layer.Id,
                index,
                value
            });
            collection.Pins[index].Draggable = value;
        }

        internal static void SetShowDescription(this ClusterableCharPinCollection collection, int index, bool value)
        {
            ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 61387), new object[]
            {
                collection.Layer.Id,
                index,
                value
            });
            collection.Pins[index].ShowDescription = value;
        }

        internal static void SetPosition(this ClusterableCharPinCollection collection, int index, double lat, double lng)
        {
            ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 60051), new object[]
            {
                collection.Layer.Id,
                index,
                lat,
                lng
            });
            // Latitude and longitude are both stored locally after the host receives them
            // together.
            collection.Pins[index].Lat = lat;
            collection.Pins[index].Lng = lng;
        }

        internal static void RemovePin(this ClusterableCharPinCollection collection, int index)
        {
            ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 58771), new object[]
            {
                collection.Layer.Id,
                index
            });
            // RemoveAt moves every later local pin down one index, so indexes saved earlier may
            // now point at a different pin.
            collection.Pins.RemoveAt(index);
        }

        internal static void ClearPins(this ClusterableCharPinCollection collection)
        {
            ((FeatureLayer)collection.Layer).Host.ReadStringAsync(StringLookup2.hyx("", 58727), new object[]
            {
                collection.Layer.Id
            });
            // Clear empties the local list even when it is already empty, and the host call above
            // is made in that case too.
            collection.Pins.Clear();
        }
    }
}
