/*
 * Three line styles, Solid, Dash or None; Solid is value zero and so the default.
 */
namespace Calvobex.GoogleMap.DisplaySettings.Styles {
    public enum ELineStyleType {
        Solid,
        Dash,
        None
    }
}
