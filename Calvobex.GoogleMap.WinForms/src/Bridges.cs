using System.Threading.Tasks;
using Calvobex.GoogleMap;

/// <summary>
/// The map's view controller (<see cref="MapBridge"/>) under the name the map gives it, with the
/// two readers the map calls by their short names.
/// </summary>
internal class BoundsController : MapBridge
{
    internal BoundsController(ConnectivityMonitorBase bridge) : base(bridge)
    {
    }

    /// <summary>
    /// The map type shown: the page's int reader that no other map property uses.
    /// </summary>
    internal async Task<MapTypeIdOption> acj()
    {
        return (MapTypeIdOption)await Notify();
    }

    /// <summary>
    /// The zoom level shown.
    /// </summary>
    internal Task<int> ack()
    {
        return GetZoomAsync();
    }
}

/// <summary>
/// Holds the map's on/off options (layers, controls, interaction) for the map, its data layer
/// service and its autocomplete service: each setter keeps the value and each getter answers it.
/// The page functions behind them are not named anywhere in the code, so nothing is sent to the
/// page from here.
/// </summary>
internal class ScriptBridge
{
    private bool route, mode, compact, animated, shaded, badge, ready, dragging;
    private bool clustered, tile, zoom, bounds, interactive, enabled;

    internal ScriptBridge(ConnectivityMonitorBase bridge)
    {
        Host = bridge;
    }

    internal ConnectivityMonitorBase Host { get; }

    internal void SetRoute(bool value) => route = value;
    internal void SetMode(bool value) => mode = value;
    internal void SetCompact(bool value) => compact = value;
    internal void SetAnimated(bool value) => animated = value;
    internal void SetShaded(bool value) => shaded = value;
    internal void SetBadge(bool value) => badge = value;
    internal Task<bool> IsConnectedAsync() => Task.FromResult(Host.IsConnected);
    internal Task<bool> wz() => Task.FromResult(compact);

    internal Task<bool> GetClusteredAsync() => Task.FromResult(clustered);
    internal Task<bool> GetTileAsync() => Task.FromResult(tile);
    internal void SetTile(bool value) => tile = value;
    internal Task<bool> GetZoomAsync() => Task.FromResult(zoom);
    internal void SetZoom(bool value) => zoom = value;
    internal Task<bool> GetBoundsAsync() => Task.FromResult(bounds);
    internal void SetBounds(bool value) => bounds = value;
    internal Task<bool> GetInteractiveAsync() => Task.FromResult(interactive);
    internal void SetInteractive(bool value) => interactive = value;
    internal Task<bool> GetEnabledAsync() => Task.FromResult(enabled);
    internal void SetEnabled(bool value) => enabled = value;
}

/// <summary>
/// The page side of one map: the product it was made for; shutting down forgets the page.
/// </summary>
internal class PageController
{
    internal PageController(Map map, DataRecord product)
    {
        Map = map;
        Product = product;
    }

    internal Map Map { get; private set; }

    internal DataRecord Product { get; }

    internal void Shutdown()
    {
        Map = null;
    }
}
