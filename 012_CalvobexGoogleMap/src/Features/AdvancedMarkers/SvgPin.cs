using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.AdvancedMarkers;

namespace Calvobex.GoogleMap.Features.AdvancedMarkers
{
    public class SvgPin : AdvancedMarker
    {
        /// <summary>
        /// Defaults to REQUIRED collision behaviour and altitude 0.0; the type passed to the base
        /// is SVGPin.
        /// </summary>
        public SvgPin(double lat, double lng, string description) : base(EFeatureType.SVGPin, lat, lng, description, ECollisionBehavior.REQUIRED, 0.0)
        {
        }

        public SvgPin(double lat, double lng, string description, ECollisionBehavior collisionBehavior) : base(EFeatureType.SVGPin, lat, lng, description, collisionBehavior, 0.0)
        {
        }

        public SvgPin(double lat, double lng, string description, double altitude) : base(EFeatureType.SVGPin, lat, lng, description, ECollisionBehavior.REQUIRED, altitude)
        {
        }

        public SvgPin(double lat, double lng, string description, ECollisionBehavior collisionBehavior, double altitude) : base(EFeatureType.SVGPin, lat, lng, description, collisionBehavior, altitude)
        {
        }

        /// <summary>
        /// Hides the base method; the cast throws InvalidCastException if the settings for this
        /// mode are not SvgPinDisplaySettings.
        /// </summary>
        public SvgPinDisplaySettings GetDisplaySettings(EFeatureDisplayMode displayMode) => (SvgPinDisplaySettings)base.GetDisplaySettings(displayMode);
    }
}
