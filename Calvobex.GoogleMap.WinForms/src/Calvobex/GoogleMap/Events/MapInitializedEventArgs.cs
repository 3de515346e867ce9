using Calvobex.GoogleMap.GeoData;

using System;



namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// Provides event data for <see cref="GoogleMap.MapInitialized"/>.
    /// </summary>
    public class MapInitializedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the map center.
        /// </summary>
        public LatLng MapCenter { get; set; }

        /// <summary>
        /// Gets or sets the map zoom.
        /// </summary>
        public int MapZoom { get; set; }

        /// <summary>
        /// Gets or sets the map bounds.
        /// </summary>
        public LatLngBounds MapBounds { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MapInitializedEventArgs"/> class.
        /// </summary>
        /// <param name="mapCenter">The map center.</param>
        /// <param name="mapZoom">The map zoom.</param>
        /// <param name="mapBounds">The map bounds.</param>
        public MapInitializedEventArgs(LatLng mapCenter, Int32 mapZoom, LatLngBounds mapBounds)
        {
            // Stores the values exactly as passed, with no null or range check, so handlers must
            // allow for a null center or bounds and any zoom value.
            MapCenter = mapCenter;
            // Zoom is kept as the raw integer given at initialization; a later change is reported
            // through the zoom-changed event, not here.
            MapZoom = mapZoom;
            MapBounds = mapBounds;
        }
    }
}
