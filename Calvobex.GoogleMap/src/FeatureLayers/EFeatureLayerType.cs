/*
 * Sixteen feature layer kinds: a heatmap layer, four shape layers, an icon layer and ten pin
 * layers; HeatmapLayer is value zero.
 */
namespace Calvobex.GoogleMap.FeatureLayers {
    public enum EFeatureLayerType {
        HeatmapLayer,
        PolylineLayer,
        PolygonLayer,
        CircleLayer,
        RectangleLayer,
        IconLayer,
        CharPinLayer,
        DotPinLayer,
        IconPinLayer,
        TextPinLayer,
        BubblePinLayer,
        FoamPinLayer,
        BallPinLayer,
        AdvancedPinLayer,
        SvgPinLayer,
        GlyphPinLayer
    }
}
