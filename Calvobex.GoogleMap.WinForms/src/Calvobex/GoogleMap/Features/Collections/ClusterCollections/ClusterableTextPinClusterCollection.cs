/*
 * Exposes a pin layer's clusters by index and pushes changes for each cluster to the map host.
 * SetDisplayModeAsync refreshes the host, ignores hidden clusters and stores the new mode. It then
 * awaits the cluster's size and turns it into a coloured circle icon sized in pixels. The colour
 * comes from the layer's display settings for the chosen mode, and the rendered image URL and
 * pixel size go back through the text pin notifications. ApplyClusterState and
 * SetClusterVisibility likewise refresh the host before sending state or enabled notifications.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.Features.Clusters;

namespace Calvobex.GoogleMap.Features.Collections.ClusterCollections
{
    public sealed class ClusterableTextPinClusterCollection
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ClusterableTextPinLayer _layer;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<Cluster> _clusters;
        internal ClusterableTextPinLayer PinLayer { get => _layer; private set => _layer = value; }
        internal List<Cluster> Clusters { get => _clusters; private set => _clusters = value; }
        internal ClusterableTextPinClusterCollection(ClusterableTextPinLayer layer)
        {
            this.PinLayer = layer;
            this.Clusters = new List<Cluster>();
        }

        /// <summary>
        /// Indexes straight into the list, so an index outside 0 to Count minus one throws.
        /// </summary>
        public Cluster this[int i] { get {return this.Clusters[i];} }
        public int Count { get { return this.Clusters.Count; } }
        public async void SetDisplayModeAsync(int clusterIndex, DisplayModeOption displayMode)
        {
            // Visibility is read before the host refresh, and a hidden cluster keeps its previous
            // display mode.
            bool hidden = (this.Clusters[clusterIndex].Visible == false);

            this.PinLayer.Host.InvokeFunctionRefresh();

            //非表示のクラスターであれば終わる
            if (hidden == true)
            {
                return;
            }

            // The mode is stored before the awaited size lookup, so a following GetDisplayMode
            // returns the new mode.
            Cluster cluster = this.Clusters[clusterIndex];
            cluster.DisplayMode = displayMode;

            try
            {
                //クラスターのサイズを取得
                ClusterSizeOption size = await TextPinClusterExtensions.GetTextPinClusterSizeAsync(this, clusterIndex);

                // The list may change during the await, so the cluster is found again by
                // reference. If it was removed nothing is sent; otherwise the notice goes to its
                // current index.
                int currentIndex = this.Clusters.IndexOf(cluster);
                if (currentIndex < 0)
                {
                    return;
                }

                //dispay modeによって displays appearance差し替え
                ClusterDisplaySettings displaySettings = this.PinLayer.GetClusterDisplaySettings(displayMode);
                ClusterStyleInfo style = new ClusterStyleInfo();
                style.Size = size;
                style.Color = displaySettings.GetClusterColor(size);

                //イメージURL作成
                string url = MarkerImageCache.RenderCircleMarker(style);
                // The pixel size is truncated for both width and height, so 40.6 becomes a 40 by
                // 40 icon.
                double sizeTmp = ColorPalette.ToPixelSize(size);

                //アイコンイメージを現在の表示モードの表示設定に合わせて変更
                TextPinClusterExtensions.NotifyTextPinDetails(this, currentIndex, url, (int)sizeTmp, (int)sizeTmp);
            }
            catch (System.Exception ex)
            {
                // A failure here leaves the new mode stored but the icon unchanged.
                Debug.WriteLine(ex);
            }
        }
        internal void ApplyClusterState(int clusterIndex, bool visible)
        {
            this.PinLayer.Host.InvokeFunctionRefresh();
            // Unlike SetDisplayModeAsync, this sends the state without reading the cluster or its
            // Visible flag.
            TextPinClusterExtensions.NotifyTextPinState(this, clusterIndex, visible);
        }
        internal void SetClusterVisibility(bool visible)
        {
            this.PinLayer.Host.InvokeFunctionRefresh();
            TextPinClusterExtensions.NotifyTextPinEnabled(this, visible);
        }

        /// <summary>
        /// The display mode of the cluster at the index.
        /// </summary>
        public global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption GetDisplayMode(int clusterIndex) => Clusters[clusterIndex].DisplayMode;

        /// <summary>
        /// The clusters, as the page reports them after clustering.
        /// </summary>
        internal global::System.Collections.Generic.List<global::Calvobex.GoogleMap.Features.Clusters.Cluster> ClusterRO => Clusters;
    }
}
