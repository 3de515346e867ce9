using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// Display settings of the ArcSector feature type, written from FeatureDisplaySettings.ToString, its
    /// only caller: it names the kind and carries no values of its own.
    /// </summary>
    public class ArcSectorDisplaySettings : FeatureDisplaySettings
    {
        public ArcSectorDisplaySettings()
            : base(EFeatureType.ArcSector)
        {
        }

        public override string ToString()
        {
            return "ArcSectorDisplaySettings";
        }
    }
}
