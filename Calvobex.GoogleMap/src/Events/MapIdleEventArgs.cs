/*
 * Snapshot of the map's center, zoom level and bounds, filled in by the constructor.
 */
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// This class derives only from object, not from EventArgs like the other argument types here.
    /// </summary>
    public class MapIdleEventArgs
    {
        #region Properties
        public LatLng MapCenter { get; set; }
        public int MapZoom { get; set; }
        public LatLngBounds MapBounds { get; set; }
        #endregion

        #region Constructors
        public MapIdleEventArgs(LatLng mapCenter, int mapZoom, LatLngBounds mapBounds)
        {
            this.MapCenter = mapCenter;
            this.MapZoom = mapZoom;
            this.MapBounds = mapBounds;
        }
        #endregion
    }
}
