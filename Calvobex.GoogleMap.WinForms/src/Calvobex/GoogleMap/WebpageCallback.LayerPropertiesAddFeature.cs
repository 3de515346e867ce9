/*
 * Converts dynamic callback payloads from the webpage into typed calls: one handler passes cluster
 * data to the map's feature layer collection, the other adds a feature to the map's data layer.
 */
using Calvobex.GoogleMap.DataLayers;
using Calvobex.GoogleMap.FeatureLayers.Collections;
using System.Linq;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private void ApplyLayerProperties2(dynamic obj)
        {
            FeatureLayerCollection collection = map.FeatureLayerCollection;

            // The extent arrives as a JSON string and is deserialized into an int array before
            // being passed on as a list.
            collection.RaiseClusterMouseAlternate(
                (int)obj.idx,
                (string)obj.title,
                (int)obj.id,
                JsonHelper.Deserialize<int[]>((string)obj.extent).ToList(),
                (double)obj.min,
                (double)obj.max,
                (double)obj.intervalX,
                (double)obj.intervalY
                );
        }

        private void RaiseDataLayerAddFeatureEvent(dynamic dObj)
        {
            // The id and value are passed without casts, so the AddFeature overload is chosen at
            // runtime from their dynamic types.
            map.DataLayerService.DataLayer.AddFeature(dObj.id, (string)dObj.title, dObj.value);
        }
    }
}
