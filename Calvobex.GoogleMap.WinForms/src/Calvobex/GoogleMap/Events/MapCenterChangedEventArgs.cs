using Calvobex.GoogleMap.GeoData;
using System;

namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// Event data for MapCenterChanged event
    /// </summary>
    public class MapCenterChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Map center
        /// </summary>
        public LatLng MapCenter { get; set; }
        /// <summary>
        /// Create an instance of the event data
        /// </summary>
        /// <param name="mapCenter">Map center</param>
        public MapCenterChangedEventArgs(LatLng mapCenter)
        {
            MapCenter = mapCenter;
        }
    }
}
