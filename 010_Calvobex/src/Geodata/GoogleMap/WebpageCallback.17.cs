using Geodata.GoogleMap.DataLayers;
using Geodata.GoogleMap.DataModels;
using Geodata.GoogleMap.EventArg;
using Geodata.GoogleMap.MapHelpers;
using Newtonsoft.Json;

namespace Geodata.GoogleMap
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
