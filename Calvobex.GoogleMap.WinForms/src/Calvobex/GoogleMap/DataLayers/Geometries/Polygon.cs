using System.Collections.Generic;
using System.Diagnostics;

namespace Calvobex.GoogleMap.DataLayers.Geometries
{

    /// <summary>
    /// Defines a list of linear rings (including a linear ring representing the outer boundary and inner linear rings representing holes within the polygon).
    /// </summary>
    public class Polygon : Geometry
    {
        /// <summary>
        /// Linear rings defining the polygon.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private List<LinearRing> linearRings;
        public List<LinearRing> LinearRings
        {
            get => this.linearRings;
            private set => this.linearRings = value;
        }

        /// <summary>
        /// Defines a polygon.
        /// </summary>
        /// <param name="linearRings">Linear rings defining the polygon.</param>
        public Polygon(List<LinearRing> linearRings)
            : base(GeometryTypeOption.Polygon) => this.LinearRings = linearRings;

        /// <summary>
        /// Clears every linear ring and then the list of linear rings.
        /// </summary>
        public override void Clear()
        {
            foreach (var l in LinearRings) l.Clear();

            LinearRings.Clear();
        }

        internal override object BuildGeoJson()
        {
            var data = new Dictionary<string, object>();
            data.Add("type", Type.ToString());
            var coordinates = new object[LinearRings.Count];

            for (int r = 0; r < coordinates.Length; r++)
            {
                var ring = new object[LinearRings[r].LatLngs.Count + 1];

                for (int l = 0; l < ring.Length - 1; l++)
                    ring[l] = new[] { LinearRings[r].LatLngs[l].Lng, LinearRings[r].LatLngs[l].Lat };

                ring[ring.Length - 1] = new[] { LinearRings[r].LatLngs[0].Lng, LinearRings[r].LatLngs[0].Lat };
                coordinates[r] = ring;
            }

            data.Add("coordinates", coordinates);
            return data;
        }

        /// <summary>
        /// Combines the base hash code with the hash code of the linear ring list.
        /// </summary>
        /// <returns>Hash code of the polygon.</returns>
        public override int GetHashCode()
        {
            int res = 0;
            unchecked
            {
                res = base.GetHashCode()
                    ^ this.LinearRings.GetHashCode();
            }
            return res;
        }
    }

}
