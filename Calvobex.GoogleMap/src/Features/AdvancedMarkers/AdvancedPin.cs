/*
 * A concrete advanced marker always tagged EFeatureType.AdvancedPin. Its four constructors cover
 * each combination of the optional collision behavior and altitude, filling in Required and 0.0
 * for whichever is left out.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.AdvancedMarkers;

namespace Calvobex.GoogleMap.Features.AdvancedMarkers
{
    public class AdvancedPin : AdvancedMarker
    {
        public AdvancedPin(double lat, double lng, string description) : base(EFeatureType.AdvancedPin, lat, lng, description, ECollisionBehavior.Required, 0.0)
        {
        }

        public AdvancedPin(double lat, double lng, string description, ECollisionBehavior collisionBehavior)  : base(EFeatureType.AdvancedPin, lat, lng, description, collisionBehavior, 0.0)
        {
        }

        public AdvancedPin(double lat, double lng, string description, double altitude) : base(EFeatureType.AdvancedPin, lat, lng, description, ECollisionBehavior.Required, altitude)
        {
        }

        public AdvancedPin(double lat, double lng, string description, ECollisionBehavior collisionBehavior, double altitude) : base(EFeatureType.AdvancedPin, lat, lng, description, collisionBehavior, altitude)
        {
        }

        /// <summary>
        /// Narrows the base display settings for the given mode to AdvancedPinDisplaySettings; the
        /// explicit cast throws InvalidCastException if the base returns another type, and lets
        /// null through as null.
        /// </summary>
        public AdvancedPinDisplaySettings GetDisplaySettings(EFeatureDisplayMode displayMode) => (AdvancedPinDisplaySettings)base.GetFeatureDisplaySettings(displayMode);
    }
}
