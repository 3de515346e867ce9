/*
 * Layer kinds for map features; the icon kind and each pin kind have a Clusterable variant
 * declared right after it, while polyline, polygon, heatmap, circle and rectangle have none, and
 * inserting a member renumbers later ones.
 */
namespace Calvobex.GoogleMap.FeatureLayers
{
    public enum FeatureLayerTypeOption
    {
        PolylineLayer,
        PolygonLayer,
        HeatmapLayer,

        CircleLayer,
        RectangleLayer,
        IconLayer,

        ClusterableIconLayer,

        CharPinLayer,
        ClusterableCharPinLayer,

        DotPinLayer,
        ClusterableDotPinLayer,

        IconPinLayer,
        ClusterableIconPinLayer,

        TextPinLayer,
        ClusterableTextPinLayer,

        BubblePinLayer,
        ClusterableBubblePinLayer,

        FoamPinLayer,
        ClusterableFoamPinLayer,

        BallPinLayer,
        ClusterableBallPinLayer,
    }
}
