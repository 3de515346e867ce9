/*
 * Declares five public events on the collection: a drag-end event for cluster-able icons and mouse
 * over, out, click and double-click events for char pins. Each event has custom add and remove
 * accessors instead of compiler-generated ones. The accessors keep their handler list in a backing
 * delegate field and update it with a lock-free compare-and-swap loop, so threads can subscribe
 * and unsubscribe at the same time without a lock. All five accessor pairs follow the same pattern
 * and differ only in the field and the argument type.
 */
using System;
using System.Threading;
using Newtonsoft.Json;
using Calvobex.GoogleMap.FeatureLayers.Events;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    [JsonObject(MemberSerialization.OptIn)]
    public sealed partial class FeatureLayerCollection : BaseCollection
    {
        #region collection events

        /// <summary>
        /// occurs when cluster-able marker drag ending.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> ClusterableIconDragEnd
        {
            add
            {
                // The field is read once into current, and each pass builds the new list from that
                // snapshot, because delegates are immutable and Combine returns a new instance.
                EventHandler<FeatureDragEventArgs> current = clusterableIconDragEndHandler, previous;
                // Worked case: thread A reads null, then thread B stores h2, then A's exchange
                // finds h2 instead of null and returns h2. A retries with Combine(h2, h1), so
                // neither subscription is lost.
                do
                {
                    previous = current;
                    // CompareExchange stores the combined list only if the field still references
                    // previous, and it always returns what the field held. Combine with a null
                    // previous returns value itself, and subscribing null leaves the list as it
                    // was.
                    current = Interlocked.CompareExchange(ref clusterableIconDragEndHandler, (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove
            {
                // The removal loop mirrors the add loop and retries the same way whenever another
                // thread replaced the field between the read and the exchange.
                EventHandler<FeatureDragEventArgs> current = clusterableIconDragEndHandler, previous;
                do
                {
                    previous = current;
                    // Remove drops the last occurrence of value's invocation list. If value is not
                    // subscribed, previous comes back unchanged and the exchange succeeds with no
                    // effect. Removing the only handler leaves the field null.
                    current = Interlocked.CompareExchange(ref clusterableIconDragEndHandler, (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// occurs when char pin object mouse hover occur.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> CharPinMouseOver
        {
            add
            {
                // The mouse-over subscription uses the same compare-and-swap retry on its own
                // field, so it never contends with the other events.
                EventHandler<FeatureMouseEventArgs> current = charPinMouseOverHandler, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref charPinMouseOverHandler, (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseEventArgs> current = charPinMouseOverHandler, previous;
                do
                {
                    previous = current;
                    // An unsubscribe that races with a subscribe on this field retries against the
                    // newer list rather than overwriting it.
                    current = Interlocked.CompareExchange(ref charPinMouseOverHandler, (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// occurs when char pin object mouse hover disappear.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> CharPinMouseOut
        {
            add
            {
                EventHandler<FeatureMouseEventArgs> current = charPinMouseOutHandler, previous;
                do
                {
                    previous = current;
                    // The mouse-out subscription is combined and published atomically in the same
                    // way.
                    current = Interlocked.CompareExchange(ref charPinMouseOutHandler, (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseEventArgs> current = charPinMouseOutHandler, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref charPinMouseOutHandler, (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// occurs when char pin object mouse click occur.
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> CharPinMouseClick
        {
            add
            {
                EventHandler<FeatureMouseClickEventArgs> current = charPinMouseClickHandler, previous;
                do
                {
                    previous = current;
                    // The click handler field is updated by the same loop with the click argument
                    // type.
                    current = Interlocked.CompareExchange(ref charPinMouseClickHandler, (EventHandler<FeatureMouseClickEventArgs>)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseClickEventArgs> current = charPinMouseClickHandler, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref charPinMouseClickHandler, (EventHandler<FeatureMouseClickEventArgs>)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }


        /// <summary>
        /// occurs when char pin object mouse double click occur.
        /// </summary>
        public event EventHandler<FeatureMouseDoubleClickEventArgs> CharPinMouseDoubleClick
        {
            add
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> current = charPinDoubleClickHandler, previous;
                do
                {
                    previous = current;
                    // The double-click subscription follows the identical retry pattern on its own
                    // field.
                    current = Interlocked.CompareExchange(ref charPinDoubleClickHandler, (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(previous, value), previous);
                } while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> current = charPinDoubleClickHandler, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref charPinDoubleClickHandler, (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(previous, value), previous);
                } while ((object)current != (object)previous);
            }
        }

        #endregion


    }
}
