using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.AdvancedMarkers;
using Calvobex.GoogleMap.FeatureLayers.AdvancedMarkerLayers;
using Calvobex.GoogleMap.Features.AdvancedMarkers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.Features.Collections.AdvancedMarkerCollections
{
    /// <summary>
    /// Holds the pins of one AdvancedPinLayer in the order they were added. Each pin's list index
    /// is also the index passed to the browser scripts, so the list and the browser-side markers
    /// must be added and removed in the same order.
    /// </summary>
    public sealed class AdvancedPinCollection
    {
        #region Fields
        
        private List<AdvancedPin> _innerCollection;
        private AdvancedPinLayer _layer;

        #endregion

        #region Properties

        /// <summary>
        /// The layer that owns these pins; its Id identifies the target in every script call.
        /// </summary>
        internal AdvancedPinLayer Layer
        {
            get => _layer;
            private set => _layer = value;
        }

        internal List<AdvancedPin> InnerCollection
        {
            get => _innerCollection;
            private set => _innerCollection = value;
        }

        /// <summary>
        /// Gets the number of <see cref="AdvancedPin"/> objects in this <see cref="AdvancedPinCollection"/>.
        /// </summary>
        public int Count => InnerCollection.Count;

        /// <summary>
        /// Gets the <see cref="AdvancedPin"/> at the specified index in this <see cref="AdvancedPinCollection"/>.
        /// </summary>
        /// <param name="i">The zero-based index of the <see cref="AdvancedPin"/> to get.</param>
        /// <returns><see cref="AdvancedPin"/></returns>
        public AdvancedPin this[int i] => InnerCollection[i];

        #endregion

        internal AdvancedPinCollection(AdvancedPinLayer layer)
        {
            Layer = layer;
            InnerCollection = new List<AdvancedPin>();
        }

        /// <summary>
        /// Add the specified <see cref="AdvancedPin"/> to the <see cref="AdvancedPinLayer"/> using its current display setting.
        /// </summary>
        /// <param name="pin">The <see cref="AdvancedPin"/> you want to add.</param>
        public async Task AddAsync(AdvancedPin pin)
        {
            // Each public method calls Browser.Invoke before reading or changing any state.
            Layer.CheckReadiness.Invoke();
            await InnerAdd(pin);
        }

        /// <summary>
        /// Add the specified <see cref="AdvancedPin"/> to the <see cref="AdvancedPinLayer"/> using the specified display settings.
        /// </summary>
        /// <param name="pin">The <see cref="AdvancedPin"/> you want to add.</param>
        /// <param name="displayMode">Display mode of the <see cref="AdvancedPin"/> you want to add.</param>
        /// <param name="displaySettings">Default display setting of the <see cref="AdvancedPin"/> you want to add.</param>
        /// <param name="highlightDisplaySettings">Highlight display setting of the <see cref="AdvancedPin"/> you want to add.</param>
        public async Task AddAsync(AdvancedPin pin, EFeatureDisplayMode displayMode, AdvancedPinDisplaySettings displaySettings, AdvancedPinDisplaySettings highlightDisplaySettings)
        {
            Layer.CheckReadiness.Invoke();

            // Both modes' settings and the mode itself are stored before InnerAdd reads them.
            // InnerAdd then picks the settings of the chosen mode. A null setting for that mode
            // falls back to the layer default.
            pin.SetFeatureDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
            pin.SetFeatureDisplaySettings(EFeatureDisplayMode.Highlight, highlightDisplaySettings);
            pin.DisplayMode = displayMode;
            await InnerAdd(pin);
        }

        /// <summary>
        /// Set the displaySetting of the <see cref="AdvancedPin"/> object with the specified <paramref name="index"/> using the specified <paramref name="displaySettings"/>.
        /// </summary>
        /// <param name="index"><see cref="AdvancedPin"/> object index with the displaySetting you want to change.</param>
        /// <param name="displayMode">The display mode the setting applies to.</param>
        /// <param name="displaySettings">The display setting you want to set.</param>
        public async Task SetDisplaySettingsAsync(int index, EFeatureDisplayMode displayMode, AdvancedPinDisplaySettings displaySettings)
        {
            Layer.CheckReadiness.Invoke();
            await InnerSetDisplaySettings(index, displayMode, displaySettings);
        }

        /// <summary>
        /// This also calls Browser.Invoke, so it works when reached from the public wrapper. The
        /// list indexer runs before any script, so an index out of range throws before anything
        /// reaches the browser.
        /// </summary>
        internal async Task InnerSetDisplaySettings(int index, EFeatureDisplayMode displayMode, AdvancedPinDisplaySettings displaySettings)
        {
            Layer.CheckReadiness.Invoke();
            InnerCollection[index].SetFeatureDisplaySettings(displayMode, displaySettings);
            await InnerSetDisplaySettings(index);
        }

        /// <summary>
        /// Set the display mode of the <see cref="AdvancedPin"/> object with the specified <paramref name="index"/>.
        /// </summary>
        /// <param name="index"><see cref="AdvancedPin"/> object index with the display mode you want to change.</param>
        /// <param name="displayMode">The new display mode you want to set.</param>
        public async Task SetDisplayModeAsync(int index, EFeatureDisplayMode displayMode)
        {
            Layer.CheckReadiness.Invoke();
            // The mode is stored locally first, because InnerSetDisplaySettings reads the mode
            // from the pin to choose which settings to send.
            InnerCollection[index].DisplayMode = displayMode;
            await InnerSetDisplaySettings(index);
        }

        /// <summary>
        /// Set the description of the <see cref="AdvancedPin"/> object with the specified <paramref name="index"/>.
        /// </summary>
        /// <param name="index"><see cref="AdvancedPin"/> object index with the description you want to change.</param>
        /// <param name="description">The new description you want to set.</param>
        public async Task SetDescriptionAsync(int index, string description)
        {
            Layer.CheckReadiness.Invoke();
            await InnerSetDescription(index, description);
        }

        /// <summary>
        /// Set the location of the <see cref="AdvancedPin"/> object with the specified <paramref name="index"/>.
        /// </summary>
        /// <param name="index"><see cref="AdvancedPin"/> object index with the location you want to change.</param>
        /// <param name="lat">The new latitude value you want to set.</param>
        /// <param name="lng">The new longitude value you want to set.</param>
        public async Task SetLocationAsync(int index, double lat, double lng)
        {
            Layer.CheckReadiness.Invoke();
            await InnerSetLocation(index, lat, lng);
        }

        /// <summary>
        /// Set the Altitude of the <see cref="AdvancedPin"/> object with the specified <paramref name="index"/>.
        /// </summary>
        /// <param name="index"><see cref="AdvancedPin"/> object index with the Altitude you want to change.</param>
        /// <param name="altitude">The new Altitude value you want to set.</param>
        public async Task SetAltitudeAsync(int index, double altitude)
        {
            Layer.CheckReadiness.Invoke();
            await InnerSetAltitude(index, altitude);
        }

        /// <summary>
        /// Set the CollisionBehavior of the <see cref="AdvancedPin"/> object with the specified <paramref name="index"/>.
        /// </summary>
        /// <param name="index"><see cref="AdvancedPin"/> object index with the CollisionBehavior you want to change.</param>
        /// <param name="collisionBehavior">The new CollisionBehavior value you want to set.</param>
        public async Task SetCollisionBehaviorAsync(int index, ECollisionBehavior collisionBehavior)
        {
            Layer.CheckReadiness.Invoke();
            await InnerSetCollisionBehavior(index, collisionBehavior);
        }

        /// <summary>
        /// Removes the <see cref="AdvancedPin"/> object with the specified <paramref name="index"/>.
        /// </summary>
        /// <param name="index">Index of the <see cref="AdvancedPin"/> object you want to remove.</param>
        public async Task RemoveAsync(int index)
        {
            Layer.CheckReadiness.Invoke();
            await InnerRemove(index);
        }

        /// <summary>
        /// Removes all <see cref="AdvancedPin"/> objects from this <see cref="AdvancedPinCollection"/>.
        /// </summary>
        public async Task RemoveAllAsync()
        {
            Layer.CheckReadiness.Invoke();
            await InnerRemoveAll();
        }

        public async Task SetInspectableAsync(int index, bool inspectable)
        {
            Layer.CheckReadiness.Invoke();
            await InnerSetInspectable(index, inspectable);
        }

        public async Task SetClickableAsync(int index, bool clickable)
        {
            Layer.CheckReadiness.Invoke();
            await InnerSetClickable(index, clickable);
        }

        public async Task SetDoubleClickableAsync(int index, bool doubleClickable)
        {
            Layer.CheckReadiness.Invoke();
            await InnerSetDoubleClickable(index, doubleClickable);
        }

        public async Task SetVisibleAsync(int index, bool visible)
        {
            Layer.CheckReadiness.Invoke();
            await InnerSetVisible(index, visible);
        }

        public async Task SetZIndexAsync(int index, int zIndex)
        {
            Layer.CheckReadiness.Invoke();

            // A negative index returns quietly without touching the browser or the list. The other
            // setters pass any index through unchecked.
            if (index < 0)
                return;

            await InnerSetZIndex(index, zIndex);
        }

        public async Task SetDraggableAsync(int index, bool draggable)
        {
            Layer.CheckReadiness.Invoke();
            await InnerSetDraggable(index, draggable);
        }

        public async Task SetShowDescriptionAsync(int index, bool showDescription)
        {
            Layer.CheckReadiness.Invoke();
            await InnerSetShowDescription(index, showDescription);
        }

        /// <summary>
        /// The layer's current flags overwrite ShowDescription, Inspectable, Clickable,
        /// DoubleClickable, Visible, ZIndex and Draggable on the pin. Values set on the pin before
        /// adding are therefore replaced; change them with the Set...Async methods after adding.
        /// </summary>
        internal async Task InnerAdd(AdvancedPin pin)
        {
            // Only the settings for the pin's current display mode are sent. If the pin has none
            // for that mode, the layer's default for the mode is used.
            var settings = pin.GetDisplaySettings(pin.DisplayMode);

            if (settings == null)
                settings = (AdvancedPinDisplaySettings)Layer.GetDisplaySettings(pin.DisplayMode);

            pin.ShowDescription = Layer.GetShowDescription();
            pin.Inspectable = Layer.GetInspectable();
            pin.Clickable = Layer.GetClickable();
            pin.DoubleClickable = Layer.GetDoubleClickable();
            pin.Visible = Layer.GetVisible();
            pin.ZIndex = Layer.GetZIndex();
            pin.Draggable = Layer.GetDraggable();

            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_AddAndApplyWithLocationAndPinProp", Layer.Id, pin.Lat, pin.Lng, pin.Altitude, (int)pin.CollisionBehavior,
                settings.BackgroundColor.ToCssColorString(), settings.BorderColor.ToCssColorString(), settings.ShowGlyph, settings.GlyphColor.ToCssColorString(), settings.Scale, ScriptText.Escape(pin.Description), pin.ShowDescription, pin.Inspectable, pin.Clickable, pin.DoubleClickable, pin.Visible, pin.ZIndex, pin.Draggable);

            // The pin is appended only after the script has completed. If the script throws, the
            // pin is not listed, and later pins keep their positions.
            InnerCollection.Add(pin);
        }

        /// <summary>
        /// This sends the settings of the pin's current display mode, whichever mode was just
        /// changed. If the pin has none for that mode, the layer default is used. Changing the
        /// settings of a mode the pin is not in still re-sends the active mode's settings.
        /// </summary>
        internal async Task InnerSetDisplaySettings(int index)
        {
            var pin = InnerCollection[index];
            var settings = pin.GetDisplaySettings(pin.DisplayMode);

            if (settings == null)
                settings = (AdvancedPinDisplaySettings)Layer.GetDisplaySettings(pin.DisplayMode);

            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_SetDefaultDisplaySettings", Layer.Id, index, settings.BackgroundColor.ToCssColorString(),
                settings.BorderColor.ToCssColorString(), settings.ShowGlyph,
                settings.GlyphColor.ToCssColorString(), settings.Scale);
        }

        internal async Task InnerSetDescription(int index, string description)
        {
            var pin = InnerCollection[index];
            // Null and empty both become "", so Description is never null when serialized for the
            // script.
            pin.Description = string.IsNullOrEmpty(description) ? "" : description;

            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_SetDescription", Layer.Id, index, ScriptText.Escape(pin.Description));
        }

        /// <summary>
        /// Here and in the setters below, the script runs first and the pin's local field is
        /// updated only after it completes. If the script throws, the local value keeps its old
        /// state.
        /// </summary>
        internal async Task InnerSetLocation(int index, double lat, double lng)
        {
            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_SetLocation", Layer.Id, index, lat, lng);

            InnerCollection[index].Lat = lat;
            InnerCollection[index].Lng = lng;
        }

        internal async Task InnerSetAltitude(int index, double altitude)
        {
            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_SetAltitude", Layer.Id, index, altitude);

            InnerCollection[index].Altitude = altitude;
        }

        internal async Task InnerSetCollisionBehavior(int index, ECollisionBehavior collisionBehavior)
        {
            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_SetCollisionBehavior", Layer.Id, index, (int)collisionBehavior);

            InnerCollection[index].CollisionBehavior = collisionBehavior;
        }

        /// <summary>
        /// The script runs before RemoveAt so both sides drop the same position. Every later pin
        /// moves down by one. For example, removing index 1 from [a, b, c] leaves c at index 1, so
        /// stored indexes past the removed one must be decremented.
        /// </summary>
        internal async Task InnerRemove(int index)
        {
            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_Remove", Layer.Id, index);

            InnerCollection.RemoveAt(index);
        }

        /// <summary>
        /// The list is cleared only after the browser-side markers are removed. On an empty
        /// collection the script still runs.
        /// </summary>
        internal async Task InnerRemoveAll()
        {
            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_RemoveAll", Layer.Id);

            InnerCollection.Clear();
        }

        internal async Task InnerSetInspectable(int index, bool inspectable)
        {
            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_SetInspectable", Layer.Id, index, inspectable);

            InnerCollection[index].Inspectable = inspectable;
        }

        internal async Task InnerSetClickable(int index, bool clickable)
        {
            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_SetClickable", Layer.Id, index, clickable);

            InnerCollection[index].Clickable = clickable;
        }

        internal async Task InnerSetDoubleClickable(int index, bool doubleClickable)
        {
            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_SetDoubleClickable", Layer.Id, index, doubleClickable);

            InnerCollection[index].DoubleClickable = doubleClickable;
        }

        internal async Task InnerSetVisible(int index, bool visible)
        {
            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_SetVisible", Layer.Id, index, visible);

            InnerCollection[index].Visible = visible;
        }

        internal async Task InnerSetZIndex(int index, int zIndex)
        {
            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_SetZIndex", Layer.Id, index, zIndex);

            InnerCollection[index].ZIndex = zIndex;
        }

        internal async Task InnerSetDraggable(int index, bool draggable)
        {
            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_SetDraggable", Layer.Id, index, draggable);

            InnerCollection[index].Draggable = draggable;
        }

        internal async Task InnerSetShowDescription(int index, bool showDescription)
        {
            await Layer.Client.FeatureLayerAsync("CalvobexGMap_AdvancedPinLayer_SetShowDescription", Layer.Id, index, showDescription);

            InnerCollection[index].ShowDescription = showDescription;
        }
    }
}
