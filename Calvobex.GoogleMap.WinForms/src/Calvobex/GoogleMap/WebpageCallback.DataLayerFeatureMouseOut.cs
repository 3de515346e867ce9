/*
 * Forwards a page mouse-out on a data layer feature to the map's data layer, passing the page
 * object's layer id, feature id and coordinate members in order.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Calvobex.GoogleMap.DataLayers;
using Microsoft.Web.WebView2.WinForms;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private void RaiseDataLayerFeatureMouseOutEvent(dynamic dObj)
        {
            map.DataLayerService.DataLayer.OnDataLayerFeatureMouseOut(dObj.dataLayerID, (string)dObj.featureID, dObj.x, (double)dObj.y, (double)dObj.z, (double)dObj.latitude, (double)dObj.longitude);
        }
    }
}
