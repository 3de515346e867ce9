/*
 * Keeps a layer's list of ball pins in step with the map page. Each method changes the local
 * BallPins list or a pin's property. It then passes a named command, the layer Id and arguments to
 * the owning layer's Host through ReadStringAsync. Pins are addressed by their position in
 * BallPins, so the page and the local list use the same index at the moment of each call. The Host
 * call's result is not used here, and nothing in these methods reverts a local change. Marker
 * images are rendered from display settings taken first from the pin and then from the layer.
 */
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.Features.Markers;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    internal static partial class PinLayerExtensions
    {
        /// <summary>
        /// The command sends the layer-wide ShowDescription, Inspectable, Clickable,
        /// DoubleClickable, Visible, ZIndex and Draggable values rather than the pin's own, so a
        /// new pin starts with the layer's behaviour. The pin is appended before the send, so on
        /// both sides its index is BallPins.Count - 1. For example, with three pins already present
        /// the new pin is index 3.
        /// </summary>
        internal static void AddPin(this BallPinCollection collection, BallPin pin)
        {
            BallPinDisplaySettings BallPinDisplaySettings = pin.GetDisplaySettings(pin.DisplayMode);

            // 만약 DisplaySettings에 대한 설정이 없으면, 
            // 레이어에 설정되어 있는 값을 사용.
            if (BallPinDisplaySettings == null)
            {
                BallPinDisplaySettings = (collection.OwnerLayer.GetDisplaySettings(pin.DisplayMode) as BallPinDisplaySettings);
            }

            // Rendering happens before the pin is added, so an exception while rendering leaves
            // BallPins unchanged and sends nothing.
            string text = MarkerImageCache.RenderDrawableMarker(BallPinDisplaySettings, pin.Text);
            collection.BallPins.Add(pin);

            collection.OwnerLayer.Host.ReadStringAsync(StringLookup2.hyx("", 61790),
                new object[] {
                        collection.OwnerLayer.Id,
                        pin.Lat,
                        pin.Lng,
                        text,
                        pin.Description,
                        collection.OwnerLayer.ShowDescription,
                        collection.OwnerLayer.Inspectable,
                        collection.OwnerLayer.Clickable,
                        collection.OwnerLayer.DoubleClickable,
                        collection.OwnerLayer.Visible,
                        collection.OwnerLayer.ZIndex,
                        collection.OwnerLayer.Draggable,
                    });
        }

        /// <summary>
        /// Re-renders one existing pin and resends its image and description by index, without
        /// changing the list. It reads the pin's DisplayMode, Text and Description at call time, so
        /// the page gets whatever those hold then.
        /// </summary>
        internal static void SendPinInfo(this BallPinCollection collection, int index)
        {
            // An index outside BallPins throws here, before anything is rendered or sent.
            BallPin ballPin = collection.BallPins[index];
            BallPinDisplaySettings BallPinDisplaySettings = ballPin.GetDisplaySettings(ballPin.DisplayMode);
            if (BallPinDisplaySettings == null)
            {
                BallPinDisplaySettings = (collection.OwnerLayer.GetDisplaySettings(ballPin.DisplayMode) as BallPinDisplaySettings);
            }

            string text = MarkerImageCache.RenderDrawableMarker(BallPinDisplaySettings, ballPin.Text);
            collection.OwnerLayer.Host.ReadStringAsync(StringLookup2.hyx("", 61867),
                new object[] {
                        collection.OwnerLayer.Id,
                        index,
                        text,
                        ballPin.Description
                    }
                );
        }

        /// <summary>
        /// Each setter below follows the same pattern. It reads the pin by index, so an invalid
        /// index throws before the Host is called. It updates the property locally, then sends the
        /// layer Id, the index and the new value, so local state already holds the value when the
        /// command is issued.
        /// </summary>
        internal static void SetPinClickable(this BallPinCollection collection, int index, bool value)
        {
            BallPin ballPin = collection.BallPins[index];
            ballPin.Clickable = value;
            collection.OwnerLayer.Host.ReadStringAsync(StringLookup2.hyx("", 60097),
                new object[] {
                    collection.OwnerLayer.Id,
                    index,
                    value
                }
            );
        }

        internal static void SetPinDoubleClickable(this BallPinCollection collection, int index, bool value)
        {
            BallPin ballPin = collection.BallPins[index];
            ballPin.DoubleClickable = value;
            collection.OwnerLayer.Host.ReadStringAsync(StringLookup2.hyx("", 62791),
                new object[] {
                    collection.OwnerLayer.Id,
                    index,
                    value
                }
            );
        }

        internal static void SetPinVisible(this BallPinCollection collection, int index, bool value)
        {
            BallPin ballPin = collection.BallPins[index];
            ballPin.Visible = value;
            collection.OwnerLayer.Host.ReadStringAsync(StringLookup2.hyx("", 61225),
                new object[] {
                    collection.OwnerLayer.Id,
                    index,
                    value
                }
            );
        }

        /// <summary>
        /// ZIndex goes out as an int with the same three-argument shape as the boolean setters.
        /// </summary>
        internal static void SetPinZIndex(this BallPinCollection collection, int index, int value)
        {
            BallPin ballPin = collection.BallPins[index];
            ballPin.ZIndex = value;
            collection.OwnerLayer.Host.ReadStringAsync(StringLookup2.hyx("", 59887),
                new object[] {
                    collection.OwnerLayer.Id,
                    index,
                    value
                }
            );
        }

        internal static void SetPinShowDescription(this BallPinCollection collection, int index, bool value)
        {
            BallPin ballPin = collection.BallPins[index];
            ballPin.ShowDescription = value;
            collection.OwnerLayer.Host.ReadStringAsync(StringLookup2.hyx("", 62555),
                new object[] {
                    collection.OwnerLayer.Id,
                    index,
                    value
                }
            );
        }

        /// <summary>
        /// Latitude and longitude are written to the stored pin and then sent together. For
        /// example, index 2 with lat 37.5 and lng 127.0 sends Id, 2, 37.5, 127.0.
        /// </summary>
        internal static void SetPinPosition(this BallPinCollection collection, int index, double lat, double lng)
        {
            collection.BallPins[index].Lat = lat;
            collection.BallPins[index].Lng = lng;
            collection.OwnerLayer.Host.ReadStringAsync(StringLookup2.hyx("", 59893),
                new object[] {
                        collection.OwnerLayer.Id,
                        index,
                        lat,
                        lng
                    }
                );
        }

        /// <summary>
        /// The pin is removed locally first, and the same index is sent afterwards. Every pin that
        /// followed it is now one index lower here. For example, after removing index 1 from four
        /// pins, the pin that was index 3 is addressed as 2.
        /// </summary>
        internal static void RemovePin(this BallPinCollection collection, int index)
        {
            collection.BallPins.RemoveAt(index);
            collection.OwnerLayer.Host.ReadStringAsync(StringLookup2.hyx("", 63739),
                new object[] {
                        collection.OwnerLayer.Id,
                        index
                    }
                );
        }
    }
}
