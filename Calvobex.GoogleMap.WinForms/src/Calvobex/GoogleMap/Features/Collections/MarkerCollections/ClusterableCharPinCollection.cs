/*
 * Holds the char pins of one clusterable layer and passes each change to
 * MarkerCollectionExtensions by index in that list. Most methods begin with EnsureInitialized on
 * the layer's host. Per-pin setters then update the CharPin object at the index and call
 * RefreshPin, while location, removal, clicking and the description popup go straight to the
 * extension calls. Two internal methods, SetVisibility and RedrawPin, act on every pin at once
 * rather than on one index.
 */
using System.Diagnostics;

using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.GeoData;

using System.Collections.Generic;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    public sealed class ClusterableCharPinCollection : IRemovableItems
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ClusterableCharPinLayer layer;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<CharPin> pins;

        internal ClusterableCharPinLayer Layer
        {
            get
            {
                return this.layer;
            }
            private set
            {
                this.layer = value;
            }
        }

        /// <summary>
        /// The list the extension methods add to and remove from; Count and the indexer read it as
        /// it stands.
        /// </summary>
        internal List<CharPin> Pins
        {
            get
            {
                return this.pins;
            }
            private set
            {
                this.pins = value;
            }
        }

        internal ClusterableCharPinCollection(ClusterableCharPinLayer layer)
        {
            this.Layer = layer;
            this.Pins = new List<CharPin>();
        }

        public CharPin this[int i]
        {
            get
            {
                return this.Pins[i];
            }
        }

        public int Count
        {
            get
            {
                return this.Pins.Count;
            }
        }

        /// <summary>
        /// Here the mode is set before the two display settings, and all values are on the pin
        /// before AddCharPin hands it on.
        /// </summary>
        public void Add(CharPin pin, DisplayModeOption displayMode, CharPinDisplaySettings displaySettings, CharPinDisplaySettings highlightDisplaySettings)
        {
            this.Layer.Host.EnsureInitialized();
            pin.DisplayMode = displayMode;
            pin.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            pin.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
            MarkerCollectionExtensions.AddCharPin(this, pin);
        }

        public void SetDisplayMode(int index, DisplayModeOption displayMode)
        {
            this.Layer.Host.EnsureInitialized();
            this.Pins[index].DisplayMode = displayMode;
            MarkerCollectionExtensions.RefreshPin(this, index);
        }

        public void SetDescription(int index, string description)
        {
            MapRenderer host = this.Layer.Host;
            host.EnsureInitialized();
            // Null or empty descriptions are stored as an empty string, as are chars in SetChar
            // and SetOptions.
            this.Pins[index].Description = ((string.IsNullOrEmpty(description) == true) ? "" : description);
            MarkerCollectionExtensions.RefreshPin(this, index);
        }

        public void SetChar(int index, string charStr)
        {
            MapRenderer host = this.Layer.Host;
            host.EnsureInitialized();
            this.Pins[index].Char = ((string.IsNullOrEmpty(charStr) == true) ? "" : charStr);
            MarkerCollectionExtensions.RefreshPin(this, index);
        }

        /// <summary>
        /// Writes the description, the char and both display settings, then refreshes once;
        /// DisplayMode is not touched.
        /// </summary>
        public void SetOptions(int index, string description, string charStr, CharPinDisplaySettings displaySettings, CharPinDisplaySettings highlightDisplaySettings)
        {
            MapRenderer host = this.Layer.Host;
            host.EnsureInitialized();
            CharPin pin = this.Pins[index];
            pin.Description = ((string.IsNullOrEmpty(description) == true) ? "" : description);
            string str = ((string.IsNullOrEmpty(charStr) == true) ? "" : charStr);
            pin.Char = str;
            pin.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            pin.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
            MarkerCollectionExtensions.RefreshPin(this, index);
        }

        public void SetLocation(int index, double lat, double lng)
        {
            this.Layer.Host.EnsureInitialized();
            MarkerCollectionExtensions.SetPosition(this, index, lat, lng);
        }

        public void Remove(int index)
        {
            this.Layer.Host.EnsureInitialized();
            MarkerCollectionExtensions.RemovePin(this, index);
        }

        /// <summary>
        /// Removes all pins with one ClearPins call, not an index loop.
        /// </summary>
        public void RemoveAll()
        {
            this.Layer.Host.EnsureInitialized();
            MarkerCollectionExtensions.ClearPins(this);
        }

        public void SetClickable(int index, bool clickable)
        {
            this.Layer.Host.EnsureInitialized();
            MarkerCollectionExtensions.SetClickable(this, index, clickable);
        }

        public void SetDoubleClickable(int index, bool doubleClickable)
        {
            this.Layer.Host.EnsureInitialized();
            MarkerCollectionExtensions.SetDoubleClickable(this, index, doubleClickable);
        }

        /// <summary>
        /// Applies one visibility value to all pins in the collection through SetAllVisible.
        /// </summary>
        internal void SetVisibility(bool visible)
        {
            this.Layer.Host.EnsureInitialized();
            MarkerCollectionExtensions.SetAllVisible(this, visible);
        }

        internal void RedrawPin(int zIndex)
        {
            this.Layer.Host.EnsureInitialized();
            // A negative zIndex leaves all pins as they are after only initializing the host; zero
            // and above go to every pin, so 5 gives each pin z-index 5.
            if (zIndex >= 0)
            {
                MarkerCollectionExtensions.SetAllZIndex(this, zIndex);
            }
        }

        public void SetShowDescription(int index, bool showDescription)
        {
            this.Layer.Host.EnsureInitialized();
            MarkerCollectionExtensions.SetShowDescription(this, index, showDescription);
        }

        /// <summary>
        /// Sets the display settings of one display mode for the item at the index and redraws it.
        /// </summary>
        public void SetDisplaySettings(int index, global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode, global::Calvobex.GoogleMap.DisplaySettings.Markers.CharPinDisplaySettings displaySettings)
        {
            // An index outside 0 to Count - 1 throws on the list before RefreshPin runs, so
            // nothing is sent.
            Pins[index].SetDisplaySettings(displayMode, displaySettings);
            MarkerCollectionExtensions.RefreshPin(this, index);
        }
    }
}
