/*
 * Declares five public events on the feature layer collection: a drag-end event for clusterable
 * bubble pins, and mouse over, mouse out, click and double-click events for foam pins. Each event
 * has explicit add and remove accessors that change their own delegate field without taking a
 * lock. An accessor reads the field, builds a new combined or reduced delegate from that snapshot,
 * and stores it with Interlocked.CompareExchange only if the field still holds the snapshot;
 * otherwise it retries from the newer value.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.FeatureLayers.Events;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        #region Public Events

        #region Bubble Cluster Events...

        /// <summary>
        /// Subscribers are kept in dragEndHandler2 and updated by a compare-and-swap loop. For
        /// example, if two threads both read null, thread A stores handler A, and thread B's
        /// exchange then returns A instead of null. B loops and stores A combined with B, so
        /// neither subscription is lost.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> ClusterableBubblePinDragEnd
        {
            add
            {
                // A snapshot that may already be stale; the loop's comparison catches that case.
                EventHandler<FeatureDragEventArgs> current = dragEndHandler2;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    // Delegate.Combine returns a new delegate and leaves previous unchanged. A
                    // null value gives back previous, and a null previous gives back value. Adding
                    // the same handler twice puts it in the list twice.
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    // The field is written only if it still refers to previous. The call returns
                    // what the field held before, which becomes the snapshot for the next try.
                    current = Interlocked.CompareExchange(ref dragEndHandler2, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            // Removal uses the same retry loop as add, so a concurrent add or remove is never
            // overwritten.
            remove
            {
                EventHandler<FeatureDragEventArgs> current = dragEndHandler2;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    // Delegate.Remove takes out the last occurrence of value, so a handler added
                    // twice needs two removals. A handler that is not subscribed leaves the list
                    // unchanged, and removing the only handler sets the field back to null.
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    // If another thread changed the field after the snapshot, nothing is written
                    // and the loop removes value from that newer list instead.
                    current = Interlocked.CompareExchange(ref dragEndHandler2, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        #endregion

        #region Foam Events...

        /// <summary>
        /// Uses the same lock-free add and remove pattern as ClusterableBubblePinDragEnd, backed by
        /// mouseHandler147.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> FoamPinMouseOver
        {
            add
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler147;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
                    // Compares by reference only; two different delegates with equal targets still
                    // count as a change and cause a retry.
                    current = Interlocked.CompareExchange(ref mouseHandler147, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler147;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref mouseHandler147, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Uses the same pattern, backed by mouseHandler148, a separate field, so mouse-out
        /// subscriptions never mix with mouse-over ones.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> FoamPinMouseOut
        {
            add
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler148;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref mouseHandler148, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseEventArgs> current = mouseHandler148;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref mouseHandler148, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Click subscribers are kept in mouseClickHandler8, and their handlers receive
        /// FeatureMouseClickEventArgs rather than the plain mouse arguments.
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> FoamPinMouseClick
        {
            add
            {
                EventHandler<FeatureMouseClickEventArgs> current = mouseClickHandler8;
                EventHandler<FeatureMouseClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseClickEventArgs> combined = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref mouseClickHandler8, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseClickEventArgs> current = mouseClickHandler8;
                EventHandler<FeatureMouseClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseClickEventArgs> reduced = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref mouseClickHandler8, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Double-click subscribers are kept in foamPinDoubleClickHandler and are updated by the
        /// same retry loop as the other events.
        /// </summary>
        public event EventHandler<FeatureMouseDoubleClickEventArgs> FoamPinMouseDoubleClick
        {
            add
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> current = foamPinDoubleClickHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseDoubleClickEventArgs> combined = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref foamPinDoubleClickHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> current = foamPinDoubleClickHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseDoubleClickEventArgs> reduced = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(previous, value);
                    // A null value makes Delegate.Remove return previous, so the exchange succeeds
                    // at once and the list is unchanged.
                    current = Interlocked.CompareExchange(ref foamPinDoubleClickHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        #endregion

        #endregion
    }
}
