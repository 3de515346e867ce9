using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Web.Script.Serialization;
using Calvobex.GoogleMap.FeatureLayers.Collections;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// This class provides a set of all the Custom event callbacks from the webpage to maplayers
    /// it will distribute the UI events and messages accordingly 
    /// </summary>
    public partial class WebpageCallback
    {
        /// <summary>
        /// Polyline drag ended call back from webpage
        /// </summary>
        /// <param name="jsonObject"></param>
        private void ApplyWebLayerDetails(dynamic jsonObject)
        {
            FeatureLayerCollection fLayerCollection = map.FeatureLayerCollection; ;
            fLayerCollection.RaisePolylineDragEnded(
                (string)jsonObject.Tag,
                (int)jsonObject.Id,
                (double)jsonObject.Field1,
                (double)jsonObject.Field2,
                (double)jsonObject.Lat,
                (double)jsonObject.Lng,
                (string)jsonObject.AssetLat);
        }

        /// <summary>
        /// Feature layer flag call back from webpage
        /// </summary>
        /// <param name="jsonObject"></param>
        private void ApplyWebLayerFlags(dynamic jsonObject)
        {
            FeatureLayerCollection fLayerCollection = map.FeatureLayerCollection; ;
            fLayerCollection.RaiseFeatureLayerFlagChanged(
                (string)jsonObject.Tag,
                (int)jsonObject.Id,
                (bool)jsonObject.Field1,
                (string)jsonObject.Field2);
        }
    }
}
