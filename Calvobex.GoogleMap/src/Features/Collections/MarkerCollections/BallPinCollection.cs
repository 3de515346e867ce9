/*
 * Keeps a local list of ball pins for one layer in step with a map script on the client side. Each
 * public method first calls the layer's readiness check and then hands off to an internal method.
 * The internal method sends a script call through the layer's client, passing the layer id and
 * usually the pin's list position, and then updates the matching local pin. Changes to display
 * mode, settings, text or description all end in UpdateIconAsync, which rebuilds the icon path
 * from the pin's effective display settings and its text. The indexes sent to the script are local
 * list positions, so the local order must match the sequence of adds and removals.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Markers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    public sealed class BallPinCollection
    {
        #region Fields
        /// <summary>
        /// Supplies the client, the layer id, the default display settings and the default pin
        /// options used for every pin in this collection.
        /// </summary>
        BallPinLayer _layer;                    //Instance member
        /// <summary>
        /// Pins in the order they were added. A pin's position here is the index sent with each
        /// per-pin script call.
        /// </summary>
        List<BallPin> _pins;                    //Instance member
        #endregion

        #region Properties
        //Pins
        public BallPin this[int i]
        {
            // An out-of-range i throws from the list indexer.
            get { return _pins[i]; }
        }

        public int Count 
        { 
            get { return _pins.Count; } 
        }

        //Layer
        internal BallPinLayer Layer
        {
            get { return _layer; }
            private set { _layer = value; }
        }

        //Pins
        internal List<BallPin> Pins
        {
            get { return _pins; }
            private set { _pins = value; }
        }
        #endregion

        #region Constructors
        internal BallPinCollection(BallPinLayer layer)
        {
            Layer = layer;

            // Starts empty. Pins join only through AddInternalAsync, after the client call for
            // them completes.
            Pins = new List<BallPin>();
        }
        #endregion

        #region Public Methods
        //Adding
        public async Task AddAsync(BallPin pin)
        {
            // Every public method starts with this check. The internal variants skip it, so
            // internal callers must confirm readiness themselves.
            this.Layer.CheckReadiness.Invoke();

            await AddInternalAsync(pin);
        }

        public async Task AddAsync(BallPin pin, EFeatureDisplayMode displayMode,
            BallPinDisplaySettings displaySettings, BallPinDisplaySettings highlightDisplaySettings)
        {
            this.Layer.CheckReadiness.Invoke();

            //Setup display settings
            pin.DisplayMode = displayMode;
            // Both normal and highlight settings are stored whatever displayMode is. If the entry
            // for the current mode is null, AddInternalAsync falls back to the layer's default.
            pin.SetFeatureDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
            pin.SetFeatureDisplaySettings(EFeatureDisplayMode.Highlight, highlightDisplaySettings);

            await AddInternalAsync(pin);
        }
        #endregion

        #region Set Methods
        //Display Settings
        public async Task SetDisplaySettingsAsync(int index, EFeatureDisplayMode displayMode, BallPinDisplaySettings displaySettings)
        {
            this.Layer.CheckReadiness.Invoke();

            await SetDisplaySettingsInternalAsync(index, displayMode, displaySettings);
        }

        //Display Mode
        public async Task SetDisplayModeAsync(int index, EFeatureDisplayMode displayMode)
        {
            this.Layer.CheckReadiness.Invoke();

            // Only the local mode changes here. The client sees the change through the icon
            // rebuilt from that mode's settings.
            this.Pins[index].DisplayMode = displayMode;

            await UpdateIconAsync(index);
        }

        //Description
        public async Task SetDescriptionAsync(int index, string description)
        {
            this.Layer.CheckReadiness.Invoke();

            // Null or empty input is replaced with a fixed fallback string before the icon update
            // sends the escaped description.
            this.Pins[index].Description = string.IsNullOrEmpty(description) ? "<unreadable>" : description;

            await UpdateIconAsync(index);
        }

        //Text
        public async Task SetTextAsync(int index, string text)
        {
            this.Layer.CheckReadiness.Invoke();

            // Text is passed to GetIconPath, so changing it redraws the icon rather than setting a
            // separate client property.
            this.Pins[index].Text = string.IsNullOrEmpty(text) ? "<unreadable>" : text;

            await UpdateIconAsync(index);
        }

        //Options
        public async Task SetOptionsAsync(int index, string description, string text,
            BallPinDisplaySettings displaySettings, BallPinDisplaySettings highlightDisplaySettings)
        {
            this.Layer.CheckReadiness.Invoke();

            // All four values are set locally first, so a single UpdateIconAsync call sends them
            // together.
            this.Pins[index].Description = string.IsNullOrEmpty(description) ? "<unreadable>" : description;
            this.Pins[index].Text = string.IsNullOrEmpty(text) ? "<unreadable>" : text;

            this.Pins[index].SetFeatureDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
            this.Pins[index].SetFeatureDisplaySettings(EFeatureDisplayMode.Highlight, highlightDisplaySettings);

            await UpdateIconAsync(index);
        }

        //Lat/Lng
        public async Task SetLocationAsync(int index, double lat, double lng)
        {
            this.Layer.CheckReadiness.Invoke();

            await SetLocationInternalAsync(index, lat, lng);
        }
        #endregion

        #region Remove Methods
        //Remove
        public async Task RemoveAsync(int index)
        {
            this.Layer.CheckReadiness.Invoke();

            await RemoveInternalAsync(index);
        }

        //Clear
        public async Task RemoveAllAsync()
        {
            this.Layer.CheckReadiness.Invoke();

            await RemoveAllInternalAsync();
        }
        #endregion

        #region Properties
        //Pin Options
        public async Task SetInspectableAsync(int index, bool inspectable)
        {
            this.Layer.CheckReadiness.Invoke();

            await SetInspectableInternalAsync(index, inspectable);
        }

        public async Task SetClickableAsync(int index, bool clickable)
        {
            this.Layer.CheckReadiness.Invoke();

            await SetClickableInternalAsync(index, clickable);
        }

        public async Task SetDoubleClickableAsync(int index, bool doubleClickable)
        {
            this.Layer.CheckReadiness.Invoke();

            await SetDoubleClickableInternalAsync(index, doubleClickable);
        }

        public async Task SetVisibleAsync(int index, bool visible)
        {
            this.Layer.CheckReadiness.Invoke();

            await SetVisibleInternalAsync(index, visible);
        }

        public async Task SetZIndexAsync(int index, int zIndex)
        {
            this.Layer.CheckReadiness.Invoke();

            // A negative value returns silently after the readiness check, with no client call.
            // For example, zIndex -1 leaves both the client and the stored ZIndex unchanged, while
            // 0 and above pass through.
            if (zIndex < 0) return;

            await SetZIndexInternalAsync(index, zIndex);
        }

        public async Task SetDraggableAsync(int index, bool draggable)
        {
            this.Layer.CheckReadiness.Invoke();

            await SetDraggableInternalAsync(index, draggable);
        }

        public async Task SetShowDescriptionAsync(int index, bool showDescription)
        {
            this.Layer.CheckReadiness.Invoke();

            await SetShowDescriptionInternalAsync(index, showDescription);
        }
        #endregion

        #region Internal Methods
        //Adding
        internal async Task AddInternalAsync(BallPin pin)
        {
            //Get display settings
            var temp_displaysettings = pin.GetDisplaySettings(pin.DisplayMode);

            //Set default if shape has no display settings
            if (temp_displaysettings == null)
            {
                // The cast assumes the layer's defaults are BallPinDisplaySettings. Any other type
                // would throw InvalidCastException.
                temp_displaysettings = (BallPinDisplaySettings)this.Layer.GetDisplaySettings(pin.DisplayMode);
            }

            //Get path
            var icon_path = PointIconDrawingUtility.GetIconPath(
                settings: temp_displaysettings,
                renderDirectory: Constants.RENDERDIRECTORY,
                text: pin.Text);

            icon_path = PointIconDrawingUtility.ToIconUri(icon_path);

            //Take pin options from layer
            pin.ShowDescription = this.Layer.GetShowDescription();
            // Layer-wide options overwrite whatever the pin carried, so per-pin values set before
            // adding are replaced. Use the Set methods afterwards to change a single pin.
            pin.Inspectable = this.Layer.GetInspectable();
            pin.Clickable = this.Layer.GetClickable();
            pin.DoubleClickable = this.Layer.GetDoubleClickable();
            pin.Visible = this.Layer.GetVisible();
            pin.ZIndex = this.Layer.GetZIndex();
            pin.Draggable = this.Layer.GetDraggable();

            // The pin is appended locally only after this call completes, so if it throws the list
            // is unchanged and positions stay aligned with the client. The description is escaped
            // for script text, and the text is not sent separately because it is already drawn
            // into the icon.
            await this.Layer.Client.FeatureLayerAsync("BallPins.addBallPin", new object[]
            {
                this.Layer.Id,
                pin.Lat,
                pin.Lng,
                icon_path,
                ScriptText.Escape(pin.Description),
                pin.ShowDescription,
                pin.Inspectable,
                pin.Clickable,
                pin.DoubleClickable,
                pin.Visible,
                pin.ZIndex,
                pin.Draggable
            });

            //Add to collection
            this.Pins.Add(pin);
        }

        //Icon
        internal async Task UpdateIconAsync(int index)
        {
            // An out-of-range index throws here, before any client call.
            var pin = this.Pins[index];

            // Uses the settings for the pin's current mode. For example, replacing the highlight
            // settings while the pin is in normal mode changes the stored value, but the drawn
            // icon stays the same until the mode switches.
            var temp_displaysettings = pin.GetDisplaySettings(pin.DisplayMode);

            //Set default if shape has no display settings
            if (temp_displaysettings == null)
            {
                temp_displaysettings = (BallPinDisplaySettings)this.Layer.GetDisplaySettings(pin.DisplayMode);
            }

            //Get path
            var icon_path = PointIconDrawingUtility.GetIconPath(
                settings: temp_displaysettings,
                renderDirectory: Constants.RENDERDIRECTORY,
                text: pin.Text);

            icon_path = PointIconDrawingUtility.ToIconUri(icon_path);

            // Sends the rebuilt icon and the escaped description for the pin at index. No local
            // field changes here, because callers update the pin before calling.
            await this.Layer.Client.FeatureLayerAsync("<unreadable script>", new object[]
            {
                this.Layer.Id,
                index,
                icon_path,
                ScriptText.Escape(pin.Description)
            });
        }

        //Display Settings
        internal async Task SetDisplaySettingsInternalAsync(int index, EFeatureDisplayMode displayMode, BallPinDisplaySettings displaySettings)
        {
            this.Pins[index].SetFeatureDisplaySettings(displayMode, displaySettings);

            // Changing a mode other than the pin's current one still triggers a rebuild, which
            // resends an icon built from the unchanged current-mode settings.
            await UpdateIconAsync(index);
        }

        //Lat/Lng
        internal async Task SetLocationInternalAsync(int index, double lat, double lng)
        {
            // The client call goes out first and the local pin is updated afterwards. An
            // out-of-range index is therefore caught locally only after the call has been sent.
            await this.Layer.Client.FeatureLayerAsync("<unreadable script>", new object[] { this.Layer.Id, index, lat, lng });

            this.Pins[index].Lat = lat;
            this.Pins[index].Lng = lng;
        }

        //Remove
        internal async Task RemoveInternalAsync(int index)
        {
            await this.Layer.Client.FeatureLayerAsync("<unreadable script>", new object[] { this.Layer.Id, index });

            // RemoveAt shifts later pins down by one. For example, removing index 1 of 3 moves the
            // old index 2 to 1, so callers must not reuse indices read before the removal.
            this.Pins.RemoveAt(index);
        }

        //Clear
        internal async Task RemoveAllInternalAsync()
        {
            await this.Layer.Client.FeatureLayerAsync("<unreadable script>", new object[] { this.Layer.Id });

            // The local list is cleared only after the client call completes.
            this.Pins.Clear();
        }

        //Pin Options
        internal async Task SetInspectableInternalAsync(int index, bool inspectable)
        {
            // Each option setter below follows the same pattern: a client call with the layer id,
            // index and value, then the stored pin field. A call that throws leaves the local
            // value as it was.
            await this.Layer.Client.FeatureLayerAsync("<unreadable script>", new object[] { this.Layer.Id, index, inspectable });

            this.Pins[index].Inspectable = inspectable;
        }

        internal async Task SetClickableInternalAsync(int index, bool clickable)
        {
            await this.Layer.Client.FeatureLayerAsync("<unreadable script>", new object[] { this.Layer.Id, index, clickable });

            this.Pins[index].Clickable = clickable;
        }

        internal async Task SetDoubleClickableInternalAsync(int index, bool doubleClickable)
        {
            await this.Layer.Client.FeatureLayerAsync("<unreadable script>", new object[] { this.Layer.Id, index, doubleClickable });

            this.Pins[index].DoubleClickable = doubleClickable;
        }

        internal async Task SetVisibleInternalAsync(int index, bool visible)
        {
            await this.Layer.Client.FeatureLayerAsync("<unreadable script>", new object[] { this.Layer.Id, index, visible });

            this.Pins[index].Visible = visible;
        }

        internal async Task SetZIndexInternalAsync(int index, int zIndex)
        {
            // There is no sign check here. The non-negative rule is enforced only in
            // SetZIndexAsync.
            await this.Layer.Client.FeatureLayerAsync("<unreadable script>", new object[] { this.Layer.Id, index, zIndex });

            this.Pins[index].ZIndex = zIndex;
        }

        internal async Task SetDraggableInternalAsync(int index, bool draggable)
        {
            await this.Layer.Client.FeatureLayerAsync("<unreadable script>", new object[] { this.Layer.Id, index, draggable });

            this.Pins[index].Draggable = draggable;
        }

        internal async Task SetShowDescriptionInternalAsync(int index, bool showDescription)
        {
            await this.Layer.Client.FeatureLayerAsync("<unreadable script>", new object[] { this.Layer.Id, index, showDescription });

            // ShowDescription is stored separately from Description, and changing it does not
            // rebuild the icon.
            this.Pins[index].ShowDescription = showDescription;
        }
        #endregion
    }
}
