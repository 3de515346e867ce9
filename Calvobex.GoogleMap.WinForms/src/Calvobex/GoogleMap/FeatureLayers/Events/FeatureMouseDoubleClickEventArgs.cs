using Calvobex.GoogleMap.GeoData;
using System;
using System.Drawing;

namespace Calvobex.GoogleMap.FeatureLayers.Events
{
    /// <summary>
    /// Event data for a feature-related mouse double-click event.
    /// </summary>
    public class FeatureMouseDoubleClickEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureMouseDoubleClickEventArgs"/> class.
        /// </summary>
        /// <param name="layerId">The ID of the layer containing the double-clicked feature.</param>
        /// <param name="featureIndex">The index of the double-clicked feature.</param>
        /// <param name="position">The mouse position.</param>
        /// <param name="location">The feature's location.</param>
        public FeatureMouseDoubleClickEventArgs(string layerId, int featureIndex, PointF position, LatLng location) : base()
        {
            // The constructor only stores its arguments. A null layer ID or any int feature index
            // is accepted without a check.
            this.LayerId = layerId;
            this.FeatureIndex = featureIndex;
            // PointF is a struct, so the position is copied. All properties stay publicly settable
            // after construction.
            this.Position = position;
            this.Location = location;
        }

        /// <summary>
        /// The ID of the layer containing the double-clicked feature.
        /// </summary>
        public string LayerId { get; set; }

        /// <summary>
        /// The index of the double-clicked feature.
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
