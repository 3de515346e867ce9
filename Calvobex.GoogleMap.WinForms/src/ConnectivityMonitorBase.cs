/*
 * Abstract base for a monitor that reports whether a connection is up and runs scripts with
 * parameters, returning typed results asynchronously. Subclasses supply IsConnected and every
 * evaluation method. EnsureInitialized guards callers by throwing MapNotInitializedException while
 * IsConnected is false. A static handler for network list connectivity changes raises the shared
 * static ConnectivityChanged event with a null sender.
 */
using System;
using System.Threading.Tasks;
using NETWORKLIST;
using Calvobex.GoogleMap.Exceptions;

internal abstract partial class ConnectivityMonitorBase
{
    #region CONSTANTS

    internal const int DefaultTimeoutMs = 3000;
    internal const string StatusJsonKey = "\"Status\":";

    #endregion


    #region PROPERTIES

    internal abstract bool IsConnected { get; }

    #region STATIC

    internal static event EventHandler ConnectivityChanged;

    internal static NetworkListManager CurrentNetworkList { get; private set; }

    #endregion

    #endregion


    #region CONSTRUCTORS

    protected ConnectivityMonitorBase()
    {
    }

    #endregion


    #region EVENT HANDLING

    private static void NetworkListManager_ConnectivityChanged(Guid connectionId, NLM_CONNECTIVITY newConnectivity)
    {
        // The event fires only when a connection reports disconnected and CurrentNetworkList also
        // reports no internet, so losing one of several connections raises nothing.
        if (newConnectivity == NLM_CONNECTIVITY.NLM_CONNECTIVITY_DISCONNECTED &&
            CurrentNetworkList.IsConnectedToInternet == false)
        {
            // Copying the delegate first keeps an unsubscribe on another thread from nulling it
            // between the check and the call.
            var eventHandler = ConnectivityChanged;
            if (eventHandler != null)
                eventHandler(null, new EventArgs());
        }
    }

    #endregion


    #region METHODS

    internal void EnsureInitialized()
    {
        if (this.IsConnected == false)
            throw new MapNotInitializedException();
    }

    internal abstract Task<string> ReadStringAsync(string script, params object[] parameters);

    internal abstract Task<bool> EvaluateBoolAsync(string script, params object[] parameters);

    internal abstract Task<int> EvaluateIntAsync(string script, params object[] parameters);

    internal abstract Task<double> EvaluateDoubleAsync(string script, params object[] parameters);

    internal abstract Task<dynamic> EvaluateAnyAsync(string script, params object[] parameters);

    internal abstract Task<dynamic> FetchStateAsync();

    #endregion
}
