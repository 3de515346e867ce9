using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.GeoData;
using System;

namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// Supports the <see cref="DataLayer.DataFeatureMouseDown" />,
    /// <see cref="GoogleMapWinFormControl.DataFeatureMouseMove" /> and
    /// <see cref="GoogleMapWinFormControl.DataFeatureMouseUp" /> events.
    /// </summary>
    public class DataFeatureMouseEventArgs : EventArgs
    {
        #region Properties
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
        /// Same fields as the click args but without a button, because down, move and up events do
        /// not report one.
        /// </summary>
        public DataFeatureMouseEventArgs(int featureIndex, CalvobexPoint position, LatLng location)
        {
            // Values are stored unchecked; a negative or out-of-range index is passed through to
            // handlers unchanged.
            FeatureIndex = featureIndex;
            Position = position;
            Location = location;
        }
        #endregion
    }
}
