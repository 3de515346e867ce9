using System.Collections.Generic;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using System.Diagnostics;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    /// <summary>Represents a collection of <see cref="Features.Markers.IconPin"/>.</summary>
    public sealed class IconPinCollection : IRemovableItems
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private IconPinLayer _parentFeatureCollection;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<IconPin> _iconPins;

        /// <summary>Gets the parent <see cref="IconPinLayer"/> associated with this collection.</summary>
        internal IconPinLayer Layer
        {
            // The layer is set once in the constructor. The setter is private, so the collection
            // stays tied to that layer, and each change reaches the map through the layer's host.
            get => this._parentFeatureCollection;
            private set => this._parentFeatureCollection = value;
        }

        /// <summary>Gets the list of <see cref="IconPin"/> in this <see cref="IconPinCollection"/>.</summary>
        internal List<IconPin>  Pins
        {
            get => this._iconPins;
            private set => this._iconPins = value;
        }

        /// <summary>Initializes a new instance of the <see cref="IconPinCollection"/> class.</summary>
        /// <param name="parentFeatureCollection">The parent <see cref="IconPinLayer"/> associated with this collection.</param>
        internal IconPinCollection(IconPinLayer parentFeatureCollection)
        {
            this.Layer = parentFeatureCollection;
            // The collection always starts empty, so Count is 0 until Add is called.
            this.Pins = new List<IconPin>();
        }

        /// <summary>Gets the <see cref="IconPin"/> at the specified zero-based index in the collection.</summary>
        /// <param name="i">The index.</param>
        /// <returns></returns>
        public IconPin this[int i]
        {
            get
            {
                // Reads go straight to the list. An index below zero or at or above Count throws.
                return this.Pins[i];
            }
        }

        /// <summary>Gets the count of <see cref="IconPin"/> in this <see cref="IconPinCollection"/>.</summary>
        public int Count
        {
            get
            {
                return this.Pins.Count;
            }
        }

        /// <summary>Adds an <see cref="IconPin"/> to this <see cref="IconPinCollection"/>.</summary>
        /// <param name="iconPin">The <see cref="IconPin"/> to add.</param>
        /// <param name="displayMode">The initial <see cref="DisplayModeOption"/> of the <see cref="IconPin"/>.</param>
        /// <param name="displaySettings">
        /// Optional. The <see cref="IconPinDisplaySettings">IconPin display settings</see> for this
        /// <see cref="IconPin"/>.
        /// </param>
        /// <param name="highlightDisplaySettings">
        /// Optional. The <see cref="IconPinDisplaySettings">IconPin display settings</see> for when this
        /// <see cref="IconPin"/> is primary highlighted.
        /// </param>
        public void Add(IconPin iconPin, DisplayModeOption displayMode, IconPinDisplaySettings displaySettings, IconPinDisplaySettings highlightDisplaySettings)
        {
            // The display mode and both sets of display settings are put on the pin before it goes
            // to the extension method, so the pin is already fully set up when it is added to the
            // collection.
            iconPin.DisplayMode = displayMode;
            iconPin.SetDisplaySettings(DisplayModeOption.Highlight, highlightDisplaySettings);
            iconPin.SetDisplaySettings(DisplayModeOption.Normal, displaySettings);

            // The map is asked to redraw only after the pin has been added, so the redraw already
            // includes the new pin.
            IconPinExtensions.AddIconPin(this, iconPin);
            this.Layer.Host.OnFeatureCollectionUpdateRequiredEvent();
        }

        /// <summary>Sets the specified zero-based index <see cref="IconPin"/>'s display settings for the specified display mode.</summary>
        /// <param name="index">The zero-based index of the <see cref="IconPin"/> in the collection.</param>
        /// <param name="displayMode">The display mode for which to apply these settings.</param>
        /// <param name="displaySettings">The display settings.</param>
        public void SetDisplaySettings(int index, DisplayModeOption displayMode, IconPinDisplaySettings displaySettings)
        {
            // The index is checked by the list indexer, which throws for a value below zero or at
            // or above Count. In that case no refresh or redraw happens. The same rule holds for
            // every index-based method here.
            this.Pins[index].SetDisplaySettings(displayMode, displaySettings);
            // The pin is refreshed only after its settings are stored, so the refresh uses the new
            // values. The map redraw comes last.
            IconPinExtensions.RefreshIconPin(this, index);

            this.Layer.Host.OnFeatureCollectionUpdateRequiredEvent();
        }

        /// <summary>
        /// Sets the specified zero-based index <see cref="IconPin"/>'s display mode.
        /// </summary>
        /// <param name="index">The zero-based index of the <see cref="IconPin"/> in the collection.</param>
        /// <param name="displayMode">The display mode for which to apply these settings.</param>
        public void SetDisplayMode(int index, DisplayModeOption displayMode)
        {
            // Changing the mode selects which stored settings the pin uses. The pin's own settings
            // are not changed.
            this.Pins[index].DisplayMode = displayMode;
            IconPinExtensions.RefreshIconPin(this, index);

            this.Layer.Host.OnFeatureCollectionUpdateRequiredEvent();
        }

        /// <summary>
        /// Sets the specified zero-based index <see cref="IconPin"/>'s description.
        /// </summary>
        /// <param name="index">The zero-based index of the <see cref="IconPin"/> in the collection.</param>
        /// <param name="description">The description.</param>
        public void SetDescription(int index, string description)
        {
            this.Pins[index].Description = description;
            IconPinExtensions.RefreshIconPin(this, index);

            this.Layer.Host.OnFeatureCollectionUpdateRequiredEvent();
        }

        /// <summary>
        /// Removes the <see cref="IconPin"/> at the specified zero-based index in the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the <see cref="IconPin"/> in the collection.</param>
        public void Remove(int index)
        {
            // After removal, every later pin moves down one index. Indexes a caller saved earlier
            // may then point at a different pin or be out of range.
            IconPinExtensions.RemoveIconPin(this, index);

            this.Layer.Host.OnFeatureCollectionUpdateRequiredEvent();
        }

        /// <summary>Sets the <see cref="IconPin"/> at the specified zero-based index in the collection to be clickable.</summary>
        /// <param name="index">The zero-based index of the <see cref="IconPin"/> in the collection.</param>
        /// <param name="clickable">if set to <c>true</c> [clickable].</param>
        public void SetClickable(int index, bool clickable)
        {
            // The redraw runs only after the extension call returns normally. If that call throws,
            // the map is not told to redraw.
            IconPinExtensions.SetIconPinClickable(this, index, clickable);

            this.Layer.Host.OnFeatureCollectionUpdateRequiredEvent();
        }

        /// <summary>Sets the <see cref="IconPin"/> at the specified zero-based index in the collection to be visible or hidden.</summary>
        /// <param name="index">The zero-based index of the <see cref="IconPin"/> in the collection.</param>
        /// <param name="visible">if set to <c>true</c> the <see cref="IconPin"/> is visible.</param>
        public void SetVisible(int index, bool visible)
        {
            IconPinExtensions.SetIconPinVisible(this, index, visible);

            this.Layer.Host.OnFeatureCollectionUpdateRequiredEvent();
        }

        /// <summary>Sets the z-index to the <see cref="IconPin"/> at the specified zero-based index in the collection.</summary>
        /// <param name="index">The zero-based index of the <see cref="IconPin"/> in the collection.</param>
        /// <param name="zIndex">The z-index to apply.</param>
        public void SetZIndex(int index, int zIndex)
        {
            // A negative z-index is not applied: the pin keeps its current stacking order, and the
            // map is still asked to redraw before returning early. Zero and positive values go on
            // to the extension call.
            if (zIndex < 0)
            {
                this.Layer.Host.OnFeatureCollectionUpdateRequiredEvent();
                return;
            }

            IconPinExtensions.SetIconPinZIndex(this, index, zIndex);

            this.Layer.Host.OnFeatureCollectionUpdateRequiredEvent();
        }

        /// <summary>Sets the is draggable to the <see cref="IconPin"/> at the specified zero-based in the index collection.</summary>
        /// <param name="index">The zero-based index of the <see cref="IconPin"/> in the collection.</param>
        /// <param name="draggable">if set to <c>true</c> [draggable].</param>
        public void SetDraggable(int index, bool draggable)
        {
            IconPinExtensions.SetIconPinDraggable(this, index, draggable);

            this.Layer.Host.OnFeatureCollectionUpdateRequiredEvent();
        }

        /// <summary>
        /// Removes every item, from the last to the first.
        /// </summary>
        public void RemoveAll()
        {
            for (int index = Count - 1; index >= 0; index--)
                Remove(index);
        }

        /// <summary>
        /// DoubleClickable of the item at the index.
        /// </summary>
        public void SetDoubleClickable(int index, bool value)
        {
            Pins[index].DoubleClickable = value;
            IconPinExtensions.RefreshIconPin(this, index);
        }

        /// <summary>
        /// Inspectable of the item at the index.
        /// </summary>
        public void SetInspectable(int index, bool value)
        {
            IconPinExtensions.SetIconPinInspectable(this, index, value);
        }

        /// <summary>
        /// ShowDescription of the item at the index.
        /// </summary>
        public void SetShowDescription(int index, bool value)
        {
            IconPinExtensions.SetIconPinShowDescription(this, index, value);
        }
    }
}
