/*
 * Holds one of three forms of search bias: a single point, a bounds rectangle, or a center with a
 * radius. Each constructor fills only its own form's members and sets the others to null, so a
 * reader can tell the form by which member is non-null. All members are read-only outside the
 * class once it is built.
 */
using System.Diagnostics;
using Calvobex.GoogleMap.GeoData;
namespace Calvobex.GoogleMap.Places
{
    public class LocationBias
    {
        /// <summary>
        /// The backing fields are hidden from debugger views, so only the properties show there.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private LatLng origin;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private LatLngBounds bounds;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private LatLng center;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double radius;

        public LocationBias(LatLng latLng) {
            Origin = latLng;
            Bounds = null;
            Center = null;
            // Radius is a non-nullable double, so this form assigns it too; only the
            // center-and-radius form takes the radius from the caller.
            Radius = Numbers.iqr(4);
        }

        public LocationBias(LatLngBounds bounds) {
            Origin = null;
            Bounds = bounds;
            Center = null;
            Radius = Numbers.iqr(4);
        }

        public LocationBias(LatLng center, double radius) {
            Origin = null;
            Bounds = null;
            Center = center;
            Radius = radius;
        }

        internal LatLng Origin {
            get {
                return origin;
            }
            private set {
                origin = value;
            }
        }

        internal LatLngBounds Bounds {
            get {
                return bounds;
            }
            private set {
                bounds = value;
            }
        }

        internal LatLng Center {
            get {
                return center;
            }
            private set {
                center = value;
            }
        }

        internal double Radius {
            get {
                return radius;
            }
            private set {
                radius = value;
            }
        }
    }
}
