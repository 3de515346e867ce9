/*
 * Pin shape styles; Default is zero, so an unset value means Default.
 */
namespace Calvobex.GoogleMap.Features.Markers
{
    public enum PinStyleOption
    {
        Default,
        Star,
        SlantLeft,
        SlantRight,
    }
}
