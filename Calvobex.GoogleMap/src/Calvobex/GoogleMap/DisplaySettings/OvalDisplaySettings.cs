using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// Display settings of the Oval feature type, written from FeatureDisplaySettings.ToString, its
    /// only caller: it names the kind and carries no values of its own.
    /// </summary>
    public class OvalDisplaySettings : FeatureDisplaySettings
    {
        public OvalDisplaySettings()
            : base(EFeatureType.Oval)
        {
        }

        public override string ToString()
        {
            return "OvalDisplaySettings";
        }
    }
}
