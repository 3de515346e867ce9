namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    /// <summary>
    /// Page callbacks under the names the webpage callback uses, passed on to the collection's
    /// handlers with the same arguments.
    /// </summary>
    public sealed partial class FeatureLayerCollection
    {
        internal void UpdateCoordinates(string layername, int index, double x, double y, double lat, double lng, double s, double n, double w, double e)
            => UpdateRectangleBounds(layername, index, x, y, lat, lng, s, n, w, e);

        internal void RaiseFeatureLayerFlagChanged(string id, int layer, bool isDragging, string paths)
            => SetPolygonPaths(id, layer, isDragging, paths);

        /// <summary>
        /// The page reports a feature at a position (with its screen anchor): raised as a feature
        /// mouse move.
        /// </summary>
        internal void AddFromJavascript(string layername, int index, bool isHighlighted, double lat, double lng, double anchorX, double anchorY)
            => RaiseFeatureMouseMove(layername, index, anchorX, anchorY, lat, lng);

        /// <summary>
        /// Usage reports of the page (unit changes, street map tile loads); the library keeps no
        /// usage statistics, so they are not passed on.
        /// </summary>
        internal void UnitChangeStatsQuery(string unit, int zoomLevel, double topLeftLat, double topLeftLng, double bottomRightLat, double bottomRightLng, string mapType)
        {
        }

        internal void StreetMapTileLoadStatsQuery(string device, int zoomLevel, double topLeftLat, double topLeftLng, double bottomRightLat, double bottomRightLng, string mapType)
        {
        }
    }
}
