/*
 * Keeps a local list of SVG pins for one layer and mirrors each change to the map through the
 * layer's client. Each public method that changes pins first invokes the layer's readiness check,
 * then delegates to a matching internal Core method. A Core method sends one FeatureLayerAsync
 * command tagged with the layer id and, where it applies, the pin's list index, then updates the
 * local SvgPin. A pin's SVG text comes from its own display settings for its current mode, or from
 * the layer's settings for that mode when the pin has none.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.AdvancedMarkers;
using Calvobex.GoogleMap.FeatureLayers.AdvancedMarkerLayers;
using Calvobex.GoogleMap.Features.AdvancedMarkers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.Features.Collections.AdvancedMarkerCollections
{
    /// <summary>
    /// The list position of a pin is the index sent in every per-pin command, so the list order and
    /// the map-side index have to stay in step.
    /// </summary>
    public sealed class SvgPinCollection
    {
        internal SvgPinLayer _layer { get; private set; }
        /// <summary>
        /// Filled only by AddCoreAsync after its client call returns, and reduced only by
        /// RemoveCoreAsync and RemoveAllCoreAsync.
        /// </summary>
        internal List<SvgPin> _values { get; private set; }
        internal SvgPinCollection(SvgPinLayer layer)
        {
            _layer = layer;
            _values = new List<SvgPin>();
        }


        /// <summary>
        /// Reads the local list only; an index outside 0..Count-1 throws
        /// ArgumentOutOfRangeException from List.
        /// </summary>
        public SvgPin this[int i]
            => _values[i];

        public int Count => _values.Count;


        public async Task AddAsync(SvgPin pin)
        {
            _layer.CheckReadiness.Invoke();

            await AddCoreAsync(pin);
        }


        /// <summary>
        /// The mode and both settings objects are stored on the pin before AddCoreAsync runs, so
        /// the SVG sent on add is the one for displayMode, taken from displaySettings or
        /// highlightDisplaySettings.
        /// </summary>
        public async Task AddAsync(SvgPin pin,
                                  EFeatureDisplayMode displayMode, SvgPinDisplaySettings displaySettings, SvgPinDisplaySettings highlightDisplaySettings)
        {
            _layer.CheckReadiness.Invoke();

            pin.DisplayMode = displayMode;
            pin.SetFeatureDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
            pin.SetFeatureDisplaySettings(EFeatureDisplayMode.Highlight, highlightDisplaySettings);

            await AddCoreAsync(pin);
        }




        /// <summary>
        /// Replaces the pin's settings for one mode and then resends the SVG, even when that mode
        /// is not the pin's current one; the resent SVG is always the one for its current mode.
        /// </summary>
        public async Task SetDisplaySettingsAsync(int index,
                                                 EFeatureDisplayMode displayMode, SvgPinDisplaySettings displaySettings)
        {
            _layer.CheckReadiness.Invoke();

            await SetDisplaySettingsCoreAsync(index, displayMode, displaySettings);
        }

        internal async Task SetDisplaySettingsCoreAsync(int index,
                                                       EFeatureDisplayMode displayMode, SvgPinDisplaySettings displaySettings)
        {
            _layer.CheckReadiness.Invoke();

            _values[index].SetFeatureDisplaySettings(displayMode, displaySettings);

            await RefreshSvgAsync(index);
        }

        /// <summary>
        /// Only the mode changes here; RefreshSvgAsync then picks the SVG for the new mode, with
        /// the same fallback to the layer.
        /// </summary>
        public async Task SetDisplayModeAsync(int index,
                                             EFeatureDisplayMode displayMode)
        {
            _layer.CheckReadiness.Invoke();

            _values[index].DisplayMode = displayMode;

            await RefreshSvgAsync(index);
        }

        public async Task SetDescriptionAsync(int index, string description)
        {
            _layer.CheckReadiness.Invoke();

            await SetDescriptionCoreAsync(index, description);
        }


        public async Task SetLocationAsync(int index, double lat, double lng)
        {
            _layer.CheckReadiness.Invoke();

            await SetLocationCoreAsync(index, lat, lng);
        }

        public async Task SetAltitudeAsync(int index, double altitude)
        {
            _layer.CheckReadiness.Invoke();

            await SetAltitudeCoreAsync(index, altitude);
        }


        public async Task SetCollisionBehaviorAsync(int index,
                                                   ECollisionBehavior collisionBehavior)
        {
            _layer.CheckReadiness.Invoke();

            await SetCollisionBehaviorCoreAsync(index, collisionBehavior);
        }

        public async Task RemoveAsync(int index)
        {
            _layer.CheckReadiness.Invoke();

            await RemoveCoreAsync(index);
        }

        public async Task RemoveAllAsync()
        {
            _layer.CheckReadiness.Invoke();

            await RemoveAllCoreAsync();
        }


        public async Task SetInspectableAsync(int index, bool inspectable)
        {
            _layer.CheckReadiness.Invoke();

            await SetInspectableCoreAsync(index, inspectable);
        }

        public async Task SetClickableAsync(int index, bool clickable)
        {
            _layer.CheckReadiness.Invoke();

            await SetClickableCoreAsync(index, clickable);
        }

        public async Task SetDoubleClickableAsync(int index, bool doubleClickable)
        {
            _layer.CheckReadiness.Invoke();

            await SetDoubleClickableCoreAsync(index, doubleClickable);
        }

        public async Task SetVisibleAsync(int index, bool visible)
        {
            _layer.CheckReadiness.Invoke();

            await SetVisibleCoreAsync(index, visible);
        }

        public async Task SetZIndexAsync(int index, int zIndex)
        {
            _layer.CheckReadiness.Invoke();

            // Unlike the other setters, a negative index returns quietly with no client call
            // instead of reaching the list.
            if (index < 0)
                return;

            await SetZIndexCoreAsync(index, zIndex);
        }

        public async Task SetDraggableAsync(int index, bool draggable)
        {
            _layer.CheckReadiness.Invoke();

            await SetDraggableCoreAsync(index, draggable);
        }

        public async Task SetShowDescriptionAsync(int index, bool showDescription)
        {
            _layer.CheckReadiness.Invoke();

            await SetShowDescriptionCoreAsync(index, showDescription);
        }


        /// <summary>
        /// The pin is sent to the client first and appended to _values only after that call
        /// completes, so its new index is the previous Count.
        /// </summary>
        internal async Task AddCoreAsync(SvgPin pin)
        {
            // Example: a pin in Highlight mode with no Highlight settings of its own takes the
            // layer's Highlight settings, cast to SvgPinDisplaySettings.
            SvgPinDisplaySettings settings = pin.GetDisplaySettings(pin.DisplayMode);
            if (settings == null)
                settings = (SvgPinDisplaySettings)_layer.GetDisplaySettings(pin.DisplayMode);

            // These seven flags are copied from the layer, so any values set on the pin before
            // adding are overwritten and the layer's defaults are what gets sent.
            pin.ShowDescription = _layer.GetShowDescription();
            pin.Inspectable = _layer.GetInspectable();
            pin.Clickable = _layer.GetClickable();
            pin.DoubleClickable = _layer.GetDoubleClickable();
            pin.Visible = _layer.GetVisible();
            pin.ZIndex = _layer.GetZIndex();
            pin.Draggable = _layer.GetDraggable();

            // The order of this argument array is positional, and the command's receiver reads it
            // by position, so reordering or inserting values changes what each slot means.
            await _layer.Client.FeatureLayerAsync("UNRESOLVED_ADD_PIN", new object[]
            {
                _layer.Id,
                pin.Lat,
                pin.Lng,
                pin.Altitude,
                (int)pin.CollisionBehavior,
                ScriptText.Escape(settings.SvgText),
                ScriptText.Escape(pin.Description),
                pin.ShowDescription,
                pin.Inspectable,
                pin.Clickable,
                pin.DoubleClickable,
                pin.Visible,
                pin.ZIndex,
                pin.Draggable
            });

            _values.Add(pin);
        }

        /// <summary>
        /// Resends only the SVG text for the pin's current mode; description, location and flags
        /// are left as they are on the map.
        /// </summary>
        internal async Task RefreshSvgAsync(int index)
        {
            // The list lookup comes before any client call, so an out-of-range index throws
            // without sending anything.
            SvgPin pin = _values[index];

            SvgPinDisplaySettings settings = pin.GetDisplaySettings(pin.DisplayMode);
            if (settings == null)
                settings = (SvgPinDisplaySettings)_layer.GetDisplaySettings(pin.DisplayMode);

            await _layer.Client.FeatureLayerAsync("UNRESOLVED_SET_SVG", new object[]
            {
                _layer.Id, index, ScriptText.Escape(settings.SvgText)
            });
        }

        internal async Task SetDescriptionCoreAsync(int index, string description)
        {
            SvgPin pin = _values[index];

            // A null or empty description is replaced by a fixed constant string, and that string,
            // not the empty input, is stored and sent.
            pin.Description = string.IsNullOrEmpty(description) ? "UNRESOLVED_EMPTY_DESCRIPTION" : description;

            // Here the local pin is updated before the client call, the reverse of the other
            // setters, so if this call throws the pin already holds the new text.
            await _layer.Client.FeatureLayerAsync("UNRESOLVED_SET_DESCRIPTION", new object[]
            {
                _layer.Id, index, ScriptText.Escape(pin.Description)
            });
        }

        /// <summary>
        /// The client call runs first and the local pin is updated only after it completes; if the
        /// call throws, the pin keeps its old coordinates.
        /// </summary>
        internal async Task SetLocationCoreAsync(int index, double lat, double lng)
        {
            await _layer.Client.FeatureLayerAsync("UNRESOLVED_SET_LOCATION", new object[]
            {
                _layer.Id, index, lat, lng
            });

            _values[index].Lat = lat;
            _values[index].Lng = lng;
        }

        internal async Task SetAltitudeCoreAsync(int index, double altitude)
        {
            await _layer.Client.FeatureLayerAsync("UNRESOLVED_SET_ALTITUDE", new object[]
            {
                _layer.Id, index, altitude
            });

            _values[index].Altitude = altitude;
        }

        internal async Task SetCollisionBehaviorCoreAsync(int index, ECollisionBehavior collisionBehavior)
        {
            await _layer.Client.FeatureLayerAsync("UNRESOLVED_SET_COLLISION_BEHAVIOR", new object[]
            {
                _layer.Id, index, (int)collisionBehavior
            });

            _values[index].CollisionBehavior = collisionBehavior;
        }

        /// <summary>
        /// The index is sent before the local removal so that both sides use the position the pin
        /// had before removal.
        /// </summary>
        internal async Task RemoveCoreAsync(int index)
        {
            await _layer.Client.FeatureLayerAsync("UNRESOLVED_REMOVE", new object[]
            {
                _layer.Id, index
            });

            // RemoveAt shifts later pins down by one: with three pins, removing index 1 makes the
            // old index 2 become index 1, so callers holding indices must adjust them.
            _values.RemoveAt(index);
        }

        internal async Task RemoveAllCoreAsync()
        {
            // A single command clears the whole layer instead of one removal per pin.
            await _layer.Client.FeatureLayerAsync("UNRESOLVED_REMOVE_ALL", new object[]
            {
                _layer.Id
            });

            // The local list is cleared only after the client call completes.
            _values.Clear();
        }

        internal async Task SetInspectableCoreAsync(int index, bool inspectable)
        {
            await _layer.Client.FeatureLayerAsync("UNRESOLVED_SET_INSPECTABLE", new object[]
            {
                _layer.Id, index, inspectable
            });

            _values[index].Inspectable = inspectable;
        }

        internal async Task SetClickableCoreAsync(int index, bool clickable)
        {
            await _layer.Client.FeatureLayerAsync("UNRESOLVED_SET_CLICKABLE", new object[]
            {
                _layer.Id, index, clickable
            });

            _values[index].Clickable = clickable;
        }

        internal async Task SetDoubleClickableCoreAsync(int index, bool doubleClickable)
        {
            await _layer.Client.FeatureLayerAsync("UNRESOLVED_SET_DOUBLE_CLICKABLE", new object[]
            {
                _layer.Id, index, doubleClickable
            });

            _values[index].DoubleClickable = doubleClickable;
        }

        internal async Task SetVisibleCoreAsync(int index, bool visible)
        {
            await _layer.Client.FeatureLayerAsync("UNRESOLVED_SET_VISIBLE", new object[]
            {
                _layer.Id, index, visible
            });

            _values[index].Visible = visible;
        }

        /// <summary>
        /// The zIndex value is passed through unchanged; no range is checked here.
        /// </summary>
        internal async Task SetZIndexCoreAsync(int index, int zIndex)
        {
            await _layer.Client.FeatureLayerAsync("UNRESOLVED_SET_ZINDEX", new object[]
            {
                _layer.Id, index, zIndex
            });

            _values[index].ZIndex = zIndex;
        }

        internal async Task SetDraggableCoreAsync(int index, bool draggable)
        {
            await _layer.Client.FeatureLayerAsync("UNRESOLVED_SET_DRAGGABLE", new object[]
            {
                _layer.Id, index, draggable
            });

            _values[index].Draggable = draggable;
        }

        internal async Task SetShowDescriptionCoreAsync(int index, bool showDescription)
        {
            // As with the other flag setters, the local ShowDescription is set only after the
            // client call finishes.
            await _layer.Client.FeatureLayerAsync("UNRESOLVED_SET_SHOW_DESCRIPTION", new object[]
            {
                _layer.Id, index, showDescription
            });

            _values[index].ShowDescription = showDescription;
        }
    }
}
