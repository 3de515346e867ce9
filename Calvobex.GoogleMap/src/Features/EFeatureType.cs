namespace Calvobex.GoogleMap.Features
{
    /// <summary>
    /// Kinds of feature and of display settings; written from the values features and settings pass
    /// to their base constructors.
    /// </summary>
    public enum EFeatureType
    {
        None,
        Point,
        Polyline,
        Polygon,
        PolyLineAngle,
        Rectangle,
        Circle,
        Oval,
        ArcSector,
        TextAnnotation,
        ArrowAnnotation,
        DrawableMarker,
        DrawPoint,
        ImageMarker,
        Heatmap,
        MarkerIcon,
        MarkerBubblePin,
        MarkerFoamPin,
        MarkerBallPin,
        AdvancedPin,
        SvgPin,
        GlyphPin
    }
}
