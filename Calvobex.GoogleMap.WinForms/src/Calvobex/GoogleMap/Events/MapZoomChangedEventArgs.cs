using System;



namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// Provides event data for <see cref="GoogleMap.ZoomChanged"/>.
    /// </summary>
    public class MapZoomChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the zoom.
        /// </summary>
        public int Zoom { get; set; }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="MapZoomChangedEventArgs"/> class.
        /// </summary>
        /// <param name="zoom">The zoom.</param>
        public MapZoomChangedEventArgs(int zoom)
        {
            // Holds the new zoom level as passed; no range check is made here, and the setter
            // stays public so handlers can overwrite it.
            Zoom = zoom;
        }
    }
}
