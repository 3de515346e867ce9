/*
 * Keeps the clusters of one ball-pin layer as an indexable list and sends changes to them out
 * through BallPinClusterExtensions. SetDisplayModeAsync stores a visible cluster's new mode and
 * awaits its size. It then finds the cluster again by reference, renders a circle marker styled by
 * the layer's settings for that mode, and sends it with its pixel size. The remaining methods only
 * forward refresh and visibility flags.
 */
namespace Calvobex.GoogleMap.Features.Collections.ClusterCollections
{
    using Calvobex.GoogleMap.DisplaySettings;
    using Calvobex.GoogleMap.DisplaySettings.Clusters;
    using Calvobex.GoogleMap.Features.Clusters;
    using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
    using System.Collections.Generic;
    using System.Diagnostics;

    public sealed class ClusterableBallPinClusterCollection
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal ClusterableBallPinLayer Layer { get; private set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal List<Cluster> Clusters { get; private set; }

        internal ClusterableBallPinClusterCollection(ClusterableBallPinLayer layer)
        {
            Clusters = new List<Cluster>();
            Layer = layer;
        }

        /// <summary>
        /// An index outside 0 to Count minus 1 throws from the list, as do the other index-taking
        /// methods.
        /// </summary>
        public Cluster this[int i] => Clusters[i];

        public DisplayModeOption GetDisplayMode(int clusterIndex)
        {
            return Clusters[clusterIndex].DisplayMode;
        }

        /// <summary>
        /// Being async void, callers cannot await it. Errors after the await are caught and written
        /// to debug output.
        /// </summary>
        public async void SetDisplayModeAsync(int clusterIndex, DisplayModeOption displayMode)
        {
            Cluster cluster = Clusters[clusterIndex];
            bool visible = cluster.Visible;

            // A hidden cluster keeps its old mode and nothing is sent.
            if (visible)
            {
                // Stored before the awaited size lookup, so a following GetDisplayMode returns the
                // new mode.
                cluster.DisplayMode = displayMode;

                try
                {
                    ClusterSizeOption clusterSize = await BallPinClusterExtensions.GetClusterSizeOptionsAsync(this, clusterIndex);

                    // The list may change during the await, so the index is looked up again. If a
                    // cluster earlier in the list was removed, index 3 becomes 2. A result of -1
                    // means this cluster is gone.
                    int currentIndex = Clusters.IndexOf(cluster);
                    if (currentIndex < 0)
                    {
                        return;
                    }

                    ClusterDisplaySettings clusterSettings = Layer.GetClusterDisplaySettings(displayMode);
                    var clusterStyle = new ClusterStyleInfo
                    {
                        Size = clusterSize,
                        Color = clusterSettings.GetClusterColor(clusterSize)
                    };

                    var svgColor = MarkerImageCache.RenderCircleMarker(clusterStyle);
                    double svgSize = ColorPalette.GetPixelSize(clusterSize);

                    // The pixel size is truncated to an int and used as both width and height.
                    BallPinClusterExtensions.NotifyFullUpdate(this, currentIndex, svgColor, (int)svgSize, (int)svgSize);
                }
                catch (System.Exception ex)
                {
                    Debug.WriteLine(ex);
                }
            }
        }

        internal void RefreshCluster(int clusterIndex, bool value)
        {
            BallPinClusterExtensions.NotifyIndexAndFlag(this, clusterIndex, value);
        }

        internal void SetVisibility(bool visible)
        {
            BallPinClusterExtensions.NotifyEnabled(this, visible);
        }

        /// <summary>
        /// The number of items held.
        /// </summary>
        public int Count => Clusters.Count;

        /// <summary>
        /// The clusters, as the page reports them after clustering.
        /// </summary>
        internal global::System.Collections.Generic.List<global::Calvobex.GoogleMap.Features.Clusters.Cluster> BallClusterRO => Clusters;
    }
}
