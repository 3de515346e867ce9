using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
    /// <summary>
    /// Display settings of a BubblePin; written from its callers, in the form of BallPinDisplaySettings.
    /// </summary>
    public class BubblePinDisplaySettings : DrawableMarkerDisplaySettings
    {
        public BubblePinDisplaySettings()
            : base(EFeatureType.MarkerBubblePin, CalvobexColor.White)
        {
        }

        public override bool CopyFrom(FeatureDisplaySettings obj)
        {
            if (!(obj is BubblePinDisplaySettings))
                return false;
            return base.CopyFrom(obj);
        }
    }
}
