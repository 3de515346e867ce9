using Calvobex.GoogleMap.GeoData;
using System.Data;

namespace Calvobex.GoogleMap.Places.Search.RadarSearch
{
    public class RadarSearchLocationRadiusRequest : RadarSearchRequest
    {
        private int rad;

        public LatLng Location { get; set; }

        public int Radius
        {
            get { return rad; }
            set
            {
                if (value < 0)
                {
                    rad = 0;
                }
                else if (value > 50000)
                {
                    rad = 50000;
                }
                else
                {
                    rad = value;
                }
            }
        }

        public RadarSearchLocationRadiusRequest()
        {
            Location = null;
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
