/*
 * Forwards a cluster click reported by the webpage to the map's feature layers, casting each
 * dynamic field to its typed argument.
 */
using System.Linq;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private void HandleCallback(dynamic data)
        {
            var fl = map.FeatureLayerCollection;
            // Coordinates arrive as a JSON string of integers; a missing or mistyped field throws
            // at runtime.
            fl.RaiseClusterMouseClick((int)data.id, (string)data.group, (int)data.featureId, JsonHelper.Deserialize<int[]>((string)data.coordinates).ToList(), (double)data.lat, (double)data.lng, (double)data.x, (double)data.y);
        }
    }
}
