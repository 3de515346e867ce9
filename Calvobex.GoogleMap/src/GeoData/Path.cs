/*
 * Keeps an ordered list of LatLng points as a WebMessage. A constructor sets the list once through
 * the private LatLngs setter: a new empty list, the caller's list, or an empty list that Load then
 * fills from a name and a source string. Load, the LatLngs accessors and Equals pass rusmy.qsmdf
 * the currently running method, resolved against this instance's runtime type, where the other
 * members pass null.
 */
namespace Calvobex.GoogleMap.GeoData
{
    public class Path : Calvobex.GoogleMap.JavaScript.WebMessage
    {
        public Path()
        {
            LatLngs = new System.Collections.Generic.List<LatLng>();
        }

        public Path(System.Collections.Generic.List<LatLng> latLngs)
        {
            // The caller's list is handed to the setter as is, with no null check in this
            // constructor.
            LatLngs = latLngs;
        }

        internal Path(string name, string source)
        {
            // An empty list is assigned before Load runs, so LatLngs already holds a list when
            // Load is called.
            LatLngs = new System.Collections.Generic.List<LatLng>();
            Load(name, source);
        }

        /// <summary>
        /// Both internal shortcuts end in the string constructor, with rusit.neciw(id) or
        /// rusit.penxj as the source.
        /// </summary>
        internal Path(string name, uint id) : this(name, rusit.neciw(id))
        {
        }

        internal Path(string name) : this(name, rusit.penxj)
        {
        }

        private void Load(string name, string source)
        {
            object[] args = new object[2] {name, source};
            // GetMethodFromHandle with GetType().TypeHandle yields the current method as seen from
            // the instance's actual type, handed over in place of the null most members pass.
            rusmy.qsmdf(1420341, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle,
                                                                                   GetType().TypeHandle), this, args);
        }

        private System.Collections.Generic.List<LatLng> latLngs;

        public System.Collections.Generic.List<LatLng> LatLngs
        {
            get
            {
                return (System.Collections.Generic.List<LatLng>)rusmy.qsmdf(1418438, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle,
                                                                                                                                        GetType().TypeHandle), this, (object[])null);
            }
            // Private, so outside code can change the list's contents but cannot replace it; only
            // the constructors call this setter.
            private set
            {
                object[] args = new object[1] {value};
                rusmy.qsmdf(1420501, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle,
                                                                                       GetType().TypeHandle), this, args);
            }
        }

        public void Clear()
        {
            rusmy.qsmdf(1421058, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        public override bool Equals(object obj)
        {
            object[] args = new object[1] {obj};
            return (bool)rusmy.qsmdf(1421176, System.Reflection.MethodBase.GetMethodFromHandle(System.Reflection.MethodBase.GetCurrentMethod().MethodHandle,
                                                                                                GetType().TypeHandle), this, args);
        }

        /// <summary>
        /// GetHashCode passes null for the method while Equals passes the resolved current method,
        /// yet the two must still agree for hashed collections.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)rusmy.qsmdf(1419501, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        public override string ToString()
        {
            return (string)rusmy.qsmdf(1419457, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        internal string ToScript(string name)
        {
            object[] args = new object[1] {name};
            return (string)rusmy.qsmdf(1419352, (System.Reflection.MethodBase)null, this, args);
        }

        internal override string ToJson(uint id)
        {
            object[] args = new object[1] {id};
            return (string)rusmy.qsmdf(1418423, (System.Reflection.MethodBase)null, this, args);
        }

        internal string ToScript()
        {
            return (string)rusmy.qsmdf(1418467, (System.Reflection.MethodBase)null, this, (object[])null);
        }

        internal void Assign(string name, string source)
        {
            object[] args = new object[2] {name, source};
            rusmy.qsmdf(1418274, (System.Reflection.MethodBase)null, this, args);
        }

        internal void Assign(string name, uint id)
        {
            object[] args = new object[2] {name, id};
            rusmy.qsmdf(1418102, (System.Reflection.MethodBase)null, this, args);
        }

        internal void Apply(string name)
        {
            object[] args = new object[1] {name};
            rusmy.qsmdf(1418348, (System.Reflection.MethodBase)null, this, args);
        }
    }
}
