/*
 * Internal pairing of a pointer position in CalvobexPoint form with its LatLng location, the same
 * two values MapMouseEventArgs exposes publicly.
 */
using Calvobex.GoogleMap.CalvobexData;

namespace Calvobex.GoogleMap.GeoData
{
    internal class MapMousePosition
    {
        #region Properties
        public CalvobexPoint Position { get; set; }
        public LatLng Location { get; set; }
        #endregion

        #region Constructors
        public MapMousePosition(CalvobexPoint position, LatLng location)
        {
            this.Position = position;
            this.Location = location;
        }
        #endregion
    }
}
