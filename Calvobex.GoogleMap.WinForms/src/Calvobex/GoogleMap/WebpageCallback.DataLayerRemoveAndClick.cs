/*
 * Turns web page callback objects into data layer events by casting their dynamic fields and
 * passing them to the map's data layer.
 */
#region Using

using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.DataLayers;

#endregion

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        private void RaiseDataLayerRemoveFeatureEvent(dynamic dObj)
        {
            // Only Id is cast; both handles pass through as dynamic values.
            map.DataLayerService.DataLayer.OnDataLayerRemoveFeature(dObj.DataLayerHandle, (string)dObj.Id, dObj.FeatureHandle);
        }

        private void RaiseDataLayerMouseClickEvent(dynamic dObj)
        {
            // The casts throw at run time if a field is missing or has an incompatible type.
            map.DataLayerService.DataLayer.OnDataLayerMouseDown(dObj.DataLayerHandle, (string)dObj.Id, dObj.FeatureHandle, (double)dObj.Latitude, (double)dObj.Longitude, (double)dObj.PixelX, (double)dObj.PixelY, (MouseButtonOption)dObj.Button);
        }
    }
}
