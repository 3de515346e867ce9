using Geodata.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Geodata.GoogleMap.Metadata;
using Geodata.GoogleMap.MapOptions;
using Geodata.GoogleMap.DataLayers;
using Microsoft.Web.WebView2.WinForms;

namespace Geodata.GoogleMap
{
    public partial class WebpageCallback
    {
        private void RaiseDataLayerFeatureMouseOutEvent(dynamic dObj)
        {
            map.DataLayerService.DataLayer.OnDataLayerFeatureMouseOut(dObj.dataLayerID, (string)dObj.featureID, dObj.x, (double)dObj.y, (double)dObj.z, (double)dObj.latitude, (double)dObj.longitude);
        }
    }
}
