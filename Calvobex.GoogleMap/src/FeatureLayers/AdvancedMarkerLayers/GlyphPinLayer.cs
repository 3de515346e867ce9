/*
 * A map feature layer for glyph pins that keeps layer-wide values for description display,
 * inspectability, click and double-click handling, visibility, z-index and dragging, plus normal
 * and highlight display settings. Each setter calls ValidateState, stores the new value in a
 * field, then walks the owned GlyphPinCollection by index and pushes the same value to each pin,
 * awaiting each call so pins are updated one after another. Getters return the stored field and do
 * not read the pins.
 */
using System;
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.AdvancedMarkers;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.Features.AdvancedMarkers;
using Calvobex.GoogleMap.Features.Collections.AdvancedMarkerCollections;
using Calvobex.GoogleMap.CalvobexData;

namespace Calvobex.GoogleMap.FeatureLayers.AdvancedMarkerLayers
{
    public sealed class GlyphPinLayer : FeatureLayer
    {
        #region "Fields"

        /// <summary>
        /// These fields only hold the layer's last set values. A pin changed directly through the
        /// collection can differ from them until the matching layer setter runs again.
        /// </summary>
        bool _showDescription;
        bool _isInspactable;

        bool _clickable;
        bool _isDoublewClickable;

        bool _isVisible;
        int _zIndex;

        bool _draggable;

        #endregion

        #region "Properties"

        public GlyphPinCollection Collection { get; private set; }

        #endregion

        #region "Constructors"

        /// <summary>
        /// The base receives two new display settings objects that differ only in the light green
        /// background on the second one. The other defaults are set below: description shown,
        /// clickable and visible on, inspectable, double-click and dragging off, z-index 0.
        /// </summary>
        internal GlyphPinLayer(Func<Task> checkReadiness, DataClient client, string name, object tag = null) : base(checkReadiness, client, EFeatureLayerType.GlyphPinLayer,
             name,
             new GlyphPinDisplaySettings(),
             new GlyphPinDisplaySettings()
             {
                 BackgroundColor = CalvobexColor.LightGreen
             },
             tag)
        {
            _showDescription = true;

            // The collection is given this layer as its owner.
            Collection = new GlyphPinCollection(this);

            _clickable = true;

            _isDoublewClickable = false;

            _isVisible = true;

            _isInspactable = false;

            _draggable = false;

            _zIndex = 0;
        }

        #endregion

        #region "Public methods"

        public bool GetShowDescription()
        {
            return _showDescription;
        }

        public async Task SetShowDescriptionAsync(bool showDescription)
        {
            // The field is written only after this check, so a rejected call leaves both the layer
            // value and the pins unchanged.
            ValidateState();

            _showDescription = showDescription;

            // Count is read on every pass. If one awaited call throws, the field already holds the
            // new value, and only the pins before the failing index have it.
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetShowDescriptionAsync(i, showDescription);
            }
        }

        public bool GetInspectable()
        {
            return _isInspactable;
        }

        public async Task SetInspectableAsync(bool inspectable)
        {
            ValidateState();

            _isInspactable = inspectable;

            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetInspectableAsync(i, inspectable);
            }
        }

        public bool GetClickable()
        {
            return _clickable;
        }

        public async Task SetClickableAsync(bool clickable)
        {
            ValidateState();

            _clickable = clickable;

            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetClickableAsync(i, clickable);
            }
        }

        public bool GetDoubleClickable()
        {
            return _isDoublewClickable;
        }

        public async Task SetDoubleClickableAsync(bool doubleClickable)
        {
            ValidateState();

            _isDoublewClickable = doubleClickable;

            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDoubleClickableAsync(i, doubleClickable);
            }
        }

        public bool GetVisible()
        {
            return _isVisible;
        }

        public async Task SetVisibleAsync(bool visible)
        {
            ValidateState();

            _isVisible = visible;

            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetVisibleAsync(i, visible);
            }
        }

        public int GetZIndex()
        {
            return _zIndex;
        }

        public async Task SetZIndexAsync(int zIndex)
        {
            ValidateState();

            // Negative values are ignored without an error. For example, SetZIndexAsync(-3)
            // returns here and leaves the field and every pin as they were. Zero is accepted.
            if (zIndex < 0)
            {
                return;
            }

            _zIndex = zIndex;

            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetZIndexAsync(i, zIndex);
            }
        }

        public bool GetDraggable()
        {
            return _draggable;
        }

        public async Task SetDraggableAsync(bool draggable)
        {
            ValidateState();

            _draggable = draggable;

            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDraggableAsync(i, draggable);
            }
        }

        public GlyphPinDisplaySettings GetDisplaySettings()
        {
            // The as cast returns null if the base holds some other settings type for this mode.
            return GetDisplaySettings(EFeatureDisplayMode.Normal) as GlyphPinDisplaySettings;
        }

        public async Task SetDisplaySettingsAsync(GlyphPinDisplaySettings displaySettings)
        {
            ValidateState();

            // The settings are stored on the layer before the loop, so they are in place before
            // any pin is updated.
            SetDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);

            for (int i = 0; i < Collection.Count; i++)
            {
                // Each pin receives null for the normal mode rather than the new settings object.
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Normal, null);
            }
        }

        public GlyphPinDisplaySettings GetHighlightDisplaySettings()
        {
            return GetDisplaySettings(EFeatureDisplayMode.Highlight) as GlyphPinDisplaySettings;
        }

        public async Task SetHighlightDisplaySettingsAsync(GlyphPinDisplaySettings displaySettings)
        {
            ValidateState();

            SetDisplaySettings(EFeatureDisplayMode.Highlight, displaySettings);

            for (int i = 0; i < Collection.Count; i++)
            {
                // This loop repeats the normal-mode pattern for the highlight mode, again passing
                // null to each pin.
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Highlight, null);
            }
        }

        #endregion
    }
}
