/*
 * Unpacks dynamic callback arguments into typed locals and forwards them to the map's feature
 * layer collection: one handler updates a circle layer, the other raises a feature mouse-down.
 */
using Calvobex.GoogleMap.FeatureLayers.Collections;
namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private void HandleFeatureLayerUpdate(dynamic arg)
        {
            FeatureLayerCollection _fe = map.FeatureLayerCollection;
            // Each assignment converts a dynamic member at run time, so a missing or unconvertible
            // member throws there.
            string name = arg.name;
            int layerIndex = arg.layerIndex;
            bool control = arg.control;
            double ra = arg.ra;
            double dec = arg.dec;
            double pixelFactor = arg.pixelFactor;
            _fe.UpdateCircleLayer(name,
                layerIndex,
               control,
                ra,
                dec,
                pixelFactor);
        }
        private void HandleFeatureLayerRefresh(dynamic arg)
        {
            FeatureLayerCollection _fe = map.FeatureLayerCollection;
            string name = arg.name;
            int layerIndex = arg.layerIndex;
            // attributeIndex is read as a double and passed on as is.
            double attributeIndex = arg.attributeIndex;
            double ra = arg.ra;
            double dec = arg.dec;
            double pixelFactor = arg.pixelFactor;
            _fe.RaiseFeatureMouseDown(name,
                layerIndex,
                attributeIndex,
                ra,
                dec,
                pixelFactor);
        }
    }
}
