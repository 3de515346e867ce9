using Calvobex.GoogleMap.GeoData;
using System;

namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// Event data for MapBoundsChanged event
    /// </summary>
    public class MapBoundsChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Map bounds
        /// </summary>
        public LatLngBounds MapBounds { get; set; }
        /// <summary>
        /// Create an instance of the event data
        /// </summary>
        /// <param name="mapBounds">Map bounds</param>
        public MapBoundsChangedEventArgs(LatLngBounds mapBounds)
        {
            MapBounds = mapBounds;
        }
    }
}
