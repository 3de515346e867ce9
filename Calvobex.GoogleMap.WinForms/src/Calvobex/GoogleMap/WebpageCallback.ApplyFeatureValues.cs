/*
 * Turns page messages about feature mouse events into events on the map's FeatureLayerCollection.
 * The source name, feature index and two coordinate pairs are read from a dynamic message object.
 */
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.Collections;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using System.Linq;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        /// <summary>
        /// Each field is looked up by name through dynamic binding at run time, so a renamed or
        /// non-numeric page field fails only when a message arrives. The values are passed on
        /// unchanged as a mouse-up event.
        /// </summary>
        private void ApplyFeatureValues(object json)
        {
            FeatureLayerCollection featureLayerCollection = map.FeatureLayerCollection;
            string itemsFetchFrom = ((dynamic)json).from;
            int itemIndex = ((dynamic)json).index;
            double lat = ((dynamic)json).Lat;
            double lng = ((dynamic)json).Lng;
            double swLat = ((dynamic)json).SWLat;
            double swLng = ((dynamic)json).SWLng;


            featureLayerCollection.RaiseFeatureMouseUpEvent(itemsFetchFrom, itemIndex, lat, lng, swLat, swLng);
        }

        /// <summary>
        /// Reads the same six fields as ApplyFeatureValues and differs only in raising the tertiary
        /// mouse event.
        /// </summary>
        private void ApplyFeatureValuesAlt(object json)
        {
            FeatureLayerCollection featureLayerCollection = map.FeatureLayerCollection;
            string itemsFetchFrom = ((dynamic)json).from;
            int itemIndex = ((dynamic)json).index;
            double lat = ((dynamic)json).Lat;
            double lng = ((dynamic)json).Lng;
            double swLat = ((dynamic)json).SWLat;
            double swLng = ((dynamic)json).SWLng;

            featureLayerCollection.RaiseFeatureMouseTertiaryEvent(itemsFetchFrom, itemIndex, lat, lng, swLat, swLng);
        }
    }
}
