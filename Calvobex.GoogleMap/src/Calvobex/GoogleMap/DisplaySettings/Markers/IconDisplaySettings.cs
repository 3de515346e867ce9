using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
    /// <summary>
    /// Display settings of a Icon; written from its callers, in the form of BallPinDisplaySettings.
    /// </summary>
    public class IconDisplaySettings : DrawableMarkerDisplaySettings
    {
        public IconDisplaySettings()
            : base(EFeatureType.MarkerIcon, CalvobexColor.Red)
        {
        }

        public override bool CopyFrom(FeatureDisplaySettings obj)
        {
            if (!(obj is IconDisplaySettings))
                return false;
            return base.CopyFrom(obj);
        }
    }
}
