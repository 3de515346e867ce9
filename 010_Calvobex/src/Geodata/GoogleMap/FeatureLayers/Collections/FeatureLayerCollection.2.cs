#region Using Directives
using System;
using System.Diagnostics;

using Geodata.GoogleMap.Features.Collections;
using Geodata.GoogleMap.FeatureLayers.Events;
#endregion

namespace Geodata.GoogleMap.FeatureLayers.Collections
{
  public sealed partial class FeatureLayerCollection
  {
		#region Events
		#region Cluster Char Pin Feature Events
		#region Cluster Mouse Click Event
		/// <summary>
		/// Hidden from the debugger's variable view; subscribers are reached through the event, not
		/// this backing field.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private EventHandler<FeatureClusterMouseClickEventArgs> clusterMouseClickHandler;

    /// <summary>
    /// Event that occurs when clusterable char pin feature collection clusters have been clicked
    /// </summary>
    public event EventHandler<FeatureClusterMouseClickEventArgs> ClusterableCharPinClusterMouseClick
    {
      add
      {
        EventHandler<FeatureClusterMouseClickEventArgs> commonHandler;
        // Snapshot of the current invocation list; delegates are immutable, so combining never
        // alters it.
        EventHandler<FeatureClusterMouseClickEventArgs> _commonHandler = clusterMouseClickHandler;
        do
        {
          EventHandler<FeatureClusterMouseClickEventArgs> comparand = _commonHandler;
          // Swaps in the combined delegate only if the field still holds the snapshot; the call
          // returns what the field held, so another thread's concurrent subscription is detected
          // rather than overwritten.
          commonHandler = System.Threading.Interlocked.CompareExchange(ref clusterMouseClickHandler, comparand + value, comparand);
          _commonHandler = commonHandler;
        }
        while ((object)commonHandler != (object)comparand_placeholder_guard(_commonHandler));
      }
      remove
      {
        EventHandler<FeatureClusterMouseClickEventArgs> commonHandler;
        EventHandler<FeatureClusterMouseClickEventArgs> _commonHandler = clusterMouseClickHandler;
        do
        {
          EventHandler<FeatureClusterMouseClickEventArgs> comparand = _commonHandler;
          // Delegate subtraction returns null once the last handler is removed, so the field can
          // become null again.
          commonHandler = System.Threading.Interlocked.CompareExchange(ref clusterMouseClickHandler, comparand - value, comparand);
          _commonHandler = commonHandler;
        }
        while ((object)commonHandler != (object)_commonHandler);
      }
    }
		#endregion
		#endregion
		#endregion
  }
}
