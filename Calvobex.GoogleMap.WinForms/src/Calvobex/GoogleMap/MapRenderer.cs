namespace Calvobex.GoogleMap
{
    /// <summary>
    /// The page connection that feature layers and their collections talk to (the map's
    /// <see cref="MapScriptBridge"/>). The collections guard every change with the same check under
    /// several names; each is <see cref="ConnectivityMonitorBase.EnsureInitialized"/>.
    /// </summary>
    internal abstract class MapRenderer : ConnectivityMonitorBase
    {
        internal void Refresh() => EnsureInitialized();

        internal void SetCollectionDirty() => EnsureInitialized();

        internal void NotifyShapeUpdated() => EnsureInitialized();

        internal void VerifyAccess() => EnsureInitialized();

        internal void RaiseLayerOptionsChanged() => EnsureInitialized();

        internal void OnFeatureCollectionUpdateRequiredEvent() => EnsureInitialized();

        internal void ForceUpdate() => EnsureInitialized();

        internal void InvokeFunctionRefresh() => EnsureInitialized();

        internal void SetModified() => EnsureInitialized();

        internal void FirePackageErrors() => EnsureInitialized();
    }

    /// <summary>
    /// Marks the map control; callers use it only in the base list of <see cref="Map"/>.
    /// </summary>
    internal interface IMapControl
    {
    }
}
