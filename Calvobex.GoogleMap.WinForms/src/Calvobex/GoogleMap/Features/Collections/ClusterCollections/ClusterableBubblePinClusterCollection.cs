/*
 * Keeps the clusters of one bubble-pin layer in a list addressed by index, and lets callers read
 * or change each cluster's display mode. Each method first calls PinLayer.Host.VerifyAccess, then
 * reads Clusters or forwards a notice through BubblePinClusterExtensions. Changing the mode awaits
 * a size lookup, then renders a circle image in the mode's colour and sends it with its size.
 */
using System.Collections.Generic;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.Features.Clusters;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;

namespace Calvobex.GoogleMap.Features.Collections.ClusterCollections {
    public sealed partial class ClusterableBubblePinClusterCollection {
        internal ClusterableBubblePinLayer PinLayer { get; private set; }

        /// <summary>
        /// The list position is the clusterIndex every method takes, and an index outside the list
        /// throws from the List indexer.
        /// </summary>
        internal List<Cluster> Clusters { get; private set; }

        internal ClusterableBubblePinClusterCollection(ClusterableBubblePinLayer layer) {
            PinLayer = layer;
            Clusters = new List<Cluster>();
        }

        public DisplayModeOption GetDisplayMode(int clusterIndex) {
            PinLayer.Host.VerifyAccess();
            DisplayModeOption result = Clusters[clusterIndex].DisplayMode;
            return result;
        }

        /// <summary>
        /// Callers cannot await this, and any failure after the mode is stored is caught and only
        /// written to debug output. A hidden cluster returns without storing the mode.
        /// </summary>
        public async void SetDisplayModeAsync(int clusterIndex, DisplayModeOption displayMode) {
            PinLayer.Host.VerifyAccess();
            Cluster cluster = Clusters[clusterIndex];
            if (!cluster.Visible) {
                return;
            }
            // The mode is stored before the awaited size lookup, so a following GetDisplayMode
            // returns the new mode.
            cluster.DisplayMode = displayMode;
            try {
                ClusterSizeOption sizeOption = await BubblePinClusterExtensions.GetClusterSizeAsync(this, clusterIndex);
                // The list may change during the await, so the cluster is found again by
                // reference: if it moved from index 3 to 2, index 2 is sent, and if it was
                // removed, nothing is sent.
                int currentIndex = Clusters.IndexOf(cluster);
                if (currentIndex < 0) {
                    return;
                }
                ClusterDisplaySettings settings = PinLayer.GetClusterDisplaySettings(displayMode);
                ClusterStyleInfo style = new ClusterStyleInfo {
                    SizeOption = sizeOption,
                    Color = settings.GetClusterColor(sizeOption)
                };
                string image = MarkerImageCache.RenderCircleMarker(style);
                // Truncated to int and used as both width and height.
                double diameter = ColorPalette.GetDiameter(sizeOption);
                BubblePinClusterExtensions.NotifyFullUpdate(this, currentIndex, image, (int)diameter, (int)diameter);
            } catch (System.Exception ex) {
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }

        internal void RefreshCluster(int clusterIndex, bool flag) {
            PinLayer.Host.VerifyAccess();
            BubblePinClusterExtensions.NotifyIndexAndFlag(this, clusterIndex, flag);
        }

        internal void RefreshAllClusters(bool enabled) {
            PinLayer.Host.VerifyAccess();
            BubblePinClusterExtensions.NotifyEnabled(this, enabled);
        }

        /// <summary>
        /// The number of items held.
        /// </summary>
        public int Count => Clusters.Count;

        /// <summary>
        /// The clusters, as the page reports them after clustering.
        /// </summary>
        internal global::System.Collections.Generic.List<global::Calvobex.GoogleMap.Features.Clusters.Cluster> BubbleClusterRO => Clusters;
    }
}
