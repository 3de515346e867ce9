/*
 * Receives the page's report of a feature's new bounds and passes its ten members, cast from the
 * dynamic page object, to FeatureLayerCollection.UpdateRectangleBounds in a fixed order.
 */
namespace Calvobex.GoogleMap
{
    /// <summary>
    /// webpage ed host上的物件呼叫
    /// </summary>
    public partial class WebpageCallback
    {
        /// <summary>
        /// JS 呼叫它更新位置
        /// </summary>
        private void PublishFeature(dynamic ca)
        {
            var ol = map.FeatureLayerCollection;
            ol.UpdateRectangleBounds((string)ca.name,
                (int)ca.bx,
                (double)ca.ax,
                (double)ca.bh,
                (double)ca.ah,
                (double)ca.m31,
                (double)ca.m34,
                (double)ca.m32,
                (double)ca.m35,
                (double)ca.rotation);
        }
    }
}
