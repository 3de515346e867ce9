using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Features.Collections;

namespace Calvobex.GoogleMap.FeatureLayers
{
    /// <summary>
    /// Represents a layer that contains only polygon features.
    /// </summary>
    /// <remarks>
    /// Layer type: FeatureLayerTypeOption.PolygonLayer
    /// </remarks>
    public sealed class PolygonLayer : FeatureLayer
    {
        private bool _inspectable;
        private bool _clickable;
        private bool _doubleClickable;
        private bool _visible;
        private int _zIndex;
        private bool _draggable;
        private bool _editable;

        /// <summary>
        /// Retrieve whether the polygon is inspectable.
        /// <para>Specify whether to make the polygon inspectable.</para>
        /// <para>The default value is 'true'.</para>
        /// </summary>
        public bool Inspectable {
            get => _inspectable;
            set {
                _inspectable = value;
                // The field is stored before the loop, so polygons added later can read the layer
                // value. Polygons already in the collection only change here.
                for (int i = 0; i < Collection.Count; i++) {
                    Collection.SetInspectable(i, value);
                }
            }
        }

        /// <summary>
        /// Retrieve whether the polygon can receive click events.
        /// <para>Specify whether to make the polygon clickable.</para>
        /// <para>Set to 'true' to make the polygon clickable and receive
        /// click events, or 'false' to prevent the polygon from
        /// receiving mouse events.</para>
        /// <para>The default value is 'true'.</para>
        /// </summary>
        public bool Clickable {
            get => _clickable;
            set {
                _clickable = value;
                for (int i = 0; i < Collection.Count; i++) {
                    Collection.SetClickable(i, value);
                }
            }
        }

        /// <summary>
        /// Specify whether to make the polygon doubleClickable so that
        /// dblClick events might be raised on the polygon.
        /// <para>Set to 'true' to make the polygon doubleClickable and
        /// receive dblClick events, or 'false' to prevent the polygon from
        /// receiving dblclick events.</para>
        /// <para>The default value is 'false'.</para>
        /// </summary>
        public bool DoubleClickable {
            get { return _doubleClickable; }
            // This property has no getter; the stored field is the only record of the layer value.
            set {
                _doubleClickable = value;
                for (int i = 0; i < Collection.Count; i++) {
                    Collection.SetDoubleClickable(i, value);
                }
            }
        }

        /// <summary>
        /// Retrieve whether the polygons are visible in the map.
        /// <para>Specify whether the polygons are visible in the map.</para>
        /// </summary>
        public override bool Visible {
            get => _visible;
            set {
                // Overrides the base layer visibility by pushing the value to each polygon. An
                // empty collection only updates the field.
                _visible = value;
                for (int i = 0; i < Collection.Count; i++) {
                    Collection.SetVisible(i, value);
                }
            }
        }

        /// <summary>
        /// Set the z-index of all polygons in this layer.
        /// </summary>
        public int ZIndex {
            get { return _zIndex; }
            // Negative values are ignored without error, so the stored z-index and every polygon's
            // z-index keep their previous value.
            set {
                if (value < 0) {
                    return;
                }
                _zIndex = value;
                for (int i = 0; i < Collection.Count; i++) {
                    Collection.SetZIndex(i, value);
                }
            }
        }

        /// <summary>
        /// Retrieve whether the polygons can be dragged.
        /// <para>Specify whether to make the polygon draggable.</para>
        /// </summary>
        public bool Draggable {
            get => _draggable;
            set {
                _draggable = value;
                for (int i = 0; i < Collection.Count; i++) {
                    Collection.SetDraggable(i, value);
                }
            }
        }

        /// <summary>
        /// Retrieve whether the user can edit the shape of the polygon.
        /// <para>Specify whether to make the polygon editable.</para>
        /// </summary>
        public bool Editable {
            get => _editable;
            set {
                _editable = value;
                for (int i = 0; i < Collection.Count; i++) {
                    Collection.SetEditable(i, value);
                }
            }
        }

        /// <summary>
        /// Retrieve the normal display settings for the polygons
        /// of this layer.
        /// <para>Set the normal display settings for the polygons
        /// of this layer.</para>
        /// </summary>
        public PolygonDisplaySettings DisplaySettings {
            get => GetDisplaySettings(DisplayModeOption.Normal) as
                   PolygonDisplaySettings;
            set {
                // A null assignment is ignored, so the layer always keeps a normal style object
                // and the getter never returns a replaced null.
                if (value == null) {
                    return;
                }
                UpdateDisplaySettings(DisplayModeOption.Normal, value);
                // Passing null for each polygon clears its own normal style, so it falls back to
                // the layer style just stored. Any style set earlier on a single polygon is lost.
                for (int i = 0; i < Collection.Count; i++) {
                    Collection.SetDisplaySettings(i,
                        DisplayModeOption.Normal, null);
                }
            }
        }

        /// <summary>
        /// Specify the highlight display settings for the polygons
        /// of this layer.
        /// </summary>
        public PolygonDisplaySettings HighlightDisplaySettings {
            get { return GetDisplaySettings(DisplayModeOption.Highlight) as PolygonDisplaySettings; }
            set {
                // A null assignment is ignored, so the highlight style set by the constructor or a
                // later call stays in place.
                if (value == null) {
                    return;
                }
                UpdateDisplaySettings(DisplayModeOption.Highlight, value);
                // Same reset as for the normal style: every polygon's own highlight style is
                // cleared, so the new layer highlight takes effect on all of them.
                for (int i = 0; i < Collection.Count; i++) {
                    Collection.SetDisplaySettings(i,
                        DisplayModeOption.Highlight, null);
                }
            }
        }

        /// <summary>
        /// Retrieve the polygon collection of this
        /// polygon layer.
        /// </summary>
        public PolygonCollection Collection { get; private set; }

        /// <summary>
        /// Creates new PolygonLayer instance.
        /// </summary>
        /// <param name="mapViewProxy">The map renderer object.</param>
        /// <param name="layerName">The name of this polygon layer.</param>
        /// <param name="tag">A user-defined object to attach
        /// data to the polygon layer.</param>
        internal PolygonLayer(MapRenderer mapViewProxy, string layerName,
            object tag = null)
            : base(mapViewProxy,
                  FeatureLayerTypeOption.PolygonLayer,
                  layerName,
                  tag) {
            // These defaults match the documented defaults: visible, clickable and inspectable on;
            // double-click, drag and edit off; z-index 0.
            _zIndex = 0;
            _visible = true;
            _clickable = true;
            _doubleClickable = false;
            _inspectable = true;
            _draggable = false;
            _editable = false;
            // The collection is created before the display settings are set, because the setters
            // that apply styles walk this collection.
            Collection = new PolygonCollection(this);
            SetDisplaySettings(DisplayModeOption.Normal,
                new PolygonDisplaySettings());
            // The highlight style differs from the normal one only by its green outline and light
            // green fill, so highlighted polygons stand out.
            SetDisplaySettings(DisplayModeOption.Highlight,
                new PolygonDisplaySettings {
                    StrokeColor = CalvobexColor.Green,
                    FillColor = CalvobexColor.LightGreen
                });
        }
    }
}
