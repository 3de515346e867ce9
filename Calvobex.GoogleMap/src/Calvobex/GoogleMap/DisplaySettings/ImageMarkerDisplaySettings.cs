using Calvobex.GoogleMap.Features;

namespace Calvobex.GoogleMap.DisplaySettings
{
    /// <summary>
    /// Display settings of the ImageMarker feature type, written from FeatureDisplaySettings.ToString, its
    /// only caller: it names the kind and carries no values of its own.
    /// </summary>
    public class ImageMarkerDisplaySettings : FeatureDisplaySettings
    {
        public ImageMarkerDisplaySettings()
            : base(EFeatureType.ImageMarker)
        {
        }

        public override string ToString()
        {
            return "ImageMarkerDisplaySettings";
        }
    }
}
