/*
 * A concrete advanced marker always tagged EFeatureType.SvgPin. The overloads differ only in which
 * of collision behavior and altitude are given, with missing ones set to Required and 0.0.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.AdvancedMarkers;

namespace Calvobex.GoogleMap.Features.AdvancedMarkers
{
    public class SvgPin : AdvancedMarker
    {
        public SvgPin(double lat, double lng, string description) : base(EFeatureType.SvgPin, lat, lng, description, ECollisionBehavior.Required, 0.0)
        {
        }

        public SvgPin(double lat, double lng, string description, ECollisionBehavior collisionBehavior) : base(EFeatureType.SvgPin, lat, lng, description, collisionBehavior, 0.0)
        {
        }

        public SvgPin(double lat, double lng, string description, double altitude) : base(EFeatureType.SvgPin, lat, lng, description, ECollisionBehavior.Required, altitude)
        {
        }

        public SvgPin(double lat, double lng, string description, ECollisionBehavior collisionBehavior, double altitude) : base(EFeatureType.SvgPin, lat, lng, description, collisionBehavior, altitude)
        {
        }

        /// <summary>
        /// Returns the base display settings for the mode cast to SvgPinDisplaySettings; any other
        /// runtime type throws InvalidCastException, and null stays null.
        /// </summary>
        public SvgPinDisplaySettings GetDisplaySettings(EFeatureDisplayMode displayMode) => (SvgPinDisplaySettings)base.GetFeatureDisplaySettings(displayMode);
    }
}
