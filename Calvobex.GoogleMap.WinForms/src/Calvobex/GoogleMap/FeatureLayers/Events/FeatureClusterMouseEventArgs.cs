using Calvobex.GoogleMap.GeoData;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Calvobex.GoogleMap.FeatureLayers.Events
{
    /// <summary>
    /// Event data for a cluster-related mouse event.
    /// </summary>
    public class FeatureClusterMouseEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureClusterMouseEventArgs"/> class.
        /// </summary>
        /// <param name="layerId">The ID of the layer containing the feature cluster.</param>
        /// <param name="featureClusterIndex">The index of the feature cluster.</param>
        /// <param name="featureIndexList">The list of feature indices in the cluster.</param>
        /// <param name="position">The mouse position.</param>
        /// <param name="location">The feature cluster's location.</param>
        public FeatureClusterMouseEventArgs(string layerId, int featureClusterIndex, List<int> featureIndexList, PointF position, LatLng location) : base()
        {
            // Values are stored exactly as given, with no null, empty or range check, so a null
            // layer ID or a negative cluster index reaches handlers unchanged.
            this.LayerId = layerId;
            this.FeatureClusterIndex = featureClusterIndex;
            // The list is stored by reference, not copied. Any change the raiser or a handler
            // makes to it afterwards is seen by everyone holding these event arguments. A null
            // list is kept as null.
            this.FeatureIndexList = featureIndexList;
            // PointF is a value type, so the position is copied here and later changes to the
            // caller's variable do not affect this instance.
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
