using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// Display settings of the DrawPoint feature type, written from FeatureDisplaySettings.ToString, its
    /// only caller: it names the kind and carries no values of its own.
    /// </summary>
    public class DefaultMarkerDisplaySettings : FeatureDisplaySettings
    {
        public DefaultMarkerDisplaySettings()
            : base(EFeatureType.DrawPoint)
        {
        }

        public override string ToString()
        {
            return "DefaultMarkerDisplaySettings";
        }
    }
}
