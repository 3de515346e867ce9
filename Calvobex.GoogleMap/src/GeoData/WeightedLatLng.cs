/*
 * Extends LatLng with a double weight, which both constructors set after the base constructor has
 * set Lat and Lng.
 */
namespace Calvobex.GoogleMap.GeoData
{
    public class WeightedLatLng : LatLng
    {
        private double weight;

        public double Weight
        {
            get { return (double)rusmy.qsmdf(1418659, (System.Reflection.MethodBase)null, this, (object[])null); }
            set
            {
                object[] args = new object[1] {value};
                rusmy.qsmdf(1418632, (System.Reflection.MethodBase)null, this, args);
            }
        }

        public WeightedLatLng(double lat, double lng, double weight) : base(lat, lng)
        {
            Weight = weight;
        }

        /// <summary>
        /// The base copy constructor reads Lat and Lng first, so a null argument throws
        /// NullReferenceException there before Weight is read.
        /// </summary>
        public WeightedLatLng(WeightedLatLng weightedLatLng) : base(weightedLatLng)
        {
            Weight = weightedLatLng.Weight;
        }

        /// <summary>
        /// Equals, GetHashCode and ToString here each make their own rusmy.qsmdf call and do not
        /// call the LatLng versions.
        /// </summary>
        public override bool Equals(object obj)
        {
            object[] args = new object[1] {obj};
            return (bool)rusmy.qsmdf(1418729, (System.Reflection.MethodBase)null, this, args);
        }

        public override int GetHashCode()
        {
            return (int)rusmy.qsmdf(1418571, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        public override string ToString()
        {
            return (string)rusmy.qsmdf(1418927, (System.Reflection.MethodBase)null, this, (object[])null);
        }
    }
}
