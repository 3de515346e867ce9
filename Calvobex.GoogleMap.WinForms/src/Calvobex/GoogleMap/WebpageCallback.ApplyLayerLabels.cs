/*
 * Unpacks dynamic argument objects from the webpage and passes their fields to the map: one adds a
 * feature-layer entry, and three pass geocode results, geocode errors and directions results keyed
 * by request id. Fields are read by member name, so a missing or ill-typed member fails at runtime
 * binding.
 */
using Calvobex.GoogleMap.FeatureLayers.Collections;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private void ApplyLayerOptions3(dynamic a)
        {
            FeatureLayerCollection featureLayerCollection = map.FeatureLayerCollection;

            // Each member is converted to its declared type as it is read, so a bad member fails
            // here, before AddFromJavascript runs.
            string id = a.id;
            int index = a.index;
            bool featureIsForHighLightedLayer = a.featureIsForHighLightedLayer;
            double lat = a.lat;
            double lng = a.lng;
            double anchorX = a.anchorX;
            double anchorY = a.anchorY;

            featureLayerCollection.AddFromJavascript(
                id, index,
                featureIsForHighLightedLayer,
                lat, lng,
                anchorX, anchorY);
        }

        private void ApplyLayerLabel(dynamic a)
        {
            Map map = this.map;

            int requestId = a.requestId;
            string response = a.response;

            // The id and response text go through unchanged; matching them to a request is left to
            // HandleGeocodeResponse.
            map.HandleGeocodeResponse(requestId, response);
        }

        private void ApplyLayerCaption(dynamic a)
        {
            Map map = this.map;

            int requestId = a.requestId;
            string status = a.status;

            map.HandleGeocodeError(requestId, status);
        }

        private void ApplyLayerTooltip(dynamic a)
        {
            Map map = this.map;

            int requestId = a.requestId;
            string response = a.response;

            // Same shape as ApplyLayerLabel, but the response goes to the directions handler.
            map.HandleDirectionsResponse(requestId, response);
        }
    }
}
