/*
 * Forwards a page mouse-over on a data layer feature to the map's data layer; the feature and
 * datapoint pass through as dynamic, while the layer and coordinates are cast.
 */
using Calvobex.GoogleMap.DataLayers;
using Newtonsoft.Json;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private void RaiseDataLayerFeatureMouseOverEvent(dynamic dObj)
        {
            map.DataLayerService.DataLayer.DataLayerFeatureMouseOver(
                dObj.feature,
                (string)dObj.layer,
                dObj.datapoint,
                (double)dObj.lat,
                (double)dObj.lng,
                (double)dObj.x,
                (double)dObj.y);
        }
    }
}
