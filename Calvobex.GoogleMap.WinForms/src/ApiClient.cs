/*
 * Wraps a ConnectivityMonitorBase so callers can read and set map state by naming a command and
 * passing an argument array. Queries await a typed result. The setters and SendRequest start a
 * string call and do not await it.
 */
using Calvobex.GoogleMap.Directions.Request;
using System.Threading.Tasks;

internal class ApiClient
{
    internal ConnectivityMonitorBase Connection { get; private set; }

    internal ApiClient(ConnectivityMonitorBase connection)
    {
        Connection = connection;
    }

    internal async Task<bool> ConnectAsync()
    {
        return await Connection.EvaluateBoolAsync("areMapTilesLoaded", null);
    }

    internal void SendFlag(bool isMapApiKeyEnabled)
    {
        Connection.ReadStringAsync("setCustomMapApiKey", new object[] { isMapApiKeyEnabled });
    }

    internal async Task<int> QueryCountAsync()
    {
        return await Connection.EvaluateIntAsync("getMapTypeId", null);
    }

    internal void SendSignal()
    {
        Connection.ReadStringAsync("undefined", null);
    }

    internal void SendValue(int mapTypeId)
    {
        Connection.ReadStringAsync("setMapTypeId", new object[] { mapTypeId });
    }

    internal void SendRequest(DirectionsRequest request)
    {
        // Validation runs before formatting, so the query built with index 0 is sent only after
        // Validate returns.
        request.Validate();

        Connection.ReadStringAsync("initializeMap", new object[] { DirectionsRequestFormatter.BuildRequestQuery(0, request) });
    }
}
