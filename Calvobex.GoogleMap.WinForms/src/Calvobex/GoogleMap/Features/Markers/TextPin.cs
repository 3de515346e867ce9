/*
 * A text marker whose feature type is always TextPin, with display settings looked up per display
 * mode.
 */
using Calvobex.GoogleMap.DisplaySettings;
using Calvobex.GoogleMap.DisplaySettings.Markers;

namespace Calvobex.GoogleMap.Features.Markers
{
    public class TextPin : TextMarker
    {
        public TextPin(double lat, double lng, string description, string text)
            : base(FeatureTypeOption.TextPin, lat, lng, description, text)
        {}

        public TextPinDisplaySettings GetDisplaySettings(DisplayModeOption displayMode)
        {
            // The as cast gives null instead of throwing when the settings returned for this mode
            // are not TextPinDisplaySettings.
            TextPinDisplaySettings result = GetFeatureDisplaySettings(displayMode) as TextPinDisplaySettings;
            return result;
        }
    }
}
