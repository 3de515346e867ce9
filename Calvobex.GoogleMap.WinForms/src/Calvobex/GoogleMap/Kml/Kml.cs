using System.Threading.Tasks;
using Calvobex.GoogleMap.Kml;
using Calvobex.GoogleMap.Kml.Data;

namespace Calvobex.GoogleMap.Kml
{
    public sealed partial class KmlLayerCollection
    {
        /// <summary>
        /// The page connection, under the name the layer extensions use.
        /// </summary>
        internal ConnectivityMonitorBase Monitor => MapHost;

        /// <summary>
        /// Drops the layer and removes it from the page.
        /// </summary>
        internal void RemoveLayer(string layerId)
        {
            Layers.Remove(layerId);
            MapHost.ReadStringAsync("removeKmlLayer", layerId);
        }

        /// <summary>
        /// The page has loaded the layer's KML.
        /// </summary>
        internal void HandleLayerLoaded(string layerId, string divId)
        {
            if (Layers.ContainsKey(layerId))
                RaiseStatusChanged(layerId, KmlLayerStatusOption.Ok);
        }

        /// <summary>
        /// The page could not load the layer's KML.
        /// </summary>
        internal void HandleLayerLoadError(string layerId)
        {
            if (Layers.ContainsKey(layerId))
                RaiseStatusChanged(layerId, KmlLayerStatusOption.FetchError);
        }
    }
}

namespace Calvobex.GoogleMap
{
    public partial class Map
    {
        internal void HandleKmlLayerStatus(string layerId, KmlLayerStatusOption status)
        {
            if (KmlLayerCollection.Layers.ContainsKey(layerId))
                KmlLayerCollection.RaiseStatusChanged(layerId, status);
        }
    }
}

internal static partial class KmlLayerExtensions
{
    /// <summary>
    /// Adds the KML layer at the address, or points the existing layer of that id at it.
    /// </summary>
    internal static async Task AddUpdateLayerAsync(KmlLayerCollection collection, string layerId, string url)
    {
        if (!collection.Layers.ContainsKey(layerId))
            collection.Layers.Add(layerId, new KmlLayer(collection, layerId, url));
        await collection.MapHost.ReadStringAsync("addUpdateKmlLayer", layerId, url);
    }
}
