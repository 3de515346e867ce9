/*
 * Keeps layer-wide settings for dot pins and applies each change to every pin in the layer's
 * DotPinCollection. Each setter stores the new value in its field, then calls the matching
 * per-index setter for every pin in the collection. Display settings for the normal and highlight
 * modes are kept on the layer itself, and setting them passes null as each pin's settings for that
 * mode. The constructor sets all defaults before it creates the collection, passing the layer to
 * it. ReCreate rebuilds the pins from a copy of the current list.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;

using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Newtonsoft.Json.Linq;


namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    public sealed class DotPinLayer : FeatureLayer
    {
        #region ユーザー設定値
        /// <summary>
        /// Same pattern as the setters below: the field is updated first, then every pin is updated
        /// by index. With an empty collection, only the field changes. Nothing checks whether the
        /// value actually changed, so every assignment reaches every pin.
        /// </summary>
        public bool ShowDescription
        {
            get => showDescription;
            set
            {
                showDescription = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetShowDescription(i, value);
                }
            }
        }
        public bool Inspectable
        {
            get => inspectable;
            set
            {
                inspectable = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetInspectable(i, value);
                }
            }
        }
        public bool Clickable
        {
            get => clickable;
            set
            {
                clickable = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetClickable(i, value);
                }
            }
        }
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
        /// <summary>
        /// Overrides the base layer's visibility so that a change is also pushed down to each pin.
        /// </summary>
        public override bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                for (int i = 0; i < Collection.Count; i++)
                {
                    Collection.SetVisible(i, value);
                }
            }
        }

        public int ZIndex
        {
            get => zIndex;
            set
            {
                // A negative value is silently ignored. For example, setting -1 leaves both the
                // field and the pins unchanged, and the getter still returns the old value.
                if (value < 0)
                {
                    return;
                }
                zIndex = value;
                for ( int i = 0; i < Collection.Count; i ++ )
                {
                    Collection.SetZIndex(i, value);
                }
            }
        }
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
        

        public DotPinDisplaySettings DisplaySettings
        {
            // Because of the as cast, this returns null if the stored Normal settings are not
            // DotPinDisplaySettings.
            get => GetDisplaySettings(DisplayModeOption.Normal) as DotPinDisplaySettings;
            set
            {
                // Null is ignored, so the getter keeps returning the previous settings.
                if (value == null)
                {
                    return;
                }
                UpdateDisplaySettings(DisplayModeOption.Normal, value);
                for ( int i = 0; i < Collection.Count; i ++ )
                {
                    // Null is passed for every pin's Normal-mode settings once the layer-level
                    // settings are updated.
                    Collection.SetDisplaySettings(i, DisplayModeOption.Normal, null);
                }
            }
        }
        public DotPinDisplaySettings HighlightDisplaySettings
        {
            get => GetDisplaySettings(DisplayModeOption.Highlight) as DotPinDisplaySettings;
            set
            {
                if (value == null)
                {
                    return;
                }
                UpdateDisplaySettings(DisplayModeOption.Highlight, value);
                for ( int i = 0; i < Collection.Count; i ++ )
                {
                    // Same as the Normal mode: after the layer-level update, null is passed as
                    // each pin's Highlight settings.
                    Collection.SetDisplaySettings(i, DisplayModeOption.Highlight, null);
                }
            }
        }
        #endregion

        #region private変数
        #region ユーザー設定値
        private bool showDescription;
        private bool inspectable;
        private bool clickable;
        private bool doubleClickable;
        private bool visible;
        private int zIndex;
        private bool draggable;
        #endregion
        /// <summary>
        /// Hidden from the debugger; the value is visible through the Collection property instead.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private DotPinCollection collection;


        #endregion

        public DotPinCollection Collection
        {
            get => collection;
            private set => collection = value;
        }

        /// <summary>
        /// ojsonData is only forwarded to the base constructor and defaults to null.
        /// </summary>
        internal DotPinLayer(MapRenderer oMap , string strFeatureLayerID , object ojsonData = null )
            : base(oMap, FeatureLayerTypeOption.DotPinLayer , strFeatureLayerID, ojsonData )
        {
            #region デフォルト設定値
            #region ユーザー設定値
            showDescription = true;
            inspectable = true;
            clickable = true;
            visible = true;
            zIndex = 0;
            doubleClickable = true;
            draggable = false;
            SetDisplaySettings(DisplayModeOption.Normal, new DotPinDisplaySettings());
            // The default highlight look differs from a default DotPinDisplaySettings only in its
            // LightBlue fill.
            SetDisplaySettings(DisplayModeOption.Highlight, new DotPinDisplaySettings()
            {
                FillColor = CalvobexColor.LightBlue
            });
            // Created after the defaults are set. Until this line, Collection is null.
            this.Collection = new DotPinCollection(this);
            #endregion
            #endregion
        }




        /// <summary>
        /// Draws every pin of the layer again from the collection (the page is cleared and the pins are
        /// added anew).
        /// </summary>
        internal void ReCreate()
        {
            // The pins are copied into a separate list before the collection is cleared, so they
            // can be added back in the same order.
            var pins = new System.Collections.Generic.List<global::Calvobex.GoogleMap.Features.Markers.DotPin>(Collection.Pins);
            DotPinCollectionExtensions2.ClearPins(Collection);
            foreach (var pin in pins)
                DotPinCollectionExtensions2.AddPin(Collection, pin);
        }

        /// <summary>
        /// Shows the pins with their current settings (see <see cref="ReCreate"/>).
        /// </summary>
        internal void Refresh() => ReCreate();
    }
}
