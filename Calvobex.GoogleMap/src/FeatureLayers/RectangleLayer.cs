/*
 * Keeps a layer of rectangle features on a map, with layer-wide flags (inspectable, clickable,
 * double clickable, visible, draggable, editable) and a z-index that are pushed down to every
 * rectangle in its collection. Each getter reads its field under ThisLock from the base class.
 * Each async setter invokes CheckReadiness, stores the new value and then awaits one collection
 * call per rectangle index, one after another. Display settings are kept on the base layer per
 * display mode, and after a change each rectangle is re-sent for that mode with a null settings
 * argument. The constructor sets the default flags before it creates the collection bound to this
 * layer.
 */
using System;
using System.Threading.Tasks;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.CalvobexData;

namespace Calvobex.GoogleMap.FeatureLayers
{
    /// <summary>
    /// Sealed rectangle-specific layer whose per-feature work is done through its
    /// RectangleCollection, addressed by index.
    /// </summary>
    public sealed class RectangleLayer : FeatureLayer
    {
        /// <summary>
        /// Layer-wide flags set by the constructor: inspectable, clickable, double clickable and
        /// visible start true, while draggable and editable start false.
        /// </summary>
        private bool _inspectable;
        private bool _clickable;
        private bool _doubleClickable;
        private bool _draggable;
        /// <summary>
        /// Starts at 0 and is never set below 0, because SetZIndexAsync ignores negative input.
        /// </summary>
        private int _zIndex;
        private bool _visible;
        private bool _editable;

        /// <summary>
        /// Assigned once, in the constructor, through the private Collection setter.
        /// </summary>
        private RectangleCollection _collection;

        /// <summary>
        /// Get ör set the inspectable property.
        /// </summary>
        public bool GetInspectable()
        {
            // ThisLock comes from the base FeatureLayer and is shared by every getter here and by
            // the Collection setter.
            lock (ThisLock)
            {
                return _inspectable;
            }
        }

        public async Task SetInspectableAsync(bool inspectable)
        {
            CheckReadiness.Invoke();
            // The field is stored before the loop, so if a collection call throws partway, the
            // layer reports the new value while rectangles at later indexes keep the old one.
            _inspectable = inspectable;

            // Count is read again on each pass and each call is awaited before the next starts;
            // with 3 rectangles the calls go to indexes 0, 1 and 2 in that order, and with none
            // only the field changes.
            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetInspectableAsync(i, inspectable);
            }
        }

        /// <summary>
        /// Get ör set the clickable property.
        /// </summary>
        public bool GetClickable()
        {
            lock (ThisLock)
            {
                return _clickable;
            }
        }

