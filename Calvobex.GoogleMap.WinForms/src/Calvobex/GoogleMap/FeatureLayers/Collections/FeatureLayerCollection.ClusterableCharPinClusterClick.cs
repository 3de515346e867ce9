/*
 * Exposes a click event for clusterable char pin clusters, keeping its subscribers in the shared
 * delegate field clusterMouseClickHandler without locks. Both accessors take a snapshot of the
 * field, build a new delegate from it, and publish it with Interlocked.CompareExchange, retrying
 * if another thread changed the field in between.
 */
#region Using Directives
using System;
using System.Diagnostics;

using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.FeatureLayers.Events;
#endregion

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
  public sealed partial class FeatureLayerCollection
  {
		#region Events
		#region Cluster Char Pin Feature Events
		#region Cluster Mouse Click Event

    /// <summary>
    /// Event that occurs when clusterable char pin feature collection clusters have been clicked
    /// </summary>
    public event EventHandler<FeatureClusterMouseClickEventArgs> ClusterableCharPinClusterMouseClick
    {
      add
      {
        EventHandler<FeatureClusterMouseClickEventArgs> commonHandler;
        EventHandler<FeatureClusterMouseClickEventArgs> comparand;
        EventHandler<FeatureClusterMouseClickEventArgs> _commonHandler = clusterMouseClickHandler;
        // The loop repeats while the exchange finds a different delegate than the snapshot. The
        // object casts compare references, because delegate equality compares invocation lists
        // rather than identity.
        do
        {
          comparand = _commonHandler;
          // CompareExchange returns the value it found there, so the swap happened only when that
          // equals the comparand.
          commonHandler = System.Threading.Interlocked.CompareExchange(ref clusterMouseClickHandler, comparand + value, comparand);
          _commonHandler = commonHandler;
        }
        while ((object)commonHandler != (object)comparand);
      }
      remove
      {
        EventHandler<FeatureClusterMouseClickEventArgs> commonHandler;
        EventHandler<FeatureClusterMouseClickEventArgs> comparand;
        EventHandler<FeatureClusterMouseClickEventArgs> _commonHandler = clusterMouseClickHandler;
        do
        {
          comparand = _commonHandler;
          // Removing a handler that was never added leaves the list unchanged, and removing the
          // last one stores null.
          commonHandler = System.Threading.Interlocked.CompareExchange(ref clusterMouseClickHandler, comparand - value, comparand);
          _commonHandler = commonHandler;
        }
        while ((object)commonHandler != (object)comparand);
      }
    }
		#endregion
		#endregion
		#endregion
  }
}
