using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// Display settings of the PolyLineAngle feature type, written from FeatureDisplaySettings.ToString, its
    /// only caller: it names the kind and carries no values of its own.
    /// </summary>
    public class PolylineAngleDisplaySettings : FeatureDisplaySettings
    {
        public PolylineAngleDisplaySettings()
            : base(EFeatureType.PolyLineAngle)
        {
        }

        public override string ToString()
        {
            return "PolylineAngleDisplaySettings";
        }
    }
}
