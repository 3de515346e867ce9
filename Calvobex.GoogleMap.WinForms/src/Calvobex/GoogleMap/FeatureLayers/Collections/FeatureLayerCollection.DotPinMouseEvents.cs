/*
 * Exposes five public events for dot pin mouse activity on the layer collection: hover in, hover
 * out, click, double-click and drag start. Each event is stored in its own delegate field of this
 * partial class. Every add and remove accessor runs the same lock-free loop. It reads the field,
 * builds a new invocation list with Delegate.Combine or Delegate.Remove, and publishes that list
 * with Interlocked.CompareExchange only if the field still holds the list it read. Because
 * delegate lists are immutable, concurrent subscribers on different threads cannot overwrite each
 * other's changes.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.GUI;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {

        /// <summary>
        /// Uses the same argument type as DotPinMouseOut but is stored in mouseHandler71, a
        /// separate field, so the two handler lists never mix.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> DotPinMouseOver
        {
            add
            {
                // The snapshot is only a starting guess; the loop below checks that it is still
                // current before publishing anything built from it.
                EventHandler<FeatureMouseEventArgs> current = mouseHandler71;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    // Combine returns a new list and leaves previous untouched. A null previous
                    // yields value itself, and a null value leaves the list as it was. Subscribing
                    // the same handler twice stores it twice, so it runs twice.
                    EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
                    // The field is replaced only if it still equals previous, and the call returns
                    // whatever the field held. For example, thread A reads list L while thread B
                    // publishes L+h2. A's exchange then returns L+h2, which differs from L, so A
                    // loops and combines onto L+h2 rather than dropping h2.
                    current = Interlocked.CompareExchange(ref mouseHandler71, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler71;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    // Remove drops the last matching occurrence of value. An unsubscribed handler
                    // leaves the list unchanged, and removing the only handler yields null, which
                    // leaves the event empty.
                    EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
                    // This uses the same compare-and-retry step as add, so a removal that races
                    // with another thread's add keeps that thread's handler.
                    current = Interlocked.CompareExchange(ref mouseHandler71, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Stored in mouseHandler72, separate from DotPinMouseOver, so hover-out subscribers are
        /// managed independently.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> DotPinMouseOut
        {
            add
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler72;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref mouseHandler72, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler72;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref mouseHandler72, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Click handlers receive FeatureMouseClickEventArgs and are kept in mouseClickHandler2.
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> DotPinMouseClick
        {
            add
            {
                EventHandler<FeatureMouseClickEventArgs> current = mouseClickHandler2;
                EventHandler<FeatureMouseClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseClickEventArgs> combined = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Combine(previous, value);
                    // Loops until no other thread changed mouseClickHandler2 between the read and
                    // this exchange.
                    current = Interlocked.CompareExchange(ref mouseClickHandler2, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseClickEventArgs> current = mouseClickHandler2;
                EventHandler<FeatureMouseClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseClickEventArgs> reduced = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref mouseClickHandler2, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Double-click handlers get their own argument type and field, so subscribing here does
        /// not add a handler to DotPinMouseClick.
        /// </summary>
        public event EventHandler<FeatureMouseDoubleClickEventArgs> DotPinMouseDoubleClick
        {
            add
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> current = dotPinDoubleClickHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseDoubleClickEventArgs> combined = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(previous, value);
                    // This publishes under the same compare-and-retry rule, so the loop ends once
                    // dotPinDoubleClickHandler still held previous when the exchange ran.
                    current = Interlocked.CompareExchange(ref dotPinDoubleClickHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> current = dotPinDoubleClickHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseDoubleClickEventArgs> reduced = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref dotPinDoubleClickHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Of the drag events, only drag start is declared here, and it is stored in
        /// dotPinDragHandler.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> DotPinDragStart
        {
            add
            {
                EventHandler<FeatureDragEventArgs> current = dotPinDragHandler;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref dotPinDragHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> current = dotPinDragHandler;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    // Retries on contention exactly like the other accessors, so unsubscribing
                    // from drag start is safe to call from any thread.
                    current = Interlocked.CompareExchange(ref dotPinDragHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
    }
}
