using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// Display settings of the Point feature type, written from FeatureDisplaySettings.ToString, its
    /// only caller: it names the kind and carries no values of its own.
    /// </summary>
    public class PointDisplaySettings : FeatureDisplaySettings
    {
        public PointDisplaySettings()
            : base(EFeatureType.Point)
        {
        }

        public override string ToString()
        {
            return "PointDisplaySettings";
        }
    }
}
