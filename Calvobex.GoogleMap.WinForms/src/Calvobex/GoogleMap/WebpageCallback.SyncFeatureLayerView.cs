/*
 * Copies the page object's type, id and eight coordinates into typed locals, converting each
 * dynamic member on assignment, and passes them in the same order to
 * FeatureLayerCollection.UpdateCoordinates, which runs only if every conversion succeeds.
 */
using Calvobex.GoogleMap.FeatureLayers.Collections;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {

        private void SyncFeatureLayerView(dynamic sender)
        {
            var featureLayerCollection = map.FeatureLayerCollection;
            string type = sender.type;
            int id = sender.id;
            double lat1 = sender.lat1;
            double lon1 = sender.lon1;
            double lat2 = sender.lat2;
            double lon2 = sender.lon2;
            double A1 = sender.A1;
            double A2 = sender.A2;
            double B1 = sender.B1;
            double B2 = sender.B2;

            featureLayerCollection.UpdateCoordinates(type, id, lat1, lon1, lat2, lon2, A1, A2, B1, B2);
        }
    }
}
