using Calvobex.GoogleMap.GeoData;
using System;
using System.Drawing;

namespace Calvobex.GoogleMap.FeatureLayers.Events
{
    /// <summary>
    /// Event data for a feature-related mouse event.
    /// </summary>
    public class FeatureMouseEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureMouseEventArgs"/> class.
        /// </summary>
        /// <param name="layerId">The ID of the layer containing the feature.</param>
        /// <param name="featureIndex">The index of the feature.</param>
        /// <param name="position">The mouse position.</param>
        /// <param name="location">The feature's location.</param>
        public FeatureMouseEventArgs(string layerId, int featureIndex, PointF position, LatLng location) : base()
        {
            // Arguments are stored without validation, so handlers must cope with a null layer ID
            // or an unexpected feature index.
            this.LayerId = layerId;
            this.FeatureIndex = featureIndex;
            // The position is copied, because PointF is a value type. The public setters let
            // handlers overwrite any of these values.
            this.Position = position;
            this.Location = location;
        }

        /// <summary>
        /// The ID of the layer containing the feature.
        /// </summary>
        public string LayerId { get; set; }

        /// <summary>
        /// The index of the feature.
        /// </summary>
        public int FeatureIndex { get; set; }

        /// <summary>
        /// The mouse position.
        /// </summary>
        public PointF Position { get; set; }

        /// <summary>
        /// The feature's location.
        /// </summary>
        public LatLng Location { get; set; }
    }
}
