/*
 * Extends a latitude/longitude point with a numeric weight, and makes equality and hashing take
 * that weight into account alongside the inherited coordinates.
 */
using Calvobex.GoogleMap.GeoData.Extensions;
using System;

namespace Calvobex.GoogleMap.GeoData
{
    /// <summary>
    /// Point geographic coordinate point with weighted.
    /// </summary>
    public class WeightedLatLng : LatLng
    {
        public double Weight { get; set; }

        public WeightedLatLng(double lat, double lng, double weight)
            : base(lat, lng)
        {
            Weight = weight;
        }

        public WeightedLatLng(WeightedLatLng weightedLatLng)
            : base(weightedLatLng)
        {
            Weight = weightedLatLng.Weight;
        }

        public override bool Equals(object obj)
        {
            // A plain LatLng or any other type becomes null here, so it never equals a
            // WeightedLatLng even with the same coordinates.
            var latLng = obj as WeightedLatLng;
            var isEquals = latLng != null;
            if (!isEquals) return false;

            var isSameLatLng = base.Equals(latLng);
            // Exact comparison: weights 1.0 and 1.0000001 make the points unequal.
            var isSameWeight = Weight == latLng.Weight;

            return isSameLatLng && isSameWeight;
        }

        public override int GetHashCode()
        {
            var hashLatLng = base.GetHashCode();
            var hashtWeight = Weight.GetHashCode();

            return hashLatLng ^ hashtWeight;
        }
    }
}
