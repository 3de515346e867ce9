using System.Threading.Tasks;
using Calvobex.GoogleMap.Data;
using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    /// <summary>
    /// Bubble position marker layer.
    /// </summary>
    public sealed class BubblePinLayer : FeatureLayer
    {
        #region Fields

        /// <summary>
        /// These defaults are the layer's starting values. Nothing here pushes them to pins,
        /// because the setters are the only code that updates each pin.
        /// </summary>
        private bool _showDescription = true;
        private bool _inspectable = true;
        private bool _clickable = true;
        private bool _doubleClickable = true;
        private bool _visible = true;
        /// <summary>
        /// Zero is the lowest value the layer accepts, because SetZIndexAsync ignores negative
        /// values.
        /// </summary>
        private int _zIndex = 0;
        private bool _draggable = false;

        #endregion

        #region Properties

        /// <summary>
        /// Marker collection.
        /// </summary>
        public BubblePinCollection Collection { get; private set; }

        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="map">Map to which the layer is added.</param>
        /// <param name="layerManager">Layer manager of the map.</param>
        /// <param name="name">A layer can be retrieved from the layer manager by its name.</param>
        /// <param name="tag">Custom data can be added to the layer via the tag.</param>
        internal BubblePinLayer(System.Func<Task> checkReadiness, DataClient client, string name, object tag = null)
            : base(checkReadiness, client, EFeatureLayerType.BubblePinLayer, name, new BubblePinDisplaySettings(),
                new BubblePinDisplaySettings { FillColor = CalvobexColor.LightBlue }, tag)
        {
            // The collection is created after the base constructor has run and receives this
            // layer, so the pins it holds can refer back to the layer's shared settings.
            Collection = new BubblePinCollection(this);
        }

        #region Appearance settings

        /// <summary>
        /// Gets the description will be visible or not in the features when the feature displayed. True, if the caption is visible; otherwise, false.
        /// </summary>
        public bool GetShowDescription()
        {
            return _showDescription;
        }

        /// <summary>
        /// Sets the description will be visible or not in the features when the feature displayed.
        /// </summary>
        /// <param name="showDescription">True/false: visible / invisible.</param>
        public async Task SetShowDescriptionAsync(bool showDescription)
        {
            // This is called before any state changes, in the same way as in every other setter
            // and getter of the layer.
            ValidateState();

            _showDescription = showDescription;

            // The field is stored before the loop, so a pin update that throws part way leaves the
            // layer value set while later pins keep their old state. Collection.Count is read on
            // every pass, so pins added or removed during an await change how far the loop runs.
            for (int i = 0; i < Collection.Count; i++)
                await Collection.SetShowDescriptionAsync(i, showDescription);
        }

        /// <summary>
        /// Gets whether the features of the layer are inspectable. True, if they are inspectable; otherwise, false.
        /// </summary>
        public bool GetInspectable()
        {
            return _inspectable;
        }

        /// <summary>
        /// Sets whether the features of the layer are inspectable.
        /// </summary>
        /// <param name="inspectable">True, if the features are inspectable; otherwise, false.</param>
        public async Task SetInspectableAsync(bool inspectable)
        {
            ValidateState();

            _inspectable = inspectable;

            for (int i = 0; i < Collection.Count; i++)
                await Collection.SetInspectableAsync(i, inspectable);
        }

        /// <summary>
        /// Gets the layer's clickable property. True, if the layer is clickable; otherwise false.
        /// </summary>
        public bool GetClickable()
        {
            return _clickable;
        }

        /// <summary>
        /// Sets the layer's clickable property.
        /// </summary>
        /// <param name="clickable">Marker layer's clickable property.</param>
        public async Task SetClickableAsync(bool clickable)
        {
            ValidateState();

            _clickable = clickable;

            for (int i = 0; i < Collection.Count; i++)
                await Collection.SetClickableAsync(i, clickable);
        }

        /// <summary>
        /// Gets the layer's double clickable property.
        /// </summary>
        public bool GetDoubleClickable()
        {
            return _doubleClickable;
        }

        /// <summary>
        /// Sets the layer's double clickable property.
        /// </summary>
        /// <param name="doubleClickable">True, if the layer is double clickable; otherwise, false.</param>
        public async Task SetDoubleClickableAsync(bool doubleClickable)
        {
            ValidateState();

            _doubleClickable = doubleClickable;

            for (int i = 0; i < Collection.Count; i++)
                await Collection.SetDoubleClickableAsync(i, doubleClickable);
        }

        /// <summary>
        /// Gets the layer's visible property. True, if the layer is visible; otherwise, false.
        /// </summary>
        public bool GetVisible()
        {
            return _visible;
        }

        /// <summary>
        /// Sets the marker layer's visible property.
        /// </summary>
        /// <param name="visible">True/false: visible/invisible.</param>
        public async Task SetVisibleAsync(bool visible)
        {
            ValidateState();

            _visible = visible;

            for (int i = 0; i < Collection.Count; i++)
                await Collection.SetVisibleAsync(i, visible);
        }

        /// <summary>
        /// Gets the layer's z-index.
        /// </summary>
        public int GetZIndex()
        {
            return _zIndex;
        }

        /// <summary>
        /// Sets the layer's z-index. A negative value is ignored.
        /// </summary>
        /// <param name="zIndex">z-index</param>
        public async Task SetZIndexAsync(int zIndex)
        {
            ValidateState();

            // Negative values return before the cached field or any pin is touched, so a rejected
            // call leaves the layer and its pins unchanged.
            if (zIndex < 0)
                return;

            // The field is written only after the range check, so GetZIndex never reports a value
            // that was ignored.
            _zIndex = zIndex;

            for (int i = 0; i < Collection.Count; i++)
                await Collection.SetZIndexAsync(i, zIndex);
        }

        /// <summary>
        /// Checks whether the layer is draggable or not.
        /// </summary>
        /// <returns>True, if the layer is draggable; otherwise, false.</returns>
        public bool GetDraggable()
        {
            return _draggable;
        }

        /// <summary>
        /// Sets the layer's draggable property.
        /// </summary>
        /// <param name="draggable">True, if the marker layer is draggable; otherwise, false.</param>
        public async Task SetDraggableAsync(bool draggable)
        {
            ValidateState();

            _draggable = draggable;

            for (int i = 0; i < Collection.Count; i++)
                await Collection.SetDraggableAsync(i, draggable);
        }
        #endregion

        #region NORMAL display settings

        /// <summary>
        /// Gets the layer's normal display settings.
        /// </summary>
        /// <returns>Display settings of the layer.</returns>
        public BubblePinDisplaySettings GetDisplaySettings()
        {
            ValidateState();

            // A clone is returned so that edits made by the caller do not reach the layer's
            // settings; changes take effect only through SetDisplaySettingsAsync, which also
            // pushes them to every pin.
            return (BubblePinDisplaySettings)GetDisplaySettings(EFeatureDisplayMode.Normal).Clone();
        }

        /// <summary>
        /// Sets the layer's normal display settings. They will be applied in the normal display mode.
        /// </summary>
        /// <param name="displaySettings">Display settings of the marker collection.</param>
        public async Task SetDisplaySettingsAsync(BubblePinDisplaySettings displaySettings)
        {
            ValidateState();

            // The layer settings must be stored before the loop runs, because the per-pin update
            // relies on the layer holding the new settings.
            SetDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);

            for (int i = 0; i < Collection.Count; i++)
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Normal, null);
        }
        #endregion

        #region HIGHLIGHT display settings

        /// <summary>
        /// Gets the layer's highlight display settings.
        /// </summary>
        /// <returns>Display settings of the layer.</returns>
        public BubblePinDisplaySettings GetHighlightDisplaySettings()
        {
            ValidateState();

            // A clone is returned for the same reason as the normal settings, so the highlighted
            // style changes only through SetHighlightDisplaySettingsAsync.
            return (BubblePinDisplaySettings)GetDisplaySettings(EFeatureDisplayMode.Highlight).Clone();
        }

        /// <summary>
        /// Sets the layer's highlight display settings. They will be applied in HIGHLIGHT display mode.
        /// </summary>
        /// <param name="displaySettings">Display settings of the layer.</param>
        public async Task SetHighlightDisplaySettingsAsync(BubblePinDisplaySettings displaySettings)
        {
            ValidateState();

            SetDisplaySettings(EFeatureDisplayMode.Highlight, displaySettings);

            for (int i = 0; i < Collection.Count; i++)
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Highlight, null);
        }
        #endregion
    }
}
