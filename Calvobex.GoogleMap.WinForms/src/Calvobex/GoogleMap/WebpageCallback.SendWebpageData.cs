/*
 * Turns a circle drag message from the page into a RaiseCircleDrag call on the
 * FeatureLayerCollection.
 */
using Calvobex.GoogleMap.FeatureLayers.Collections;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {

        private void SendWebpageData(dynamic e)
        {
            FeatureLayerCollection flCollection = map.FeatureLayerCollection;
            string name = e.id;
            int fId = e.fid;
            double lat = (double)e.lat;
            double lng = (double)e.lng;
            // Field names mix case exactly as the page sends them, with northEastlng beside
            // northEastLat. Each corner is read longitude first but passed latitude first, and
            // zoom comes last.
            double northEastLng = (double)e.northEastlng;
            double northEastLat = (double)e.northEastLat;
            double southWestLng = (double)e.southWestlng;
            double southWestLat = (double)e.southWestLat;
            double zoom = (double)e.zoom;

            flCollection.RaiseCircleDrag(name, fId, lat, lng
                , northEastLat, northEastLng
                , southWestLat, southWestLng
                , zoom);
        }
    }
}
