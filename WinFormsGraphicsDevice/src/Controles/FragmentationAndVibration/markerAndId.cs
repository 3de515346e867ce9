using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    /// <summary>
    /// A marker layer of the vibration map with the id it was added under.
    /// </summary>
    public class markerAndId
    {
        public IconLayer layer;
        public string id;
    }
}
