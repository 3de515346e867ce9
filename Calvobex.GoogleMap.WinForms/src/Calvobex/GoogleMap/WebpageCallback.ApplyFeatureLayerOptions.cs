/*
 * Passes a dynamic payload from the webpage to the map's feature layer collection as a
 * feature-drag dispatch, casting its layer type, data id, zoom level and corner coordinates to
 * typed arguments.
 */
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.Collections;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private void ApplyFeatureLayerOptions(dynamic datas)
        {
            FeatureLayerCollection flf = map.FeatureLayerCollection;

            // Arguments are positional: the top-right corner's latitude and longitude come before
            // the bottom-left corner's.
            flf.DispatchFeatureDragToLayer(
                (FeatureLayerTypeOption)datas.layer_type,//layer_type
                (string)datas.data_id,//data_id
                (int)datas.zoomlevel,//zoomlevel
                (double)datas.tr.lat,//tr.lat
                (double)datas.tr.lng,//tr.lng
                (double)datas.bl.lat,//bl.lat
                (double)datas.bl.lng//bl.lng
                );
        }
    }
}
