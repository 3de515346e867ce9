using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Features.Collections;
using System;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.FeatureLayers
{
    /// <summary>
    /// Represents a layer of polygon features.
    /// </summary>
    public sealed class PolygonLayer : FeatureLayer
    {
        // Fields
        private bool _clickable = true;
        /// <summary>
        /// These defaults hold until a setter runs. They describe the layer, not the polygons,
        /// which are only updated when a setter is called.
        /// </summary>
        private bool _draggable = false;
        private bool _editable = false;
        private bool _inspectable = true;
        private int _zIndex = 0;
        private bool _visible = true;
        private bool _doubleClickable = true;

        // Properties
        /// <summary>
        /// Gets the polygon collection.
        /// </summary>
        public PolygonCollection Collection { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PolygonLayer"/> class.
        /// </summary>
        /// <param name="calvobexMapControl">Indicates the CALVOBEX Map control.</param>
        /// <param name="featureLayerManager">Indicates the feature layer manager.</param>
        /// <param name="id">Indicates the ID.</param>
        /// <param name="tag">Indicates the tag.</param>
        internal PolygonLayer(Func<Task> checkReadiness, DataClient client, string id, object tag = null)
            : base(
                checkReadiness,
                client,
                EFeatureLayerType.PolygonLayer,
                id,
                new PolygonDisplaySettings(),
                new PolygonDisplaySettings()
                {
                    StrokeColor = CalvobexData.CalvobexColor.Green,
                    FillColor = CalvobexData.CalvobexColor.LightGreen
                },
                tag)
        {
            // Collection
            Collection = new PolygonCollection(this);
        }

        /// <summary>
        /// Gets the inspectable state of the polygon features.
        /// </summary>
        /// <returns>Returns the inspectable state.</returns>
        public bool GetInspectable()
        {
            return _inspectable;
        }

        /// <summary>
        /// Sets the inspectable state of the polygon features.
        /// </summary>
        /// <param name="inspectable">Indicates the inspectable state.</param>
        /// <returns>Returns the awaitable task.</returns>
        public async Task SetInspectableAsync(bool inspectable)
        {
            // Every setter validates first, so an invalid layer throws before either the stored
            // value or any polygon changes.
            ValidateState();
            // The layer value is stored before any polygon is updated. If an awaited update throws
            // partway, the getter already reports the new state while the remaining polygons keep
            // the old one.
            _inspectable = inspectable;
            // Polygons are updated one at a time, each awaited in turn, so a layer of N polygons
            // costs N sequential round trips. With an empty collection only the stored value
            // changes.
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetInspectableAsync(i, inspectable);
            }
        }

        /// <summary>
        /// Gets the clickable state of the polygon features.
        /// </summary>
        /// <returns>Returns the clickable state.</returns>
        public bool GetClickable()
        {
            return _clickable;
        }

        /// <summary>
        /// Sets the clickable state of the polygon features.
        /// </summary>
        /// <param name="clickable">Indicates the clickable state.</param>
        /// <returns>Returns the awaitable task.</returns>
        public async Task SetClickableAsync(bool clickable)
        {
            ValidateState();
            // Stored first so that the layer-wide value is already in place while the polygons are
            // updated in order.
            _clickable = clickable;
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetClickableAsync(i, clickable);
            }
        }

        /// <summary>
        /// Gets the double-clickable state of the polygon features.
        /// </summary>
        /// <returns>Returns the double-clickable state.</returns>
        public bool GetDoubleClickable()
        {
            return _doubleClickable;
        }

        /// <summary>
        /// Sets the double-clickable state of the polygon features.
        /// </summary>
        /// <param name="doubleClickable">Indicates the double-clickable state.</param>
        /// <returns>Returns the awaitable task.</returns>
        public async Task SetDoubleClickableAsync(bool doubleClickable)
        {
            ValidateState();
            // Stored before the loop. A failure partway leaves earlier polygons updated and later
            // ones not.
            _doubleClickable = doubleClickable;
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDoubleClickableAsync(i, doubleClickable);
            }
        }

        /// <summary>
        /// Gets the visible state of the polygon features.
        /// </summary>
        /// <returns>Returns the visible state.</returns>
        public bool GetVisible()
        {
            return _visible;
        }

        /// <summary>
        /// Sets the visible state of the polygon features.
        /// </summary>
        /// <param name="visible">Indicates the visible state.</param>
        /// <returns>Returns the awaitable task.</returns>
        public async Task SetVisibleAsync(bool visible)
        {
            ValidateState();
            // Hiding or showing applies to each polygon present now. Updates run one by one and
            // are awaited in index order.
            _visible = visible;
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetVisibleAsync(i, visible);
            }
        }

        /// <summary>
        /// Gets the z-index of the polygon features.
        /// </summary>
        /// <returns>Returns the z-index.</returns>
        public int GetZIndex()
        {
            return _zIndex;
        }

        /// <summary>
        /// Sets the z-index of the polygon features.
        /// </summary>
        /// <param name="zIndex">Indicates the z-index.</param>
        /// <returns>Returns the awaitable task.</returns>
        public async Task SetZIndexAsync(int zIndex)
        {
            ValidateState();
            // Negative z-index values are ignored without error: the stored value and every
            // polygon stay unchanged, so the getter keeps returning the previous value.
            if (zIndex < 0)
            {
                return;
            }
            // Reached only for zero or above, so the stored z-index is never negative.
            _zIndex = zIndex;
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetZIndexAsync(i, zIndex);
            }
        }

        /// <summary>
        /// Gets the draggable state of the polygon features.
        /// </summary>
        /// <returns>Returns the draggable state.</returns>
        public bool GetDraggable()
        {
            return _draggable;
        }

        /// <summary>
        /// Sets the draggable state of the polygon features.
        /// </summary>
        /// <param name="draggable">Indicates the draggable state.</param>
        /// <returns>Returns the awaitable task.</returns>
        public async Task SetDraggableAsync(bool draggable)
        {
            ValidateState();
            // Stored before the loop, like the other setters, and updated per polygon by index.
            _draggable = draggable;
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDraggableAsync(i, draggable);
            }
        }

        /// <summary>
        /// Gets the editable state of the polygon features.
        /// </summary>
        /// <returns>Returns the editable state.</returns>
        public bool GetEditable()
        {
            return _editable;
        }

        /// <summary>
        /// Sets the editable state of the polygon features.
        /// </summary>
        /// <param name="editable">Indicates the editable state.</param>
        /// <returns>Returns the awaitable task.</returns>
        public async Task SetEditableAsync(bool editable)
        {
            ValidateState();
            // Stored before the loop. Polygons are updated in index order, each call awaited.
            _editable = editable;
            for (int i = 0; i < Collection.Count; i++)
            {
                await Collection.SetEditableAsync(i, editable);
            }
        }

        /// <summary>
        /// Gets the display settings of the polygon features.
        /// </summary>
        /// <returns>Returns the display settings.</returns>
        public PolygonDisplaySettings GetDisplaySettings()
        {
            // Falls back to null if the base settings are not polygon settings.
            return GetDisplaySettings(EFeatureDisplayMode.Normal) as PolygonDisplaySettings;
        }

        /// <summary>
        /// Sets the display settings of the polygon features.
        /// </summary>
        /// <param name="displaySettings">Indicates the display settings.</param>
        /// <returns>Returns the awaitable task.</returns>
        public async Task SetDisplaySettingsAsync(PolygonDisplaySettings displaySettings)
        {
            ValidateState();
            SetDisplaySettings(EFeatureDisplayMode.None, displaySettings);
            for (int i = 0; i < Collection.Count; i++)
            {
                // Passing null rather than the new settings leaves each polygon to fall back on
                // the layer's settings just stored above. The layer value must be set before this
                // loop, or polygons would pick up the old settings.
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.None, null);
            }
        }

        /// <summary>
        /// Gets the highlight display settings of the polygon features.
        /// </summary>
        /// <returns>Returns the highlight display settings.</returns>
        public PolygonDisplaySettings GetHighlightDisplaySettings()
        {
            // Falls back to null if the base highlight settings are not polygon settings.
            return GetDisplaySettings(EFeatureDisplayMode.Highlight) as PolygonDisplaySettings;
        }

        /// <summary>
        /// Sets the highlight display settings of the polygon features.
        /// </summary>
        /// <param name="displaySettings">Indicates the highlight display settings.</param>
        /// <returns>Returns the awaitable task.</returns>
        public async Task SetHighlightDisplaySettingsAsync(PolygonDisplaySettings displaySettings)
        {
            ValidateState();
            SetDisplaySettings(EFeatureDisplayMode.Highlight, displaySettings);
            for (int i = 0; i < Collection.Count; i++)
            {
                // As with the normal settings, null hands each polygon back to the layer's
                // highlight settings, so SetDisplaySettings must run first for the new highlight
                // style to apply.
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Highlight, null);
            }
        }
    }
}
