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
			// A hidden cluster only gets a host refresh: its display mode is left unchanged and no
			// image is rendered.
			if (!Clusters[clusterIndex].Visible)
			{
				PinLayer.Host.Refresh();
				return;
			}
			ClusterSizeOption clusterSize = await DotPinClusterExtensions.GetDotPinClusterSizeAsync(this, clusterIndex);
			ClusterDisplaySettings displaySettings = PinLayer.GetClusterDisplaySettings(displayMode);
			ClusterStyleInfo styleInfo = new ClusterStyleInfo { Size = clusterSize, Color = displaySettings.GetClusterColor(clusterSize) };
			// Size is truncated to int for both width and height, so the image is square.
			double imageSize = ColorPalette.GetClusterImageSize(clusterSize);
			string str = MarkerImageCache.RenderCircleMarker(styleInfo);
			// The mode is stored only after the awaited size lookup, so a call that fails there
			// leaves the old mode in place.
			Clusters[clusterIndex].DisplayMode = displayMode;
			DotPinClusterExtensions.SetDotPinClusterStyle(this, clusterIndex, str, (int)imageSize, (int)imageSize);
		}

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
