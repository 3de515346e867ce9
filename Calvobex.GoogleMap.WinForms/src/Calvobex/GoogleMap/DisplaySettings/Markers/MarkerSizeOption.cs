/*
 * Marker sizes whose numeric values are the size; Auto is zero.
 */
namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
    public enum MarkerSizeOption
    {   
        Auto = 0,
        Normal = 40,
        Small = 30,
        Tiny = 20
    };
}
