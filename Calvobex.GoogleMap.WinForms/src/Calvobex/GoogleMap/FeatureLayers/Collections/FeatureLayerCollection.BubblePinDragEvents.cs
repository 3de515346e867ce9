/*
 * Declares five public events for bubble pins and clusterable bubble pins, each with hand-written
 * add and remove accessors instead of field-like events. Every accessor follows the same lock-free
 * pattern. It reads the current delegate from the event's backing field, builds a combined or
 * reduced delegate, and publishes it with Interlocked.CompareExchange, retrying until no other
 * thread changed the field in between. Delegates are immutable, so each subscription swaps in a
 * whole new invocation list rather than editing the old one. Each event owns exactly one backing
 * field, and no two events share a field.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using System;
using System.Threading;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Double-click subscriptions are stored in bubblePinDoubleClickHandler.
        /// </summary>
        public event EventHandler<FeatureMouseDoubleClickEventArgs> BubblePinMouseDoubleClick
        {
            add
            {
                // The snapshot is taken once before the loop; later passes reuse the value
                // CompareExchange returned, so the field is not read again separately.
                EventHandler<FeatureMouseDoubleClickEventArgs> current = bubblePinDoubleClickHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> previous;
                // The object casts in the loop condition force a reference comparison, matching
                // the reference check CompareExchange performs; delegate == would compare
                // invocation lists instead and could end the loop wrongly.
                do
                {
                    previous = current;
                    // Delegate.Combine returns value itself when previous is null, so the first
                    // subscriber becomes the whole list; a null value leaves the list unchanged.
                    EventHandler<FeatureMouseDoubleClickEventArgs> updated = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(previous, value);
                    // The write happens only if the field still holds previous; otherwise the
                    // newer value comes back in current and the loop rebuilds from it. For
                    // example, threads A and B both read a one-handler list; A publishes first,
                    // B's exchange fails and returns A's two-handler list, and B retries to
                    // produce three.
                    current = Interlocked.CompareExchange(ref bubblePinDoubleClickHandler, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> current = bubblePinDoubleClickHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> previous;
                do
                {
                    previous = current;
                    // Delegate.Remove drops the last matching occurrence of value, returns
                    // previous unchanged when value is not subscribed, and returns null once the
                    // final handler is removed.
                    EventHandler<FeatureMouseDoubleClickEventArgs> updated = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref bubblePinDoubleClickHandler, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Drag-start subscriptions go to bubblePinDragHandler through the same retry loop as the
        /// double-click event.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> BubblePinDragStart
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = bubblePinDragHandler;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> updated = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref bubblePinDragHandler, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = bubblePinDragHandler;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> updated = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref bubblePinDragHandler, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// BubblePinDrag stores its handlers in dragHandler3; its accessors differ from the others
        /// only in that field.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> BubblePinDrag
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler3;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> updated = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref dragHandler3, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler3;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> updated = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref dragHandler3, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Drag-end handlers are kept in dragEndHandler.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> BubblePinDragEnd
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = dragEndHandler;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> updated = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref dragEndHandler, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = dragEndHandler;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> updated = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref dragEndHandler, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Subscriptions to this event are held in the ClusterSplit field, so whatever raises this
        /// event must invoke ClusterSplit.
        /// </summary>
        public event EventHandler<FeatureClusteringEventArgs> ClusterableBubblePinClusteringBegin
        {
            add
            {
                EventHandler<FeatureClusteringEventArgs> current = ClusterSplit;
                EventHandler<FeatureClusteringEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureClusteringEventArgs> updated = (EventHandler<FeatureClusteringEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref ClusterSplit, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureClusteringEventArgs> current = ClusterSplit;
                EventHandler<FeatureClusteringEventArgs> previous;
                do
                {
                    previous = current;
                    // A handler that was added twice loses only one copy per removal, so it must
                    // be removed once for each add.
                    EventHandler<FeatureClusteringEventArgs> updated = (EventHandler<FeatureClusteringEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref ClusterSplit, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
    }
}
