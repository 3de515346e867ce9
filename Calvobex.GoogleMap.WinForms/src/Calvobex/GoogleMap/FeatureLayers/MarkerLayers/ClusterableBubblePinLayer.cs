namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
    using GoogleMap.DisplaySettings;
    using GoogleMap.DisplaySettings.Clusters;
    using GoogleMap.DisplaySettings.Markers;
    using GoogleMap.Features.Collections.ClusterCollections;
    using GoogleMap.Features.Collections.MarkerCollections;

    using System.Diagnostics;

    /// <summary>
    /// =====================================================================================================================
    /// ClusterableBubblePinLayer provides methods for bubble pin layer with cluster.
    /// =====================================================================================================================
    /// </summary>
    ///
    public sealed class ClusterableBubblePinLayer : ClusertableMarkerLayer
    {
        #region Fields and Constructor ---------------------------------------------------------------------------------
        private bool clusterClickable;
        private bool clusterInspectable;
        private bool showDescription;
        private bool inspectable;
        private bool clickable;
        private bool doubleClickable;
        private bool visible;
        private int zIndex;
        private bool draggable;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ClusterableBubblePinCollection collection = null;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ClusterableBubblePinClusterCollection clusters = null;

        internal ClusterableBubblePinLayer(MapRenderer map, string id, object userData = null) : base(map, FeatureLayerTypeOption.ClusterableBubblePinLayer, id, userData)
		{
            // Both collections are created before the defaults and display settings below are
            // applied, so the properties that loop over them never see null.
            Collection = new ClusterableBubblePinCollection(this);
            Clusters = new ClusterableBubblePinClusterCollection(this);

            // These are the layer defaults: pins and clusters respond to clicks and inspection,
            // and descriptions show on hover. Dragging is off until it is enabled.
            clusterClickable = true;
            clusterInspectable = true; showDescription = true;
            inspectable = true;
            clickable = true;
            doubleClickable = true; visible = true;
            zIndex = 0;
            draggable = false;

            // Normal mode uses the default bubble pin look. Highlighted mode differs only in fill
            // color.
            SetDisplaySettings(DisplayModeOption.Normal, new BubblePinDisplaySettings());
            SetDisplaySettings(DisplayModeOption.Highlight, new BubblePinDisplaySettings() { FillColor = CalvobexColor.LightBlue });

            SetClusterDisplaySettings(DisplayModeOption.Normal, new ClusterDisplaySettings());
            // Every cluster size from SMALL to MASSIVE gets the same highlight color, so a
            // highlighted cluster looks the same whatever its size.
            ClusterDisplaySettings highlighted = new ClusterDisplaySettings();
            highlighted.SetClusterColor(ClusterSizeOption.Small, ColorPalette.LightBlue);
            highlighted.SetClusterColor(ClusterSizeOption.Medium, ColorPalette.LightBlue);
            highlighted.SetClusterColor(ClusterSizeOption.Large, ColorPalette.LightBlue);
            highlighted.SetClusterColor(ClusterSizeOption.ExtraLarge, ColorPalette.LightBlue);
            highlighted.SetClusterColor(ClusterSizeOption.SuperLarge, ColorPalette.LightBlue);
            SetClusterDisplaySettings(DisplayModeOption.Highlight, highlighted);
        }
        #endregion -----------------------------------------------------------------------------------------------------

        #region Properties ---------------------------------------------------------------------------------------------
        /// <summary>
        /// Gets/sets whether clusters in this group are clickable.
        /// </summary>
        ///
        public bool ClusterClickable
        {
            get { return clusterClickable; }
            // The new value is passed to RefreshAllClusters, so clusters that already exist follow
            // the change right away.
            set { clusterClickable = value; Clusters.RefreshAllClusters(value); }
        }

        /// <summary>
        /// Gets/sets whether clusters in this group are inspectable.
        /// </summary>
        ///
        public bool ClusterInspectable
        {
            get { return clusterInspectable; }
            // The change is applied to the clusters that already exist.
            set { clusterInspectable = value; Clusters.SetInspectable(value); }
        }

        /// <summary>
        /// Sets visibility of infowindow that contains description text when these pins are hovered.
        /// </summary>
        ///
        public bool ShowDescription
        {
            get { return showDescription; }
            // Every pin in the collection gets the new value before the layer field is stored, so
            // pins added later can read the layer default. With an empty collection, only the
            // field changes.
            set { for (int i=0; i < Collection.Count; i++) Collection.SetShowDescription(i, value); showDescription = value; }
        }

        /// <summary>
        /// Gets/sets whether an infowindow is displayed when a pin is clicked.
        /// </summary>
        ///
        public bool Inspectable
        {
            get { return inspectable; }
            // Each existing pin is updated first, then the layer default is recorded.
            set { for (int i=0; i < Collection.Count; i++) Collection.SetInspectable(i, value); inspectable = value; }
        }

        /// <summary>
        /// Gets/sets whether a pin fire click event.
        /// </summary>
        ///
        public bool Clickable
        {
            get { return clickable; }
            // Each existing pin is updated first, then the layer default is recorded.
            set { for (int i=0; i < Collection.Count; i++) Collection.SetClickable(i, value); clickable = value; }
        }

        /// <summary>
        /// Sets whether a pin fire double click event.
        /// </summary>
        ///
        public bool DoubleClickable
        {
            get { return doubleClickable; }
            // Each existing pin is updated first, then the layer default is recorded.
            set { for (int i=0; i < Collection.Count; i++) Collection.SetDoubleClickable(i, value); doubleClickable = value; }
        }

        /// <summary>
        /// Gets visibility of this layer. True if visible; false if invisible.
        /// </summary>
        ///
        public override bool Visible
        {
            set { for (int i=0; i < Collection.Count; i++) Collection.SetVisible(i, value); visible = value; }
            get { return visible; }
        }

        /// <summary>
        /// Gets/sets the stack order of the underlying map elements.
        /// </summary>
        ///
        public int ZIndex
        {
            get { return zIndex; }
            // Setting a new index with no pins only stores the value. When pins exist, the stored
            // index is passed to Collection.SelectIndex.
            set { if (value < 0) { return; } zIndex = value; if (Collection.Count == 0) { return; } Collection.SelectIndex(zIndex); }
        }

        /// <summary>
        /// Gets/sets whether a pin can be dragged.
        /// </summary>
        ///
        public bool Draggable
        {
            get { return draggable; }
            // Each existing pin is updated first, then the layer default is recorded.
            set { for (int i=0; i < Collection.Count; i++) Collection.SetDraggable(i, value); draggable = value; }
        }

        /// <summary>
        /// Sets a display setting of a specific display mode, default is normal.
        /// Do not use this property value externally - bubble pins use isolated display settings by each of bubble pin.
        /// Set individual pin's display setting instead.
        /// </summary>
        ///
        public BubblePinDisplaySettings DisplaySettings
        {
            get { return GetDisplaySettings(DisplayModeOption.Normal) as BubblePinDisplaySettings; }
            // The layer-level normal setting is stored first. Then null is passed for each pin's
            // normal mode, so that every pin is updated after the new layer setting is in place. A
            // null value is ignored and leaves both the layer and the pins unchanged.
            set { if (value == null) { return; } UpdateDisplaySettings(DisplayModeOption.Normal, value); for (int i=0; i < Collection.Count; i++) Collection.SetDisplaySettings(i, DisplayModeOption.Normal, null); }
        }

        /// <summary>
        /// Sets a display settings of a specific display mode.
        /// Do not use this property value externally - bubble pins use isolated display settings by each of bubble pin.
        /// Set individual pin's display setting instead.
        /// </summary>
        ///
        public BubblePinDisplaySettings HighlightDisplaySettings
        {
            get { return (GetDisplaySettings(DisplayModeOption.Highlight) as BubblePinDisplaySettings); }
            // This works the same way as DisplaySettings, but for highlighted mode. A null value
            // is ignored.
            set { if (value == null) { return; } UpdateDisplaySettings(DisplayModeOption.Highlight, value); for (int i=0; i < Collection.Count; i++) Collection.SetDisplaySettings(i, DisplayModeOption.Highlight, null); }
        }
        #endregion -----------------------------------------------------------------------------------------------------

        #region Cluster Properties -------------------------------------------------------------------------------------
        /// <summary>
        /// Sets a display setting of a specific display mode, default is normal.
        /// </summary>
        ///
        public ClusterDisplaySettings ClusterDisplaySettings
        {
            get { return GetClusterDisplaySettings(DisplayModeOption.Normal); }
            set
            {
                if (value == null) { return; }
                UpdateClusterDisplaySettings(DisplayModeOption.Normal, value);
                // The new colors are sent to the clusters before any cluster is redrawn, so the
                // mode reapplied in the loop below picks up the new normal-mode colors.
                BubblePinClusterExtensions.SendClusterColors(Clusters);
                for (int i=0; i < Clusters.Count; i++)
                {
                    DisplayModeOption a;
                    // Only clusters now in normal mode have their mode reapplied. Highlighted
                    // clusters keep their look until they return to normal mode.
                    if ((a = Clusters.GetDisplayMode(i)) == DisplayModeOption.Normal) { Clusters.SetDisplayModeAsync(i, a); }
                }
            }
        }

        /// <summary>
        /// Sets a display settings of a specific display mode.
        /// </summary>
        ///
        public ClusterDisplaySettings ClusterHighlightDisplaySettings
        {
            get { return GetClusterDisplaySettings(DisplayModeOption.Highlight); }
            set
            {
                if (value == null) { return; }
                UpdateClusterDisplaySettings(DisplayModeOption.Highlight, value);
                for (int i=0; i < Clusters.Count; i++)
                {
                    DisplayModeOption a;
                    // Only clusters now in highlighted mode are redrawn. Clusters in normal mode
                    // are left as they are, and they pick up the new look when they are next
                    // highlighted.
                    if ((a = Clusters.GetDisplayMode(i)) == DisplayModeOption.Highlight) { Clusters.SetDisplayModeAsync(i, a); }
                }
            }
        }

        /// <summary>
        /// Gets a collection containing bubblepins of this layer.
        /// </summary>
        ///
        public ClusterableBubblePinCollection Collection { get => collection; private set => collection = value; }

        /// <summary>
        /// Gets a collection of clusters which contain bubblepins belong to this layer.
        /// </summary>
        ///
        public ClusterableBubblePinClusterCollection Clusters { get => clusters; private set => clusters = value; }
        #endregion Cluster Properties ----------------------------------------------------------------------------------
    }
}
