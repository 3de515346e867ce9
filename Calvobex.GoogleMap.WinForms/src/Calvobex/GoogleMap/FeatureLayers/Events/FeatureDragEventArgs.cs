using Calvobex.GoogleMap.GeoData;
using System;
using System.Drawing;

namespace Calvobex.GoogleMap.FeatureLayers.Events
{
    /// <summary>
    /// Event data for a feature-related drag event.
    /// </summary>
    public class FeatureDragEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureDragEventArgs"/> class.
        /// </summary>
        /// <param name="layerId">The ID of the layer triggering the drag event.</param>
        /// <param name="featureIndex">The index of the feature triggering the drag event.</param>
        /// <param name="position">The mouse position.</param>
        /// <param name="location">The feature's location.</param>
        public FeatureDragEventArgs(string layerId, int featureIndex, PointF position, LatLng location) : base()
        {
            // Arguments are assigned without checks. A null layer ID or a negative feature index
            // is passed on unchanged to drag handlers.
            this.LayerId = layerId;
            this.FeatureIndex = featureIndex;
            // PointF is a value type, so the position is copied here. Every property has a public
            // setter, so any handler can overwrite these values after construction.
            this.Position = position;
            this.Location = location;
        }

        /// <summary>
        /// The ID of the layer triggering the drag event.
        /// </summary>
        public string LayerId { get; set; }

        /// <summary>
        /// The index of the feature triggering the drag event.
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
