/*
 * Manages a map layer of dot pins that can be grouped into clusters. Each layer-wide flag lives in
 * a private field, and its setter pushes the new value down to the pins in Collection or to
 * Clusters. The constructor assigns those fields directly rather than through the setters, so
 * building the layer sends nothing to the pins. Every setter reads Collection or Clusters, so it
 * depends on the constructor having created both collections first.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.DisplaySettings.Markers;
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    public sealed class ClusterableDotPinLayer : ClusertableMarkerLayer
    {
        #region Properties

        /// <summary>
        /// These backing fields hold the layer-wide values that the getters return, even when the
        /// collection is empty and no pin received them.
        /// </summary>
        private bool clusterClickable;
        private bool clusterInspectable;
        private bool showDescription;
        private bool inspectable;
        private bool clickable;
        private bool doubleClickable;
        private bool visible;
        private int zIndex;
        private bool draggable;

        /// <summary>
        /// The attribute hides the raw field from debugger variable windows, so the collection is
        /// inspected through the Collection property instead.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable
           (System.Diagnostics.DebuggerBrowsableState.Never)]
        private ClusterableDotPinCollection
           collection;

        /// <summary>
        /// Hidden from the debugger the same way, and exposed only through the Clusters property.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable
           (System.Diagnostics.DebuggerBrowsableState.Never)]
        private ClusterableDotPinClusterCollection
           clusters;

        public bool ClusterClickable
        {
            get { return clusterClickable; }
            set
            {
                clusterClickable = value;
                Clusters.SetVisibility(value);
            }
        }

        public bool ClusterInspectable
        {
            get
            {
                return clusterInspectable;
            }
            set
            {
                clusterInspectable = value;
                Clusters.SetHighlight(value);
            }
        }

        public bool ShowDescription
        {
            get
            {
                return showDescription;
            }
            set
            {
                // The field is stored first, so the getter reports the new value even when the
                // loop below has no pins to visit.
                showDescription = value;
                // Visits each pin index from 0 to Count - 1 and sets it one at a time. Count is
                // re-read on every pass, and an empty collection skips the loop entirely.
                int
                   index = 0;
                while (index < Collection.Count)
                {
                    Collection.SetShowDescription(index, value);
                    index += 1;
                }
            }
        }

        public bool Inspectable
        {
            get { return inspectable; }
            set
            {
                // Same pattern as ShowDescription: store the flag, then apply it to every existing
                // pin by index.
                inspectable = value;
                int
                   index = 0;
                while (index < Collection.Count)
                {
                    Collection.SetInspectable(index, value);
                    index += 1;
                }
            }
        }

        public bool Clickable
        {
            get
            {
                return
                   clickable;
            }
            set
            {
                // Stores the click flag, then applies it pin by pin with the same index loop.
                clickable = value;
                int
                   index = 0;
                while (index < Collection.Count)
                {
                    Collection.SetClickable(index, value);
                    index += 1;
                }
            }
        }

        public bool DoubleClickable
        {
            get
            {
                return
                   doubleClickable;
            }
            set
            {
                // Stores the double-click flag, then applies it pin by pin with the same index
                // loop.
                doubleClickable = value;
                int
                   index = 0;
                while (index < Collection.Count)
                {
                    Collection.SetDoubleClickable(index, value);
                    index += 1;
                }
            }
        }

        /// <summary>
        /// The whole collection is shown or hidden at once; with no pins only the field changes.
        /// </summary>
        public override bool Visible
        {
            set { visible = value; if (Collection.Count > 0) { Collection.SetVisible(value); } }
            get
            {
                return visible;
            }
        }

        public int ZIndex
        {
            get
            {
                return zIndex;
            }
            set
            {
                // Negative values are dropped silently, so the field keeps its old value. For
                // example, setting -1 when zIndex is 3 leaves it at 3, while 0 is accepted.
                if (value < 0) { return; }
                zIndex = value;
                // The field is updated before this check, so an empty layer still remembers the
                // value. When pins exist, one call applies it to the whole collection instead of
                // looping per pin.
                if (Collection.Count <= 0) { return; }
                Collection.SetZIndex(zIndex);
            }
        }

        public bool Draggable
        {
            get
            {
                return draggable;
            }
            set
            {
                // Stores the drag flag, then applies it to each pin by index. It starts false in
                // the constructor, unlike the other interaction flags.
                draggable = value;
                int
                   index = 0;
                while (index < Collection.Count)
                {
                    Collection.SetDraggable(index, value);
                    index += 1;
                }
            }
        }

        public DotPinDisplaySettings DisplaySettings
        {
            get
            {
                // The "as" cast yields null when the stored settings are not
                // DotPinDisplaySettings, so callers must allow for a null result.
                return this.GetDisplaySettings(
                   DisplayModeOption.Highlight)
                   as DotPinDisplaySettings;
            }
            set
            {
                // A null assignment is ignored and the previous settings stay in place.
                if (value == null) { return; }
                this.UpdateDisplaySettings(DisplayModeOption.Highlight, value);
                int
                   index = 0;

                // After storing the new layer settings, each pin gets a SetDisplaySettings call
                // with null for its own settings.
                while (index < Collection.Count)
                {
                    Collection.SetDisplaySettings(
                       index,
                       DisplayModeOption.Highlight,
                       null);
                    index += 1;
                }
            }
        }

        public DotPinDisplaySettings HighlightDisplaySettings
        {
            get
            {
                // This is an "as" cast as well, so the getter returns null if the stored object
                // has another type.
                return this.GetDisplaySettings(
                   DisplayModeOption.Highlight)
                   as DotPinDisplaySettings;
            }
            set
            {
                // Null is ignored here too, and nothing is stored or pushed to the pins.
                if (value == null) { return; }
                this.UpdateDisplaySettings(
                    DisplayModeOption.Highlight,
                    value);
                int
                   index = 0;
                while (index < Collection.Count)
                {
                    Collection.SetDisplaySettings(
                       index,
                       DisplayModeOption.Highlight,
                       null);
                    index += 1;
                }
            }
        }

        public ClusterDisplaySettings ClusterDisplaySettings
        {
            get
            {
                return GetClusterDisplaySettings(
                   DisplayModeOption.Highlight);
            }
            set
            {
                // A null value leaves the cluster settings unchanged.
                if (value == null) { return; }
                UpdateClusterDisplaySettings(
                   DisplayModeOption.Highlight,
                   value);
                // The clusters are refreshed through DotPinClusterExtensions right after the new
                // settings are stored, before any display mode is reapplied.
                DotPinClusterExtensions.RefreshDotPinClusters(Clusters);
                int
                   index = 0;
                // Only clusters whose current mode is Highlight have that mode set again, so they
                // redraw with the new settings. Other clusters are left untouched.
                while (index < Clusters.Count)
                {
                    DisplayModeOption
                       mode = Clusters.GetDisplayMode(index);
                    if (mode == DisplayModeOption.Highlight)
                    {
                        // The call is made without await, so the loop moves on without waiting for
                        // each cluster to finish.
                        Clusters.SetDisplayModeAsync(
                           index,
                           mode);
                    }
                    index += 1;
                }
            }
        }

        public ClusterDisplaySettings ClusterHighlightDisplaySettings
        {
            get
            {
                return GetClusterDisplaySettings(
                   DisplayModeOption.Highlight);
            }
            set
            {
                // Null is ignored, so the stored cluster settings are kept.
                if (value == null) { return; }
                UpdateClusterDisplaySettings(
                   DisplayModeOption.Highlight,
                   value);
                // Same per-cluster reapply as ClusterDisplaySettings, but without the refresh call
                // first.
                int
                   index = 0;
                while (index < Clusters.Count)
                {
                    DisplayModeOption
                       mode = Clusters.GetDisplayMode(index);
                    if (mode == DisplayModeOption.Highlight)
                    {
                        Clusters.SetDisplayModeAsync(
                           index,
                           mode);
                    }
                    index += 1;
                }
            }
        }

        /// <summary>
        /// The setter is private and is only assigned in the constructor, so callers cannot replace
        /// the collection. They can only act on the instance that belongs to this layer.
        /// </summary>
        public ClusterableDotPinCollection Collection
        {
            get
            {
                return collection;
            }
            private set
            {
                collection = value;
            }
        }

        public ClusterableDotPinClusterCollection Clusters
        {
            get
            {
                return clusters;
            }
            private set
            {
                clusters = value;
            }
        }

        #endregion

        /// <summary>
        /// The constructor is internal, so layers are created from inside the assembly. It passes
        /// the ClusterableDotPinLayer type option to the base class along with the name and the
        /// optional tag.
        /// </summary>
        internal ClusterableDotPinLayer(MapRenderer mapRenderer,
           string name,
           object tag = null)
           : base(
              mapRenderer,
              FeatureLayerTypeOption.ClusterableDotPinLayer,
              name,
              tag)
        {
            // All click, inspect, description and visibility flags start true, zIndex starts at 0
            // and dragging starts off. These defaults are written straight to the fields without
            // any push to the pins.
            clusterClickable = true;
            clusterInspectable = true;
            showDescription = true;
            inspectable = true;
            clickable = true;
            doubleClickable = true;
            visible = true;
            zIndex = 0;
            draggable = false;
            // Both collections receive this layer and are created before any display settings are
            // registered.
            Collection = new ClusterableDotPinCollection(this);
            Clusters = new ClusterableDotPinClusterCollection(this);
            SetDisplaySettings(DisplayModeOption.Highlight, new DotPinDisplaySettings());
            SetDisplaySettings(DisplayModeOption.Highlight, new DotPinDisplaySettings()
            {
                FillColor = CalvobexColor.LightBlue
            });
            SetClusterDisplaySettings(DisplayModeOption.Highlight, new ClusterDisplaySettings());
            // Builds one cluster settings object that uses ColorPalette.Highlight for all five
            // sizes listed (Small through SuperLarge), then registers it below.
            ClusterDisplaySettings clusterHighlightDisplaySettings = new ClusterDisplaySettings();
            clusterHighlightDisplaySettings.SetClusterColor(ClusterSizeOption.Small, ColorPalette.Highlight);
            clusterHighlightDisplaySettings.SetClusterColor(ClusterSizeOption.Medium, ColorPalette.Highlight);
            clusterHighlightDisplaySettings.SetClusterColor(ClusterSizeOption.Large, ColorPalette.Highlight);
            clusterHighlightDisplaySettings.SetClusterColor(ClusterSizeOption.ExtraLarge, ColorPalette.Highlight);
            clusterHighlightDisplaySettings.SetClusterColor(ClusterSizeOption.SuperLarge, ColorPalette.Highlight);
            SetClusterDisplaySettings(DisplayModeOption.Highlight, clusterHighlightDisplaySettings);
        }
    }
}
