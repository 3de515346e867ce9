/*
 * Holds a radar search request centred on a point, with a radius clamped on assignment and a
 * required Location check.
 */
using Calvobex.GoogleMap.GeoData;
using System.Data;

namespace Calvobex.GoogleMap.Places.Search.RadarSearch
{
    public class RadarSearchLocationRadiusRequest : RadarSearchRequest
    {
        private int radius;

        public LatLng Location { get; set; }

        /// <summary>
        /// Out-of-range values are clamped rather than rejected: -5 stores 0, 60000 stores 50000,
        /// and 1200 stays 1200.
        /// </summary>
        public int Radius
        {
            get { return radius; }
            set
            {
                if (value < 0)
                {
                    radius = 0;
                }
                else if (value > 50000)
                {
                    radius = 50000;
                }
                else
                {
                    radius = value;
                }
            }
        }

        public RadarSearchLocationRadiusRequest()
        {
            Location = null;
            // Validate never checks the radius, so this default of 0 still passes validation.
            Radius = 0;
            // default value
        }

        public override void Validate()
        {
            base.Validate();

            if (Location == null)
            {
                throw new NoNullAllowedException(nameof(Location));
            }
        }
    }
}
