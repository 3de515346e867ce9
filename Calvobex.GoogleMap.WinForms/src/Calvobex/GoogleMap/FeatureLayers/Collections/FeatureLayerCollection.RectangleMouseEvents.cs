/*
 * Exposes rectangle-named mouse and drag events on the collection that keep no handler lists of
 * their own. Each one reads and writes one of the collection's delegate fields: FeatureMouseUp,
 * FeatureMouseMove, FeatureClick, FeatureDoubleClick or FeatureDragStart. Subscribing to a
 * Rectangle event is therefore the same as adding to that field, so the handler runs whenever that
 * field's delegate is invoked. It also shares one invocation list with any other code that uses
 * the field. Every add and remove accessor uses the same lock-free compare-and-swap loop, so
 * subscriptions made at once from several threads do not lose each other's changes.
 */
using System;
using System.Threading;
using Calvobex.GoogleMap.FeatureLayers.Events;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Handlers given here go into the FeatureMouseUp field rather than a field of their own,
        /// so they are called whenever that field's delegate is invoked.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> RectangleMouseOut
        {
            add
            {
                // Snapshot of the current list. After a failed exchange the loop retries from the
                // value CompareExchange returned, so the field is read directly only this once.
                EventHandler<FeatureMouseEventArgs> eventHandler = this.FeatureMouseUp;
                EventHandler<FeatureMouseEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Delegate.Combine builds a new immutable delegate. When there are no prior
                    // handlers (null) the result is just value. Adding the same handler twice puts
                    // it in the list twice, so it runs twice per invocation.
                    EventHandler<FeatureMouseEventArgs> value2 = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(eventHandler2, value);
                    // The store succeeds only if the field still holds the snapshot. Otherwise
                    // another thread changed it, CompareExchange returns that newer value, and the
                    // reference comparison in the while condition sends the loop round again with
                    // it. Example: threads A and B both read null, and A stores its handler first.
                    // B's exchange then fails and returns A's handler, so B retries by combining
                    // onto it and neither handler is lost.
                    eventHandler = Interlocked.CompareExchange<EventHandler<FeatureMouseEventArgs>>(ref this.FeatureMouseUp, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<FeatureMouseEventArgs> eventHandler = this.FeatureMouseUp;
                EventHandler<FeatureMouseEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Delegate.Remove drops the last occurrence of value. If value is absent, the
                    // list comes back unchanged and the exchange just writes it back. Removing the
                    // only handler leaves the field null.
                    EventHandler<FeatureMouseEventArgs> value2 = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<FeatureMouseEventArgs>>(ref this.FeatureMouseUp, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Routes to FeatureMouseMove with the same retry loop as the event above.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> RectangleMouseOver
        {
            add
            {
                EventHandler<FeatureMouseEventArgs> eventHandler = this.FeatureMouseMove;
                EventHandler<FeatureMouseEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<FeatureMouseEventArgs> value2 = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<FeatureMouseEventArgs>>(ref this.FeatureMouseMove, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<FeatureMouseEventArgs> eventHandler = this.FeatureMouseMove;
                EventHandler<FeatureMouseEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<FeatureMouseEventArgs> value2 = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<FeatureMouseEventArgs>>(ref this.FeatureMouseMove, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Click handlers take FeatureMouseClickEventArgs and are stored in FeatureClick with the
        /// same add and remove pattern.
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> RectangleMouseClick
        {
            add
            {
                EventHandler<FeatureMouseClickEventArgs> eventHandler = this.FeatureClick;
                EventHandler<FeatureMouseClickEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<FeatureMouseClickEventArgs> value2 = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<FeatureMouseClickEventArgs>>(ref this.FeatureClick, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<FeatureMouseClickEventArgs> eventHandler = this.FeatureClick;
                EventHandler<FeatureMouseClickEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<FeatureMouseClickEventArgs> value2 = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<FeatureMouseClickEventArgs>>(ref this.FeatureClick, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Stored in FeatureDoubleClick with the same compare-and-swap subscription as the other
        /// events.
        /// </summary>
        public event EventHandler<FeatureMouseDoubleClickEventArgs> RectangleMouseDoubleClick
        {
            add
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler = this.FeatureDoubleClick;
                EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<FeatureMouseDoubleClickEventArgs> value2 = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<FeatureMouseDoubleClickEventArgs>>(ref this.FeatureDoubleClick, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler = this.FeatureDoubleClick;
                EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<FeatureMouseDoubleClickEventArgs> value2 = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<FeatureMouseDoubleClickEventArgs>>(ref this.FeatureDoubleClick, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Handlers land in FeatureDragStart and receive FeatureDragEventArgs.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> RectangleDragStart
        {
            add
            {
                EventHandler<FeatureDragEventArgs> eventHandler = this.FeatureDragStart;
                EventHandler<FeatureDragEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<FeatureDragEventArgs>>(ref this.FeatureDragStart, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> eventHandler = this.FeatureDragStart;
                EventHandler<FeatureDragEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    // Removal mirrors add: a failed exchange means another thread changed the
                    // list, so Remove is applied again to the newer value rather than to the stale
                    // snapshot.
                    EventHandler<FeatureDragEventArgs> value2 = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange<EventHandler<FeatureDragEventArgs>>(ref this.FeatureDragStart, value2, eventHandler2);
                }
                while ((object)eventHandler != eventHandler2);
            }
        }
    }
}
