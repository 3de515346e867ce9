/*
 * Arrow styles, numbered from zero in alphabetical order of their names.
 */
namespace Calvobex.GoogleMap.Styles
{
    public enum ArrowStyleOption
    {
        BackwardClosedArrow,
        BackwardOpenArrow,
        Circle,
        ForwardClosedArrow,
        ForwardOpenArrow
    }
}
