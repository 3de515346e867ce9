/*
 * Unpacks a dynamic page payload into a zoom level, a box given by its top-left and bottom-right
 * latitude and longitude, and a map type, then passes them to the map's feature layer collection.
 */
using Calvobex.GoogleMap.FeatureLayers.Collections;
using Calvobex.GoogleMap;

namespace Calvobex.GoogleMap
{
   public partial class WebpageCallback
    {  
        private void AddWebpageFeature(dynamic a)
        {      
            FeatureLayerCollection featureLayer  = map.FeatureLayerCollection; 
             featureLayer.UnitChangeStatsQuery((string)a.unit, (int)a.zoomLevel, (double)a.tlLat, (double)a.tlLong, (double)a.brLat, (double)a.brLong, (string)a.mapType);  
        }

        /// <summary>
        /// Reads the same payload shape, except the first field is named device instead of unit,
        /// and sends it to a different stats query.
        /// </summary>
        private void AddWebpageFeatureExtended(dynamic a)
        {
            FeatureLayerCollection featureLayer = map.FeatureLayerCollection;
          featureLayer.StreetMapTileLoadStatsQuery((string)a.device, (int)a.zoomLevel, (double)a.tlLat, (double)a.tlLong, (double)a.brLat, (double)a.brLong, (string)a.mapType);
        }
    }
}
