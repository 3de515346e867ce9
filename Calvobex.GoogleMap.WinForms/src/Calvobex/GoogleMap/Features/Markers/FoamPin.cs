using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;

namespace Calvobex.GoogleMap.Features.Markers
{
    /// <summary>
    /// Class that implements a foam marker as a feature of the map.
    /// </summary>
    public class FoamPin : TextMarker
    {
        /// <summary>
        /// Creates a new foam pin.
        /// </summary>
        /// <param name="lat">Latitude of the foam pin.</param>
        /// <param name="lng">Longitude of the foam pin.</param>
        /// <param name="description">Description of the foam pin.</param>
        /// <param name="text">Text of the foam pin.</param>
        public FoamPin(double lat, double lng, string description, string text) : 
            base(FeatureTypeOption.FoamPin, lat, lng, description, text)
        {
        }

        /// <summary>
        /// Gets the display settings for this feature following the given display mode.
        /// </summary>
        /// <param name="displayMode">Output device.</param>
        /// <returns>Settings that determine how the feature will be displayed on the map.</returns>
        public FoamPinDisplaySettings GetDisplaySettings(DisplayModeOption displayMode)
        {
            var settings = GetFeatureDisplaySettings(displayMode) as FoamPinDisplaySettings;

            return settings;
        }
    }
}
