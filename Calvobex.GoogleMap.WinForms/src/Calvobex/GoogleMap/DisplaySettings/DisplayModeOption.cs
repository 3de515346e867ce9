/*
 * Display modes: Normal, zero and the default, or Highlight, one.
 */
namespace Calvobex.GoogleMap.DisplaySettings
{
    public enum DisplayModeOption
    {
        Normal,
        Highlight,
    }
}
