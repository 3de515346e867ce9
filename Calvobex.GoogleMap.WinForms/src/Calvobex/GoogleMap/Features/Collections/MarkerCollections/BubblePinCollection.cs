/*
 * Keeps the bubble pins of one layer in a list and forwards every change to
 * PinCollectionExtensions, which works with the same list and index. Most members first call
 * EnsureInitialized on the layer's host, then update the BubblePin object held at the index, and
 * finally call RefreshPin so the map takes the new values. Position, removal, clicking and
 * description popups go straight to the extension calls instead. An index is a position in Pins,
 * so a removal shifts every later pin down by one.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.GeoData;
using System.Collections.Generic;
using System.Diagnostics;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    public sealed class BubblePinCollection : IRemovableItems
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private BubblePinLayer _bubblePinLayer;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<BubblePin> _innerCollection;

        internal BubblePinLayer Layer
        {
            get { return _bubblePinLayer; }
            private set { _bubblePinLayer = value; }
        }

        /// <summary>
        /// Shared with PinCollectionExtensions, which adds and removes through this list; the
        /// indexer and Count read it directly.
        /// </summary>
        internal List<BubblePin> Pins
        {
            get { return _innerCollection; }
            private set { _innerCollection = value; }
        }

        internal BubblePinCollection(BubblePinLayer bubblePinLayer)
            : base()
        {
            Pins = new List<BubblePin>();
            Layer = bubblePinLayer;
        }

        public int Count
        {
            get { return Pins.Count; }
        }

        /// <summary>
        /// Both display settings are set before the mode, and all three before AddBubblePin, so the
        /// pin reaches the collection already complete.
        /// </summary>
        public void Add(BubblePin pin, DisplayModeOption displayMode, BubblePinDisplaySettings displaySettings, BubblePinDisplaySettings highlightDisplaySettings)
        {
            Layer.Host.EnsureInitialized();

            pin.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            pin.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
            pin.DisplayMode = displayMode;

            PinCollectionExtensions.AddBubblePin(this, pin);
        }

        public void SetDisplaySettings(int index, DisplayModeOption displayMode, BubblePinDisplaySettings displaySettings)
        {
            Layer.Host.EnsureInitialized();

            // An index outside 0 to Count - 1 throws here, after the host is initialized but
            // before anything is refreshed.
            Pins[index].SetDisplaySettings(displayMode, displaySettings);

            PinCollectionExtensions.RefreshPin(this, index);
        }

        public void SetDisplayMode(int index, DisplayModeOption displayMode)
        {
            Layer.Host.EnsureInitialized();

            Pins[index].DisplayMode = displayMode;

            PinCollectionExtensions.RefreshPin(this, index);
        }

        public void SetDescription(int index, string description)
        {
            Layer.Host.EnsureInitialized();

            // Null and empty both become string.Empty, so the pin never holds null here; Text
            // below follows the same rule.
            Pins[index].Description = string.IsNullOrEmpty(description) ? string.Empty : description;

            PinCollectionExtensions.RefreshPin(this, index);
        }

        public void SetText(int index, string text)
        {
            Layer.Host.EnsureInitialized();

            Pins[index].Text = string.IsNullOrEmpty(text) ? string.Empty : text;

            PinCollectionExtensions.RefreshPin(this, index);
        }

        /// <summary>
        /// Changes four values with a single RefreshPin at the end, where calling SetDescription,
        /// SetText and SetDisplaySettings one by one would refresh several times; the display mode
        /// is left as it is.
        /// </summary>
        public void SetOptions(int index, string description, string text, BubblePinDisplaySettings displaySettings, BubblePinDisplaySettings highlightDisplaySettings)
        {
            Layer.Host.EnsureInitialized();

            BubblePin pin = Pins[index];

            pin.Description = string.IsNullOrEmpty(description) ? string.Empty : description;
            pin.Text = string.IsNullOrEmpty(text) ? string.Empty : text;
            pin.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            pin.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);

            PinCollectionExtensions.RefreshPin(this, index);
        }

        public void SetLocation(int index, double lat, double lng)
        {
            Layer.Host.EnsureInitialized();

            PinCollectionExtensions.SetPosition(this, index, lat, lng);
        }

        public void Remove(int index)
        {
            Layer.Host.EnsureInitialized();

            PinCollectionExtensions.RemovePin(this, index);
        }

        /// <summary>
        /// Clears through one ClearPins call rather than removing pins one index at a time.
        /// </summary>
        public void RemoveAll()
        {
            Layer.Host.EnsureInitialized();

            PinCollectionExtensions.ClearPins(this);
        }

        public void SetClickable(int index, bool clickable)
        {
            Layer.Host.EnsureInitialized();

            PinCollectionExtensions.SetClickable(this, index, clickable);
        }

        public void SetShowDescription(int index, bool showDescription)
        {
            Layer.Host.EnsureInitialized();

            PinCollectionExtensions.SetShowDescription(this, index, showDescription);
        }

        /// <summary>
        /// The item at the index.
        /// </summary>
        public global::Calvobex.GoogleMap.Features.Markers.BubblePin this[int index] => Pins[index];

        /// <summary>
        /// Visible of the item at the index.
        /// </summary>
        public void SetVisible(int index, bool value)
        {
            // Only this pin's Visible flag changes, and RefreshPin then sends it as the other
            // setters do.
            Pins[index].Visible = value;
            PinCollectionExtensions.RefreshPin(this, index);
        }
    }
}
