using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.GeoData;
using System;

namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// Supports the <see cref="DataLayer.DataFeatureMouseClick" /> event.
    /// </summary>
    public class DataFeatureMouseClickEventArgs : EventArgs
    {
        #region Properties
        /// <summary>
        /// Index of the clicked feature within its data layer; the constructor does not check its
        /// range.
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
        /// Every value is stored as passed in, with no null or range checks, so a handler may see a
        /// null position or location.
        /// </summary>
        public DataFeatureMouseClickEventArgs(int featureIndex, CalvobexPoint position, LatLng location, EMouseButtonType button)
        {
            FeatureIndex = featureIndex;
            Position = position;
            Location = location;
            Button = button;
        }
        #endregion
    }
}