        public async Task SetClickableAsync(bool clickable)
        {
            CheckReadiness.Invoke();
            _clickable = clickable;

            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetClickableAsync(i, clickable);
            }
        }

        /// <summary>
        /// Get ör set the double clickable property.
        /// </summary>
        public bool GetDoubleClickable()
        {
            lock (ThisLock)
            {
                return _doubleClickable;
            }
        }

        public async Task SetDoubleClickableAsync(bool doubleClickable)
        {
            CheckReadiness.Invoke();
            _doubleClickable = doubleClickable;

            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDoubleClickableAsync(i, doubleClickable);
            }
        }

        /// <summary>
        /// Get ör set the visible property.
        /// </summary>
        public bool GetVisible()
        {
            lock (ThisLock)
            {
                return _visible;
            }
        }

        public async Task SetVisibleAsync(bool visible)
        {
            CheckReadiness.Invoke();
            _visible = visible;

            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetVisibleAsync(i, visible);
            }
        }

        /// <summary>
        /// Get ör set the z-index.
        /// </summary>
        public int GetZIndex()
        {
            lock (ThisLock)
            {
                return _zIndex;
            }
        }

        public async Task SetZIndexAsync(int zIndex)
        {
            CheckReadiness.Invoke();

            // A negative z-index returns right after the readiness call, leaving the field and all
            // rectangles unchanged; for example -1 does nothing, while 0 is applied to every
            // rectangle.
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

        /// <summary>
        /// Get ör set the draggable property.
        /// </summary>
        public bool GetDraggable()
        {
            lock (ThisLock)
            {
                return _draggable;
            }
        }

        public async Task SetDraggableAsync(bool draggable)
        {
            CheckReadiness.Invoke();
            _draggable = draggable;

            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDraggableAsync(i, draggable);
            }
        }

        /// <summary>
        /// Get ör set the editable property.
        /// </summary>
        public bool GetEditable()
        {
            lock (ThisLock)
            {
                return _editable;
            }
        }

        public async Task SetEditableAsync(bool editable)
        {
            CheckReadiness.Invoke();
            _editable = editable;

            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetEditableAsync(i, editable);
            }
        }

        /// <summary>
        /// Get the display settings of the RectangleLayer.
        /// </summary>
        /// <returns>THE RectangleDisplaySettings</returns>
        public RectangleDisplaySettings GetDisplaySettings()
        {
            lock (ThisLock)
            {
                // The cast relies on the base holding a RectangleDisplaySettings for Normal mode,
                // as the constructor and SetDisplaySettingsAsync supply.
                return (RectangleDisplaySettings)base.GetDisplaySettings(EFeatureDisplayMode.Normal);
            }
        }

        /// <summary>
        /// Set the display settings and redisplay all features on the map with the new settings.
        /// </summary>
        /// <param name="displaySettings">Display settings for the layer features</param>
        public async Task SetDisplaySettingsAsync(RectangleDisplaySettings displaySettings)
        {
            CheckReadiness.Invoke();
            // The layer settings are replaced before the loop, and each rectangle is then re-sent
            // for Normal mode with null as its settings argument, so the per-feature calls run
            // after the layer value has changed.
            SetDisplaySettings(EFeatureDisplayMode.Normal, displaySettings);

            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Normal, null);
            }
        }

        /// <summary>
        /// Get the highlight display settings for the layer.
        /// </summary>
        /// <returns>The rectangle display settings for the highlights.</returns>
        public RectangleDisplaySettings GetHighlightDisplaySettings()
        {
            lock (ThisLock)
            {
                return (RectangleDisplaySettings)GetDisplaySettings(EFeatureDisplayMode.Normal);
            }
        }

        /// <summary>
        /// Set the highlight display settings.
        /// </summary>
        /// <param name="displaySettings"> Display settings for the rectangle highlights.</param>
        public async Task SetHighlightDisplaySettingsAsync(RectangleDisplaySettings displaySettings)
        {
            CheckReadiness.Invoke();
            // Same order as SetDisplaySettingsAsync, but for Highlight mode: the layer value is
            // stored first, then each rectangle index is re-sent with null.
            SetDisplaySettings(EFeatureDisplayMode.Highlight, displaySettings);

            for (var i = 0; i < Collection.Count; i++)
            {
                await Collection.SetDisplaySettingsAsync(i, EFeatureDisplayMode.Highlight, null);
            }
        }

        /// <summary>
        /// Get the collection of the RectangleLayer.
        /// </summary>
        /// <returns>THE RectangleCollection</returns>
        public RectangleCollection Collection
        {
            get
            {
                return _collection;
            }

            private set
            {
                lock (ThisLock)
                {
                    _collection = value;
                }
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly creates the layer. The base receives the layer
        /// type, a default RectangleDisplaySettings, a second one with green stroke and light green
        /// fill, and the optional tag.
        /// </summary>
        internal RectangleLayer(
            Func<Task> checkReadiness,
            DataClient client,
            string name,
            object tag = null) : base(checkReadiness, client, EFeatureLayerType.RectangleLayer, name, new RectangleDisplaySettings(),
            new RectangleDisplaySettings()
            {
                StrokeColor = CalvobexColor.Green,
                FillColor = CalvobexColor.LightGreen
            },
            tag)
        {
            _inspectable = true;
            _clickable = true;
            _draggable = false;
            _zIndex = 0;
            _visible = true;
            _editable = false;
            _doubleClickable = true;
            // Created last, with this layer passed in, after every flag field already holds its
            // default.
            Collection = new RectangleCollection(this);
        }
    }
}
