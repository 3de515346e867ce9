/*
 * Unpacks a mouse-event payload from the web page into typed values and hands them to the map's
 * feature layer collection, which raises the feature click event.
 */
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.Collections;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        // mouse event

        private void ApplyLayerOptions(dynamic obj)
        {
            FeatureLayerCollection featureLayers = map.FeatureLayerCollection;
            // Each cast is bound at runtime, so a payload field of an incompatible type fails
            // here, before any event is raised.
            FeatureLayerTypeOption type = (FeatureLayerTypeOption)obj.type;
            string id = (string)obj.id;
            int index = (int)obj.index;
            double x = (double)obj.x;
            double y = (double)obj.y;
            double xPx = (double)obj.xPx;
            double yPx = (double)obj.yPx;
            int eventId = (int)obj.eventId;

            featureLayers.RaiseFeatureMouseClickEvent(type, id, index, x, y, xPx, yPx, eventId);
        }
    }
}
