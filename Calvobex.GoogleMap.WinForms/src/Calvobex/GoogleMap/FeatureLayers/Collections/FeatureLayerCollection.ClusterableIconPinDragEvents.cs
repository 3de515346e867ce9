/*
 * Exposes five public events: the start, movement and end of dragging a clusterable icon pin, and
 * the mouse moving onto and off a text pin. Each event keeps its handlers in its own delegate
 * field of this partial class. Every add and remove accessor replaces that field with a lock-free
 * compare-and-swap loop rather than a lock. This lets handlers be attached or detached from
 * several threads at once without one change overwriting another. The five accessor pairs differ
 * only in the field they update and in the event-args type.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.GUI;
using Calvobex.GoogleMap.GUI.Events;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Start, drag and end each have their own field, so adding or removing a handler here
        /// leaves the other two drag events' handler lists untouched.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> ClusterableIconPinDragStart
        {
            add
            {
                // Snapshot the current handler list; delegates are immutable, so the snapshot
                // cannot change while the combined list is built from it.
                EventHandler<FeatureDragEventArgs> current = clusterableIconPinDragHandler;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    // Delegate.Combine returns a new list with value appended; on an empty field
                    // it returns value itself, and a null value returns the snapshot unchanged.
                    // Adding the same handler twice stores it twice.
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    // Stores combined only if the field still holds the snapshot, and returns what
                    // the field held before. Example: thread A reads list L, then thread B stores
                    // L+b first; A's exchange returns L+b, which is not L, so A loops and appends
                    // to L+b, keeping b.
                    current = Interlocked.CompareExchange(ref clusterableIconPinDragHandler, combined, previous);
                }
                while (!ReferenceEquals(current, previous));
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = clusterableIconPinDragHandler;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    // Delegate.Remove drops the last occurrence of value; a handler that was never
                    // added leaves the list unchanged, and removing the only handler yields null,
                    // which empties the field.
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    // The same retry rule as in add applies, so an add made by another thread in
                    // the meantime is not undone by this removal.
                    current = Interlocked.CompareExchange(ref clusterableIconPinDragHandler, reduced, previous);
                }
                while (!ReferenceEquals(current, previous));
            }
        }

        /// <summary>
        /// Backed by clusterableIconPinDragHandler2, a different field from the start event's
        /// clusterableIconPinDragHandler; add and remove must both name the same field, or
        /// detaching would never find the handler.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> ClusterableIconPinDrag
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = clusterableIconPinDragHandler2;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref clusterableIconPinDragHandler2, combined, previous);
                }
                while (!ReferenceEquals(current, previous));
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = clusterableIconPinDragHandler2;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref clusterableIconPinDragHandler2, reduced, previous);
                }
                while (!ReferenceEquals(current, previous));
            }
        }

        /// <summary>
        /// The end of a drag follows the same pattern on clusterableIconPinDragEndHandler.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> ClusterableIconPinDragEnd
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = clusterableIconPinDragEndHandler;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref clusterableIconPinDragEndHandler, combined, previous);
                }
                while (!ReferenceEquals(current, previous));
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = clusterableIconPinDragEndHandler;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref clusterableIconPinDragEndHandler, reduced, previous);
                }
                while (!ReferenceEquals(current, previous));
            }
        }

        /// <summary>
        /// Mouse-over and mouse-out use FeatureMouseEventArgs and are stored in mouseHandler109 and
        /// mouseHandler110 respectively; pointing one accessor at the other field would attach a
        /// handler to one event but detach it from the other.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> TextPinMouseOver
        {
            add
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler109;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
                    // The loop exits only once the exchange found the snapshot still in place, so
                    // each add lands exactly once even when threads compete.
                    current = Interlocked.CompareExchange(ref mouseHandler109, combined, previous);
                }
                while (!ReferenceEquals(current, previous));
            }
            remove
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler109;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref mouseHandler109, reduced, previous);
                }
                while (!ReferenceEquals(current, previous));
            }
        }

        public event EventHandler<FeatureMouseEventArgs> TextPinMouseOut
        {
            add
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler110;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref mouseHandler110, combined, previous);
                }
                while (!ReferenceEquals(current, previous));
            }
            remove
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler110;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    // A handler that was subscribed only to TextPinMouseOver leaves
                    // mouseHandler110 as it was here, because Remove finds nothing to drop.
                    EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref mouseHandler110, reduced, previous);
                }
                while (!ReferenceEquals(current, previous));
            }
        }
    }
}
