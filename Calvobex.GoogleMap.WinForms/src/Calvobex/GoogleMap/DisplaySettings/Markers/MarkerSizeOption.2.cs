/*
 * Four marker size steps, from Small at zero to ExtraLarge.
 */
namespace Calvobex.GoogleMap.DisplaySettings.Markers
{
    public enum MarkerSizeOption
    {
        Small,
        Medium,
        Large,
        ExtraLarge,
    }
}
