/*
 * Exposes five public events on the feature layer collection, each with explicit add and remove
 * accessors that update a delegate field instead of relying on compiler-generated storage. Every
 * accessor runs the same lock-free loop. It takes a snapshot of the field, builds a new delegate
 * from it with Delegate.Combine or Delegate.Remove, and publishes the result with
 * Interlocked.CompareExchange, retrying whenever another thread changed the field in between. A
 * handler subscribed through an event is stored in the field named in that event's accessors, so
 * whatever raises the event must invoke that same field.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using System;
using System.Threading;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Subscriptions to this event are stored in DoubleClick, not in a field named after the
        /// event.
        /// </summary>
        public event EventHandler<FeatureMouseDoubleClickEventArgs> CircleMouseDoubleClick
        {
            add
            {
                // Snapshot of the current invocation list. It is null when nobody has subscribed,
                // and Delegate.Combine then returns value on its own.
                EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler = DoubleClick;
                EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler2;
                // The loop condition compares references through object casts because delegate
                // equality compares invocation lists. A different but equal list would otherwise
                // end the loop even though CompareExchange did not write.
                do
                {
                    eventHandler2 = eventHandler;
                    // CompareExchange writes the combined delegate only if DoubleClick still holds
                    // the snapshot, and it returns whatever it found. Example: the snapshot is A,
                    // but another thread publishes A+B first. A+B comes back and differs from A,
                    // so the loop retries by combining A+B with value, and B is not lost.
                    eventHandler = Interlocked.CompareExchange(ref DoubleClick, (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(eventHandler2, value), eventHandler);
                }
                while ((object)eventHandler != (object)eventHandler2);
            }
            remove
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler = DoubleClick;
                EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Delegate.Remove drops the last matching occurrence of value from the
                    // snapshot's list. If value is absent, the snapshot comes back unchanged, and
                    // removing the only handler yields null.
                    eventHandler = Interlocked.CompareExchange(ref DoubleClick, (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(eventHandler2, value), eventHandler);
                }
                while ((object)eventHandler != (object)eventHandler2);
            }
        }

        /// <summary>
        /// Handlers for this event are kept in CircleDrag2.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> CircleDragStart
        {
            add
            {
                EventHandler<FeatureDragEventArgs> eventHandler = CircleDrag2;
                EventHandler<FeatureDragEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange(ref CircleDrag2, (EventHandler<FeatureDragEventArgs>)Delegate.Combine(eventHandler2, value), eventHandler);
                }
                while ((object)eventHandler != (object)eventHandler2);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> eventHandler = CircleDrag2;
                EventHandler<FeatureDragEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange(ref CircleDrag2, (EventHandler<FeatureDragEventArgs>)Delegate.Remove(eventHandler2, value), eventHandler);
                }
                while ((object)eventHandler != (object)eventHandler2);
            }
        }

        /// <summary>
        /// Handlers for this event are kept in CircleMove.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> CircleDrag
        {
            add
            {
                EventHandler<FeatureDragEventArgs> eventHandler = CircleMove;
                EventHandler<FeatureDragEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange(ref CircleMove, (EventHandler<FeatureDragEventArgs>)Delegate.Combine(eventHandler2, value), eventHandler);
                }
                while ((object)eventHandler != (object)eventHandler2);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> eventHandler = CircleMove;
                EventHandler<FeatureDragEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange(ref CircleMove, (EventHandler<FeatureDragEventArgs>)Delegate.Remove(eventHandler2, value), eventHandler);
                }
                while ((object)eventHandler != (object)eventHandler2);
            }
        }

        /// <summary>
        /// Handlers for this event are kept in CircleEdgeDrag.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> CircleDragEnd
        {
            add
            {
                EventHandler<FeatureDragEventArgs> eventHandler = CircleEdgeDrag;
                EventHandler<FeatureDragEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange(ref CircleEdgeDrag, (EventHandler<FeatureDragEventArgs>)Delegate.Combine(eventHandler2, value), eventHandler);
                }
                while ((object)eventHandler != (object)eventHandler2);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> eventHandler = CircleEdgeDrag;
                EventHandler<FeatureDragEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange(ref CircleEdgeDrag, (EventHandler<FeatureDragEventArgs>)Delegate.Remove(eventHandler2, value), eventHandler);
                }
                while ((object)eventHandler != (object)eventHandler2);
            }
        }

        /// <summary>
        /// Handlers for this event are kept in FeatureMouseDown and updated with the same retry
        /// loop as the accessors above.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> RectangleMouseMove
        {
            add
            {
                EventHandler<FeatureMouseEventArgs> eventHandler = FeatureMouseDown;
                EventHandler<FeatureMouseEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange(ref FeatureMouseDown, (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(eventHandler2, value), eventHandler);
                }
                while ((object)eventHandler != (object)eventHandler2);
            }
            remove
            {
                EventHandler<FeatureMouseEventArgs> eventHandler = FeatureMouseDown;
                EventHandler<FeatureMouseEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    eventHandler = Interlocked.CompareExchange(ref FeatureMouseDown, (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(eventHandler2, value), eventHandler);
                }
                while ((object)eventHandler != (object)eventHandler2);
            }
        }
    }
}
