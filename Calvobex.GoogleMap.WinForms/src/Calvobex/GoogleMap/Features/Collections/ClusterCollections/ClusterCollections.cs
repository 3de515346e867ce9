using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.Features.Collections.ClusterCollections;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;

namespace Calvobex.GoogleMap.Features.Collections.ClusterCollections
{
    public sealed partial class ClusterableBubblePinClusterCollection
    {
        /// <summary>
        /// Whether the clusters can be inspected, sent for all clusters.
        /// </summary>
        internal void SetInspectable(bool inspectable) => RefreshAllClusters(inspectable);
    }

    public sealed partial class ClusterableFoamPinClusterCollection
    {
        /// <summary>
        /// Whether the clusters can be inspected, sent for all clusters.
        /// </summary>
        internal void SetInspectable(bool inspectable) => FoamPinClusterExtensions.SendFoamPinToggle(this, inspectable);
    }
}

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    public sealed partial class ClusterableBallPinCollection
    {
        internal void SetVisible(bool visible) => ClusterableBallPinExtensions.SetMarkersVisible(this, visible);
    }

    public sealed partial class ClusterableDotPinCollection
    {
        internal void SetZIndex(int zIndex) => DotPinCollectionExtensions.RefreshPinZIndex(this, zIndex);
    }

    public sealed partial class ClusterableIconPinCollection
    {
        internal void SetZIndex(int zIndex)
        {
            for (int index = 0; index < Count; index++)
                SetZIndex(index, zIndex);
        }
    }
}

/// <summary>
/// Names of the page functions the clusterable foam pin clusters call.
/// </summary>
internal static partial class FoamPinClusterExtensions
{
    private const string GetClusterSizeForMobileJs = "GetClusterSizeForMobileJs";
    private const string ShowAllMobileJs = "ShowAllMobileJs";
    private const string ShowSingleMobileJs = "ShowSingleMobileJs";
    private const string PinSetIconMobileJs = "PinSetIconMobileJs";
    private const string PinSetIconTitleMobileJs = "PinSetIconTitleMobileJs";
    private const string SetupMobileJs = "SetupMobileJs";
}

namespace Calvobex.GoogleMap.Features.Collections.MarkerCollections
{
    public sealed partial class ClusterableDotPinCollection
    {
        private void RemoveInternal(int index) => DotPinCollectionExtensions.RemovePin(this, index);

        /// <summary>
        /// Shows or hides every pin of the collection on the page.
        /// </summary>
        private void ServerOperation(bool visible)
        {
            foreach (DotPin pin in Pins)
                pin.Visible = visible;
            Layer.Host.ReadStringAsync("setAllDotPinsVisible", new object[] { Layer.Id, visible });
        }
    }
}

/// <summary>
/// Names of the page functions the clusterable icon clusters call.
/// </summary>
internal static partial class IconClusterExtensions
{
    private const string GetClusterSizeForMobileJs = "GetClusterSizeForMobileJs";
    private const string ShowAllMobileJs = "ShowAllMobileJs";
    private const string ShowSingleMobileJs = "ShowSingleMobileJs";
    private const string PinSetIconMobileJs = "PinSetIconMobileJs";
    private const string PinSetIconTitleMobileJs = "PinSetIconTitleMobileJs";
    private const string SetupMobileJs = "SetupMobileJs";
}
