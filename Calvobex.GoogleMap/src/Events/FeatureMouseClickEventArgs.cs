using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.GeoData;
using System;

namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// Supports the <see cref="GoogleMapWinFormControl.FeatureClick" /> event.
    /// </summary>
    public class FeatureMouseClickEventArgs : EventArgs
    {
        #region Properties
        /// <summary>
        /// Gets or sets layer id.
        /// </summary>
        public string LayerId { get; set; }

        /// <summary>
        /// Gets or sets featureIndex.
        /// </summary>
        public int FeatureIndex { get; set; }

        /// <summary>
        /// Gets or sets on screen position.
        /// </summary>
        public CalvobexPoint Position { get; set; }

        /// <summary>
        /// Gets or sets mouse location.
        /// </summary>
        public LatLng Location { get; set; }
        
        /// <summary>
        /// Gets or sets mouse button that raise the event.
        /// </summary>
        public EMouseButtonType Button { get; set; }
        #endregion

        #region Constructor(s)

        /// <summary>
        /// The layer id and feature index together identify the clicked feature, because the index
        /// alone may repeat across layers. A null layer id is not rejected.
        /// </summary>
        public FeatureMouseClickEventArgs(string layerId, int featureIndex, CalvobexPoint position, LatLng location, EMouseButtonType button)
        {
            LayerId = layerId;
            FeatureIndex = featureIndex;
            Position = position;
            Location = location;
            Button = button;
        }
        #endregion
    }
}
