/*
 * Forwards a page mouse event on a secondary feature to the map's FeatureLayerCollection, casting
 * each dynamic member of the page object to the type that collection call takes.
 */
using Calvobex.GoogleMap.FeatureLayers;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        #region Methods (1)

        // Private Methods (1)

        private void ApplyLayerProperties(dynamic args)
        {
            var featureLayerCollection = map.FeatureLayerCollection;

            featureLayerCollection.RaiseSecondaryFeatureMouseEvent((FeatureLayerTypeOption) args.type, (string) args.id,
                (int) args.index,
                (double) args.lat, (double) args.lng, (double) args.x,
                (double) args.y);
        }

        #endregion Methods
    }
}
