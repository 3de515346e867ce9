/*
 * Passes a feature drag reported by the page on to the feature layer collection.
 */
using Calvobex.GoogleMap.FeatureLayers;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private void ApplyLayerOptions2(object sender)
        {
            var collection = map.FeatureLayerCollection;
            dynamic layer = sender;
            // The field names, including MaxButtom, must match the payload exactly, because
            // dynamic binding resolves them by name at run time.
            collection.DispatchFeatureDrag((FeatureLayerTypeOption)layer.LayerTypeOption, (string)layer.FeatureTable, (int)layer.IgnoreOutFields, (double)layer.MaxLeft, (double)layer.MaxTop, (double)layer.MaxRight, (double)layer.MaxButtom);
        }
    }
}
