/*
 * Holds one latitude and longitude pair as a WebMessage, so it can be written out as JSON by id or
 * as script text by name. Every property accessor and every method other than the constructors
 * passes rusmy.qsmdf a fixed integer, a null MethodBase, this instance and an argument array, then
 * casts the result to the declared type. Constructors either set Lat and Lng through the setters
 * or call Load with a name and a source string, given directly or got from rusit.
 */
namespace Calvobex.GoogleMap.GeoData
{
    public class LatLng : Calvobex.GoogleMap.JavaScript.WebMessage
    {
        private double lat;

        public double Lat
        {
            get
            {
                // The getter passes a null argument array and unboxes the result as double, so
                // anything other than a boxed double coming back throws InvalidCastException.
                return (double)rusmy.qsmdf(1398699, (System.Reflection.MethodBase)null, this, (object[])null);
            }
            set
            {
                // The setter boxes the new value into a one-element array, the only argument
                // handed on.
                object[] args = new object[1] {value};
                rusmy.qsmdf(1425011, (System.Reflection.MethodBase)null, this, args);
            }
        }

        private double lng;

        public double Lng
        {
            get
            {
                return (double)rusmy.qsmdf(1416911, (System.Reflection.MethodBase)null, this, (object[])null);
            }
            set
            {
                object[] args = new object[1] {value};
                rusmy.qsmdf(1416777, (System.Reflection.MethodBase)null, this, args);
            }
        }

        public LatLng()
        {
            // Both coordinates go through the setters, each set from rusmr.bu(3).
            Lat = rusmr.bu(3);
            Lng = rusmr.bu(3);
        }

        public LatLng(double lat, double lng)
        {
            Lat = lat;
            Lng = lng;
        }

        public LatLng(LatLng latLng)
        {
            // Reads the source through its getters, so a null latLng throws NullReferenceException
            // before anything is set.
            Lat = latLng.Lat;
            Lng = latLng.Lng;
        }

        internal LatLng(string name, string source)
        {
            Load(name, source);
        }

        internal LatLng(string name, uint id)
        {
            // Turns the id into a source string with rusit.neciw, then loads it the same way as
            // the string form.
            Load(name, rusit.neciw(id));
        }

        internal LatLng(string name)
        {
            Load(name, rusit.penxj);
        }

        private void Load(string name, string source)
        {
            object[] args = new object[2] {name, source};
            rusmy.qsmdf(1417130, (System.Reflection.MethodBase)null, this, args);
        }

        public override bool Equals(object obj)
        {
            object[] args = new object[1] {obj};
            return (bool)rusmy.qsmdf(1415434, (System.Reflection.MethodBase)null, this, args);
        }

        /// <summary>
        /// Equals and GetHashCode are both overridden and must stay in step, since Dictionary and
        /// HashSet expect equal objects to give equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)rusmy.qsmdf(1415825, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        public override string ToString()
        {
            return (string)rusmy.qsmdf(1415925, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        internal string ToScript(string name)
        {
            object[] args = new object[1] {name};
            return (string)rusmy.qsmdf(1415750, (System.Reflection.MethodBase)null, this, args);
        }

        /// <summary>
        /// Overrides the WebMessage member, so code holding only a WebMessage reference reaches
        /// this version.
        /// </summary>
        internal override string ToJson(uint id)
        {
            object[] args = new object[1] {id};
            return (string)rusmy.qsmdf(1416083, (System.Reflection.MethodBase)null, this, args);
        }

        internal string ToScript()
        {
            return (string)rusmy.qsmdf(1416130, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        internal void Assign(string name, string source)
        {
            object[] args = new object[2] {name, source};
            rusmy.qsmdf(1415956, (System.Reflection.MethodBase)null, this, args);
        }

        internal void Assign(string name, uint id)
        {
            object[] args = new object[2] {name, id};
            rusmy.qsmdf(1415001, (System.Reflection.MethodBase)null, this, args);
        }

        internal void Apply(string name)
        {
            object[] args = new object[1] {name};
            rusmy.qsmdf(1416012, (System.Reflection.MethodBase)null, this, args);
        }
    }
}
