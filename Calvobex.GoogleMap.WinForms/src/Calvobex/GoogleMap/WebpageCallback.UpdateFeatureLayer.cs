/*
 * Two page callbacks forward to the map's FeatureLayerCollection. One passes a content string with
 * zoom, state and creator to SetPolygonPaths. The other passes content with mouse and map
 * coordinates to RaiseMouseDown. Each first reads its members from the dynamic page object into
 * typed locals, so a missing or unconvertible member throws before the collection is called.
 */
namespace Calvobex.GoogleMap;

using System.Runtime.CompilerServices;

/// <summary>
/// WebView2のファンクション実行時に呼び出されるコールバック関数を集めたクラスです。
/// </summary>
public partial class WebpageCallback
{
    private void UpdateFeatureLayerText(object args) {
        dynamic data = args;

        Calvobex.GoogleMap.FeatureLayers.Collections.FeatureLayerCollection featureLayers
            = map.FeatureLayerCollection;

        string content = data.Content;
        int zoom = data.zoom;
        bool state = data.state;
        string createdby = data.createdby;

        featureLayers.SetPolygonPaths(content, zoom, state, createdby);
    }

    private void UpdateFeatureLayerBounds(object args)
    {
        dynamic data = args;

        Calvobex.GoogleMap.FeatureLayers.Collections.FeatureLayerCollection featureLayers
            = map.FeatureLayerCollection;

        string content = data.Content;
        int mouseX = data.mouseX;
        double mouseY = data.mouseY;
        double lng = data.lng;
        double lat = data.lat;
        double createdby = data.createdby;

        featureLayers.RaiseMouseDown(content, mouseX, mouseY, lng, lat, createdby);
    }
}
