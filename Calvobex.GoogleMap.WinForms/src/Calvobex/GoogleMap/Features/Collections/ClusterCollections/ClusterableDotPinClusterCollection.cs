/*
 * Holds the clusters of one clusterable dot-pin layer and restyles them through that layer's host.
 * The indexer and Count read the same list that the style, visibility and highlight helpers reach
 * through this instance. Changing a display mode stores the mode, awaits the cluster size, then
 * renders a circle marker image and applies it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Calvobex.GoogleMap.Features.Clusters;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Clusters;

namespace Calvobex.GoogleMap.Features.Collections.ClusterCollections
{
	public sealed class ClusterableDotPinClusterCollection
	{
		// internal


		internal ClusterableDotPinLayer PinLayer { get; private set; }
		internal List<Cluster> Clusters { get; private set; }


		// constructor


		internal ClusterableDotPinClusterCollection(ClusterableDotPinLayer layer)
		{
			Clusters = new List<Cluster>();
			PinLayer = layer;
		}


		// public


		public Cluster this[int i] => Clusters[i];
		public int Count => Clusters.Count;


		// public method


		public async void SetDisplayModeAsync(int clusterIndex, DisplayModeOption displayMode)
		{
			Cluster cluster = Clusters[clusterIndex];
			// A hidden cluster keeps its old mode and is not restyled; only the host is refreshed.
			if (!cluster.Visible)
			{
				PinLayer.Host.Refresh();
				return;
			}
			// The mode is stored before the awaited size lookup, so a following GetDisplayMode
			// returns the new mode.
			cluster.DisplayMode = displayMode;
			// Exceptions are written to debug output here because an async void method has no
			// caller that could catch them.
			try
			{
				ClusterSizeOption clusterSize = await DotPinClusterExtensions.GetDotPinClusterSizeAsync(this, clusterIndex);
				// The list may change during the await, so the cluster is found again by
				// reference; if it is gone, nothing is styled.
				int currentIndex = Clusters.IndexOf(cluster);
				if (currentIndex < 0)
				{
					return;
				}
				ClusterDisplaySettings displaySettings = PinLayer.GetClusterDisplaySettings(displayMode);
				ClusterStyleInfo styleInfo = new ClusterStyleInfo { Size = clusterSize, Color = displaySettings.GetClusterColor(clusterSize) };
				// The size is truncated to int and used as both width and height, so 40.7 gives a
				// 40 by 40 image.
				double imageSize = ColorPalette.GetClusterImageSize(clusterSize);
				string str = MarkerImageCache.RenderCircleMarker(styleInfo);
				DotPinClusterExtensions.SetDotPinClusterStyle(this, currentIndex, str, (int)imageSize, (int)imageSize);
			}
			catch (System.Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex);
			}
		}

		/// <summary>
		/// The host is refreshed before visibility is applied, whereas SetHighlight applies its
		/// change first and refreshes after.
		/// </summary>
		internal void SetVisibility(bool visible)
		{
			PinLayer.Host.Refresh();
			DotPinClusterExtensions.SetDotPinClusterVisible(this, visible);
		}

		internal void SetHighlight(bool enabled)
		{
			DotPinClusterExtensions.SetDotPinClusterEnabled(this, enabled);
			PinLayer.Host.Refresh();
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
