using System.Threading.Tasks;

using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.CalvobexData;

namespace Calvobex.GoogleMap.FeatureLayers
{
    /// <summary>
    ///     Circle feature layer for Google Map
    /// </summary>
    public sealed class CircleLayer : FeatureLayer
    {
        /// <summary>
        ///     Inspectable flag
        /// </summary>
        private bool _inspectable;

        /// <summary>
        ///     Clickable flag
        /// </summary>
        private bool _clickable;

        /// <summary>
        ///     Double clickable flag
        /// </summary>
        private bool _doubleClickable;

        /// <summary>
        ///     Visible flag
        /// </summary>
        private bool _visible;

        /// <summary>
        ///     Z index
        /// </summary>
        private int _zIndex;

        /// <summary>
        ///     Draggable flag
        /// </summary>
        private bool _draggable;

        /// <summary>
        ///     Editable flag
        /// </summary>
        private bool _editable;

        /// <summary>
        ///     Inspectable
        /// </summary>
        public bool GetInspectable()
        {
            return _inspectable;
        }

        /// <summary>
        ///     Set inspectable
        /// </summary>
        /// <param name="inspectable"></param>
        public async Task SetInspectableAsync(bool inspectable)
        {
            _inspectable = inspectable;
            // The layer flag is stored before the loop. If one circle's update throws, the
            // remaining circles are skipped, and GetInspectable then reports a value that not
            // every circle has.
            for (var i = 0; i < Collection.Count; ++i)
            {
                // Every circle gets the layer value, so any per-circle inspectable setting made
                // earlier is overwritten.
                await Collection.SetInspectableAsync(i, _inspectable);
            }
        }

        /// <summary>
        ///     Clickable
        /// </summary>
        public bool GetClickable()
        {
            return _clickable;
        }

        /// <summary>
        ///     Set clickable
        /// </summary>
        /// <param name="clickable"></param>
        public async Task SetClickableAsync(bool clickable)
        {
            _clickable = clickable;
            for (var i = 0; i < Collection.Count; ++i)
            {
                await Collection.SetClickableAsync(i, _clickable);
            }
        }

        /// <summary>
        ///     Double clickable
        /// </summary>
        public bool GetDoubleClickable()
        {
            return _doubleClickable;
        }

        /// <summary>
        ///     Set double clickable
        /// </summary>
        /// <param name="doubleClickable"></param>
        public async Task SetDoubleClickableAsync(bool doubleClickable)
        {
            _doubleClickable = doubleClickable;
            for (var i = 0; i < Collection.Count; ++i)
            {
                await Collection.SetDoubleClickableAsync(i, _doubleClickable);
            }
        }

        /// <summary>
        ///     Visible
        /// </summary>
        public bool GetVisible()
        {
            return _visible;
        }

        /// <summary>
        ///     Set visible
        /// </summary>
        /// <param name="visible"></param>
        public async Task SetVisibleAsync(bool visible)
        {
            // Hiding the layer goes through each circle's own visibility. A circle shown again
            // individually later is no longer governed by this flag.
            _visible = visible;
            for (var i = 0; i < Collection.Count; ++i)
            {
                await Collection.SetVisibleAsync(i, _visible);
            }
        }

        /// <summary>
        ///     Z index
        /// </summary>
        public int GetZIndex()
        {
            return _zIndex;
        }

        /// <summary>
        ///     Set Z index
        /// </summary>
        /// <param name="zIndex"></param>
        public async Task SetZIndexAsync(int zIndex)
        {
            // A negative z index is dropped silently. The stored value and every circle keep their
            // previous z index, and the task completes without error.
            if (zIndex < 0)
            {
                return;
            }

            _zIndex = zIndex;
            // Each circle is awaited in turn, so updates are applied one at a time in collection
            // order. Count is reread on every pass.
            for (var i = 0; i < Collection.Count; ++i)
            {
                await Collection.SetZIndexAsync(i, _zIndex);
            }
        }

        /// <summary>
        ///     Draggable
        /// </summary>
        public bool GetDraggable()
        {
            return _draggable;
        }

        /// <summary>
        ///     Set draggable
        /// </summary>
        public async Task SetDraggableAsync(bool draggable)
        {
            _draggable = draggable;
            for (var i = 0; i < Collection.Count; ++i)
            {
                await Collection.SetDraggableAsync(i, _draggable);
            }
        }

        /// <summary>
        ///     Editable
        /// </summary>
        public bool GetEditable()
        {
            return _editable;
        }

        /// <summary>
        ///     Set editable
        /// </summary>
        public async Task SetEditableAsync(bool editable)
        {
            _editable = editable;
            for (var i = 0; i < Collection.Count; ++i)
            {
                await Collection.SetEditableAsync(i, _editable);
            }
        }

        /// <summary>
        ///     Display settings
        /// </summary>
        public CircleDisplaySettings GetDisplaySettings()
        {
            return (CircleDisplaySettings)GetDisplaySettings(EFeatureDisplayMode.Normal);
        }

        /// <summary>
        ///     Set display settings
        /// </summary>
        public async Task SetDisplaySettingsAsync(CircleDisplaySettings displaySettings)
        {
            // DisplayMode with the normal mode is expected to store the argument in
            // GetDisplaySettings(EFeatureDisplayMode.Normal). The loop below pushes GetDisplaySettings(EFeatureDisplayMode.Normal) rather than the argument,
            // so this call must come first.
            SetDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);
            // Settings are only pushed to circles already in the collection. With an empty
            // collection, the call only changes the stored value.
            for (var i = 0; i < Collection.Count; ++i)
            {
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Normal, null);
            }
        }

        /// <summary>
        ///     Highlight display settings
        /// </summary>
        public CircleDisplaySettings GetHighlightDisplaySettings()
        {
            return (CircleDisplaySettings)GetDisplaySettings(EFeatureDisplayMode.Highlight);
        }

        /// <summary>
        ///     Set highlight display settings
        /// </summary>
        public async Task SetHighlightDisplaySettingsAsync(CircleDisplaySettings displaySettings)
        {
            // Same order as for normal settings: the highlight mode call must store the settings
            // before the loop reads GetDisplaySettings(EFeatureDisplayMode.Highlight).
            SetDisplaySettings(EFeatureDisplayMode.Highlight, displaySettings);
            for (var i = 0; i < Collection.Count; ++i)
            {
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Highlight, null);
            }
        }

        /// <summary>
        ///     Collection
        /// </summary>
        public CircleCollection Collection { get; private set; }

        /// <summary>
        ///     Constructor
        /// </summary>
        internal CircleLayer(System.Func<Task> checkReadiness, DataClient client, string name, object tag = null)
            : base(checkReadiness, client, EFeatureLayerType.CircleLayer, name,
                new CircleDisplaySettings(), new CircleDisplaySettings
                {
                    StrokeColor = CalvobexColor.Green,
                    FillColor = CalvobexColor.LightGreen
                }, tag)
        {
            // Inspect, click, double click and visibility start enabled. Dragging, editing and a z
            // index of 0 keep their default false and zero.
            _inspectable = true;
            _clickable = true;
            _doubleClickable = true;
            _visible = true;
            // The collection is created with this layer as its owner. It starts empty, so every
            // setter loop is a no-op until circles are added.
            Collection = new CircleCollection(this);
        }
    }
}
