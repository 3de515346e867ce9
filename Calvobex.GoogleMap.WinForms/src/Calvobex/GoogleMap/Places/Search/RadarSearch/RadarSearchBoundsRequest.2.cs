/*
 * Holds a radar search request limited to a rectangular area, adding a required Bounds check to
 * the shared filter rule.
 */
using Calvobex.GoogleMap.GeoData;
using System.Data;

namespace Calvobex.GoogleMap.Places.Search.RadarSearch
{
    public class RadarSearchBoundsRequest : RadarSearchRequest
    {
        public LatLngBounds Bounds { get; set; }

        public RadarSearchBoundsRequest()
        {
            Bounds = null;
        }

        public override void Validate()
        {
            // The shared filter check runs first, so a request missing both filters and Bounds
            // reports the filter error.
            base.Validate();

            if (Bounds == null)
            {
                throw new NoNullAllowedException(nameof(Bounds));
            }
        }
    }
}
