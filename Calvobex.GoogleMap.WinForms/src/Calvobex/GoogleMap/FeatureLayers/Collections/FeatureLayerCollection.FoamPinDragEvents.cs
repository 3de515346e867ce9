/*
 * Declares five public events on the collection: three for the stages of a foam pin drag and two
 * for the begin and end of clustering. Each event has hand-written add and remove accessors that
 * follow the same lock-free pattern. An accessor reads its own backing delegate field, builds a
 * new delegate with Delegate.Combine or Delegate.Remove, and publishes it with
 * Interlocked.CompareExchange, looping until no other thread has changed the field in between.
 * Each event touches only its own field, so subscriptions to different events never contend.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
       
        /// <summary>
        /// Subscriptions to this event are kept in dragHandler151.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> FoamPinDragStart
        {
            // Retries until the combined delegate is stored over the exact value it was built
            // from, so a subscriber added at the same moment by another thread is not lost.
            add
            {
                // Snapshot of the field; later rounds reuse the value CompareExchange hands back
                // instead of reading the field again.
                EventHandler<FeatureDragEventArgs> current = dragHandler151;
                EventHandler<FeatureDragEventArgs> expected;
                do
                {
                    expected = current;
                    // Delegates are immutable, so Combine builds a new invocation list; with no
                    // subscribers yet (null) it returns value itself, and a null value leaves
                    // expected unchanged.
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(expected, value);
                    // CompareExchange returns the field's prior value and swaps only if it still
                    // equals expected; the loop test casts to object so it checks reference
                    // identity, not delegate equality. Example: two threads add A and B to an
                    // empty event; one stores A, the other gets A back instead of null and
                    // retries, storing A+B.
                    current = Interlocked.CompareExchange(ref dragHandler151, combined, expected);
                }
                while ((object)current != (object)expected);
            }
            remove
            {
                // Same snapshot-and-retry pattern as add, applied to removal.
                EventHandler<FeatureDragEventArgs> current = dragHandler151;
                EventHandler<FeatureDragEventArgs> expected;
                do
                {
                    expected = current;
                    // Remove drops the last occurrence of value's invocation list; if value was
                    // never added, expected comes back unchanged, and removing the only handler
                    // yields null.
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref dragHandler151, reduced, expected);
                }
                while ((object)current != (object)expected);
            }
        }

        /// <summary>
        /// Drag-progress subscriptions, kept in dragHandler152 with the same lock-free accessors.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> FoamPinDrag
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler152;
                EventHandler<FeatureDragEventArgs> expected;
                do
                {
                    expected = current;
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange(ref dragHandler152, combined, expected);
                }
                while ((object)current != (object)expected);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler152;
                EventHandler<FeatureDragEventArgs> expected;
                do
                {
                    expected = current;
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref dragHandler152, reduced, expected);
                }
                while ((object)current != (object)expected);
            }
        }

        /// <summary>
        /// Drag-end subscriptions, kept in dragHandler153.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> FoamPinDragEnd
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler153;
                EventHandler<FeatureDragEventArgs> expected;
                do
                {
                    expected = current;
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange(ref dragHandler153, combined, expected);
                }
                while ((object)current != (object)expected);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler153;
                EventHandler<FeatureDragEventArgs> expected;
                do
                {
                    expected = current;
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref dragHandler153, reduced, expected);
                }
                while ((object)current != (object)expected);
            }
        }

        /// <summary>
        /// Clustering-begin subscriptions are stored in the field ClusterHidden.
        /// </summary>
        public event EventHandler<FeatureClusteringEventArgs> ClusterableFoamPinClusteringBegin
        {
            add
            {
                EventHandler<FeatureClusteringEventArgs> current = ClusterHidden;
                EventHandler<FeatureClusteringEventArgs> expected;
                do
                {
                    expected = current;
                    EventHandler<FeatureClusteringEventArgs> combined = (EventHandler<FeatureClusteringEventArgs>)Delegate.Combine(expected, value);
                    // If another thread changed ClusterHidden after the snapshot, the swap fails
                    // and value is combined onto that newer list on the next round.
                    current = Interlocked.CompareExchange(ref ClusterHidden, combined, expected);
                }
                while ((object)current != (object)expected);
            }
            remove
            {
                EventHandler<FeatureClusteringEventArgs> current = ClusterHidden;
                EventHandler<FeatureClusteringEventArgs> expected;
                do
                {
                    expected = current;
                    EventHandler<FeatureClusteringEventArgs> reduced = (EventHandler<FeatureClusteringEventArgs>)Delegate.Remove(expected, value);
                    current = Interlocked.CompareExchange(ref ClusterHidden, reduced, expected);
                }
                while ((object)current != (object)expected);
            }
        }

        /// <summary>
        /// Clustering-end subscriptions, kept in clusterableFoamPinClusteringEndHandler.
        /// </summary>
        public event EventHandler<FeatureClusteringEventArgs> ClusterableFoamPinClusteringEnd
        {
            add
            {
                EventHandler<FeatureClusteringEventArgs> current = clusterableFoamPinClusteringEndHandler;
                EventHandler<FeatureClusteringEventArgs> expected;
                do
                {
                    expected = current;
                    EventHandler<FeatureClusteringEventArgs> combined = (EventHandler<FeatureClusteringEventArgs>)Delegate.Combine(expected, value);
                    current = Interlocked.CompareExchange(ref clusterableFoamPinClusteringEndHandler, combined, expected);
                }
                while ((object)current != (object)expected);
            }
            remove
            {
                EventHandler<FeatureClusteringEventArgs> current = clusterableFoamPinClusteringEndHandler;
                EventHandler<FeatureClusteringEventArgs> expected;
                do
                {
                    expected = current;
                    EventHandler<FeatureClusteringEventArgs> reduced = (EventHandler<FeatureClusteringEventArgs>)Delegate.Remove(expected, value);
                    // If another thread subscribed or unsubscribed meanwhile, the swap fails and
                    // removal is retried against that newer list.
                    current = Interlocked.CompareExchange(ref clusterableFoamPinClusteringEndHandler, reduced, expected);
                }
                while ((object)current != (object)expected);
            }
        }
    }
}
