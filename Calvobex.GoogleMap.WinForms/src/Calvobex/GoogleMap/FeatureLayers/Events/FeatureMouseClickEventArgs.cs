using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Events;
using System;
using System.Drawing;

namespace Calvobex.GoogleMap.FeatureLayers.Events
{
    /// <summary>
    /// Event data for a feature-related mouse click event.
    /// </summary>
    public class FeatureMouseClickEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureMouseClickEventArgs"/> class.
        /// </summary>
        /// <param name="layerId">The ID of the layer containing the clicked feature.</param>
        /// <param name="featureIndex">The index of the clicked feature.</param>
        /// <param name="position">The mouse position.</param>
        /// <param name="location">The feature's location.</param>
        /// <param name="button">The mouse button clicked by the user.</param>
        public FeatureMouseClickEventArgs(string layerId, int featureIndex, PointF position, LatLng location, MouseButtonOption button) : base()
        {
            // Nothing here is validated. The layer ID may be null and the feature index may be any
            // int, including negative values.
            this.LayerId = layerId;
            this.FeatureIndex = featureIndex;
            this.Position = position;
            // Every property has a public setter, so a handler can replace these values and later
            // handlers will see the change.
            this.Location = location;
            // The button is stored as whatever MouseButtonOption value is given. An enum can hold
            // an undefined numeric value, and no check here rules one out.
            this.Button = button;
        }

        /// <summary>
        /// The ID of the layer containing the clicked feature.
        /// </summary>
        public string LayerId { get; set; }

        /// <summary>
        /// The index of the clicked feature.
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

        /// <summary>
        /// The mouse button that triggered the event.
        /// </summary>
        public MouseButtonOption Button { get; set; }
    }
}
