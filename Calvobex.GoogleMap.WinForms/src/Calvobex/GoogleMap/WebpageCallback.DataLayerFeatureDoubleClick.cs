/*
 * Forwards a page double click on a data layer feature to the map's data layer, passing the
 * feature and event arguments uncast and the rest cast.
 */
namespace Calvobex.GoogleMap {
    public partial class WebpageCallback {
        private void RaiseDataLayerFeatureMouseDoubleClickEvent(dynamic dObj) {
            map.DataLayerService.DataLayer.DataLayerFeatureDoubleClick(
                dObj.dataLayerFeature,
                (string) dObj.eventName,
                dObj.eventArgs,
                (double) dObj.lat,
                (double) dObj.lng,
                (double) dObj.x,
                (double) dObj.y);
        }
    }
}
