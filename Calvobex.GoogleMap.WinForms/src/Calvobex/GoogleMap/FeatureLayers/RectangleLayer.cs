/*
 * Holds the layer-wide settings for a group of map rectangles and applies each change to every
 * rectangle in its collection. Each property setter stores the new value in a backing field, then
 * walks the collection by index and calls the matching Set method, so rectangles already added
 * pick up the change. The Normal and Highlight display settings are stored on the layer through
 * the base class, and the rectangles are then told to refresh that mode. The constructor sets the
 * starting flags, registers both display settings, and creates the collection last, passing in the
 * layer itself.
 */
using System;
using System.Linq;

namespace Calvobex.GoogleMap.FeatureLayers
{
    public sealed class RectangleLayer : FeatureLayer
    {
        private bool inspectable = false;

        public bool Inspectable
        {
            get
            {
                return inspectable;
            }
            set
            {
                // The field is written before the loop, so the getter returns the new value even
                // when the collection is empty and the loop runs zero times.
                this.inspectable = value;
                var i = 0;
                // Count is read on every pass, and index i runs from 0 to Count - 1, so each
                // rectangle is updated exactly once.
                while (i < this.Collection.Count)
                {
                    this.Collection.SetInspectable(i, value);
                    ++i;
                }
            }
        }

        private bool clickable = false;

        public bool Clickable
        {
            get
            {
                return clickable;
            }
            set
            {
                this.clickable = value;
                var i = 0;
                while (i < this.Collection.Count)
                {
                    this.Collection.SetClickable(i, value);
                    ++i;
                }
            }
        }

        private bool doubleClickable = false;

        public bool DoubleClickable
        {
            get
            {
                return doubleClickable;
            }
            set
            {
                this.doubleClickable = value;
                var i = 0;
                while (i < this.Collection.Count)
                {
                    this.Collection.SetDoubleClickable(i, value);
                    ++i;
                }
            }
        }

        /// <summary>
        /// The initializer gives false, but the constructor sets this to true, so a new layer
        /// reports Visible as true.
        /// </summary>
        private bool visible = false;

        public override bool Visible
        {
            get { return this.visible; }
            set
            {
                this.visible = value;
                var i = 0;
                while (i < this.Collection.Count)
                {
                    this.Collection.SetVisible(i, value);
                    ++i;
                }
            }
        }

        private int zIndex = 0;

        public int ZIndex
        {
            get { return this.zIndex; }
            set
            {
                // Negative values are ignored without notice. Setting -1 leaves the field and
                // every rectangle's z-index unchanged, while 0 or any higher value is stored and
                // applied to each rectangle.
                if (0 > value)
                    return;
                this.zIndex = value;
                var i = 0;
                while (i < this.Collection.Count)
                {
                    this.Collection.SetZIndex(i, value);
                    ++i;
                }
            }
        }

        private bool draggable = false;

        public bool Draggable
        {
            get
            {
                return draggable;
            }
            set
            {
                this.draggable = value;
                var i = 0;
                while (i < this.Collection.Count)
                {
                    this.Collection.SetDraggable(i, value);
                    ++i;
                }
            }
        }

        private bool editable = false;

        public bool Editable
        {
            get
            {
                return editable;
            }
            set
            {
                this.editable = value;
                var i = 0;
                while (i < this.Collection.Count)
                {
                    this.Collection.SetEditable(i, value);
                    ++i;
                }
            }
        }
        public DisplaySettings.RectangleDisplaySettings DisplaySettings
        {
            get
            {
                // The 'as' cast returns null if the settings stored for Normal mode are not
                // RectangleDisplaySettings.
                return this.GetDisplaySettings(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Normal) as DisplaySettings.RectangleDisplaySettings;
            }
            set
            {
                // Assigning null is ignored, so the previous settings stay in place.
                if (null == value)
                    return;
                this.UpdateDisplaySettings(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Normal, value);
                var i = 0;
                while (i < this.Collection.Count)
                {
                    // The new settings are stored once on the layer in the line above, and each
                    // rectangle then receives null for this mode rather than its own copy of the
                    // object.
                    this.Collection.SetDisplaySettings(i, global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Normal, null);
                    ++i;
                }
            }
        }

        public DisplaySettings.RectangleDisplaySettings HighlightDisplaySettings
        {
            get
            {
                return this.GetDisplaySettings(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Highlight) as DisplaySettings.RectangleDisplaySettings;
            }
            set
            {
                if (null == value)
                    return;
                // This follows the same steps as the Normal setter, but for Highlight mode.
                this.UpdateDisplaySettings(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Highlight, value);
                var i = 0;
                while (i < this.Collection.Count)
                {
                    this.Collection.SetDisplaySettings(i, global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Highlight, null);
                    ++i;
                }
            }
        }

        /// <summary>
        /// This keeps the field out of the debugger's variable views, which show the public
        /// Collection property instead.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Features.Collections.RectangleCollection collection;

        public Features.Collections.RectangleCollection Collection
        {
            get => collection;
            private set => collection = value;
        }
    
        /// <summary>
        /// Only code in this assembly can create a layer, and it must supply the renderer and an
        /// identification string for the base class.
        /// </summary>
        internal RectangleLayer(MapRenderer map, string layerIdentification, object tag = null)
            : base(map, FeatureLayerTypeOption.RectangleLayer, layerIdentification, tag)
        {
            // Layer properties setting -- initial setting
            this.inspectable = false;
            this.clickable = false;
            this.doubleClickable = false;
            // The layer starts out visible, unlike the field initializer.
            this.visible = true;
            this.zIndex = 0;
            this.draggable = false;
            this.editable = false;

            // Layer display settings
            this.SetDisplaySettings(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Normal,
                new DisplaySettings.RectangleDisplaySettings()
                {
                    StrokeColor = global::Calvobex.GoogleMap.DisplaySettings.CalvobexColor.Green,
                    FillColor = global::Calvobex.GoogleMap.DisplaySettings.CalvobexColor.LightGreen,
                }
            );
            // Highlight mode starts with default-constructed settings, and no colours are set on
            // it.
            this.SetDisplaySettings(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Highlight,
                new DisplaySettings.RectangleDisplaySettings()
                );

            // The constructor writes the fields directly instead of going through the setters.
            // Those setters loop over Collection, which is only assigned here, after the layer's
            // settings exist.
            this.Collection = new Features.Collections.RectangleCollection(this);
        }
    }
}
