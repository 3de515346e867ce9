/*
 * Defines the five public ball-pin events of the collection: mouse over, mouse out, click, double
 * click and drag start. Each event keeps its subscribers in its own delegate field. Each add or
 * remove accessor updates that field with the same lock-free compare-and-swap retry loop, so
 * concurrent subscribe and unsubscribe calls cannot overwrite one another's changes. Delegates are
 * immutable, so every change builds a new delegate and then publishes it with one atomic swap.
 */
namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    using System;
    using System.Threading;

    using Features;
    using Features.Collections;
    using Events;

    /// <summary>
    /// A collection of feature layers (groupings of point type map features) 
    /// and their associated properties and collections.
    /// </summary>
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// BallPin mouse-over event handler
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> BallPinMouseOver
        {
            // Subscribes a handler. Delegate.Combine returns the original list when value is null,
            // and returns value alone when the field is still null.
            add
            {
                // Takes a snapshot of the field. The loop below works on this snapshot instead of
                // reading the field again.
                EventHandler<FeatureMouseEventArgs> current = mouseHandler166;
                EventHandler<FeatureMouseEventArgs> original;
                do
                {
                    // Records the snapshot the new delegate is built from. CompareExchange needs
                    // it to check that no other thread has changed the field meanwhile.
                    original = current;
                    // Combine builds a new delegate and leaves original unchanged, so a thread
                    // that raises the event with an older snapshot still calls a consistent list.
                    EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(original, value);
                    // The combined delegate is stored only if the field still holds original, and
                    // the value found there is returned. The loop condition compares by reference,
                    // not with the Delegate equality operator. Example: the field holds A and two
                    // threads add B and C at once. One thread stores A+B. The other finds A+B
                    // instead of A, retries from A+B and stores A+B+C.
                    current = Interlocked.CompareExchange(ref mouseHandler166, combined, original);
                }
                while ((object)current != (object)original);
            }
            // Unsubscribes with the same retry loop as add.
            remove
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler166;
                EventHandler<FeatureMouseEventArgs> original;
                do
                {
                    original = current;
                    // Remove takes out the last occurrence of value's invocation list. If value is
                    // not subscribed, original comes back unchanged and the swap succeeds at once.
                    // Removing the only handler yields null.
                    EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(original, value);
                    // A lost race restarts the removal from the newer list, so a handler added
                    // meanwhile by another thread is kept.
                    current = Interlocked.CompareExchange(ref mouseHandler166, reduced, original);
                }
                while ((object)current != (object)original);
            }
        }

        /// <summary>
        /// BallPin mouse-out event handler
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> BallPinMouseOut
        {
            // Same retry loop as the mouse-over add, but on this event's own field, so the two
            // events never share subscribers.
            add
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler167;
                EventHandler<FeatureMouseEventArgs> original;
                do
                {
                    original = current;
                    EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref mouseHandler167, combined, original);
                }
                while ((object)current != (object)original);
            }
            // A handler removed here stays subscribed to the mouse-over event, because each event
            // has a separate field.
            remove
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler167;
                EventHandler<FeatureMouseEventArgs> original;
                do
                {
                    original = current;
                    EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref mouseHandler167, reduced, original);
                }
                while ((object)current != (object)original);
            }
        }

        /// <summary>
        /// BallPin mouse-click event handler
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> BallPinMouseClick
        {
            // The click event uses FeatureMouseClickEventArgs, so its field holds a delegate type
            // different from the hover events.
            add
            {
                EventHandler<FeatureMouseClickEventArgs> current = mouseClickHandler9;
                EventHandler<FeatureMouseClickEventArgs> original;
                do
                {
                    original = current;
                    EventHandler<FeatureMouseClickEventArgs> combined = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref mouseClickHandler9, combined, original);
                }
                while ((object)current != (object)original);
            }
            // Retries until no other thread has changed the click field between the read and the
            // swap.
            remove
            {
                EventHandler<FeatureMouseClickEventArgs> current = mouseClickHandler9;
                EventHandler<FeatureMouseClickEventArgs> original;
                do
                {
                    original = current;
                    EventHandler<FeatureMouseClickEventArgs> reduced = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref mouseClickHandler9, reduced, original);
                }
                while ((object)current != (object)original);
            }
        }

        /// <summary>
        /// BallPin mouse-dbl-click event handler
        /// </summary>
        public event EventHandler<FeatureMouseDoubleClickEventArgs> BallPinMouseDoubleClick
        {
            // The double-click event has its own field, so its subscribers are separate from those
            // of the single click event.
            add
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> current = ballPinDoubleClickHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> original;
                do
                {
                    original = current;
                    EventHandler<FeatureMouseDoubleClickEventArgs> combined = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref ballPinDoubleClickHandler, combined, original);
                }
                while ((object)current != (object)original);
            }
            // Removing a handler that was never added leaves the double-click field as it was.
            remove
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> current = ballPinDoubleClickHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> original;
                do
                {
                    original = current;
                    EventHandler<FeatureMouseDoubleClickEventArgs> reduced = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref ballPinDoubleClickHandler, reduced, original);
                }
                while ((object)current != (object)original);
            }
        }

        /// <summary>
        /// BallPin drag-start event handler
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> BallPinDragStart
        {
            // Subscribes to the drag-start event with the same lock-free combine-and-swap loop.
            add
            {
                EventHandler<FeatureDragEventArgs> current = ballPinDragHandler;
                EventHandler<FeatureDragEventArgs> original;
                do
                {
                    original = current;
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref ballPinDragHandler, combined, original);
                }
                while ((object)current != (object)original);
            }
            // Unsubscribes from drag start. Once the last handler is gone, the field holds null
            // again.
            remove
            {
                EventHandler<FeatureDragEventArgs> current = ballPinDragHandler;
                EventHandler<FeatureDragEventArgs> original;
                do
                {
                    original = current;
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref ballPinDragHandler, reduced, original);
                }
                while ((object)current != (object)original);
            }
        }
    }
}
