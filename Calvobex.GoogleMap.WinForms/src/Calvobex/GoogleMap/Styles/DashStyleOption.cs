/*
 * Line dash styles: Solid is zero and the default, Dash is one.
 */
namespace Calvobex.GoogleMap.Styles
{
    public enum DashStyleOption
    {
        Solid,
        Dash,
    }
}
