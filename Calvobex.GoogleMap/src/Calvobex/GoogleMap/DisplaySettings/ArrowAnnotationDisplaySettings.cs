using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// Display settings of the ArrowAnnotation feature type, written from FeatureDisplaySettings.ToString, its
    /// only caller: it names the kind and carries no values of its own.
    /// </summary>
    public class ArrowAnnotationDisplaySettings : FeatureDisplaySettings
    {
        public ArrowAnnotationDisplaySettings()
            : base(EFeatureType.ArrowAnnotation)
        {
        }

        public override string ToString()
        {
            return "ArrowAnnotationDisplaySettings";
        }
    }
}
