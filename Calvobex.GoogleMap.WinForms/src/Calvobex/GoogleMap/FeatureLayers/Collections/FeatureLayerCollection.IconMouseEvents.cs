/*
 * Five public events of the feature layer collection get hand-written add and remove accessors:
 * RectangleDrag and RectangleDragEnd for rectangle dragging, and IconMouseOver, IconMouseOut and
 * IconMouseClick for mouse activity on icon features. Each accessor changes its backing delegate
 * field without a lock. It reads the field, builds a new delegate with Delegate.Combine or
 * Delegate.Remove, and publishes it with Interlocked.CompareExchange. If another thread changed
 * the field in between, it retries. Apart from the field each one touches, the ten accessors are
 * identical.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using Calvobex.GoogleMap.Features.Collections;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    #region << Using >>

    using System;
    using System.Threading;

    #endregion

    #region << FeatureLayer Collection >>

    /// <summary>
    /// Provides a class for retaining multiple <see cref="FeatureLayer"/> objects and associating them to rectangular collections.
    /// </summary>
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Occurs when the rectangle is dragged.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> RectangleDrag
        {
            // Subscribes into dragHandler31 without a lock. If two threads add at once, neither
            // subscription is lost, because the loser of the exchange retries on the newer list.
            add
            {
                // Snapshot of the list as it stands now. The loop below treats it as the value it
                // expects to replace.
                EventHandler<FeatureDragEventArgs> current = dragHandler31;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    // Combine returns a new delegate and leaves previous unchanged, so other
                    // threads reading the old list are unaffected. When previous is null, the
                    // result is just value. When value is null, the result is previous.
                    EventHandler<FeatureDragEventArgs> updated = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    // CompareExchange writes updated only if the field still holds previous, and
                    // returns whatever the field held. Example: the field holds A and this thread
                    // builds A+B, but another thread meanwhile stores A+C. The call then returns
                    // A+C without writing, and the next pass builds A+C+B.
                    current = Interlocked.CompareExchange(ref dragHandler31, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // Unsubscribes from dragHandler31 with the same compare-and-retry loop as add.
            remove
            {
                EventHandler<FeatureDragEventArgs> current = dragHandler31;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    // Remove drops the last occurrence of value from the list. If value is not
                    // subscribed, previous comes back unchanged. Removing the only handler yields
                    // null.
                    EventHandler<FeatureDragEventArgs> updated = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref dragHandler31, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Occurs when a rectangle drag operation is complete.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> RectangleDragEnd
        {
            // The RectangleDragEnd accessors keep their list in the FeatureDragEnd field, not in a
            // field named after the event.
            add
            {
                EventHandler<FeatureDragEventArgs> current = FeatureDragEnd;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> updated = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref FeatureDragEnd, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // Same retry loop as the other remove accessors, applied to FeatureDragEnd.
            remove
            {
                EventHandler<FeatureDragEventArgs> current = FeatureDragEnd;
                EventHandler<FeatureDragEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureDragEventArgs> updated = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref FeatureDragEnd, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Occurs when the mouse is moved over a icon feature.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> IconMouseOver
        {
            // IconMouseOver subscriptions accumulate in iconMouseOverHandler through the same
            // read, combine, compare-exchange loop.
            add
            {
                EventHandler<FeatureMouseEventArgs> current = iconMouseOverHandler;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> updated = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref iconMouseOverHandler, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // Removal from iconMouseOverHandler. An unsubscribed handler leaves the field holding
            // the same delegate.
            remove
            {
                EventHandler<FeatureMouseEventArgs> current = iconMouseOverHandler;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> updated = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref iconMouseOverHandler, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Occurs when the mouse is moved away from a icon feature.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> IconMouseOut
        {
            // IconMouseOut keeps its own list in iconMouseOutHandler, separate from the mouse-over
            // list.
            add
            {
                EventHandler<FeatureMouseEventArgs> current = iconMouseOutHandler;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> updated = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref iconMouseOutHandler, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // Removes from iconMouseOutHandler. Each pass rebuilds the smaller list from the
            // latest snapshot.
            remove
            {
                EventHandler<FeatureMouseEventArgs> current = iconMouseOutHandler;
                EventHandler<FeatureMouseEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseEventArgs> updated = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref iconMouseOutHandler, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Occurs when the mouse is clicked on a icon feature.
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> IconMouseClick
        {
            // IconMouseClick uses FeatureMouseClickEventArgs instead of FeatureMouseEventArgs, so
            // its list in iconMouseClickHandler has a different delegate type from the other mouse
            // events.
            add
            {
                EventHandler<FeatureMouseClickEventArgs> current = iconMouseClickHandler;
                EventHandler<FeatureMouseClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseClickEventArgs> updated = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref iconMouseClickHandler, updated, previous);
                }
                while ((object)current != (object)previous);
            }
            // Removes a click handler from iconMouseClickHandler. A handler subscribed twice needs
            // two removals.
            remove
            {
                EventHandler<FeatureMouseClickEventArgs> current = iconMouseClickHandler;
                EventHandler<FeatureMouseClickEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<FeatureMouseClickEventArgs> updated = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref iconMouseClickHandler, updated, previous);
                }
                while ((object)current != (object)previous);
            }
        }
    }

    #endregion
}
