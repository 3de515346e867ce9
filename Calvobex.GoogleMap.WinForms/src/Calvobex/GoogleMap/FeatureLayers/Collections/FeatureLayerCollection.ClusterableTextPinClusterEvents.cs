/*
 * Exposes five clustering events of the collection through explicit add and remove accessors, each
 * keeping its subscribers in one delegate field: ClusterMerged for clustering begin,
 * clusteringEndHandler for clustering end, clusterClickHandler for clicks, and
 * clusterMouseHandler119 and clusterMouseHandler120 for mouse over and out. Every accessor updates
 * its field without a lock. It reads the field, builds a combined or reduced delegate, and
 * publishes it with Interlocked.CompareExchange, retrying if another thread changed the field in
 * between. Subscribing and unsubscribing may therefore happen from any thread and in any order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.FeatureLayers;
using Calvobex.GoogleMap.FeatureLayers.Events;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    /// <summary>
    /// Represents a collection of features
    /// </summary>
    public sealed partial class FeatureLayerCollection
    {
        #region Public Events

        /// <summary>
        /// Events Related to clustering
        /// </summary>
        public event EventHandler<FeatureClusteringEventArgs> ClusterableTextPinClusteringBegin
        {
            // Delegates are immutable, so subscribing never edits a list in place. It swaps the
            // field to a new delegate, and a thread that has already read the old value still sees
            // the old set of handlers.
            add
            {
                // Takes a snapshot of the field. The begin event stores its subscribers in
                // ClusterMerged, not in a field named after the event.
                EventHandler<FeatureClusteringEventArgs> current = ClusterMerged;
                EventHandler<FeatureClusteringEventArgs> previous;
                do
                {
                    previous = current;
                    // Delegate.Combine appends value to the invocation list. If previous is null
                    // the result is value itself, and if value is null the result is previous.
                    // Adding the same handler twice makes it run twice.
                    EventHandler<FeatureClusteringEventArgs> combined = (EventHandler<FeatureClusteringEventArgs>)Delegate.Combine(previous, value);
                    // CompareExchange writes combined only if the field still holds previous, and
                    // it returns whatever the field held. A match means the swap took effect;
                    // otherwise the loop retries from the newer value. The cast to object makes
                    // the loop test a reference check, matching CompareExchange, rather than
                    // delegate equality of invocation lists.
                    current = Interlocked.CompareExchange(ref ClusterMerged, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            // Unsubscribing uses the same read, build and swap loop, with Remove in place of
            // Combine.
            remove
            {
                EventHandler<FeatureClusteringEventArgs> current = ClusterMerged;
                EventHandler<FeatureClusteringEventArgs> previous;
                do
                {
                    previous = current;
                    // Delegate.Remove drops the last occurrence of value. Removing a handler that
                    // was never added returns previous unchanged, and removing the only handler
                    // yields null, so the field is null when nobody is subscribed.
                    EventHandler<FeatureClusteringEventArgs> reduced = (EventHandler<FeatureClusteringEventArgs>)Delegate.Remove(previous, value);
                    // If two threads remove at once, the one that loses re-reads the field and
                    // removes from the list the winner produced, so neither removal is lost.
                    current = Interlocked.CompareExchange(ref ClusterMerged, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Events Related to clustering
        /// </summary>
        public event EventHandler<FeatureClusteringEventArgs> ClusterableTextPinClusteringEnd
        {
            // Same lock-free pattern, applied to clusteringEndHandler for the end-of-clustering
            // subscribers.
            add
            {
                EventHandler<FeatureClusteringEventArgs> current = clusteringEndHandler;
                EventHandler<FeatureClusteringEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusteringEventArgs> combined = (EventHandler<FeatureClusteringEventArgs>)Delegate.Combine(previous, value);
                    // For example, threads A and B both read null. A swaps in its handler a, so
                    // B's exchange returns a rather than null, and B loops and combines a with its
                    // own handler b.
                    current = Interlocked.CompareExchange(ref clusteringEndHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureClusteringEventArgs> current = clusteringEndHandler;
                EventHandler<FeatureClusteringEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusteringEventArgs> reduced = (EventHandler<FeatureClusteringEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref clusteringEndHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Events related to cluster Click
        /// </summary>
        public event EventHandler<FeatureClusterMouseClickEventArgs> ClusterableTextPinClusterMouseClick
        {
            // Same pattern for click subscribers, held in clusterClickHandler with
            // FeatureClusterMouseClickEventArgs as the argument type.
            add
            {
                EventHandler<FeatureClusterMouseClickEventArgs> current = clusterClickHandler;
                EventHandler<FeatureClusterMouseClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusterMouseClickEventArgs> combined = (EventHandler<FeatureClusterMouseClickEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref clusterClickHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureClusterMouseClickEventArgs> current = clusterClickHandler;
                EventHandler<FeatureClusterMouseClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusterMouseClickEventArgs> reduced = (EventHandler<FeatureClusterMouseClickEventArgs>)Delegate.Remove(previous, value);
                    // Succeeds only while clusterClickHandler still holds the list this pass read.
                    current = Interlocked.CompareExchange(ref clusterClickHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Events related to cluster Hover
        /// </summary>
        public event EventHandler<FeatureClusterMouseEventArgs> ClusterableTextPinClusterMouseOver
        {
            // Mouse-over subscribers live in clusterMouseHandler119, kept apart from mouse-out
            // subscribers even though both share FeatureClusterMouseEventArgs.
            add
            {
                EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler119;
                EventHandler<FeatureClusterMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusterMouseEventArgs> combined = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Combine(previous, value);
                    // Swaps only while clusterMouseHandler119 is unchanged since the read.
                    current = Interlocked.CompareExchange(ref clusterMouseHandler119, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler119;
                EventHandler<FeatureClusterMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusterMouseEventArgs> reduced = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref clusterMouseHandler119, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Events related to cluster Mouse Out
        /// </summary>
        public event EventHandler<FeatureClusterMouseEventArgs> ClusterableTextPinClusterMouseOut
        {
            // Mouse-out subscribers live in clusterMouseHandler120; the accessors mirror the
            // mouse-over ones except for the field they touch.
            add
            {
                EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler120;
                EventHandler<FeatureClusterMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusterMouseEventArgs> combined = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref clusterMouseHandler120, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureClusterMouseEventArgs> current = clusterMouseHandler120;
                EventHandler<FeatureClusterMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusterMouseEventArgs> reduced = (EventHandler<FeatureClusterMouseEventArgs>)Delegate.Remove(previous, value);
                    // A null result here leaves clusterMouseHandler120 empty once its last handler
                    // is removed.
                    current = Interlocked.CompareExchange(ref clusterMouseHandler120, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        #endregion
    }
}
