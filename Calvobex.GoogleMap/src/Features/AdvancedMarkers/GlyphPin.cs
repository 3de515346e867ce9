/*
 * A concrete advanced marker always tagged EFeatureType.GlyphPin. Four constructor overloads let
 * callers omit collision behavior, altitude or both, in which case Required and 0.0 are used.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.AdvancedMarkers;

namespace Calvobex.GoogleMap.Features.AdvancedMarkers
{
    public class GlyphPin : AdvancedMarker
    {
        public GlyphPin(double lat, double lng, string description) : base(EFeatureType.GlyphPin, lat, lng, description, ECollisionBehavior.Required, 0.0)
        {
        }

        public GlyphPin(double lat, double lng, string description, ECollisionBehavior collisionBehavior) : base(EFeatureType.GlyphPin, lat, lng, description, collisionBehavior, 0.0)
        {
        }

        public GlyphPin(double lat, double lng, string description, double altitude) : base(EFeatureType.GlyphPin, lat, lng, description, ECollisionBehavior.Required, altitude)
        {
        }

        public GlyphPin(double lat, double lng, string description, ECollisionBehavior collisionBehavior, double altitude) : base(EFeatureType.GlyphPin, lat, lng, description, collisionBehavior, altitude)
        {
        }

        /// <summary>
        /// Casts the base settings for this mode to GlyphPinDisplaySettings; a result of any other
        /// type makes the cast throw InvalidCastException, while null passes through.
        /// </summary>
        public GlyphPinDisplaySettings GetDisplaySettings(EFeatureDisplayMode displayMode) => (GlyphPinDisplaySettings)base.GetFeatureDisplaySettings(displayMode);
    }
}
