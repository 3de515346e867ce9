/*
 * Keeps a local, ordered list of glyph pins for one layer and pushes every change to the client
 * through Layer.Client.FeatureLayerAsync, using a call name, the layer id and the pin's list
 * position. Each public method first invokes the layer's readiness check and then delegates to an
 * internal Core method, which does the client call and updates the local pin. Because pins are
 * addressed only by position, the local list order must match the order in which pins were sent to
 * the client. Display settings come from the pin for its current display mode, falling back to the
 * layer's settings for that mode. Most Core methods change local state only after the awaited call
 * returns, so a call that throws leaves the stored value as it was.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.AdvancedMarkers;
using Calvobex.GoogleMap.FeatureLayers.AdvancedMarkerLayers;
using Calvobex.GoogleMap.Features.AdvancedMarkers;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.Features.Collections.AdvancedMarkerCollections
{
    public sealed class GlyphPinCollection
    {
        /// <summary>
        /// Owning layer: supplies the readiness check, client, id, layer-wide defaults applied on
        /// add, and fallback display settings.
        /// </summary>
        internal GlyphPinLayer Layer { get; private set; }
        /// <summary>
        /// The position of a pin in this list is the index sent with every client call for that
        /// pin.
        /// </summary>
        internal List<GlyphPin> InternalItems { get; private set; }

        /// <summary>
        /// Starts empty; only code in this assembly can create a collection.
        /// </summary>
        internal GlyphPinCollection(GlyphPinLayer layer)
        {
            Layer = layer;
            InternalItems = new List<GlyphPin>();
        }


        /// <summary>
        /// Read-only access; an out-of-range index throws ArgumentOutOfRangeException from the
        /// list.
        /// </summary>
        public GlyphPin this[int i]
        {
            get
            {
                return InternalItems[i];
            }
        }

        public int Count
        {
            get
            {
                return InternalItems.Count;
            }
        }

        /// <summary>
        /// Uses the display mode and per-mode settings already on the pin; missing settings fall
        /// back to the layer's in AddPinAsync.
        /// </summary>
        public async Task AddAsync(GlyphPin pin)
        {
            Layer.CheckReadiness.Invoke();

            await AddPinAsync(pin);
        }

        /// <summary>
        /// Stores both the Normal and Highlight settings on the pin, and displayMode decides which
        /// of the two AddPinAsync sends.
        /// </summary>
        public async Task AddAsync(GlyphPin pin, EFeatureDisplayMode displayMode, GlyphPinDisplaySettings displaySettings, GlyphPinDisplaySettings highlightDisplaySettings)
        {
            Layer.CheckReadiness.Invoke();

            pin.DisplayMode = displayMode;

            pin.SetFeatureDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);

            pin.SetFeatureDisplaySettings(EFeatureDisplayMode.Highlight, highlightDisplaySettings);

            await AddPinAsync(pin);
        }

        public async Task SetDisplaySettingsAsync(int index, EFeatureDisplayMode displayMode, GlyphPinDisplaySettings displaySettings)
        {
            Layer.CheckReadiness.Invoke();

            await SetDisplaySettingsCoreAsync(index, displayMode, displaySettings);
        }

        /// <summary>
        /// Repeats the readiness check so internal callers that skip the public wrapper still get
        /// it. The settings are stored for displayMode, but the resend uses the pin's current mode.
        /// For example, storing Highlight settings on a pin shown as Normal changes nothing visible
        /// until the mode switches.
        /// </summary>
        internal async Task SetDisplaySettingsCoreAsync(int index, EFeatureDisplayMode displayMode, GlyphPinDisplaySettings displaySettings)
        {
            Layer.CheckReadiness.Invoke();

            InternalItems[index].SetFeatureDisplaySettings(displayMode, displaySettings);

            await UpdateDisplaySettingsAsync(index);
        }

        /// <summary>
        /// Switching mode resends the settings stored on the pin for the new mode, or the layer's
        /// settings for that mode if the pin has none.
        /// </summary>
        public async Task SetDisplayModeAsync(int index, EFeatureDisplayMode displayMode)
        {
            Layer.CheckReadiness.Invoke();

            InternalItems[index].DisplayMode = displayMode;

            await UpdateDisplaySettingsAsync(index);
        }

        public async Task SetDescriptionAsync(int index, string description)
        {
            Layer.CheckReadiness.Invoke();

            await SetDescriptionCoreAsync(index, description);
        }

        public async Task SetLocationAsync(int index, double lat, double lng)
        {
            Layer.CheckReadiness.Invoke();

            await SetLocationCoreAsync(index, lat, lng);
        }

        public async Task SetAltitudeAsync(int index, double altitude)
        {
            Layer.CheckReadiness.Invoke();

            await SetAltitudeCoreAsync(index, altitude);
        }

        public async Task SetCollisionBehaviorAsync(int index, ECollisionBehavior collisionBehavior)
        {
            Layer.CheckReadiness.Invoke();

            await SetCollisionBehaviorCoreAsync(index, collisionBehavior);
        }

        public async Task RemoveAsync(int index)
        {
            Layer.CheckReadiness.Invoke();

            await RemoveCoreAsync(index);
        }

        public async Task RemoveAllAsync()
        {
            Layer.CheckReadiness.Invoke();

            await RemoveAllCoreAsync();
        }

        public async Task SetInspectableAsync(int index, bool inspectable)
        {
            Layer.CheckReadiness.Invoke();

            await SetInspectableCoreAsync(index, inspectable);
        }

        public async Task SetClickableAsync(int index, bool clickable)
        {
            Layer.CheckReadiness.Invoke();

            await SetClickableCoreAsync(index, clickable);
        }

        public async Task SetDoubleClickableAsync(int index, bool doubleClickable)
        {
            Layer.CheckReadiness.Invoke();

            await SetDoubleClickableCoreAsync(index, doubleClickable);
        }

        public async Task SetVisibleAsync(int index, bool visible)
        {
            Layer.CheckReadiness.Invoke();

            await SetVisibleCoreAsync(index, visible);
        }

        public async Task SetZIndexAsync(int index, int zIndex)
        {
            Layer.CheckReadiness.Invoke();

            // A negative z-index returns without any client call, so the pin keeps its previous
            // ZIndex. For example, -1 is ignored while 0 is applied.
            if (zIndex < 0)
            {
                return;
            }

            await SetZIndexCoreAsync(index, zIndex);
        }

        public async Task SetDraggableAsync(int index, bool draggable)
        {
            Layer.CheckReadiness.Invoke();

            await SetDraggableCoreAsync(index, draggable);
        }

        public async Task SetShowDescriptionAsync(int index, bool showDescription)
        {
            Layer.CheckReadiness.Invoke();

            await SetShowDescriptionCoreAsync(index, showDescription);
        }

        /// <summary>
        /// Builds the full argument list for one pin, sends it, and appends the pin only after the
        /// call completes.
        /// </summary>
        internal async Task AddPinAsync(GlyphPin pin)
        {
            GlyphPinDisplaySettings displaySettings = pin.GetDisplaySettings(pin.DisplayMode);

            if (displaySettings == null)
            {
                // The cast throws InvalidCastException if the layer returns settings of another
                // type for this mode.
                displaySettings = (GlyphPinDisplaySettings)Layer.GetDisplaySettings(pin.DisplayMode);
            }

            // Colors go to the client as CSS color strings, and free text is passed through
            // ScriptText.Escape below.
            var fillColor = displaySettings.BackgroundColor.ToCssColorString();
            var borderColor = displaySettings.BorderColor.ToCssColorString();

            // Layer-wide defaults overwrite whatever these properties held on the pin. A pin with
            // Visible set to false before adding takes the layer's GetVisible value, so per-pin
            // values must be set after adding through the Set methods.
            pin.ShowDescription = Layer.GetShowDescription();
            pin.Inspectable = Layer.GetInspectable();
            pin.Clickable = Layer.GetClickable();
            pin.DoubleClickable = Layer.GetDoubleClickable();
            pin.Visible = Layer.GetVisible();
            pin.ZIndex = Layer.GetZIndex();
            pin.Draggable = Layer.GetDraggable();

            // Arguments are positional and must stay in the order the receiving function expects;
            // CollisionBehavior is sent as its integer value.
            await Layer.Client.FeatureLayerAsync("apl.addGlyphPin",
                Layer.Id,
                pin.Lat,
                pin.Lng,
                pin.Altitude,
                (int)pin.CollisionBehavior,
                fillColor,
                borderColor,
                ScriptText.Escape(displaySettings.GlyphPath),
                displaySettings.Scale,
                ScriptText.Escape(pin.Description),
                pin.ShowDescription,
                pin.Inspectable,
                pin.Clickable,
                pin.DoubleClickable,
                pin.Visible,
                pin.ZIndex,
                pin.Draggable);

            // The new pin's index equals Count before the add. For example, the third pin added
            // gets index 2.
            InternalItems.Add(pin);
        }

        /// <summary>
        /// Resolves settings with the same pin-then-layer fallback as AddPinAsync and sends only
        /// colors, glyph path and scale.
        /// </summary>
        internal async Task UpdateDisplaySettingsAsync(int index)
        {
            var pin = InternalItems[index];

            GlyphPinDisplaySettings displaySettings = pin.GetDisplaySettings(pin.DisplayMode);

            if (displaySettings == null)
            {
                displaySettings = (GlyphPinDisplaySettings)Layer.GetDisplaySettings(pin.DisplayMode);
            }

            var fillColor = displaySettings.BackgroundColor.ToCssColorString();
            var borderColor = displaySettings.BorderColor.ToCssColorString();

            await Layer.Client.FeatureLayerAsync(
                "apl.setGlyphPinDisplaySettings",
                Layer.Id,
                index,
                fillColor,
                borderColor,
                ScriptText.Escape(displaySettings.GlyphPath),
                displaySettings.Scale);
        }

        internal async Task SetDescriptionCoreAsync(int index, string description)
        {
            var pin = InternalItems[index];

            // A null or empty description is stored as string.Empty. Unlike the other setters, the
            // local value changes before the client call, so it stays changed even if the call
            // throws.
            pin.Description = string.IsNullOrEmpty(description) ? string.Empty : description;

            await Layer.Client.FeatureLayerAsync(
                "apl.setGlyphPinDescription",
                Layer.Id,
                index,
                ScriptText.Escape(pin.Description));
        }

        internal async Task SetInspectableCoreAsync(int index, bool inspectable)
        {
            // The client call runs first and the local flag is updated only after it returns; the
            // other boolean and z-index setters below follow the same order.
            await Layer.Client.FeatureLayerAsync("calvobex.featureLayers.setGlyphPinInspectable", Layer.Id, index, inspectable);

            InternalItems[index].Inspectable = inspectable;
        }

        internal async Task SetClickableCoreAsync(int index, bool clickable)
        {
            await Layer.Client.FeatureLayerAsync("calvobex.featureLayers.setGlyphPinClickable", Layer.Id, index, clickable);

            InternalItems[index].Clickable = clickable;
        }

        internal async Task SetDoubleClickableCoreAsync(int index, bool doubleClickable)
        {
            await Layer.Client.FeatureLayerAsync("calvobex.featureLayers.setGlyphPinDoubleClickable", Layer.Id, index, doubleClickable);

            InternalItems[index].DoubleClickable = doubleClickable;
        }

        internal async Task SetVisibleCoreAsync(int index, bool visible)
        {
            await Layer.Client.FeatureLayerAsync("calvobex.featureLayers.setGlyphPinVisible", Layer.Id, index, visible);

            InternalItems[index].Visible = visible;
        }

        internal async Task SetZIndexCoreAsync(int index, int zIndex)
        {
            await Layer.Client.FeatureLayerAsync("calvobex.featureLayers.setGlyphPinZindex", Layer.Id, index, zIndex);

            InternalItems[index].ZIndex = zIndex;
        }

        internal async Task SetDraggableCoreAsync(int index, bool draggable)
        {
            await Layer.Client.FeatureLayerAsync("calvobex.featureLayers.setGlyphPinDraggable", Layer.Id, index, draggable);

            InternalItems[index].Draggable = draggable;
        }

        internal async Task SetShowDescriptionCoreAsync(int index, bool showDescription)
        {
            await Layer.Client.FeatureLayerAsync("calvobex.featureLayers.setGlyphPinShowDescription", Layer.Id, index, showDescription);

            InternalItems[index].ShowDescription = showDescription;
        }

        internal async Task SetLocationCoreAsync(int index, double lat, double lng)
        {
            await Layer.Client.FeatureLayerAsync(
                "apl.setGlyphPinLocation",
                Layer.Id,
                index,
                lat,
                lng);

            // Latitude and longitude are stored together only after the client accepted both.
            InternalItems[index].Lat = lat;
            InternalItems[index].Lng = lng;
        }

        internal async Task SetAltitudeCoreAsync(int index, double altitude)
        {
            await Layer.Client.FeatureLayerAsync(
                "apl.setGlyphPinAltitude",
                Layer.Id,
                index,
                altitude);

            // Altitude is stored locally only once the client call has returned.
            InternalItems[index].Altitude = altitude;
        }

        internal async Task SetCollisionBehaviorCoreAsync(int index, ECollisionBehavior collisionBehavior)
        {
            await Layer.Client.FeatureLayerAsync(
                "calvobex.featureLayers.setGlyphPinCollisionBehavior",
                Layer.Id,
                index,
                (int)collisionBehavior);

            // The enum is sent as its integer value but stored locally as the enum.
            InternalItems[index].CollisionBehavior = collisionBehavior;
        }

        internal async Task RemoveCoreAsync(int index)
        {
            // RemoveAt shifts every later pin down one position. Removing index 1 from [A, B, C]
            // makes C index 1, so callers holding old indexes must adjust them.
            await Layer.Client.FeatureLayerAsync("apl.removeGlyphPin", Layer.Id, index);

            InternalItems.RemoveAt(index);
        }

        internal async Task RemoveAllCoreAsync()
        {
            // The local list is cleared only after the client confirms, and Count is 0 afterwards.
            await Layer.Client.FeatureLayerAsync("apl.removeAllGlyphPins", Layer.Id);

            InternalItems.Clear();
        }
    }
}
