/*
 * Reads nine named members of the page object in a fixed order (a text value, an integer and seven
 * doubles) and passes them positionally to FeatureLayerCollection.RaiseCircleEdgeDrag, with
 * topLat, bottomLat, leftLng and rightLng in the north, south, west and east slots.
 */
using Calvobex.GoogleMap.FeatureLayers.Collections;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private void SyncFeatureLayerValues(object s)
        {
            FeatureLayerCollection mcSummaries = map.FeatureLayerCollection;
            dynamic data = s;

            var WD = (string)data.BWWD;
            var XCenter = (int)data.BWCenter;
            var Lng = (double)data.longitude;
            var Lat = (double)data.latitude;
            var NoCoords = (double)data.topLat;
            var SoCoords = (double)data.bottomLat;
            var WeCoords = (double)data.leftLng;
            var EaCoords = (double)data.rightLng;
            var Zoom = (double)data.zoom;

            mcSummaries.RaiseCircleEdgeDrag(WD, XCenter, Lng, Lat, NoCoords, SoCoords, WeCoords, EaCoords, Zoom);
        }
    }
}
