using System;
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.CalvobexData;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    /// <summary>
    /// The form of the marker drawn on the map is "Foam Pin".
    /// </summary>
    public sealed class FoamPinLayer : FeatureLayer
    {
        #region ==================== Fields ====================
        /// <summary>
        /// Shows whether or not markers are currently visible on the layer.
        /// </summary>
        private bool _visible;

        /// <summary>
        /// Shows whether or not markers are clickable.
        /// </summary>
        private bool _clickable;

        /// <summary>
        /// Shows whether or not markers are draggable.
        /// </summary>
        private bool _draggable;

        /// <summary>
        /// Shows whether or not markers show their description.
        /// </summary>
        private bool _showDescription;

        /// <summary>
        /// Shows whether or not markers are inspectable.
        /// </summary>
        private bool _inspectable;

        /// <summary>
        /// See <see cref="GetZIndex"/>.
        /// </summary>
        private int _zIndex;

        /// <summary>
        /// Shows whether or not markers are double clickable.
        /// </summary>
        private bool _doubleClickable;

        /// <summary>
        /// Stores the collection of markers. (Readonly)
        /// </summary>
        public FoamPinCollection Collection { get; private set; }
        #endregion

        #region ==================== Constructor ====================
        /// <inheritdoc cref="FeatureLayer(WinFormsMap, EFeatureLayerType, string, object)"/>
        internal FoamPinLayer(Func<Task> checkReadiness, DataClient client, string layerId, object tag = null)
            : base(checkReadiness, client, EFeatureLayerType.FoamPinLayer, layerId, new FoamPinDisplaySettings(),
                new FoamPinDisplaySettings { FillColor = CalvobexColor.LightBlue }, tag)
        {
            // These starting values are what the getters return before any setter is called:
            // visible and clickable, with every other option off.
            _visible = true;
            _clickable = true;
            _doubleClickable = false;
            _draggable = false;
            _showDescription = false;
            _inspectable = false;
            // The layer starts at int.MinValue. SetZIndexAsync only accepts values of zero or
            // more, so this starting value can be told apart from any value a caller has set.
            _zIndex = int.MinValue;

            // The collection is created last and is given this layer, so the fields above are
            // already set when it is built.
            Collection = new FoamPinCollection(this);
        }
        #endregion

        #region ==================== Methods ====================
        /// <summary>
        /// Gets a value indicating whether the marker layer is clickable or not. Gets true if it is clickable.
        /// </summary>
        /// <returns><see cref="_clickable"/></returns>
        public bool GetClickable()
        {
            return _clickable;
        }

        /// <summary>
        /// Sets whether the marker layer is clickable.
        /// </summary>
        /// <param name="clickable">Set this to true to make it clickable</param>
        public async Task SetClickableAsync(bool clickable)
        {
            // This runs before anything is assigned, so if it throws, both the layer value and
            // every marker stay as they were.
            ValidateState();
            // The field is updated before the loop. If a marker update throws partway through, the
            // layer reports the new value while only the markers before the failing index have it.
            _clickable = clickable;
            // Markers are updated one at a time; each await finishes before the next index starts.
            // Collection.Count is read again on every pass, so the number of markers updated
            // depends on the count at each check. An empty collection changes only the field.
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetClickableAsync(i, clickable);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the marker layer is double clickable or not.
        /// Gets true if it is double clickable.
        /// </summary>
        /// <returns></returns>
        public bool GetDoubleClickable()
        {
            return _doubleClickable;
        }

        /// <summary>
        /// Sets whether the marker layer is double clickable.
        /// </summary>
        /// <param name="doubleClickable">Set this to true to make it double clickable</param>
        public async Task SetDoubleClickableAsync(bool doubleClickable)
        {
            ValidateState();
            _doubleClickable = doubleClickable;
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDoubleClickableAsync(i, doubleClickable);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the marker layer is visible or not. Gets true if it is visible.
        /// </summary>
        /// <returns><see cref="_visible"/></returns>
        public bool GetVisible()
        {
            return _visible;
        }

        /// <summary>
        /// Sets whether the marker layer is visible.
        /// </summary>
        /// <param name="visible">Set this to true to make it visible</param>
        public async Task SetVisibleAsync(bool visible)
        {
            ValidateState();
            _visible = visible;
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetVisibleAsync(i, visible);
            }
        }

        /// <summary>
        /// Gets ZIndex. See.<see cref="SetZIndexAsync"/>
        /// </summary>
        /// <returns></returns>
        public int GetZIndex()
        {
            return _zIndex;
        }

        /// <summary>
        /// Sets ZIndex. Negative values are ignored.
        /// </summary>
        /// <param name="zIndex">New Z index</param>
        public async Task SetZIndexAsync(int zIndex)
        {
            ValidateState();
            // A negative value returns here before the field or any marker changes, so the layer
            // keeps its previous Z index. Because of this, int.MinValue from the constructor can
            // never be set again through this method once a non-negative value has replaced it.
            if (zIndex < 0)
            {
                return;
            }
            // Zero is accepted, so it is the lowest Z index a caller can store.
            _zIndex = zIndex;

            for (var i = 0; i < Collection.Count; i++)
            {
                // Every marker gets the same Z index, so markers in this layer share one stacking
                // order among themselves.
                await Collection.SetZIndexAsync(i, zIndex);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the marker layer is draggable or not. Gets true if it is draggable.
        /// </summary>
        /// <returns></returns>
        public bool GetDraggable()
        {
            return _draggable;
        }

        /// <summary>
        /// Sets whether the marker layer is draggable.
        /// </summary>
        /// <param name="draggable">Set this to true to make it draggable</param>
        public async Task SetDraggableAsync(bool draggable)
        {
            ValidateState();
            _draggable = draggable;
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDraggableAsync(i, draggable);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the marker layer shows descriptions or not. Gets true if it shows them.
        /// </summary>
        /// <returns></returns>
        public bool GetShowDescription()
        {
            return _showDescription;
        }

        /// <summary>
        /// Sets whether the marker layer shows descriptions.
        /// </summary>
        /// <param name="showDescription">Set this to true to make it show descriptions</param>
        public async Task SetShowDescriptionAsync(bool showDescription)
        {
            ValidateState();
            _showDescription = showDescription;
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetShowDescriptionAsync(i, showDescription);
            }
        }

        /// <summary>
        /// Gets whether the layer's Inspectable is set.
        /// </summary>
        /// <returns><see cref="_inspectable"/></returns>
        public bool GetInspectable()
        {
            return _inspectable;
        }

        /// <summary>
        /// Sets whether the layer's Inspectable.
        /// </summary>
        /// <param name="inspectable">Boolean value indicating new Inspectable</param>
        public async Task SetInspectableAsync(bool inspectable)
        {
            ValidateState();
            _inspectable = inspectable;
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetInspectableAsync(i, inspectable);
            }
        }

        /// <summary>
        /// Gets DisplaySettings of this layer. See <see cref="FoamPinDisplaySettings"/>
        /// </summary>
        /// <returns><see cref="FoamPinDisplaySettings"/></returns>
        public FoamPinDisplaySettings GetDisplaySettings()
        {
            // The base getter's result is cast with "as", so a value that is not a
            // FoamPinDisplaySettings comes back as null rather than throwing.
            return base.GetDisplaySettings(EFeatureDisplayMode.Normal) as FoamPinDisplaySettings;
        }

        /// <summary>
        /// Changes DisplaySettings of this layer. See <see cref="FoamPinDisplaySettings"/>
        /// </summary>
        /// <param name="displaySettings">New DisplaySettings</param>
        public async Task SetDisplaySettingsAsync(FoamPinDisplaySettings displaySettings)
        {
            ValidateState();
            // The layer's Default settings are stored before the loop. Each marker is then updated
            // with null as its own settings, in index order.
            base.SetDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Normal, null);
            }
        }

        /// <summary>
        /// Gets the DisplaySettings for marker layer highlight.
        /// See <see cref="FoamPinDisplaySettings"/>.
        /// </summary>
        /// <returns><see cref="FoamPinDisplaySettings"/></returns>
        public FoamPinDisplaySettings GetHighlightDisplaySettings()
        {
            // The same "as" cast applies here: highlight settings of another type come back as
            // null.
            return base.GetDisplaySettings(EFeatureDisplayMode.Highlight) as FoamPinDisplaySettings;
        }

        /// <summary>
        /// Changes the DisplaySettings for marker layer highlight.
        /// See <see cref="FoamPinDisplaySettings"/>.
        /// </summary>
        /// <param name="displaySettings">New DisplaySettings</param>
        public async Task SetHighlightDisplaySettingsAsync(FoamPinDisplaySettings displaySettings)
        {
            ValidateState();
            // The Highlight settings are stored before any marker is touched. Each marker then
            // gets the Highlight mode with null settings, the same way SetDisplaySettingsAsync
            // treats Default.
            base.SetDisplaySettings(EFeatureDisplayMode.Highlight, displaySettings);
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Highlight, null);
            }
        }
        #endregion
    }
}
