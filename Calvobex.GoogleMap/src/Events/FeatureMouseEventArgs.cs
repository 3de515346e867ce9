using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.GeoData;
using System;

namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// Supports the <see cref="GoogleMapWinFormControl.FeatureMouseDown" />,
    /// <see cref="GoogleMapWinFormControl.FeatureMouseMove" /> and
    /// <see cref="GoogleMapWinFormControl.FeatureMouseUp" /> events.
    /// </summary>
    public class FeatureMouseEventArgs : EventArgs
    {
        #region Properties
        /// <summary>
        /// Gets the layerId
        /// </summary>
        public string LayerId { get; set; }

        /// <summary>
        /// Gets the featureIndex
        /// </summary>
        public int FeatureIndex { get; set; }

        /// <summary>
        /// Gets on screen position.
        /// </summary>
        public CalvobexPoint Position { get; set; }

        /// <summary>
        /// Gets mouse location.
        /// </summary>
        public LatLng Location { get; set; }
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Same values as the click args minus the button; none of them is checked.
        /// </summary>
        public FeatureMouseEventArgs(string layerId, int featureIndex, CalvobexPoint position, LatLng location)
        {
            LayerId = layerId;
            FeatureIndex = featureIndex;
            Position = position;
            Location = location;
        }
        #endregion
    }
}
