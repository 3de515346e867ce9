/*
 * Forwards a feature mouse event from the page to the FeatureLayerCollection with the layer type,
 * uuid, index, map point and screen point.
 */
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.Collections;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private void ApplyLayerSettings(dynamic arg)
        {
            FeatureLayerCollection collection = map.FeatureLayerCollection;

            // The type is converted to FeatureLayerTypeOption at run time, so the page must send a
            // value that converts to that enum.
            FeatureLayerTypeOption type = arg.type;
            string uuid = arg.uuid;
            int index = arg.index;
            double point_x = arg.point_x;
            double point_y = arg.point_y;
            double point_screen_x = arg.point_screen_x;
            double point_screen_y = arg.point_screen_y;

            collection.RaiseFeatureMouseEvent(type, uuid, index, point_x, point_y, point_screen_x, point_screen_y);
        }
    }
}
