namespace Calvobex.GoogleMap.Features.Collections.ClusterCollections
{
    using Calvobex.GoogleMap.DisplaySettings;
    using Calvobex.GoogleMap.DisplaySettings.Clusters;
    using Calvobex.GoogleMap.Features.Clusters;
    using Calvobex.GoogleMap.FeatureLayers;
    using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
    using System.Diagnostics;
    using System.Collections.Generic;

    /// <summary>
    /// Provides a way of accessing the clusters in a clusterable icon pin layer
    /// </summary>
    public sealed class ClusterableIconPinClusterCollection
    {
        /// <summary>
        /// Gets an indexer to fetch a specific cluster in this cluster collection
        /// </summary>
        public Cluster this[int i]
        {
            get
            {
                // Throws ArgumentOutOfRangeException when i is negative or not less than Count.
                return Clusters[i];
            }
        }

        /// <summary>
        /// Gets the number of clusters in this cluster collection
        /// </summary>
        public int Count
        {
            get
            {
                return Clusters.Count;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ClusterableIconPinLayer pinLayer;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Cluster> clusters;

        /// <summary>
        /// Gets or sets the <see cref="ClusterableIconPinLayer"/> associated with this cluster
        /// collection
        /// </summary>
        internal ClusterableIconPinLayer PinLayer
        {
            get { return pinLayer; }
            private set { pinLayer = value; }
        }

        /// <summary>
        /// Gets or sets a collection of <see cref="Cluster"/>s in this cluster collection
        /// </summary>
        internal List<Cluster> Clusters
        {
            get { return clusters; }
            private set { clusters = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClusterableIconPinClusterCollection"/> class.
        /// </summary>
        /// <param name="layer">The layer.</param>
        internal ClusterableIconPinClusterCollection(ClusterableIconPinLayer layer)
        {
            PinLayer = layer;

            // Starts empty, so Count is zero until clusters are added.
            Clusters = new List<Cluster>();
        }

        /// <summary>
        /// Sets the state of the specified cluster
        /// </summary>
        internal void RefreshClusterAt(int index, bool state)
        {
            ((FeatureLayer)PinLayer).Host.EnsureInitialized();
            IconPinClusterExtensions.NotifyIconPinState(this, index, state);
        }

        /// <summary>
        /// Sets the visibility of the clusters in this cluster collection
        /// </summary>
        internal void RefreshClusters(bool visible)
        {
            ((FeatureLayer)PinLayer).Host.EnsureInitialized();
            IconPinClusterExtensions.NotifyIconPinVisibility(this, visible);
        }

        /// <summary>
        /// Enables or disables the labels of the clusters in this cluster collection
        /// </summary>
        internal void RefreshClusterLabels(bool enabled)
        {
            ((FeatureLayer)PinLayer).Host.EnsureInitialized();
            IconPinClusterExtensions.NotifyIconPinEnabled(this, enabled);
        }

        /// <summary>
        /// Sets the cluster size and look asynchronously of the specified cluster in this cluster collection
        /// </summary>
        internal async void ApplyClusterDisplayState(int clusterIndex, DisplayModeOption displayMode)
        {
            ((FeatureLayer)PinLayer).Host.EnsureInitialized();
            // Only a visible cluster is restyled; for a hidden one nothing is requested, its
            // display mode stays unchanged, and no details are sent to the map.
            Cluster cluster = Clusters[clusterIndex];
            if (cluster.Visible)
            {
                // The display mode is stored before the awaited size lookup, so a following
                // GetDisplayMode returns the new mode.
                cluster.DisplayMode = displayMode;
                try
                {
                    // The size option comes back asynchronously from the map view, so the colour and
                    // image below are chosen only once it is known.
                    ClusterSizeOption sizeOption = await IconPinClusterExtensions.RequestIconPinClusterSize(this, clusterIndex);
                    int currentIndex = Clusters.IndexOf(cluster);
                    if (currentIndex < 0)
                    {
                        return;
                    }
                    ClusterDisplaySettings settings = PinLayer.GetClusterDisplaySettings(displayMode);
                    ClusterStyleInfo style = new ClusterStyleInfo();
                    style.SizeOption = sizeOption;
                    style.Color = settings.GetClusterColor(sizeOption);

                    string image = MarkerImageCache.RenderCircleMarker(style);
                    double size = ColorPalette.GetClusterSize(sizeOption);
                    // The same value is passed as width and height, so the marker is always square;
                    // the size is truncated by the casts, so 31.7 becomes 31.
                    IconPinClusterExtensions.NotifyIconPinDetails(this, currentIndex, image, (int)size, (int)size);
                }
                catch (System.Exception ex)
                {
                    Debug.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// The display mode of the cluster at the index.
        /// </summary>
        public global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption GetDisplayMode(int clusterIndex) => Clusters[clusterIndex].DisplayMode;

        /// <summary>
        /// Shows the cluster at the index in the display mode.
        /// </summary>
        public void SetDisplayModeAsync(int clusterIndex, global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode) => ApplyClusterDisplayState(clusterIndex, displayMode);

        /// <summary>
        /// The clusters, as the page reports them after clustering.
        /// </summary>
        internal global::System.Collections.Generic.List<global::Calvobex.GoogleMap.Features.Clusters.Cluster> ClusterRO => Clusters;
    }
}
