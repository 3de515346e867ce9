using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.AdvancedMarkers;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.Features.AdvancedMarkers;
using Calvobex.GoogleMap.Features.Collections.AdvancedMarkerCollections;
using System;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.FeatureLayers.AdvancedMarkerLayers
{
    /// <summary>
    /// Gets <see cref="AdvancedPin"/> feature using Advanced Marker API
    /// from Google Maps JavaScript API V3 library.
    /// </summary>
    public sealed class AdvancedPinLayer : FeatureLayer
    {
        /// <summary>
        /// These fields hold the layer-wide value last requested; they are not read back from the
        /// pins, so a pin changed on its own can differ from them.
        /// </summary>
        private bool _showDescription;
        private bool _inspectable;
        private bool _clickable;
        private bool _doubleClickable;
        private bool _draggable;
        private int _zIndex;
        private bool _visible;

        /// <summary>
        /// Gets whether show description content in info window on mouse over.
        /// </summary>
        /// <returns>Whether show description content in info window on mouse over.</returns>
        public bool GetShowDescription()
        {
            return this._showDescription;
        }

        /// <summary>
        /// Sets whether show description content in info window on mouse over.
        /// </summary>
        /// <param name="showDescription">Whether show description content in info window on mouse over.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public async Task SetShowDescriptionAsync(bool showDescription)
        {
            this._showDescription = showDescription;
            // The field is written before the loop, so GetShowDescription reports the new value
            // even while pins are still being updated or if an update throws part way.
            for (var featureIndex = 0; featureIndex < this.Collection.Count; featureIndex += 1)
                await this.Collection.SetShowDescriptionAsync(featureIndex, showDescription: showDescription);                
        }

        /// <summary>
        /// Gets whether highlight when mouse over.
        /// </summary>
        /// <returns>Whether highlight when mouse over.</returns>
        public bool GetInspectable()
        {
            return this._inspectable;
        }

        /// <summary>
        /// Sets whether highlight when mouse over.
        /// </summary>
        /// <param name="inspectable">Whether highlight when mouse over.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public async Task SetInspectableAsync(bool inspectable)
        {
            this._inspectable = inspectable;
            // Like the other setters, this sends one call per pin and awaits each before starting
            // the next, so on a layer of 500 pins the caller waits for 500 calls in sequence.
            for (var featureIndex = 0; featureIndex < this.Collection.Count; featureIndex += 1)
                await this.Collection.SetInspectableAsync(featureIndex, inspectable: inspectable);
        }

        /// <summary>
        /// Gets whether layer receives mouse click event.
        /// </summary>
        /// <returns>Whether layer receives mouse click event.</returns>
        public bool GetClickable()
        {
            return this._clickable;
        }

        /// <summary>
        /// Sets whether layer receives mouse click event.
        /// </summary>
        /// <param name="clickable">Whether layer receives mouse click event.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public async Task SetClickableAsync(bool clickable)
        {
            this._clickable = clickable;
            for (var featureIndex = 0; featureIndex < this.Collection.Count; featureIndex += 1)
                await this.Collection.SetClickableAsync(featureIndex, clickable: clickable);
        }

        /// <summary>
        /// Gets whether layer receives mouse double click event.
        /// </summary>
        /// <returns>Whether layer receives mouse double click event.</returns>
        public bool GetDoubleClickable()
        {
            return this._doubleClickable;
        }

        /// <summary>
        /// Sets whether layer receives mouse double click event.
        /// </summary>
        /// <param name="doubleClickable">Whether layer receives mouse double click event.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public async Task SetDoubleClickableAsync(bool doubleClickable)
        {
            this._doubleClickable = doubleClickable;
            for (var featureIndex = 0; featureIndex < this.Collection.Count; featureIndex += 1)
                await this.Collection.SetDoubleClickableAsync(featureIndex, doubleClickable: doubleClickable);
        }
    
        /// <summary>
        /// Gets whether layer visible.
        /// </summary>
        /// <returns>Whether layer visible.</returns>
        public bool GetVisible()
        {
            return this._visible;
        }

        /// <summary>
        /// Sets whether layer visible.
        /// </summary>
        /// <param name="visible">Whether layer visible.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public async Task SetVisibleAsync(bool visible)
        {
            this._visible = visible;
            for (var featureIndex = 0; featureIndex < this.Collection.Count; featureIndex += 1)
                await this.Collection.SetVisibleAsync(featureIndex, visible: visible);
        }

        /// <summary>
        /// Gets the layer z-index.
        /// </summary>
        /// <returns>The layer z-index.</returns>
        public int GetZIndex()
        {
            return this._zIndex;
        }

        /// <summary>
        /// Sets the layer z-index.
        /// </summary>
        /// <param name="zIndex">The layer z-index. Negative values are ignored.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public async Task SetZIndexAsync(int zIndex)
        {
            // A negative z-index returns before anything changes, so both the stored value and
            // every pin keep their previous stacking order.
            if (zIndex < 0)
                return;

            // The stored value is written only after the range check, so GetZIndex never returns a
            // negative number.
            this._zIndex = zIndex;
            for (var featureIndex = 0; featureIndex < this.Collection.Count; featureIndex += 1)
                await this.Collection.SetZIndexAsync(featureIndex, zIndex: zIndex);
        }

        /// <summary>
        /// Gets whether layer draggable.
        /// </summary>
        /// <returns>Whether layer draggable.</returns>
        public bool GetDraggable()
        {
            return this._draggable;
        }

        /// <summary>
        /// Sets whether layer draggable.
        /// </summary>
        /// <param name="draggable">Whether layer draggable.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public async Task SetDraggableAsync(bool draggable)
        {
            this._draggable = draggable;
            for (var featureIndex = 0; featureIndex < this.Collection.Count; featureIndex += 1)
                await this.Collection.SetDraggableAsync(featureIndex, draggable: draggable);
        }

        /// <summary>
        /// Gets feature display settings.
        /// </summary>
        /// <returns>The default feature display settings.</returns>
        public AdvancedPinDisplaySettings GetDisplaySettings()
        {
            return (AdvancedPinDisplaySettings)GetDisplaySettings(EFeatureDisplayMode.Normal);
        }

        /// <summary>
        /// Sets display settings and applies to all features.
        /// </summary>
        /// <param name="displaySettings">The feature display settings.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        /// <exception cref="FeatureLayerNotSupportedException">
        /// This exception is thrown when the feature layer is not supported for this operation.
        /// </exception>
        public async Task SetDisplaySettingsAsync(AdvancedPinDisplaySettings displaySettings)
        {
            // Only layers backed by the map API accept style changes; the check runs before the
            // stored default is touched, so a rejected call leaves the old settings in place.
            if (Map.HasMapId == false)
                throw new FeatureLayerNotSupportedException();

            // The layer default is stored first because each pin below is then reset with null
            // settings, which leaves it to read the style from this layer rather than carry its
            // own.
            this.SetDisplaySettings(displayMode: EFeatureDisplayMode.Normal, displaySettings: displaySettings);

            for (var featureIndex = 0; featureIndex < this.Collection.Count; featureIndex += 1)
                await this.Collection.SetDisplaySettingsAsync(featureIndex, displayMode: EFeatureDisplayMode.Normal, displaySettings: null);
        }

        /// <summary>
        /// Gets highlight feature display settings.
        /// </summary>
        /// <returns>The default highlight feature display settings.</returns>
        public AdvancedPinDisplaySettings GetHighlightDisplaySettings()
        {
            return (AdvancedPinDisplaySettings)GetDisplaySettings(EFeatureDisplayMode.Highlight);
        }

        /// <summary>
        /// Sets highlight display settings and applies to all features.
        /// </summary>
        /// <param name="displaySettings">The feature display settings.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        /// <exception cref="FeatureLayerNotSupportedException">
        /// This exception is thrown when the feature layer is not supported for this operation.
        /// </exception>
        public async Task SetHighlightDisplaySettingsAsync(AdvancedPinDisplaySettings displaySettings)
        {
            if (Map.HasMapId == false)
                throw new FeatureLayerNotSupportedException();

            // Same order as the normal style: store the highlight default first, then clear each
            // pin's own highlight override so the new default applies.
            this.SetDisplaySettings(displayMode: EFeatureDisplayMode.Highlight, displaySettings: displaySettings);

            for (var featureIndex = 0; featureIndex < this.Collection.Count; featureIndex += 1)
                await this.Collection.SetDisplaySettingsAsync(featureIndex, displayMode: EFeatureDisplayMode.Highlight, displaySettings: null);
        }

        /// <summary>
        /// Gets the feature collection.
        /// </summary>
        public AdvancedPinCollection Collection { get; private set; }

        /// <summary>
        /// Pins start with the default style, and hovering fills them light blue; the optional
        /// control settings are passed through unchanged.
        /// </summary>
        internal AdvancedPinLayer(Func<Task> checkReadiness, DataClient client, string layerName, object controlSettings = null)
            : base(checkReadiness, client,
                  EFeatureLayerType.AdvancedPinLayer,
                  layerName,
                  new AdvancedPinDisplaySettings(),
                  new AdvancedPinDisplaySettings
                  {
                      BackgroundColor = CalvobexColor.LightBlue,
                  },
                  controlSettings)
        {
            // Defaults for a new layer: visible, clickable, descriptions shown on hover, stacked
            // at zero; hover highlight, dragging and double-click start off.
            this._showDescription = true;
            // The collection is built in the constructor so that Collection is never null when any
            // setter loops over it.
            this.Collection = new AdvancedPinCollection(this);
            this._visible = true;
            this._clickable = true;
            this._zIndex = 0;
            this._inspectable = false;
            this._draggable = false;
            this._doubleClickable = false;
        }
    }
}
