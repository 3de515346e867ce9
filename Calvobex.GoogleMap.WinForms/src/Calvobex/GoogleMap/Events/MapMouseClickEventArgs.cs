using Calvobex.GoogleMap.GeoData;

using System;
using System.Drawing;



namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// Provides event data for <see cref="GoogleMap.MouseClick"/>.
    /// </summary>
    public class MapMouseClickEventArgs : EventArgs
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
        /// Gets or sets the mouse button.
        /// </summary>
        public MouseButtonOption Button { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MapMouseClickEventArgs"/> class.
        /// </summary>
        /// <param name="point">The point.</param>
        /// <param name="latLng">The lat lng.</param>
        /// <param name="button">The button.</param>
        public MapMouseClickEventArgs(PointF point, LatLng latLng, MouseButtonOption button)
        {
            // The button is stored as given, with no check that it names a real option, so
            // handlers should not assume a pressed button.
            Button = button;
            // Position is the screen point in floating-point pixels, while the location below is
            // the geographic coordinate for that same point.
            Position = point;
            Location = latLng;
        }
    }
}
