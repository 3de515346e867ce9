namespace Calvobex.GoogleMap.Features.Markers
{
    /// <summary>
    /// Class that implements a bubble marker as a feature of the map.
    /// </summary>
    public class BubblePin : TextMarker
    {
        /// <summary>
        /// Creates a new bubble pin.
        /// </summary>
        /// <param name="lat">Latitude of the bubble pin.</param>
        /// <param name="lng">Longitude of the bubble pin.</param>
        /// <param name="description">Description of the bubble pin.</param>
        /// <param name="text">Text of the bubble pin.</param>
        public BubblePin(double lat, double lng, string description, string text) : 
            base(FeatureTypeOption.BubblePin, lat, lng, description, text)
        {
        }

        /// <summary>
        /// Gets the display settings for this feature following the given display mode.
        /// </summary>
        public global::Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings GetDisplaySettings(global::Calvobex.GoogleMap.DisplaySettings.DisplayModeOption displayMode)
        {
            return GetFeatureDisplaySettings(displayMode) as global::Calvobex.GoogleMap.DisplaySettings.Markers.BubblePinDisplaySettings;
        }
    }
}
