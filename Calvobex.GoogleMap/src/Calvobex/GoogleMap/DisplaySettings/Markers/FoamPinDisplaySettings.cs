using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
    /// <summary>
    /// Display settings of a FoamPin; written from its callers, in the form of BallPinDisplaySettings.
    /// </summary>
    public class FoamPinDisplaySettings : DrawableMarkerDisplaySettings
    {
        public FoamPinDisplaySettings()
            : base(EFeatureType.MarkerFoamPin, CalvobexColor.Orange)
        {
        }

        public override bool CopyFrom(FeatureDisplaySettings obj)
        {
            if (!(obj is FoamPinDisplaySettings))
                return false;
            return base.CopyFrom(obj);
        }
    }
}
