/*
 * Exposes five icon-pin events (mouse out, click, double click, drag start and drag), each stored
 * in its own delegate field of the partial class. Every add and remove accessor follows one
 * lock-free pattern: read the field, build a new delegate with Delegate.Combine or
 * Delegate.Remove, and publish it with Interlocked.CompareExchange. If another thread changed the
 * field in the meantime, the accessor retries, so handlers can be attached or detached from any
 * thread without a lock.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using System;
using System.Threading;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Handlers are kept in mouseHandler91, and any code that raises this event reads that
        /// field.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> IconPinMouseOut
        {
            add
            {
                // Taking one snapshot matters because delegates are immutable: Combine returns a
                // new instance and never alters the one that other threads may be invoking.
                EventHandler<FeatureMouseEventArgs> current = mouseHandler91;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    // A null value gives back previous unchanged, and a null previous gives back
                    // value, so the first subscription needs no special case.
                    EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
                    // CompareExchange stores combined only if the field still holds previous, and
                    // it always returns what it found. Example: previous is A, another thread
                    // swaps in C, and this call returns C. Since C is not A, the loop runs again
                    // with previous = C and stores C+B. Comparing as object tests reference
                    // identity, which is exactly what decides whether the swap happened.
                    current = Interlocked.CompareExchange(ref mouseHandler91, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler91;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    // Remove drops the last occurrence of value's invocation list, so a handler
                    // added twice needs two removals. A handler that was never added leaves
                    // previous unchanged, and removing the only handler gives null.
                    EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref mouseHandler91, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Click subscribers are stored in mouseClickHandler3 and updated with the same retry loop
        /// as IconPinMouseOut.
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> IconPinMouseClick
        {
            add
            {
                EventHandler<FeatureMouseClickEventArgs> current = mouseClickHandler3;
                EventHandler<FeatureMouseClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseClickEventArgs> combined = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref mouseClickHandler3, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseClickEventArgs> current = mouseClickHandler3;
                EventHandler<FeatureMouseClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseClickEventArgs> reduced = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref mouseClickHandler3, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// The double-click list lives in iconPinDoubleClickHandler, and its accessors follow the
        /// same compare-and-swap pattern.
        /// </summary>
        public event EventHandler<FeatureMouseDoubleClickEventArgs> IconPinMouseDoubleClick
        {
            add
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> current = iconPinDoubleClickHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseDoubleClickEventArgs> combined = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref iconPinDoubleClickHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> current = iconPinDoubleClickHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseDoubleClickEventArgs> reduced = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref iconPinDoubleClickHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// IconPinDragStart and IconPinDrag share FeatureDragEventArgs but use separate fields,
        /// dragHandler94 and dragHandler2, so each event has its own subscribers.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> IconPinDragStart
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler94;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref dragHandler94, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler94;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref dragHandler94, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Continuous drag notifications are stored in dragHandler2, which is kept apart from the
        /// drag-start handlers in dragHandler94.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> IconPinDrag
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler2;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref dragHandler2, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler2;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    // If this swap loses a race, the loop retries against the newer list, so a
                    // concurrent add is never overwritten.
                    current = Interlocked.CompareExchange(ref dragHandler2, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
    }
}
