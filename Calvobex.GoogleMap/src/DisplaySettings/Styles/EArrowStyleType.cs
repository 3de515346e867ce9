/*
 * Five arrow head shapes: backward and forward arrows, each closed or open, plus Circle.
 */
namespace Calvobex.GoogleMap.DisplaySettings.Styles {
    public enum EArrowStyleType {
        BackwardClosedArrow,
        BackwardOpenArrow,
        Circle,
        ForwardClosedArrow,
        ForwardOpenArrow
    }
}
