using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Events
{
    /// <summary>
    /// Internal record of a mouse event on the map: the screen position and the map location.
    /// Written from FeatureMouseEventInfo, which derives from it.
    /// </summary>
    internal class MouseEventInfo
    {
        public CalvobexPoint Position { get; set; }

        public LatLng Location { get; set; }

        public MouseEventInfo(CalvobexPoint position, LatLng location)
        {
            Position = position;
            Location = location;
        }
    }
}
