/*
 * Unpacks a circle-move payload sent from the webpage and hands its fields to the map's feature
 * layer collection to raise the move event.
 */
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.Collections;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        /// <summary>
        /// Each member of the dynamic parameters is bound at runtime, so a missing or mistyped
        /// field throws only when read.
        /// </summary>
        private void PushMapState(dynamic parameters)
        {
            FeatureLayerCollection layers = this.map.FeatureLayerCollection;
            string layerKey = parameters.id;
            int objectId = parameters.objectid;
            double layerIndex = parameters.layerIndex;
            double screenY = parameters.y;
            double screenX = parameters.x;
            double screenWidth = parameters.width;
            double screenHeight = parameters.height;
            double lat = parameters.lat;
            double lon = parameters.lon;
            // Screen y is passed ahead of x here.
            layers.RaiseCircleMove(layerKey, objectId, layerIndex, screenY, screenX, screenWidth, screenHeight, lat, lon);
        }
    }
}
