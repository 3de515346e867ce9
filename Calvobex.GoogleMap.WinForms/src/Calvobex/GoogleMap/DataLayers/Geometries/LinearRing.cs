/*
 * Wraps a list of LatLng points as a ring that compares by value: two rings are equal when their
 * point lists match element by element in order.
 */
namespace Calvobex.GoogleMap.DataLayers.Geometries
{
    using System.Collections.Generic;
    using System.Linq;

    using Calvobex.GoogleMap.GeoData;

    public class LinearRing
    {
        #region 构造方法

        public LinearRing()
        {
            this.LatLngs = new List<LatLng>();
        }
        public LinearRing(List<LatLng> latLngs)
        {
            // A null argument becomes an empty list, so LatLngs is never null. A non-null list is
            // kept by reference, so later changes the caller makes to it show up in this ring.
            this.LatLngs = latLngs ?? new List<LatLng>();
        }

        #endregion

        #region 属性

        public List<LatLng> LatLngs { get; private set; }

        #endregion

        #region 方法

        public void Clear()
        {
            this.LatLngs.Clear();
        }
        public override bool Equals(object obj)
        {
            var other = obj as LinearRing;
            var sameType = other != null;
            if (!sameType)
            {
                return false;
            }
            // Order matters here: the same points in a different order are not equal.
            return this.LatLngs.SequenceEqual(other.LatLngs);
        }
        public override int GetHashCode()
        {
            // This sums the point hashes with wraparound, and null entries add 0. An empty ring
            // hashes to 0, and reordered rings share a hash, which is still consistent with
            // Equals.
            int hash = 0;
            unchecked
            {
                foreach (var latLng in this.LatLngs)
                {
                    hash += latLng != null ? latLng.GetHashCode() : 0;
                }
            }
            return hash;
        }

        #endregion
    }
}
