using System;
using System.Collections.Generic;
using System.Threading;
using Calvobex.GoogleMap.FeatureLayers.Events;
using Calvobex.GoogleMap.Features.Collections;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
  /// <summary>
  /// Class that contains collection of various feature types. Also contains featureLayer level events.
  /// </summary>
  public sealed partial class FeatureLayerCollection
  {
    #region Events
    /// <summary>
    /// Fires when clusterable point clicked, if clusterable point is represents one point it returns that point,if clusterable point represents collection of point returns all points as collection.
    /// </summary>
    public event EventHandler<FeatureClusterMouseClickEventArgs> ClusterableFoamPinClusterMouseClick
    {
      // Custom accessor so subscribing is lock-free: the handler list is rebuilt and published
      // with a compare-and-swap instead of a lock on this instance.
      add
      {
        // Snapshot of the current list; delegates are immutable, so Combine builds a new list and
        // never changes this one.
        EventHandler<FeatureClusterMouseClickEventArgs> current = clusterMouseClickHandler4;
        EventHandler<FeatureClusterMouseClickEventArgs> previous;
        do
        {
          previous = current;
          // Combine with a null value returns the list unchanged, so adding null still succeeds
          // and changes nothing.
          var combined = (EventHandler<FeatureClusterMouseClickEventArgs>)Delegate.Combine(previous, value);
          // Publishes the new list only if the field still holds the snapshot; otherwise it
          // returns the newer list, which becomes the next snapshot.
          current = Interlocked.CompareExchange(ref clusterMouseClickHandler4, combined, previous);
        } while ((object)current != (object)previous);
      }
      // Same compare-and-swap loop as add, so an add and a remove racing on other threads cannot
      // lose each other's change.
      remove
      {
        EventHandler<FeatureClusterMouseClickEventArgs> current = clusterMouseClickHandler4;
        EventHandler<FeatureClusterMouseClickEventArgs> previous;
        do
        {
          previous = current;
          // Remove drops only the last matching occurrence of the handler; removing a handler that
          // was never added leaves the list as it was. Removing the only handler yields null.
          var reduced = (EventHandler<FeatureClusterMouseClickEventArgs>)Delegate.Remove(previous, value);
          // If another thread changed the field meanwhile, the loop retries against the list it
          // returned, so the removal is applied to the latest state.
          current = Interlocked.CompareExchange(ref clusterMouseClickHandler4, reduced, previous);
        } while ((object)current != (object)previous);
      }
    }
    /// <summary>
    /// Fires when clusterable point mouse is over, if clusterable point is represents one point it returns that point,if clusterable point represents collection of point returns all points as collection.
    /// </summary>
    public event EventHandler<FeatureClusterMouseEventArgs> ClusterableFoamPinClusterMouseOver
    {
      // Uses the same lock-free add and remove pattern as the click event, on its own handler
      // field.
      add
      {
        EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler157;
        EventHandler<FeatureClusterMouseEventArgs> previous;
        do
        {
          previous = current;
          var combined = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Combine(previous, value);
          current = Interlocked.CompareExchange(ref clusterMouseHandler157, combined, previous);
        } while ((object)current != (object)previous);
      }
      remove
      {
        EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler157;
        EventHandler<FeatureClusterMouseEventArgs> previous;
        do
        {
          previous = current;
          var reduced = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Remove(previous, value);
          current = Interlocked.CompareExchange(ref clusterMouseHandler157, reduced, previous);
        } while ((object)current != (object)previous);
      }
    }
    /// <summary>
    /// Fires when clusterable point mouse is out, if clusterable point is represents one point it returns that point,if clusterable point represents collection of point returns all points as collection.
    /// </summary>
    public event EventHandler<FeatureClusterMouseEventArgs> ClusterableFoamPinClusterMouseOut
    {
      // Mouse-out keeps a separate field from mouse-over, so each event's subscribers are tracked
      // and swapped independently.
      add
      {
        EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler158;
        EventHandler<FeatureClusterMouseEventArgs> previous;
        do
        {
          previous = current;
          var combined = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Combine(previous, value);
          current = Interlocked.CompareExchange(ref clusterMouseHandler158, combined, previous);
        } while ((object)current != (object)previous);
      }
      remove
      {
        EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler158;
        EventHandler<FeatureClusterMouseEventArgs> previous;
        do
        {
          previous = current;
          var reduced = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Remove(previous, value);
          current = Interlocked.CompareExchange(ref clusterMouseHandler158, reduced, previous);
        } while ((object)current != (object)previous);
      }
    }
    /// <summary>
    /// Fires when mouse is over FoamPin
    /// </summary>
    public event EventHandler<FeatureMouseEventArgs> ClusterableFoamPinMouseOver
    {
      // Single-pin events use the same compare-and-swap pattern; each loop repeats until no other
      // thread changed the field between the read and the swap.
      add
      {
        EventHandler<FeatureMouseEventArgs> current = mouseHandler159;
        EventHandler<FeatureMouseEventArgs> previous;
        do
        {
          previous = current;
          var combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
          current = Interlocked.CompareExchange(ref mouseHandler159, combined, previous);
        } while ((object)current != (object)previous);
      }
      remove
      {
        EventHandler<FeatureMouseEventArgs> current = mouseHandler159;
        EventHandler<FeatureMouseEventArgs> previous;
        do
        {
          previous = current;
          var reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
          current = Interlocked.CompareExchange(ref mouseHandler159, reduced, previous);
        } while ((object)current != (object)previous);
      }
    }
    /// <summary>
    /// Fires when mouse leaves FoamPin
    /// </summary>
    public event EventHandler<FeatureMouseEventArgs> ClusterableFoamPinMouseOut
    {
      add
      {
        EventHandler<FeatureMouseEventArgs> current = mouseHandler160;
        EventHandler<FeatureMouseEventArgs> previous;
        do
        {
          previous = current;
          var combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
          current = Interlocked.CompareExchange(ref mouseHandler160, combined, previous);
        } while ((object)current != (object)previous);
      }
      remove
      {
        EventHandler<FeatureMouseEventArgs> current = mouseHandler160;
        EventHandler<FeatureMouseEventArgs> previous;
        do
        {
          previous = current;
          var reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
          current = Interlocked.CompareExchange(ref mouseHandler160, reduced, previous);
        } while ((object)current != (object)previous);
      }
    }

    #endregion
  }
}
