/*
 * Base mouse event data: the pointer's position as a CalvobexPoint together with its geographic
 * location as a LatLng.
 */
using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.GeoData;

using System;

namespace Calvobex.GoogleMap.Events
{
    public class MapMouseEventArgs : EventArgs
    {
        #region Properties
        public CalvobexPoint Position { get; set; }
        public LatLng Location { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// MapMouseClickEventArgs passes its position and location through to this constructor.
        /// </summary>
        public MapMouseEventArgs(CalvobexPoint position, LatLng location)
        {
            this.Position = position;
            this.Location = location;
        }
        #endregion
    }
}
