/*
 * Thirteen map feature kinds, in the order of non-clustered layer kinds but numbered differently.
 */
namespace Calvobex.GoogleMap.Features
{
    public enum FeatureTypeOption
    {
        Polyline,

        Polygon,

        Heatmap,

        Circle,

        Rectangle,

        Icon,

        CharPin,

        DotPin,

        IconPin,

        TextPin,

        BubblePin,

        FoamPin,

        BallPin,
    }
}
