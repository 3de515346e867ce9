using Calvobex.GoogleMap.FeatureLayers;

namespace WinFormsGraphicsDevice.Controles.FragmentationAndVibration
{
    /// <summary>
    /// A polyline layer of the vibration map with the id it was added under.
    /// </summary>
    public class polylineAndId
    {
        public PolylineLayer layer;
        public string id;
    }
}
