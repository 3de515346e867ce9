using System.Threading.Tasks;

/// <summary>
/// The names the services use for the page connection's checks and its reader of any JSON answer.
/// </summary>
internal abstract partial class ConnectivityMonitorBase
{
    internal bool IsInitialized => IsConnected;

    internal void EnsureReady() => EnsureInitialized();

    internal void EnsureGeometryLibrary() => EnsureInitialized();

    internal void __naa3073d5d3b63f4b26934035() => EnsureInitialized();

    internal Task<dynamic> __ncacc9382a30b84af834a16bd(string script, object[] parameters = null) => EvaluateAnyAsync(script, parameters);

    internal Task<dynamic> EvaluateObjectAsync(string script, object[] parameters = null) => EvaluateAnyAsync(script, parameters);
}
