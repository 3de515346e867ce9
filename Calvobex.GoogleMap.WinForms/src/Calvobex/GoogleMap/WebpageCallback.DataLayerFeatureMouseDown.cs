/*
 * Passes a data-layer mouse-down message from the page to the map's DataLayer as separate
 * arguments.
 */
using System.Linq;
using Calvobex.GoogleMap.DataLayers;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;
using System.Web.UI.WebControls;
using TextBox = System.Windows.Controls.TextBox;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// address to receive asynchronous messages from webpages 
    /// </summary>
    public partial class WebpageCallback
    {
        #region callback event must define
        //# DataLayerFeatureMouseDown
        private void RaiseDataLayerFeatureMouseDownEvent(dynamic dObj)
        {
           
            // Arguments go in the order longitude, latitude, then lat, lng, and mapItemID and
            // extObj stay dynamic. All four numbers must convert to double or the cast throws
            // before OnFeatureMouseDown runs.
            map.DataLayerService.DataLayer.OnFeatureMouseDown(dObj.mapItemID,(string)dObj.featureType,dObj.extObj,
                (double)dObj.longitude,(double)dObj.latitude,(double)dObj.lat,(double)dObj.lng);

        }
        #endregion
    }
}
