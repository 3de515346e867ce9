/*
 * Adds a collision behavior and an altitude to Marker, both readable and settable after
 * construction. Subclasses pass their own feature type through the protected constructor, which
 * forwards position and description to Marker.
 */
using System;

using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.Features.Markers;

namespace Calvobex.GoogleMap.Features.AdvancedMarkers
{
    public abstract class AdvancedMarker : Marker
    {
        private ECollisionBehavior collisionBehavior;
        private double altitude;

        public ECollisionBehavior CollisionBehavior { get => this.collisionBehavior; set => this.collisionBehavior = value; }
        public double Altitude { get => this.altitude; set => this.altitude = value; }

        /// <summary>
        /// Altitude falls back to 0.0 when omitted, but collision behavior has no default here, so
        /// each subclass chooses one.
        /// </summary>
        protected AdvancedMarker(EFeatureType type, double lat, double lng, String description, ECollisionBehavior collisionBehavior, double altitude = 0.0)
            : base(type, lat, lng, description)
        {
            this.CollisionBehavior = collisionBehavior;
            this.Altitude = altitude;
        }

        /// <summary>
        /// Equality, hashing and text all come from Marker alone; these three overrides never read
        /// CollisionBehavior or Altitude.
        /// </summary>
        public override bool Equals(Object obj) => base.Equals(obj);

        public override Int32 GetHashCode() => base.GetHashCode();

        public override String ToString() => base.ToString();
    }
}
