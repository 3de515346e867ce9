/*
 * Each handler reads name, srid, resolution range, opacity and zIndex from a dynamic payload,
 * casts each to a fixed type, and passes them to the map's FeatureLayerCollection; the typed
 * handler also reads a type option.
 */
using Calvobex.GoogleMap.FeatureLayers;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        void ApplyTypedLayerStyle(dynamic O)
        {
            var featureLayerCollection = map.FeatureLayerCollection;

            // Because O is dynamic, each member lookup and cast is bound at run time, so a missing
            // member or unconvertible value throws here.
            var typeOption = (FeatureLayerTypeOption)O.type;
            var name = (string)O.name;
            var srid = (int)O.srid;
            var minimumResolution = (double)O.minimumResolution;
            var maximumResolution = (double)O.maximumResolution;
            // The payload's opacity field becomes the alpha argument.
            var alpha = (double)O.opacity;
            var zIndex = (double)O.zIndex;
            featureLayerCollection.DispatchFeatureDragByOption(typeOption, name, srid, minimumResolution, maximumResolution, alpha, zIndex);
        }

        void ApplyNamedLayerStyle(dynamic O)
        {
            var featureLayerCollection = map.FeatureLayerCollection;

            var name = (string)O.name;
            var srid = (int)O.srid;
            var minimumResolution = (double)O.minimumResolution;
            var maximumResolution = (double)O.maximumResolution;
            var alpha = (double)O.opacity;
            var zIndex = (double)O.zIndex;
            // Same fields as the typed handler, without the type option.
            featureLayerCollection.RaiseFeatureMouseEvent(name, srid, minimumResolution, maximumResolution, alpha, zIndex);
        }
    }
}
