/*
 * Carries the map's new bounds as a LatLngBounds after a bounds change; the constructor stores the
 * value unchanged.
 */
using Calvobex.GoogleMap.GeoData;

using System;

namespace Calvobex.GoogleMap.Events
{
    public class MapBoundsChangedEventArgs : EventArgs
    {
        #region Properties
        public LatLngBounds MapBounds { get; set; }
        #endregion

        #region Constructors
        public MapBoundsChangedEventArgs(LatLngBounds mapBounds)
        {
            this.MapBounds = mapBounds;
        }
        #endregion
    }
}
