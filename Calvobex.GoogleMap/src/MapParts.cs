namespace Calvobex.GoogleMap
{
    // Types of Map's fields that nothing calls a member of (Map.cs declares them; no chunk uses
    // them). Written from those declarations: they hold nothing.

    internal sealed class MapFontConverter
    {
    }

    internal sealed class MapJsonSerializer
    {
    }

    internal sealed class LogWriter
    {
    }

    internal sealed class GoogleApi
    {
    }

    internal static class ResourceServer
    {
        internal sealed class RequestHandler
        {
        }
    }
}

namespace Calvobex.GoogleMap.Data
{
    /// <summary>
    /// Type of Abstract_DataLayerService.Events, which nothing reads or sets.
    /// </summary>
    internal sealed class DataLayerEvents
    {
    }
}
