/*
 * Holds a rectangular area as two LatLng corners, south-west and north-east, kept in readonly
 * fields that each constructor sets once. Public constructors build the corners from four numbers
 * or copy another bounds, while the internal ones get their numbers from the static Parse helper,
 * which trades them with rusmy.qsmdf through an object array. The edge properties, corner getters,
 * equality, text, script, Assign and Apply members all hand this instance to rusmy.qsmdf and cast
 * what it returns.
 */
namespace Calvobex.GoogleMap.GeoData
{
    public class LatLngBounds : Calvobex.GoogleMap.JavaScript.WebMessage
    {
        /// <summary>
        /// Readonly only fixes the reference after construction; the LatLng it points to still has
        /// public setters.
        /// </summary>
        private readonly LatLng southWest;
        private readonly LatLng northEast;

        public LatLngBounds()
        {
            southWest = new LatLng(rusmr.bu(3), rusmr.bu(3));
            northEast = new LatLng(rusmr.bu(3), rusmr.bu(3));
        }

        public LatLngBounds(double south, double west, double north, double east)
        {
            // South and west form one corner, north and east the other: new LatLngBounds(10, 20,
            // 30, 40) gives southWest (10, 20) and northEast (30, 40).
            southWest = new LatLng(south, west);
            northEast = new LatLng(north, east);
        }

        public LatLngBounds(LatLngBounds latLngBounds)
        {
            // Builds new LatLng objects from the other bounds' private corners, so the two bounds
            // never hold the same corner objects; a null argument throws NullReferenceException.
            southWest = new LatLng(latLngBounds.southWest);
            northEast = new LatLng(latLngBounds.northEast);
        }

        internal LatLngBounds(string name, string source)
        {
            double south, west, north, east;
            // Parse must run first because the readonly corners are built from its four outputs,
            // with no further checks here.
            Parse(name, source, out south, out west, out north, out east);
            northEast = new LatLng(north, east);
            southWest = new LatLng(south, west);
        }

        /// <summary>
        /// Chains to the string constructor with rusit.neciw(id) as the source, so parsing still
        /// goes through Parse.
        /// </summary>
        internal LatLngBounds(string name, uint id) : this(name, rusit.neciw(id))
        {
        }

        internal LatLngBounds(string name) : this(name, rusit.penxj)
        {
        }

        private static void Parse(string name, string source, out double south, out double west, out double north, out double east)
        {
            // C# requires out parameters to be assigned before they are read into the array below,
            // so each starts at zero.
            south = 0;
            west = 0;
            north = 0;
            east = 0;
            // Boxing copies the values, so the call cannot write to the out parameters; the array
            // carries name and source at indexes 0 and 1 and the results back at 2 to 5.
            object[] values = new object[6] {name, source, south, west, north, east};
            // Passes null where other members pass this, since a static method has no instance.
            rusmy.qsmdf(1414329, (System.Reflection.MethodBase)null, null, values);
            // Slots are read as south, west, north, east; each must hold a boxed double after the
            // call or the cast throws InvalidCastException.
            south = (double)values[2];
            west = (double)values[3];
            north = (double)values[4];
            east = (double)values[5];
        }

        public double East
        {
            get { return (double)rusmy.qsmdf(1415075, (System.Reflection.MethodBase)null, this, (object[])null); }
            set
            {
                object[] args = new object[1] {value};
                rusmy.qsmdf(1415047, (System.Reflection.MethodBase)null, this, args);
            }
        }

        public double North
        {
            get { return (double)rusmy.qsmdf(1415165, (System.Reflection.MethodBase)null, this, (object[])null); }
            set
            {
                object[] args = new object[1] {value};
                rusmy.qsmdf(1415121, (System.Reflection.MethodBase)null, this, args);
            }
        }

        public double South
        {
            get { return (double)rusmy.qsmdf(1414927, (System.Reflection.MethodBase)null, this, (object[])null); }
            set
            {
                object[] args = new object[1] {value};
                rusmy.qsmdf(1415011, (System.Reflection.MethodBase)null, this, args);
            }
        }

        public double West
        {
            get { return (double)rusmy.qsmdf(1413263, (System.Reflection.MethodBase)null, this, (object[])null); }
            set
            {
                object[] args = new object[1] {value};
                rusmy.qsmdf(1416916, (System.Reflection.MethodBase)null, this, args);
            }
        }

        public LatLng GetNorthEast()
        {
            return (LatLng)rusmy.qsmdf(1410725, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        public LatLng GetSouthWest()
        {
            return (LatLng)rusmy.qsmdf(1416930, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        public override bool Equals(object obj)
        {
            object[] args = new object[1] {obj};
            return (bool)rusmy.qsmdf(1410690, (System.Reflection.MethodBase)null, this, args);
        }

        public override int GetHashCode()
        {
            return (int)rusmy.qsmdf(1410632, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        public override string ToString()
        {
            return (string)rusmy.qsmdf(1410988, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        internal string ToScript(string name)
        {
            object[] args = new object[1] {name};
            return (string)rusmy.qsmdf(1410827, (System.Reflection.MethodBase)null, this, args);
        }

        internal override string ToJson(uint id)
        {
            object[] args = new object[1] {id};
            return (string)rusmy.qsmdf(1409233, (System.Reflection.MethodBase)null, this, args);
        }

        internal string ToScript()
        {
            return (string)rusmy.qsmdf(1409024, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        internal void Assign(string name, string source)
        {
            object[] args = new object[2] {name, source};
            rusmy.qsmdf(1409147, (System.Reflection.MethodBase)null, this, args);
        }

        internal void Assign(string name, uint id)
        {
            object[] args = new object[2] {name, id};
            rusmy.qsmdf(1409807, (System.Reflection.MethodBase)null, this, args);
        }

        internal void Apply(string name)
        {
            object[] args = new object[1] {name};
            rusmy.qsmdf(1409917, (System.Reflection.MethodBase)null, this, args);
        }
    }
}
