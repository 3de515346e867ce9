/*
 * Holds layer-wide settings for bubble-pin markers (description display, inspection, clicking,
 * double-clicking, visibility, stacking order, dragging) and two display-settings objects, one for
 * normal mode and one for highlight mode. Each setter first stores the value in its backing field
 * and then pushes it to every marker currently in Collection, addressed by index. Markers added
 * afterwards are not touched by these loops. Display-settings are kept by the base FeatureLayer,
 * keyed by DisplayModeOption. The constructor must create Collection before any property setter
 * can run, because every setter reads Collection.Count.
 */
namespace  Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    
    /// <summary>
    /// Markers live in a BubblePinCollection that receives this layer as its owner when the
    /// constructor builds it.
    /// </summary>
    public sealed class BubblePinLayer : FeatureLayer
    {
        private bool showDescription;
        
        /// <summary>
        /// If <c>true</c>, marker descriptions are shown.
        /// </summary>
        public bool ShowDescription
        {
            get
            {
                return showDescription;
            }
            set
            {
                showDescription = value;
                // Only markers present at this moment get the new value, so with an empty
                // collection just the field changes.
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetShowDescription(i, value);
                }
            }
        }
        
        private bool inspectable;
        
        /// <summary>
        /// If <c>true</c>, markers will show !!Detailed Information!! (Not Infobubles) if available.
        /// </summary>
        public bool Inspectable
        {
            get { return inspectable; }
            set
            {
                inspectable = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetInspectable(i, value);
                }
            }
        }
        
        private bool clickable;
        
        /// <summary>
        /// Gets or sets whether the feature is clickable.
        /// </summary>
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
        
        private bool doubleClickable;
        
        /// <summary>
        /// If <c>true</c>, double clicking a marker opens an Infobubble.
        /// </summary>
        public bool DoubleClickable
        {
            get
            {
                return doubleClickable;
            }
            set
            {
                doubleClickable = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetDoubleClickable(i, value);
                }
            }
        }
        
        private bool visible;
        
        /// <summary>
        /// Gets or sets whether the feature is visible.
        /// </summary>
        public override bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetVisible(i, value);
                }
            }
        }
        
        private int zIndex;
        
        /// <summary>
        /// Gets or sets the relative flat plane.
        /// </summary>
        public int ZIndex
        {
            get
            {
                return zIndex;
            }
            set
            {
                // Negative values are dropped silently. For example, ZIndex = -1 leaves both
                // zIndex and every marker unchanged, while 0 and above are stored and propagated.
                if (!(value < 0))
                {
                    zIndex = value;
                    for (int i = 0; i < Collection.Count; i++)
                    {
                        Collection.SetZIndex(i, value);
                    }
                }
            }
        }
        
        private bool draggable;
        
        /// <summary>
        /// Gets or sets whether the feature is draggable.
        /// </summary>
        public bool Draggable
        {
            get { return draggable; }
            set
            {
                draggable = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetDraggable(i, value);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the default <see cref="Infrastructure.GUI.DisplaySettings">display-settings</see>.<br/>
        /// Can be <c>null</c>.
        /// </summary>
        public Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings DisplaySettings
        {
            get
            {
                // The as cast yields null when the base holds no settings for Normal or holds
                // settings of another type, which is why the doc comment allows null.
                return GetDisplaySettings(Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Normal)
                    as Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings;
            }
            set
            {
                // Assigning null keeps the previous settings, so a null assignment can never make
                // the getter start returning null.
                if (value == null)
                {
                    return;
                }
                UpdateDisplaySettings(Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Normal, value);
                for (int i = 0; i < Collection.Count; i++)
                {
                    // With the new layer settings stored, each marker's own Normal entry is set to
                    // null. Every existing marker gets this, not only the ones that had settings
                    // of their own.
                    Collection.SetDisplaySettings(i, Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Normal, null);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the <see cref="Infrastructure.GUI.DisplaySettings">display-settings</see> used in highlight mode.<br/>
        /// Can be <c>null</c>.
        /// </summary>
        public Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings HighlightDisplaySettings
        {
            get { return GetDisplaySettings(Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Highlight) as Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings; }
            set
            {
                if (value == null)
                {
                    return;
                }
                UpdateDisplaySettings(Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Highlight, value);
                for (int i = 0; i < Collection.Count; i++)
                {
                    // Same per-marker reset as for Normal, but only for the Highlight entry. Each
                    // marker's Normal entry is left as it was.
                    Collection.SetDisplaySettings(i, Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Highlight, null);
                }
            }
        }
        
        /// <summary>
        /// Hidden from debugger variable windows, so the value is inspected through the public
        /// Collection property instead.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Calvobex.GoogleMap.Features.Collections.MarkerCollections.BubblePinCollection collection;
        
        /// <summary>
        /// Gets the <see cref="Infrastructure.Collections.MarkerCollections.BubblePinCollection">feature-collection</see>.
        /// </summary>
        public Calvobex.GoogleMap.Features.Collections.MarkerCollections.BubblePinCollection Collection
        {
            get
            {
                return collection;
            }
            // Only the constructor assigns this, so Collection stays the same instance for the
            // layer's lifetime.
            private set
            {
                collection = value;
            }
        }
        
        /// <summary>
        /// Generates a new instance.
        /// </summary>
        /// <param name="gm">The parent GMap</param>
        /// <param name="name">The initial name</param>
        /// <param name="tag">The initial tag</param>
        internal BubblePinLayer(MapRenderer gm, string name, object tag = null)
            : base(gm, FeatureLayerTypeOption.BubblePinLayer, name, tag)
        {
            // Defaults go into the backing fields and not through the properties. At this point
            // Collection is still null, and each property setter dereferences it in its loop,
            // which would throw. All flags start enabled except draggable, and the stacking order
            // starts at 0.
            showDescription = true;
            inspectable = true;
            clickable = true;
            doubleClickable = true;
            visible = true;
            zIndex = 0;
            draggable = false;
            // Created after the fields and before the display-settings, so the collection exists
            // before any later property access.
            Collection = new Calvobex.GoogleMap.Features.Collections.MarkerCollections.BubblePinCollection(this);
            // Normal mode starts with a default-constructed BubblePinDisplaySettings. The getter
            // therefore returns a non-null object unless the base drops it.
            SetDisplaySettings(Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Normal, new Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings());
            // Highlight mode differs from normal only in its LightBlue fill, which makes
            // highlighted pins stand apart from normal ones.
            SetDisplaySettings(Calvobex.GoogleMap.DisplaySettings.DisplayModeOption.Highlight, new Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings
            {
                FillColor = Calvobex.GoogleMap.DisplaySettings.CalvobexColor.LightBlue
            });
        }
    }
}
