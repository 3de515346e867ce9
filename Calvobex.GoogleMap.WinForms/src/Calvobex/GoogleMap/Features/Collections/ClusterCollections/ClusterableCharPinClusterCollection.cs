/*
 * Holds the clusters of a clusterable char-pin layer and passes per-cluster display changes on to
 * PinClusterExtensions. Each clusterIndex is a position in the Clusters list. SetDisplayModeAsync
 * stores a cluster's mode and asks for its size. It then renders a circle icon colored from the
 * layer's settings for that mode and applies it. The visibility and selection methods forward
 * their arguments directly.
 */
using System;
using System.Collections.Generic;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Clusters;

namespace Calvobex.GoogleMap.Features.Collections.ClusterCollections
{
    /// <summary>
    /// 클러스터 컬렉션
    /// </summary>
    public sealed class ClusterableCharPinClusterCollection
    {
        /// <summary>
        /// Supplies the display settings, and through them the cluster color, for each display
        /// mode.
        /// </summary>
        internal ClusterableCharPinLayer PinLayer { get; private set; }
        /// <summary>
        /// An index outside this list makes the indexer, GetDisplayMode and SetDisplayModeAsync
        /// throw ArgumentOutOfRangeException.
        /// </summary>
        internal List<Cluster> Clusters { get; private set; }

        public Cluster this[int i] => this.Clusters[i];
        public int Count => this.Clusters.Count;
        public DisplayModeOption GetDisplayMode(int clusterIndex) => this.Clusters[clusterIndex].DisplayMode;

        #region [Constructor]

        internal ClusterableCharPinClusterCollection(ClusterableCharPinLayer layer)
        {
            this.PinLayer = layer;
            this.Clusters = new List<Cluster>();
        }

        #endregion

        #region [API Method] 

        /// <summary>
        /// Declared async void, so callers cannot await the restyling or see when it finishes.
        /// </summary>
        public async void SetDisplayModeAsync(int clusterIndex, DisplayModeOption displayMode)
        {
            var cluster = this.Clusters[clusterIndex];
            if (!cluster.Visible)
            {
                return;
            }

            // Hidden clusters return before any work, so their display mode stays unchanged and no
            // icon is drawn; a later mode change must wait until the cluster is visible.
            // The mode is stored before the awaited size lookup, so a following GetDisplayMode
            // returns the new mode.
            cluster.DisplayMode = displayMode;
            try
            {
                var result = await PinClusterExtensions.RequestCharPinClusterSize(this, clusterIndex);
                // The list may change during the await, so the cluster is found again by
                // reference. If it was removed, styling is skipped; if it moved, say from 3 to 1,
                // the style goes to index 1.
                int currentIndex = this.Clusters.IndexOf(cluster);
                if (currentIndex < 0)
                {
                    return;
                }
                var size = result;
                var newDisplaySettings = this.PinLayer.GetClusterDisplaySettings(displayMode);
                var styleInfo = new ClusterStyleInfo();
                styleInfo.Size = size;
                styleInfo.Color = newDisplaySettings.GetClusterColor(size);
                var iconPath = MarkerImageCache.RenderCircleMarker(styleInfo);
                // The icon's width and height both come from this pixel size, truncated to int.
                var scale = ColorPalette.GetPixelSize(size);
                PinClusterExtensions.SetPinClusterStyle(this, currentIndex, iconPath, (int)scale, (int)scale);
            }
            catch (Exception ex)
            {
                // Failures are only written to debug output, and the mode set above stays in
                // place.
                System.Diagnostics.Debug.WriteLine(ex);
            }
        }

        internal void SetClusterVisibilityAt(int clusterIndex, bool visible)
        {
            // Shows or hides the one cluster at this index.
            PinClusterExtensions.SetPinClusterOptions(this, clusterIndex, visible);
        }

        internal void SetAllClustersVisibility(bool visible)
        {
            // Applies one visibility to all clusters at once.
            PinClusterExtensions.SetPinClusterVisible(this, visible);
        }

        internal void ApplyClusterSelection(bool enabled)
        {
            PinClusterExtensions.SetPinClusterEnabled(this, enabled);
        }

        #endregion

        /// <summary>
        /// The clusters, as the page reports them after clustering.
        /// </summary>
        internal global::System.Collections.Generic.List<global::Calvobex.GoogleMap.Features.Clusters.Cluster> ClusterRO => Clusters;
    }
}
