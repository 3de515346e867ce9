// Stand-ins for the obfuscator's hidden members (rusmy/rusmr/rusmq.qsmdf, rusit, srfyx, srfyy, ruski...).
// Their real bodies are encoded in the shipped assembly and are not decoded here: each stand-in
// decodes nothing and holds no recovered text. It only lets the library build and run: calls
// that would run an encoded method body return null, encoded numbers and strings come back as
// 0 and the empty string, so the map jobs that rest on them do nothing.

using System.Reflection;
using System.Threading.Tasks;

internal static class rusmy
{
    /// <summary>Runs nothing; the encoded body behind the token is not available.</summary>
    internal static object qsmdf(int token, MethodBase method, object instance, object[] args)
    {
        return null;
    }
}

internal static class rusmq
{
    /// <summary>An encoded string; not decoded.</summary>
    internal static string qsmdf(int token)
    {
        return string.Empty;
    }
}

/// <summary>Configuration of the map runtime, read from encoded data; holds only what is set.</summary>
internal sealed class ruski
{
    internal object rwwrn;
    internal bool rwwro;
    internal object rwwrp;
}

internal static class srfyx
{
    internal static object sdygi;
    internal static bool sdygj;
    internal static object sdygk;

    /// <summary>Loads the encoded configuration: nothing is loaded.</summary>
    internal static Task ae()
    {
        return Task.CompletedTask;
    }
}

/// <summary>
/// The map runtime's start-up, encoded: InitializationFinished is declared for Map to subscribe
/// and is never raised.
/// </summary>
internal static class srfyy
{
    internal static event System.EventHandler InitializationFinished;
}

/// <summary>The map page's shared resources (the page and its scripts), encoded: nothing is registered or loaded.</summary>
internal static class MapScriptHost
{
    internal static void RegisterSharedResources()
    {
    }

    internal static void LoadSharedResources()
    {
    }
}

/// <summary>
/// Extensions the packet readers call on keys, depths and packet text (Dement, Splement, neciw,
/// necix, the typed value readers...). The packet format is encoded: each returns null and
/// reads nothing.
/// </summary>
internal static class PacketExtensions
{
    internal static string Dement(this uint depth) => null;
    internal static string neciw(this uint depth) => null;
    internal static dynamic Splement(this string text, params object[] args) => null;
    internal static dynamic necix(this string text, params object[] args) => null;
    internal static dynamic ToStringValue(this string text) => null;
    internal static dynamic ToInt32Value(this string text) => null;
    internal static dynamic ToDoubleValue(this string text) => null;
    internal static dynamic ToIsoDateTimeString(this string text) => null;
    internal static dynamic GetTravelMode(this string text) => null;
    internal static dynamic ToGeocoderLocationType(this string text) => null;
    internal static dynamic ToJsString(this System.Enum value) => null;

    /// <summary>Adds the items a packet holds: none are read.</summary>
    internal static void Add<T>(this System.Collections.Generic.List<T> list, string text, params object[] args)
    {
    }
}

internal static class Controls
{
    internal static dynamic GetEnumArray<T>(params object[] args) => null;
}
