/*
 * A map feature layer of SVG pins that keeps layer-wide defaults (description, inspectable,
 * clickable, double-clickable, visible, z-index, draggable, and normal and highlight display
 * settings) and pushes each change to every pin in its Collection. Each setter first stores the
 * new value in the layer, then awaits one per-index call on Collection for each index from 0 to
 * Count - 1, in order. Getters return the stored layer value, not the state of any single pin. The
 * constructor runs the SVG pin support check on Map.HasMapId before it creates the collection.
 */
using System.Threading.Tasks;
using Calvobex.GoogleMap.Data;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.AdvancedMarkers;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.Features.Collections.AdvancedMarkerCollections;
using Newtonsoft.Json.Linq;

namespace Calvobex.GoogleMap.FeatureLayers.AdvancedMarkerLayers
{
    public sealed class SvgPinLayer : FeatureLayer
    {
        
        /// <summary>
        /// Layer-wide defaults. Each one is written by its setter before the change goes out to the
        /// pins, and its getter returns it unchanged.
        /// </summary>
        private bool _showDescription = true;
        private bool _inspectable = false;
        private bool _clickable = true;
        private bool _doubleClickable = false;
        private bool _visible = true;
        /// <summary>
        /// Never set below zero, because SetZIndexAsync returns early on negative input.
        /// </summary>
        private int _zIndex = 0;
        private bool _draggable = false;
        
        #region "API Methods"

        #region "Property-related: Get"
        
        public bool GetShowDescription() => _showDescription;

        #endregion

        #region "Property-related: Set"
        
        /// <summary>
        /// To change the show description flag in the Map.
        /// </summary>
        public async Task SetShowDescriptionAsync(bool showDescription)
        {
            _showDescription = showDescription;
            // The calls are awaited one at a time, so pin i+1 is updated only after pin i
            // finishes. Count is read again on each pass. With an empty collection, only the field
            // changes.
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetShowDescriptionAsync(i, showDescription);
            }
        }        
        
        #endregion

        #region "Property-related: Get"

        public bool GetInspectable() => _inspectable;

        #endregion

        #region "Property-related: Set"
        
        /// <summary>
        /// To change the inspectable flag in the Map.
        /// </summary>
        public async Task SetInspectableAsync(bool inspectable)
        {
            _inspectable = inspectable;
            // This loop works the same way as the one for the description flag: the field is
            // already updated before any pin is touched.
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetInspectableAsync(i, inspectable);
            }
        }

        #endregion

        #region "Property-related: Get"

        public bool GetClickable() => _clickable;

        #endregion

        #region "Property-related: Set"

        /// <summary>
        /// To change the clickable flag in the Map.
        /// </summary>
        public async Task SetClickableAsync(bool clickable)
        {
            _clickable = clickable;
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetClickableAsync(i, clickable);
            }
        }

        #endregion
        
        #region "Property-related: Get"
        
        public bool GetDoubleClickable() => _doubleClickable;

        #endregion

        #region "Property-related: Set"
        
        /// <summary>
        /// To change the double-clickable flag in the Map.
        /// </summary>
        public async Task SetDoubleClickableAsync(bool doubleClickable)
        {
            _doubleClickable = doubleClickable;
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDoubleClickableAsync(i, doubleClickable);
            }
        }

        #endregion

        #region "Property-related: Get"

        public bool GetVisible() => _visible;

        #endregion

        #region "Property-related: Set"
        
        /// <summary>
        /// To change the visible flag in the Map.
        /// </summary>
        public async Task SetVisibleAsync(bool visible)
        {
            _visible = visible;
            // If a pin call fails partway through, the field already holds the new value, and pins
            // with higher indices keep their old value.
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetVisibleAsync(i, visible);
            }
        }

        #endregion

        #region "Property-related: Get"
        
        public int GetZIndex() => _zIndex;

        #endregion

        #region "Property-related: Set"

        /// <summary>
        /// To change the z-index in the Map.
        /// </summary>
        public async Task SetZIndexAsync(int zIndex)
        {
            // A negative value such as -1 leaves both the field and every pin unchanged, and the
            // method returns without an error. Zero is accepted.
            if (zIndex < 0)
            {
                return;
            }
            _zIndex = zIndex;
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetZIndexAsync(i, zIndex);
            }
        }

        #endregion

        #region "Property-related: Get"

        public bool GetDraggable() => _draggable;

        #endregion

        #region "Property-related: Set"

        /// <summary>
        /// To change the draggable flag in the Map.
        /// </summary>
        public async Task SetDraggableAsync(bool draggable)
        {
            _draggable = draggable;
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDraggableAsync(i, draggable);
            }
        }

        #endregion 
        
        #region "Property-related: Get"

        /// <summary>
        /// The base class stores settings per display mode. This cast works because the constructor
        /// passes SvgPinDisplaySettings objects for both modes.
        /// </summary>
        public SvgPinDisplaySettings GetDisplaySettings() => (SvgPinDisplaySettings)GetDisplaySettings(EFeatureDisplayMode.Normal);

        #endregion

        #region "Property-related: Set"
        
        /// <summary>
        /// To change the display settings in the Map.
        /// </summary>
        public async Task SetDisplaySettingsAsync(SvgPinDisplaySettings displaySettings)
        {
            // The layer's settings for Normal mode are replaced before the loop. Each pin then
            // receives null instead of the settings object.
            SetDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Normal, null);
            }
        }
        
        #endregion

        #region "Property-related: Get"

        /// <summary>
        /// This is the same cast as in GetDisplaySettings, but for Highlight mode.
        /// </summary>
        public SvgPinDisplaySettings GetHighlightDisplaySettings() => (SvgPinDisplaySettings) GetDisplaySettings(EFeatureDisplayMode.Highlight);

        #endregion

        #region "Property-related: Set"
        
        /// <summary>
        /// To change the highlight display settings in the Map.
        /// </summary>
        public async Task SetHighlightDisplaySettingsAsync(SvgPinDisplaySettings displaySettings)
        {
            // The new settings are stored for Highlight mode only, so the Normal settings are
            // unchanged.
            SetDisplaySettings(EFeatureDisplayMode.Highlight, displaySettings);
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Highlight, null);
            }
        }

        #endregion

        /// <summary>
        /// Assigned once, in the constructor. Every setter above loops over this collection.
        /// </summary>
        public SvgPinCollection Collection { get; private set; }

        /// <summary>
        /// Only code in the same assembly can create this layer. It passes the SvgPinLayer type and
        /// a new SvgPinDisplaySettings for each of the two display-settings arguments.
        /// </summary>
        internal SvgPinLayer(System.Func<Task> checkReadiness, DataClient client, string id, object tag = null) :
                base(checkReadiness,
                    client,
                    EFeatureLayerType.SvgPinLayer,
                    id,
                    new SvgPinDisplaySettings(),
                    new SvgPinDisplaySettings(),
                    tag)
        {
            // This check runs before Collection is assigned. If it throws, the layer is never
            // constructed.
            FeatureLayerNotSupportedException.ThrowIfCannotSupportSvgPin(Map.HasMapId);
            // The collection gets this layer, which has already been set up by the base
            // constructor.
            Collection = new SvgPinCollection(this);
        }

        #endregion        
    }
}
