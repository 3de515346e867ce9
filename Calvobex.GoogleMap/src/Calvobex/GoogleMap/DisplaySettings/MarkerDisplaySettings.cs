using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// Base of the advanced-marker settings: the pin's background colour, and the check that a
    /// settings object belongs to the same kind of feature.
    /// </summary>
    public abstract class MarkerDisplaySettings : FeatureDisplaySettings
    {
        public CalvobexColor BackgroundColor { get; set; }

        protected MarkerDisplaySettings(EFeatureType featureType, CalvobexColor backgroundColor)
            : base(featureType)
        {
            BackgroundColor = backgroundColor;
        }

        protected MarkerDisplaySettings(EFeatureType featureType)
            : base(featureType)
        {
        }

        /// <summary>
        /// Whether the pin is shown; part of the settings' hash.
        /// </summary>
        public bool IsVisible { get; set; } = true;
    }
}
