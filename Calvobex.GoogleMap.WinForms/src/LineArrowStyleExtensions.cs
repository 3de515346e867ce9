/*
 * Copies only the Option of another arrow style; any other value, null included, leaves the target
 * unchanged.
 */
using Calvobex.GoogleMap.Styles;

internal static class LineArrowStyleExtensions
{
    internal static void CopyOptionFrom(this LineArrowStyle first, object value)
    {
        var arrowStyle = value as LineArrowStyle;
        if(arrowStyle != null)
        {
            first.Option = arrowStyle.Option;
        }
    }
}
