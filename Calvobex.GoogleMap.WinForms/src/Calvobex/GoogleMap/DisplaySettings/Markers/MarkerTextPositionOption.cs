/*
 * Marker text placement: Inside, zero and the default, or Outside.
 */
namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
    public enum MarkerTextPositionOption
    {
        Inside,
        Outside,
    }
}
