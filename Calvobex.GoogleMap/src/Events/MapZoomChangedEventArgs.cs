/*
 * Carries the map's new zoom level as an integer; no range check is made on it.
 */
using System;

namespace Calvobex.GoogleMap.Events
{
    public class MapZoomChangedEventArgs : EventArgs
    {
        #region Properties
        public int MapZoom { get; set; }
        #endregion

        #region Constructors
        public MapZoomChangedEventArgs(int mapZoom)
        {
            this.MapZoom = mapZoom;
        }
        #endregion
    }
}
