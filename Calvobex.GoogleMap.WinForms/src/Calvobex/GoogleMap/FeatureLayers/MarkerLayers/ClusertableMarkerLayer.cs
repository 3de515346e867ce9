/*
 * Abstract marker layer that keeps one cluster display setting per display mode in a three-slot
 * array, indexed by the mode's integer value. It also keeps a maximum clustering zoom that never
 * exceeds 10.
 */
using Calvobex.GoogleMap;
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.DisplaySettings.Clusters;

namespace Calvobex.GoogleMap.FeatureLayers.MarkerLayers
{
	public abstract class ClusertableMarkerLayer : FeatureLayer
	{
		internal ClusterDisplaySettings[] ClusterDisplayList { get; private set; }

		private int maxClusteringZoom;
		
		public int MaxClusteringZoom
		{
			get { return maxClusteringZoom; }
			set
			{
				// Values above 10 are ignored and the old value stays: setting 12 after 8 leaves
				// 8. No lower bound is checked.
				if (value <= 10)
				{
					maxClusteringZoom = value;
				}
			}
		}

		internal ClusertableMarkerLayer(MapRenderer mapRenderer, FeatureLayerTypeOption featureType, string md5Key, object tag = null) : base(mapRenderer, featureType, md5Key, tag)
		{
			// Slots stay null until set. A mode whose integer value falls outside 0–2 throws
			// IndexOutOfRangeException in get and set.
			ClusterDisplayList = new ClusterDisplaySettings[3];
			maxClusteringZoom = 10;
		}

        internal ClusterDisplaySettings GetClusterDisplaySettings(DisplayModeOption displayMode)
        {
			return this.ClusterDisplayList[(int)displayMode];
        }

        internal void SetClusterDisplaySettings(DisplayModeOption displayMode, ClusterDisplaySettings value)
        {
			this.ClusterDisplayList[(int)displayMode] = value;
        }

        /// <summary>
        /// Like set, this replaces the slot outright.
        /// </summary>
        internal void UpdateClusterDisplaySettings(DisplayModeOption displayMode, ClusterDisplaySettings value) => SetClusterDisplaySettings(displayMode, value);
    }
}
