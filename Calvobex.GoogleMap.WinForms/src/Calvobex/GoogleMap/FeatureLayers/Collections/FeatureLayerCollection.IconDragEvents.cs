/*
 * Exposes five events of the collection (icon double-click, icon drag start, drag, drag end, and
 * clustering begin), each with explicit add and remove accessors over its own delegate field.
 * Every accessor runs the same lock-free loop. It reads the field, builds a new chain with
 * Delegate.Combine or Delegate.Remove, and writes it back with Interlocked.CompareExchange only if
 * the field still holds the value it read. If another thread changed the field in between, the
 * loop retries against the newer chain, so concurrent subscriptions and removals do not overwrite
 * each other.
 */
using System;
using System.Threading;
using Calvobex.GoogleMap.FeatureLayers.Events;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        public event EventHandler<FeatureMouseDoubleClickEventArgs> IconMouseDoubleClick
        {
            add
            {
                // Snapshot of the current chain. It is null when nobody is subscribed, and Combine
                // then returns value itself as the new chain.
                EventHandler<FeatureMouseDoubleClickEventArgs> current = iconDoubleClickHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> previous;
                // The object casts in the loop test make it a reference comparison. Delegate
                // equality compares invocation lists, so a distinct but equal chain written by
                // another thread would end the loop even though the swap failed.
                do
                {
                    previous = current;
                    // Combine builds a new delegate and leaves previous untouched, which lets a
                    // failed swap discard this result without side effects.
                    EventHandler<FeatureMouseDoubleClickEventArgs> combined = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(previous, value);
                    // CompareExchange stores combined only if the field still references previous,
                    // and it returns what the field held. If the field held A and another thread
                    // stored A+C first, current comes back as A+C, and the next pass builds A+C+B.
                    current = Interlocked.CompareExchange(ref iconDoubleClickHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            // Removal uses the same retry loop as add, so a remove racing an add on another thread
            // keeps both effects.
            remove
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> current = iconDoubleClickHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> previous;
                do
                {
                    previous = current;
                    // Remove drops the last occurrence of value from the chain. If value is not
                    // subscribed, the chain comes back unchanged. Removing the only handler yields
                    // null, so the field returns to its empty state.
                    EventHandler<FeatureMouseDoubleClickEventArgs> reduced = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(previous, value);
                    // When the swap fails because the chain changed, the removal is recomputed
                    // against the new chain rather than applied to the stale one.
                    current = Interlocked.CompareExchange(ref iconDoubleClickHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Each drag event reads and writes only its own field, so subscribing to drag start leaves
        /// the drag and drag-end chains unchanged.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> IconDragStart
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler37;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    // A handler added twice appears twice in the chain, is invoked twice per
                    // raise, and needs two removals.
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref dragHandler37, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler37;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref dragHandler37, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same add/remove loop as the other events, bound to its own field.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> IconDrag
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler38;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref dragHandler38, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler38;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref dragHandler38, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same add/remove loop as the other events, bound to its own field.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> IconDragEnd
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler39;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref dragHandler39, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler39;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref dragHandler39, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// The public event name differs from its backing field, ClusteringStarted, which is where
        /// these accessors store the subscribers.
        /// </summary>
        public event EventHandler<FeatureClusteringEventArgs> ClusterableIconClusteringBegin
        {
            add
            {
                EventHandler<FeatureClusteringEventArgs> current = ClusteringStarted;
                EventHandler<FeatureClusteringEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusteringEventArgs> combined = (EventHandler<FeatureClusteringEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref ClusteringStarted, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureClusteringEventArgs> current = ClusteringStarted;
                EventHandler<FeatureClusteringEventArgs> previous;
                do
                {
                    previous = current;
                    // A null value leaves the chain unchanged, so the swap succeeds on the first
                    // pass when nothing else interferes.
                    EventHandler<FeatureClusteringEventArgs> reduced = (EventHandler<FeatureClusteringEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref ClusteringStarted, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
    }
}
