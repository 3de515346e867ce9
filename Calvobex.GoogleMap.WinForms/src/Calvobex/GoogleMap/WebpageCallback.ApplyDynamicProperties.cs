/*
 * Reads a feature double-click's fields from a dynamically typed sender and forwards them to the
 * map's feature layer collection for dispatch.
 */
using System.Windows.Forms;

using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.Collections;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private void ApplyDynamicProperties(object sender)
        {
            // Members resolve at run time, so a missing or unconvertible field throws on read,
            // before any dispatch happens.
            dynamic sc = sender;
            var flc = map.FeatureLayerCollection;

            FeatureLayerTypeOption featureLayerType = sc.layertype;
            string uuid = sc.uuid;
            int index = sc.index;

            double lat = sc.latitude;
            double lon = sc.longitude;
            // The clicked point is passed separately from the feature's own position.
            double clickedLat = sc.clickedLatitude;
            double clickedLon = sc.clickedLongitude;


            flc.DispatchFeatureDoubleClick(featureLayerType, uuid, index, lat, lon, clickedLat, clickedLon);
        }
    }
}
