/*
 * Keeps layer-wide options for char pins and pushes each change down to every pin in the layer's
 * collection. Each option setter stores the value in a backing field, then walks the collection by
 * index and calls the matching per-pin setter. The getters report the last value set on the layer,
 * even if single pins are later changed through the collection. Display settings are kept per
 * display mode in the base layer. The constructor fills in defaults and settings before it creates
 * the collection.
 */
namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    using DisplaySettings;
    using DisplaySettings.Markers;
    using Features.Collections.MarkerCollections;

    public sealed class CharPinLayer : FeatureLayer
    {
        private bool _showDescription;
        private bool _inspectable;
        private bool _clickable;
        private bool _doubleClickable;
        private bool _visible;
        private int _zIndex;
        private bool _draggable;

        public bool ShowDescription
        {
            get { return _showDescription; }
            set
            {
                _showDescription = value;
                // With an empty collection only the field changes, and pins added later are not
                // touched by this loop.
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetShowDescription(i, value);
                }
            }
        }

        public bool Inspectable
        {
            get => _inspectable;
            set
            {
                _inspectable = value;
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetInspectable(i, value);
                }
            }
        }

        public bool Clickable
        {
            get { return _clickable; }
            set
            {
                _clickable = value;
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetClickable(i, value);
                }
            }
        }

        public bool DoubleClickable
        {
            get { return _doubleClickable; }
            set
            {
                _doubleClickable = value;
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetDoubleClickable(i, value);
                }
            }
        }

        public override bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetVisible(i, value);
                }
            }
        }

        public int ZIndex
        {
            get => _zIndex;
            set
            {
                // Negative values are dropped without error, so setting -1 after 3 leaves ZIndex
                // at 3 and the pins unchanged.
                if (value < 0) return;
                _zIndex = value;
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetZIndex(i, value);
                }
            }
        }

        public bool Draggable
        {
            get { return _draggable; }
            set
            {
                _draggable = value;
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetDraggable(i, value);
                }
            }
        }

        public CharPinDisplaySettings DisplaySettings
        {
            // The cast uses as, so the getter yields null if the stored Normal settings are not
            // CharPinDisplaySettings.
            get => GetDisplaySettings(DisplayModeOption.Normal) as CharPinDisplaySettings;
            set
            {
                // A null value is ignored, which keeps the current layer settings and every pin's
                // settings as they are.
                if (value == null) return;
                UpdateDisplaySettings(DisplayModeOption.Normal, value);
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    // After the layer settings are replaced, each pin's Normal settings are set to
                    // null rather than to the new value.
                    this.Collection.SetDisplaySettings(i, DisplayModeOption.Normal, null);
                }
            }
        }

        public CharPinDisplaySettings HighlightDisplaySettings
        {
            get => GetDisplaySettings(DisplayModeOption.Highlight) as CharPinDisplaySettings;
            set
            {
                if (value == null) return;
                UpdateDisplaySettings(DisplayModeOption.Highlight, value);
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    this.Collection.SetDisplaySettings(i, DisplayModeOption.Highlight, null);
                }
            }
        }

        /// <summary>
        /// This is hidden from the debugger's variable views, and only the constructor assigns it.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        public CharPinCollection Collection { get; private set; }

        internal CharPinLayer(MapRenderer map, string name, object tag = null)
            : base(map, FeatureLayerTypeOption.CharPinLayer, name, tag)
        {
            _showDescription = true;
            _inspectable = true;
            _clickable = true;
            _doubleClickable = true;
            _visible = true;
            _zIndex = 0;
            // Pins start shown, clickable, inspectable and described, but not draggable, at
            // z-index 0.
            _draggable = false;
            SetDisplaySettings(DisplayModeOption.Normal, new CharPinDisplaySettings());
            // Highlight starts from default settings with a light blue fill.
            SetDisplaySettings(DisplayModeOption.Highlight, new CharPinDisplaySettings() {FillColor = CalvobexColor.LightBlue});
            // The collection is created last and receives this layer, after both display modes
            // have settings. Collection is null until this line, so no property setter may run
            // before it.
            Collection = new CharPinCollection(this);
        }
    }
}
