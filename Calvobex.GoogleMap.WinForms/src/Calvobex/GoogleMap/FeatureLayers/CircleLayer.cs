using System.Diagnostics;

using Newtonsoft.Json;

using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Features.Collections;

namespace Calvobex.GoogleMap.FeatureLayers
{
    #region Documentation
    /// <summary>
    /// Layer holding the circles placed on a <see cref="MapRenderer"/>.
    /// </summary>
    #endregion
    public sealed class CircleLayer : FeatureLayer
    {
        private bool   inspectable = true;
        private bool   clickable = true;
        private bool   doubleClickable = true;
        private bool   visible = true;
        private int    zIndex = 0;
        private bool   draggable = false;
        private bool   editable = false;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private CircleCollection collection;

        #region Documentation
        /// <summary>
        /// Gets or sets a value indicating whether the circles can be inspected.
        /// </summary>
        #endregion
        public bool Inspectable
        {
            get => inspectable;
            set
            {
                // Each setter stores the value on the layer first and then pushes it to every
                // circle by index; with no circles only the stored value changes.
                inspectable = value;

                // The field is updated before the loop, so the getter reports the new value even
                // when the collection is empty.
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetInspectable(i, value);
                }
            }
        }

        #region Documentation
        /// <summary>
        /// Sets a value indicating whether the circles receive mouse events.
        /// </summary>
        #endregion
        public bool Clickable
        {
            get { return clickable; }
            set
            {
                clickable = value;

                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetClickable(i, value);
                }
            }
        }

        #region Documentation
        /// <summary>
        /// Gets or sets a value indicating whether the circles receive double click events.
        /// </summary>
        #endregion
        public bool DoubleClickable
        {
            get => doubleClickable;
            set
            {
                doubleClickable = value;

                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetDoubleClickable(i, value);
                }
            }
        }

        #region Documentation
        /// <summary>
        /// Sets a value indicating whether the circles are visible.
        /// </summary>
        #endregion
        public override bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;

                // Applies visibility to each circle one by one; circles keep their own setting
                // until this loop reaches them.
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetVisible(i, value);
                }
            }
        }

        #region Documentation
        /// <summary>
        /// Specifies the index of the <see cref="Feature" />, used to specify the stacking order of the <see cref="Feature"/> on the map.
        /// </summary>
        #endregion
        public int ZIndex
        {
            get => zIndex;
            set
            {
                // Negative values are ignored, so the layer and its circles keep their current
                // stacking order.
                if (value < 0) 
                {
                    return;
                }

                // The stored value is only updated after the check, so zIndex never holds a
                // negative number.
                zIndex = value;

                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetZIndex(i, value);
                }
            }
        }

        #region Documentation
        /// <summary>
        /// Gets or sets a value indicating whether the circles are draggable.
        /// </summary>
        #endregion
        public bool Draggable 
        {
            get => draggable;
            set
            {
                draggable = value;

                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetDraggable(i, value);
                }
            }
        }

        #region Documentation
        /// <summary>
        /// Sets a value indicating whether the circles are editable.
        /// </summary>
        #endregion
        public bool Editable
        {
            get { return editable; }
            set
            {
                editable = value;

                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetEditable(i, value);
                }
            }
        }

        #region Documentation
        /// <summary>
        /// Gets or sets the default display settings of the circles.
        /// </summary>
        #endregion
        public CircleDisplaySettings DisplaySettings
        {
            get => GetDisplaySettings(DisplayModeOption.Normal) as CircleDisplaySettings;
            set
            {
                // A null value is ignored and the current settings stay in place; the loop below
                // is never reached.
                if (value == null)
                {
                    return;
                }

                // Stores the new default settings on the layer before the circles' own settings
                // are cleared.
                UpdateDisplaySettings(DisplayModeOption.Normal, value);

                for (int i = 0; i < Collection.Count; i++)
                {
                    // Passing null clears the circle's own default settings, so each circle then
                    // draws with the layer's new settings rather than a style set earlier.
                    Collection.SetDisplaySettings(i, DisplayModeOption.Normal, null);
                }
            }
        }

        #region Documentation
        /// <summary>
        /// Gets or sets the highlight display settings of the circles.
        /// </summary>
        #endregion
        public CircleDisplaySettings HighlightDisplaySettings
        {
            get => GetDisplaySettings(DisplayModeOption.Highlight) as CircleDisplaySettings;
            set
            {
                if (value == null)
                {
                    return;
                }

                UpdateDisplaySettings(DisplayModeOption.Highlight, value);

                for (int i = 0; i < Collection.Count; i++)
                {
                    // Passing null clears each circle's own highlight settings, so the layer's
                    // highlight settings now apply to every circle.
                    Collection.SetDisplaySettings(i, DisplayModeOption.Highlight, null);
                }
            }
        }
     
        /// <summary>
        /// Circles placed on the map holding by this layer.
        /// </summary>
        public CircleCollection Collection 
        {
            get => collection;
            private set => collection = value;
        }

        /// <summary>
        /// Builds the collection before applying display settings, so the layer already owns a
        /// collection when the settings are stored.
        /// </summary>
        internal CircleLayer(MapRenderer mapProvider, string layerName, object userData = null)
            : base(mapProvider, FeatureLayerTypeOption.CircleLayer, layerName, userData)
        {
            Collection = new CircleCollection(this);

            // New circles default to a green outline with light green fill.
            SetDisplaySettings(DisplayModeOption.Normal, new CircleDisplaySettings 
            { 
                StrokeColor = CalvobexColor.Green, 
                FillColor   = CalvobexColor.LightGreen 
            });

            // The highlight style starts from a CircleDisplaySettings with no colours set here.
            SetDisplaySettings(DisplayModeOption.Highlight, new CircleDisplaySettings());
        }
    }
}
