/*
 * Circle is a feature defined by a center point and a radius, created as not editable and
 * changeable only from inside its own assembly through internal setters. Equals and GetHashCode
 * cover the same state: the base feature state, editability, center and radius. GetDisplaySettings
 * narrows the base class's per-mode settings to the circle-specific settings type.
 */
namespace Calvobex.GoogleMap.Features
{
    public class Circle : PortableFeature
    {
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool editable;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Calvobex.GoogleMap.GeoData.LatLng center;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private double radius;
        public bool Editable { get { return editable; } internal set { editable = value; } }

        public global::Calvobex.GoogleMap.GeoData.LatLng Center { get { return center; } internal set { center = value; } }

        public double Radius { get { return radius; } internal set { radius = value; } }

        public Circle(global::Calvobex.GoogleMap.GeoData.LatLng center, double radius) : base(FeatureTypeOption.Circle)
        {
            Center = center;
            Radius = radius;
            Editable = false;
        }

        public global::Calvobex.GoogleMap.DisplaySettings.CircleDisplaySettings GetDisplaySettings(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode)
        {
            // The as cast yields null instead of throwing when the settings stored for that mode
            // are missing or of another type.
            return GetDisplaySettingsFor(displayMode) as global::Calvobex.GoogleMap.DisplaySettings.CircleDisplaySettings;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Circle;
            if (other == null)
            {
                return false;
            }

            if (!base.Equals(obj))
            {
                return false;
            }

            if (Editable != other.Editable)
            {
                return false;
            }

            // When both centers are set, the centers and radii decide the result.
            if (Center != null && other.Center != null)
            {
                return Center.Equals(other.Center) && Radius == other.Radius;
            }

            // Otherwise the circles are equal only if both centers are null and the radii match,
            // so a null center never equals a set one.
            return Center == null && other.Center == null && Radius == other.Radius;
        }

        public override int GetHashCode()
        {
            int hash = base.GetHashCode() ^ Editable.GetHashCode();
            // A null center is left out of the hash, which matches Equals treating two null
            // centers as equal.
            if (Center != null)
            {
                hash ^= Center.GetHashCode();
            }

            hash ^= Radius.GetHashCode();
            return hash;
        }
    }
}
