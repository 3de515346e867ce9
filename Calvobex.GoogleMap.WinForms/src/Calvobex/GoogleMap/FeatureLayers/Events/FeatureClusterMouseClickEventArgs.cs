using Calvobex.GoogleMap.GeoData;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Calvobex.GoogleMap.FeatureLayers.Events
{
    /// <summary>
    /// Event data for a cluster-related mouse click event.
    /// </summary>
    public class FeatureClusterMouseClickEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureClusterMouseClickEventArgs"/> class.
        /// </summary>
        /// <param name="layerId">The ID of the layer containing the feature cluster.</param>
        /// <param name="featureClusterIndex">The index of the feature cluster.</param>
        /// <param name="featureIndexList">The list of feature indices in the cluster.</param>
        /// <param name="position">The mouse position.</param>
        /// <param name="location">The feature cluster's location.</param>
        public FeatureClusterMouseClickEventArgs(string layerId, int featureClusterIndex, List<int> featureIndexList, PointF position, LatLng location) : base()
        {
            // No argument is checked. A null layer ID, a null list or an out-of-range cluster
            // index passes straight through to handlers.
            this.LayerId = layerId;
            this.FeatureClusterIndex = featureClusterIndex;
            // Only the list reference is assigned, so this instance and the caller share one list.
            // Adding or removing indices through either one changes what the other sees. A null
            // list stays null.
            this.FeatureIndexList = featureIndexList;
            // The position is a PointF struct, so it is copied on assignment, unlike the feature
            // index list above.
            this.Position = position;
            this.Location = location;
        }

        /// <summary>
        /// The ID of the layer containing the feature cluster.
        /// </summary>
        public string LayerId { get; set; }

        /// <summary>
        /// The index of the feature cluster.
        /// </summary>
        public int FeatureClusterIndex { get; set; }

        /// <summary>
        /// The list of feature indices in the feature cluster.
        /// </summary>
        public List<int> FeatureIndexList { get; set; }

        /// <summary>
        /// The mouse position.
        /// </summary>
        public PointF Position { get; set; }

        /// <summary>
        /// The feature cluster's location.
        /// </summary>
        public LatLng Location { get; set; }
    }
}
