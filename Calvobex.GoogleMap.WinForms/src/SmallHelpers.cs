/*
 * Holds small helpers: a counter that never goes below zero, file write and delete wrappers, a
 * three-flag holder, and a bridge from the static FlagStore.FlagChanged event to a map. The bridge
 * subscribes on construction and passes each change to the map through BeginInvoke. There it loads
 * the content into the map's WebView and sets the script bridge's visibility.
 */
using Calvobex.GoogleMap;
using System.IO;

internal class SequenceCounter
{
    private readonly LockedValue<uint> value;
    internal SequenceCounter()
    {
        value = new LockedValue<uint>(0);
    }
    internal uint CurrentValue
    {
        get => value.Value;
    }
    internal void Increment()
    {
        value.Value = value.Value + 1;
    }
    internal void Decrement()
    {
        // Decrement stops at zero, so the uint never wraps to uint.MaxValue.
        if (value.Value > 0)
        {
            value.Value = value.Value - 1;
        }
    }
}
internal static partial class FileHelper
{
    internal static void WriteFile(string path, string contents)
    {
        File.WriteAllText(path, contents);
    }
    internal static void DeleteFileIfExists(string path)
    {
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }
}
internal class FlagSet
{
    internal bool FirstFlag { get; set; }
    internal bool SecondFlag { get; set; }
    internal bool ThirdFlag { get; set; }
}
internal class MapBridge2
{
    private readonly StringFlagHandler handler;
    private readonly Calvobex.GoogleMap.Map map;
    internal MapBridge2(Calvobex.GoogleMap.Map map)
    {
        FlagStore.FlagChanged += OnFlagChanged;
        handler = new StringFlagHandler(ApplyFlagChange);
        this.map = map;
        // Unsubscribing on Disposed removes the static event's reference to this instance; without
        // it the bridge stays reachable while FlagStore lives.
        map.Disposed += (sender, e) => FlagStore.FlagChanged -= OnFlagChanged;
    }
    /// <summary>
    /// The static FlagChanged subscription is dropped when the map is disposed; the finalizer also drops it, but a static
    /// event keeps this instance reachable, so this usually won't run while the subscription
    /// stands.
    /// </summary>
    ~MapBridge2()
    {
        FlagStore.FlagChanged -= OnFlagChanged;
    }
    private void OnFlagChanged(string content, bool visible)
    {
        if (!ControlHandles.hll(map))
        {
            return;
        }
        // BeginInvoke queues ApplyFlagChange on the map's thread and returns at once, so whoever
        // raised FlagChanged does not wait.
        map.BeginInvoke(handler, new object[] { content, visible });
    }
    private void ApplyFlagChange(string content, bool visible)
    {
        // Changes that arrive before the bridge is ready are dropped, not queued.
        if (!map.IsBridgeReady)
        {
            return;
        }
        map.WebView.NavigateToString(content);
        map.ScriptBridge.Visible = visible;
    }
}
