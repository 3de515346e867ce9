/*
 * Holds the char pins of one layer in a list and routes each change through
 * PinCollectionExtensions2 by list index. Setters first call EnsureInitialized on the layer's
 * host, write the new value onto the CharPin at that index and then call UpdatePin so the map
 * shows it. Location, removal, inspecting, clicking and the description popup are handed straight
 * to the extension calls. Null or empty strings are stored as String.Empty.
 */
namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    using Calvobex.GoogleMap.DisplaySettings;
    using Calvobex.GoogleMap.DisplaySettings.Markers;
    using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
    using Calvobex.GoogleMap.Features.Markers;
    using System;
    using System.Collections.Generic;

    public sealed class CharPinCollection : IRemovableItems
    {
        internal CharPinLayer Layer { get; private set; }
        /// <summary>
        /// Positions in this list are the pin indexes every method takes; PinCollectionExtensions2
        /// gets the collection itself and works with the same positions.
        /// </summary>
        internal List<CharPin> Pins { get; private set; }

        internal CharPinCollection(CharPinLayer layer)
        {
            this.Layer = layer;
            this.Pins = new List<CharPin>();
        }

        public Int32 Count
        {
            get
            {
                return this.Pins.Count;
            }
        }

        public void SetDisplaySettings(Int32 index, DisplayModeOption displayMode, CharPinDisplaySettings displaySettings)
        {
            this.Layer.Host.EnsureInitialized();
            this.Pins[index].SetDisplaySettings(displayMode, displaySettings);
            PinCollectionExtensions2.UpdatePin(this, index);
        }

        public void SetDisplayMode(Int32 index, DisplayModeOption displayMode)
        {
            // Here the mode is written before EnsureInitialized, so a bad index throws without the
            // host being touched.
            this.Pins[index].DisplayMode = displayMode;
            this.Layer.Host.EnsureInitialized();
            PinCollectionExtensions2.UpdatePin(this, index);
        }

        public void SetDescription(Int32 index, String description)
        {
            this.Layer.Host.EnsureInitialized();
            this.Pins[index].Description = String.IsNullOrEmpty(description) ? String.Empty : description;
            PinCollectionExtensions2.UpdatePin(this, index);
        }

        public void SetChar(Int32 index, String charStr)
        {
            this.Layer.Host.EnsureInitialized();
            this.Pins[index].Char = String.IsNullOrEmpty(charStr) ? String.Empty : charStr;
            PinCollectionExtensions2.UpdatePin(this, index);
        }

        /// <summary>
        /// One UpdatePin covers the description, the char and both display settings; the display
        /// mode is not changed.
        /// </summary>
        public void SetOptions(Int32 index, String description, String charStr,
            CharPinDisplaySettings displaySettings, CharPinDisplaySettings highlightDisplaySettings)
        {
            this.Layer.Host.EnsureInitialized();
            this.Pins[index].Description = String.IsNullOrEmpty(description) ? String.Empty : description;
            this.Pins[index].Char = String.IsNullOrEmpty(charStr) ? String.Empty : charStr;
            this.Pins[index].SetDisplaySettings(DisplayModeOption.Normal, displaySettings);
            this.Pins[index].SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
            PinCollectionExtensions2.UpdatePin(this, index);
        }

        public void SetLocation(Int32 index, Double lat, Double lng)
        {
            this.Layer.Host.EnsureInitialized();
            PinCollectionExtensions2.SetLocation(this, index, lat, lng);
        }

        public void Remove(Int32 index)
        {
            this.Layer.Host.EnsureInitialized();
            PinCollectionExtensions2.RemovePinAt(this, index);
        }

        public void SetInspectable(Int32 index, Boolean inspectable)
        {
            this.Layer.Host.EnsureInitialized();
            PinCollectionExtensions2.SetInspectable(this, index, inspectable);
        }

        public void SetClickable(Int32 index, Boolean clickable)
        {
            this.Layer.Host.EnsureInitialized();
            PinCollectionExtensions2.SetClickable(this, index, clickable);
        }

        public void SetShowDescription(Int32 index, Boolean showDescription)
        {
            this.Layer.Host.EnsureInitialized();
            PinCollectionExtensions2.SetShowDescription(this, index, showDescription);
        }

        /// <summary>
        /// Removes every item, from the last to the first.
        /// </summary>
        public void RemoveAll()
        {
            // Going from the end keeps each lower index valid: with Count 3 the calls are
            // Remove(2), Remove(1), Remove(0), whereas counting up would skip pins as later ones
            // shift down. With Count 0 nothing runs. Each Remove calls EnsureInitialized again.
            for (int index = Count - 1; index >= 0; index--)
                Remove(index);
        }

        /// <summary>
        /// The item at the index.
        /// </summary>
        public global::Calvobex.GoogleMap.Features.Markers.CharPin this[int index] => Pins[index];
    }
}
