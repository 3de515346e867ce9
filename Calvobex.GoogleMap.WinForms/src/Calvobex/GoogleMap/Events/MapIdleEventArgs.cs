using Calvobex.GoogleMap.GeoData;
using System;

namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// Event data for MapIdle event.
    /// </summary>
    public class MapIdleEventArgs : EventArgs
    {
        /// <summary>
        /// Map center
        /// </summary>
        public LatLng MapCenter { get; set; }
        /// <summary>
        /// Map zoom level
        /// </summary>
        public int MapZoom { get; set; }
        /// <summary>
        /// Map bounds
        /// </summary>
        public LatLngBounds MapBounds { get; set; }
        /// <summary>
        /// Create an instance of the event data
        /// </summary>
        /// <param name="mapCenter">Map center</param>
        /// <param name="mapZoom">Map zoom level</param>
        /// <param name="mapBounds">Map bounds</param>
        public MapIdleEventArgs(LatLng mapCenter, int mapZoom, LatLngBounds mapBounds)
        {
            MapCenter = mapCenter;
            MapZoom = mapZoom; 
            MapBounds = mapBounds;
        }
    }
}
