/*
 * Mouse buttons in map events; Unspecified, zero, is the default value.
 */
namespace Calvobex.GoogleMap.Events
{
    public enum MouseButtonOption { Unspecified, Left, Right }
}
