using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// Display settings of the TextAnnotation feature type, written from FeatureDisplaySettings.ToString, its
    /// only caller: it names the kind and carries no values of its own.
    /// </summary>
    public class TextAnnotationDisplaySettings : FeatureDisplaySettings
    {
        public TextAnnotationDisplaySettings()
            : base(EFeatureType.TextAnnotation)
        {
        }

        public override string ToString()
        {
            return "TextAnnotationDisplaySettings";
        }
    }
}
