namespace Calvobex.GoogleMap.Features.Markers
{
    /// <summary>
    /// Class that implements a ball marker as a feature of the map.
    /// </summary>
    public class BallPin : TextMarker
    {
        /// <summary>
        /// Creates a new ball pin.
        /// </summary>
        /// <param name="lat">Latitude of the ball pin.</param>
        /// <param name="lng">Longitude of the ball pin.</param>
        /// <param name="description">Description of the ball pin.</param>
        /// <param name="text">Text of the ball pin.</param>
        public BallPin(double lat, double lng, string description, string text) : 
            base(FeatureTypeOption.BallPin, lat, lng, description, text)
        {
        }

        /// <summary>
        /// Gets the display settings for this feature following the given display mode.
        /// </summary>
        public global::Calvobex.GoogleMap.DisplaySettings.Markers.BallPinDisplaySettings GetDisplaySettings(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode)
        {
            return GetFeatureDisplaySettings(displayMode) as global::Calvobex.GoogleMap.DisplaySettings.Markers.BallPinDisplaySettings;
        }
    }
}
