using System;

namespace Calvobex.GoogleMap.FeatureLayers.Events
{
    /// <summary>
    /// Event data for a clustering completion event.
    /// </summary>
    public class FeatureClusteringEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureClusteringEventArgs"/> class.
        /// </summary>
        /// <param name="layerId">The ID of the layer triggering the clustering completion.</param>
        public FeatureClusteringEventArgs(string layerId) : base()
        {
            // The layer ID is the only data this event carries. It is stored without validation,
            // so null or empty IDs reach handlers as given.
            this.LayerId = layerId;
        }

        /// <summary>
        /// The ID of the layer triggering the clustering completion.
        /// </summary>
        public string LayerId { get; set; }
    }
}
