/*
 * Which mouse button fired an event; Unspecified is value zero and the default.
 */
namespace Calvobex.GoogleMap.Events {
    public enum EMouseButtonType {
        Unspecified,
        Left,
        Right
    }
}
