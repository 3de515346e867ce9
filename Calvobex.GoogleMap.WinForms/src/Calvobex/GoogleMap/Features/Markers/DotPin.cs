using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;

namespace Calvobex.GoogleMap.Features.Markers
{
    /// <summary>
    /// Class that implements a dot marker as a feature of the map.
    /// </summary>
    public class DotPin : Marker
    {
        /// <summary>
        /// Creates a new marker.
        /// </summary>
        /// <param name="lat">Latitude of the marker.</param>
        /// <param name="lng">Longitude of the marker.</param>
        /// <param name="description">Description of the marker.</param>
        public DotPin(double lat, double lng, string description) : 
            base(FeatureTypeOption.DotPin, lat, lng, description)
        {
        }

        /// <summary>
        /// Gets the display settings for this feature following the given display mode.
        /// </summary>
        /// <param name="displayMode">Output device.</param>
        /// <returns>Settings that determine how the feature will be displayed on the map.</returns>
        public DotPinDisplaySettings GetDisplaySettings(DisplayModeOption displayMode)
        {
            var settings = GetFeatureDisplaySettings(displayMode) as DotPinDisplaySettings;

            return settings;
        }
    }
}
