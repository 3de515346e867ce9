/*
 * Snapshot of the map's center, integer zoom level and bounds, stored together by the constructor.
 */
using Calvobex.GoogleMap.GeoData;

using System;

namespace Calvobex.GoogleMap.Events

{
    public class MapInitializedEventArgs : EventArgs
    {
        #region Properties
        public LatLng MapCenter { get; set; }
        public int MapZoom { get; set; }
        public LatLngBounds MapBounds { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// All three values are required; mapZoom is stored as given, with no range check.
        /// </summary>
        public MapInitializedEventArgs(LatLng mapCenter, int mapZoom, LatLngBounds mapBounds)
        {
            this.MapCenter = mapCenter;
            this.MapZoom = mapZoom;
            this.MapBounds = mapBounds;
        }
        #endregion
    }
}
