/*
 * Holds a path of LatLng points and a sample count for one elevation request, clamping the count
 * into the range 2 to 512 on every set. Equality and hashing both use the path in order plus the
 * sample count, so equal requests hash alike.
 */
using System.Collections.Generic;
using System.Linq;

namespace Calvobex.GoogleMap.Elevation {
    public class PathElevationRequest {
        int sampleCount;
        public List<global::Calvobex.GoogleMap.GeoData.LatLng> PathCollection {
            get;
            private set;
        }
        public int SampleCount {
            get {
                return this.sampleCount;
            }
            // Out-of-range values are clamped rather than rejected: 1 becomes 2, 1000 becomes 512,
            // and 100 is kept.
            set {
                if (value < 2) {
                    this.sampleCount = 2;
                    return;
                }
                if (value > 512) {
                    this.sampleCount = 512;
                } else {
                    this.sampleCount = value;
                }
            }
        }

        public PathElevationRequest() {
            this.PathCollection = new List<global::Calvobex.GoogleMap.GeoData.LatLng>();
            this.SampleCount = 2;
        }
        public override bool Equals(object obj) {
            PathElevationRequest other = obj as PathElevationRequest;
            bool isOtherNull = other == null;
            if (isOtherNull) {
                return false;
            }
            if (this.SampleCount != other.SampleCount) {
                return false;
            }
            // SequenceEqual is order-sensitive and uses LatLng's default equality, so the same
            // points in another order are unequal.
            if (!this.PathCollection.SequenceEqual(other.PathCollection)) {
                return false;
            }
            return true;
        }
        public override int GetHashCode() {
            int result = 0;
            foreach (global::Calvobex.GoogleMap.GeoData.LatLng point in this.PathCollection) {
                // Folds the point hashes in path order with a multiplier of 31, and unchecked lets
                // overflow wrap instead of throwing.
                result = unchecked(result * 31 + EqualityComparer<global::Calvobex.GoogleMap.GeoData.LatLng>.Default.GetHashCode(point));
            }
            int sampleHash = this.SampleCount.GetHashCode();
            result = result ^ sampleHash;
            return result;
        }
    }
}
