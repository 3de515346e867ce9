/*
 * Carries the map's new center as a LatLng after a center change; the constructor stores the value
 * unchanged.
 */
using Calvobex.GoogleMap.GeoData;

using System;

namespace Calvobex.GoogleMap.Events
{
    public class MapCenterChangedEventArgs : EventArgs
    {
        #region Properties
        public LatLng MapCenter { get; set; }
        #endregion

        #region Constructors
        public MapCenterChangedEventArgs(LatLng mapCenter)
        {
            this.MapCenter = mapCenter;
        }
        #endregion
    }
}
