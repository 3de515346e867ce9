/*
 * Registers and removes handlers for five drag and clustering events without taking a lock. Each
 * event has its own backing delegate field, and each add or remove accessor builds a new
 * invocation list from a snapshot of that field. It then publishes the list with a
 * compare-and-swap, retrying until no other thread has changed the field in between. Every
 * accessor follows the same loop and differs only in the field and the argument type.
 */
using System;
using System.Threading;
using Calvobex.GoogleMap.FeatureLayers.Events;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        public event EventHandler<FeatureDragEventArgs> CharPinDragStart
        {
            // Delegates are immutable, so Delegate.Combine never changes the snapshot; it returns
            // a new list with the handler appended. Adding the same handler twice puts it in the
            // list twice, and adding null leaves the list as it was.
            add
            {
                EventHandler<FeatureDragEventArgs> current = charPinDragHandler;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    var combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    // CompareExchange stores the new list only if the field still holds the
                    // snapshot, and it returns whatever the field held before the call. The loop
                    // stops when that return value is the snapshot itself, which it checks through
                    // object casts. Those casts force a reference comparison instead of the
                    // delegate equality operator, which compares invocation lists by content. For
                    // example, with the field holding A, two threads add B and C at once. One
                    // thread stores A+B, the other gets A+B back instead of A, and it retries to
                    // produce A+B+C.
                    current = Interlocked.CompareExchange(ref charPinDragHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = charPinDragHandler;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    // Delegate.Remove takes out the last occurrence of the handler and returns the
                    // list unchanged when the handler is absent. It returns null when the last
                    // handler is removed, so the field is null whenever there are no subscribers.
                    var reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref charPinDragHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Uses the same retry loop over its own backing field, so subscribing here does not affect
        /// the start or end drag events.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> CharPinDrag
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = charPinDragHandler2;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    var combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref charPinDragHandler2, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = charPinDragHandler2;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    var reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref charPinDragHandler2, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same lock-free pattern again, kept on a third field for the end of a drag.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> CharPinDragEnd
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = charPinDragEndHandler;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    var combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref charPinDragEndHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = charPinDragEndHandler;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    var reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref charPinDragEndHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Carries clustering arguments rather than drag arguments, but the snapshot, combine and
        /// swap steps are unchanged.
        /// </summary>
        public event EventHandler<FeatureClusteringEventArgs> ClusterableCharPinClusteringBegin
        {
            add
            {
                EventHandler<FeatureClusteringEventArgs> current = ClusteringFinished;
                EventHandler<FeatureClusteringEventArgs> previous;
                do
                {
                    previous = current;
                    var combined = (EventHandler<FeatureClusteringEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref ClusteringFinished, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureClusteringEventArgs> current = ClusteringFinished;
                EventHandler<FeatureClusteringEventArgs> previous;
                do
                {
                    previous = current;
                    var reduced = (EventHandler<FeatureClusteringEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref ClusteringFinished, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        public event EventHandler<FeatureClusteringEventArgs> ClusterableCharPinClusteringEnd
        {
            add
            {
                EventHandler<FeatureClusteringEventArgs> current = clusterableCharPinClusteringEndHandler;
                EventHandler<FeatureClusteringEventArgs> previous;
                do
                {
                    previous = current;
                    var combined = (EventHandler<FeatureClusteringEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref clusterableCharPinClusteringEndHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureClusteringEventArgs> current = clusterableCharPinClusteringEndHandler;
                EventHandler<FeatureClusteringEventArgs> previous;
                do
                {
                    previous = current;
                    // If another thread adds or removes a handler first, the swap fails. The loop
                    // then retries against the list that thread published, so neither change is
                    // lost.
                    var reduced = (EventHandler<FeatureClusteringEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref clusterableCharPinClusteringEndHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
    }
}
