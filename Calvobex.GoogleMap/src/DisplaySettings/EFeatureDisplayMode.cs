/*
 * Three feature display modes; Normal is value zero, so it is the default.
 */
namespace Calvobex.GoogleMap.DisplaySettings {
    public enum EFeatureDisplayMode {
        Normal,
        Highlight,
        None
    }
}
