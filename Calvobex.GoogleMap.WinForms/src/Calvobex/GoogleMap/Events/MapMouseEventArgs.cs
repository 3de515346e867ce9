using Calvobex.GoogleMap.GeoData;

using System;
using System.Drawing;



namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// Provides event data for <see cref="GoogleMap.MouseMove"/>.
    /// </summary>
    public class MapMouseEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the position.
        /// </summary>
        public PointF Position { get; set; }
        
        /// <summary>
        /// Gets or sets the location.
        /// </summary>
        public LatLng Location { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MapMouseEventArgs"/> class.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="latLng">The lat lng.</param>
        public MapMouseEventArgs(PointF point, LatLng latLng)
        {
            // Position holds the pointer in floating-point pixels and location its geographic
            // coordinate; both are stored unchecked, so the location may be null.
            Position = point;
            Location = latLng;
        }
    }
}
