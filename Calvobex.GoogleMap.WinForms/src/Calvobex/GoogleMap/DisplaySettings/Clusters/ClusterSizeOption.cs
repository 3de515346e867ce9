/*
 * Five cluster size steps from Small, zero, to SuperLarge, four.
 */
namespace Calvobex.GoogleMap.DisplaySettings.Clusters
{
    public enum ClusterSizeOption
    {
        Small,
        Medium,
        Large,
        ExtraLarge,
        SuperLarge
    }
}
