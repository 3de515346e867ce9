/*
 * Forwards a rectangle grid report from the page to the map's feature layer collection.
 */
using Calvobex.GoogleMap.FeatureLayers.Collections;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {

        private void ApplyCallbackValues(object a)
        {
            var layerCtrl = map.FeatureLayerCollection;
            dynamic rectangle = a;
            // The fields are bound and cast at run time, one by one, so a missing or mistyped
            // field fails at its own cast before the collection is called.
            var id = (string)rectangle.id;
            var column = (int)rectangle.count;
            var totalRow = (double)rectangle.totalRow;
            var minX = (double)rectangle.minX;
            var minY = (double)rectangle.minY;
            var maxX = (double)rectangle.maxX;
            var maxY = (double)rectangle.maxY;
            var cellLength = (double)rectangle.cellLength;
            var cellWidth = (double)rectangle.cellWidth;
            // The payload's count field is passed in the column position, and cellHeight is read
            // inline.
            layerCtrl.UpdateRectangleBoundsEnd(id, column, totalRow, minX, minY, maxX, maxY, cellLength, cellWidth, (double)rectangle.cellHeight);
        }

    }
}
