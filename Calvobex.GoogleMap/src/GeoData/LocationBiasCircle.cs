/*
 * Describes a circle as a LatLng center and a double radius, sent as a WebMessage. The constructor
 * sets both values through their property setters, and the accessors and the equality, text, JSON
 * and script members all pass this instance to rusmy.qsmdf and cast the result.
 */
namespace Calvobex.GoogleMap.GeoData
{
    public class LocationBiasCircle : Calvobex.GoogleMap.JavaScript.WebMessage
    {
        private LatLng center;

        public LatLng Center
        {
            get { return (LatLng)rusmy.qsmdf(1416362, (System.Reflection.MethodBase)null, this, (object[])null); }
            set
            {
                object[] args = new object[1] {value};
                rusmy.qsmdf(1416375, (System.Reflection.MethodBase)null, this, args);
            }
        }

        private double radius;

        public double Radius
        {
            get { return (double)rusmy.qsmdf(1416336, (System.Reflection.MethodBase)null, this, (object[])null); }
            set
            {
                object[] args = new object[1] {value};
                rusmy.qsmdf(1416445, (System.Reflection.MethodBase)null, this, args);
            }
        }

        /// <summary>
        /// Center is set before radius, both through the setters, so whatever a setter does on a
        /// new value also runs during construction.
        /// </summary>
        public LocationBiasCircle(LatLng center, double radius)
        {
            Center = center;
            Radius = radius;
        }

        public override bool Equals(object obj)
        {
            object[] args = new object[1] {obj};
            return (bool)rusmy.qsmdf(1416414, (System.Reflection.MethodBase)null, this, args);
        }

        public override int GetHashCode()
        {
            return (int)rusmy.qsmdf(1416589, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        public override string ToString()
        {
            return (string)rusmy.qsmdf(1416673, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        /// <summary>
        /// Unlike LatLng and Path, this type has no Assign or Apply members, only the two ToScript
        /// forms and ToJson.
        /// </summary>
        internal string ToScript(string name)
        {
            object[] args = new object[1] {name};
            return (string)rusmy.qsmdf(1416570, (System.Reflection.MethodBase)null, this, args);
        }

        internal override string ToJson(uint id)
        {
            object[] args = new object[1] {id};
            return (string)rusmy.qsmdf(1415973, (System.Reflection.MethodBase)null, this, args);
        }

        internal string ToScript()
        {
            return (string)rusmy.qsmdf(1413347, (System.Reflection.MethodBase)null, this, (object[])null);
        }
    }
}
