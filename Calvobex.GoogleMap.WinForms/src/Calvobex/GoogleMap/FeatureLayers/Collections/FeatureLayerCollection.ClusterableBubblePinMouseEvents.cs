/*
 * Exposes five public events for mouse out, click, double click, drag start and drag on
 * clusterable bubble pins, each stored in its own delegate field of the collection. Each add and
 * remove accessor updates its field without a lock: it reads the current delegate, builds a
 * combined or reduced copy, and publishes that copy with Interlocked.CompareExchange only if the
 * field still holds what was read, retrying otherwise. Subscribers on different threads can
 * therefore attach or detach at the same time without losing each other's handlers. Reading a
 * field later yields a whole delegate list, not a half-updated one.
 */
#region

using System;
using System.Threading;

using Calvobex.GoogleMap.FeatureLayers.Events;

#endregion

namespace Calvobex.GoogleMap.FeatureLayers.Collections {
    public sealed partial class FeatureLayerCollection {

        #region PinEvent
        // ========================= ClusteableBubblePin  ================================

        /// <summary>
        ///     Occurs when the mouse pointer leaves the
        ///     <see cref="T:Calvobex.GoogleMap.Features.BubblePin">Bubble-Pin</see> icon's boundary
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> ClusterableBubblePinMouseOut {
            // Delegate.Combine with a null current value yields just the new handler, so the first
            // subscriber needs no special case, and a null value leaves the list as it was.
            add {
                EventHandler<FeatureMouseEventArgs> eventHandler;
                // The field is read once before the loop; later passes reuse the value
                // CompareExchange hands back instead of reading the field again.
                EventHandler<FeatureMouseEventArgs> currentHandler = this.mouseHandler141;
                do {
                    eventHandler = currentHandler;
                    // CompareExchange writes the new list only if mouseHandler141 still equals
                    // eventHandler, and it returns whatever the field held. Example: a snapshot A
                    // is taken, another thread then adds B, so this call returns A+B and writes
                    // nothing; the next pass combines onto A+B and B is kept.
                    currentHandler = Interlocked.CompareExchange(
                        ref this.mouseHandler141,
                        (EventHandler<FeatureMouseEventArgs>) Delegate.Combine(eventHandler, value),
                        eventHandler);
                } while ((object)eventHandler != (object)currentHandler);
            }
            // Delegate.Remove drops the last occurrence of value. If value is not subscribed, the
            // same list comes back, and removing the only handler leaves the field null.
            remove {
                EventHandler<FeatureMouseEventArgs> eventHandler;
                var currentHandler = this.mouseHandler141;
                do {
                    eventHandler = currentHandler;
                    // A removal computed from a stale snapshot is discarded and recomputed from
                    // the value the field really held, so a concurrent add is not undone.
                    currentHandler = Interlocked.CompareExchange(
                        ref this.mouseHandler141,
                        (EventHandler<FeatureMouseEventArgs>) Delegate.Remove(eventHandler, value),
                        eventHandler);
                } while ((object)eventHandler != (object)currentHandler);
            }
        }

        /// <summary>
        ///     Occurs when the mouse pointer clicks anywhere inside the
        ///     <see cref="T:Calvobex.GoogleMap.Features.BubblePin">Bubble-Pin</see> icon's boundary
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> ClusterableBubblePinMouseClick {
            // Click subscribers go into mouseClickHandler7 using the same compare-and-retry add.
            add {
                EventHandler<FeatureMouseClickEventArgs> eventHandler;
                var currentHandler = this.mouseClickHandler7;
                do {
                    eventHandler = currentHandler;
                    // The loop ends once the returned value is the same reference as the snapshot,
                    // which means the swap took effect. Casting to object forces a reference
                    // comparison, because the delegate == operator compares methods and targets
                    // rather than identity.
                    currentHandler = Interlocked.CompareExchange(
                        ref this.mouseClickHandler7,
                        (EventHandler<FeatureMouseClickEventArgs>) Delegate.Combine(eventHandler, value),
                        eventHandler);
                } while ((object)eventHandler != (object)currentHandler);
            }
            // Unsubscribing a click handler twice does no harm, because the second Remove finds
            // nothing and writes the same list back.
            remove {
                EventHandler<FeatureMouseClickEventArgs> eventHandler;
                var currentHandler = this.mouseClickHandler7;
                do {
                    eventHandler = currentHandler;
                    currentHandler = Interlocked.CompareExchange(
                        ref this.mouseClickHandler7,
                        (EventHandler<FeatureMouseClickEventArgs>) Delegate.Remove(eventHandler, value),
                        eventHandler);
                } while ((object)eventHandler != (object)currentHandler);
            }
        }

        /// <summary>
        ///     Occurs when the mouse pointer double clicks anywhere inside the
        ///     <see cref="T:Calvobex.GoogleMap.Features.BubblePin">Bubble-Pin</see> icon's boundary
        /// </summary>
        public event EventHandler<FeatureMouseDoubleClickEventArgs> ClusterableBubblePinMouseDoubleClick {
            // Double-click handlers are kept in clusterableBubblePinDoubleClickHandler, apart from
            // the click field, so attaching here leaves the click list untouched.
            add {
                EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler;
                var currentHandler = this.clusterableBubblePinDoubleClickHandler;
                do {
                    eventHandler = currentHandler;
                    currentHandler = Interlocked.CompareExchange(
                        ref this.clusterableBubblePinDoubleClickHandler,
                        (EventHandler<FeatureMouseDoubleClickEventArgs>) Delegate.Combine(eventHandler, value),
                        eventHandler);
                } while ((object)eventHandler != (object)currentHandler);
            }
            // Same retry loop as the other remove accessors, applied to the double-click field.
            remove {
                EventHandler<FeatureMouseDoubleClickEventArgs> eventHandler;
                var currentHandler = this.clusterableBubblePinDoubleClickHandler;
                do {
                    eventHandler = currentHandler;
                    currentHandler = Interlocked.CompareExchange(
                        ref this.clusterableBubblePinDoubleClickHandler,
                        (EventHandler<FeatureMouseDoubleClickEventArgs>) Delegate.Remove(eventHandler, value),
                        eventHandler);
                } while ((object)eventHandler != (object)currentHandler);
            }
        }

        /// <summary>
        ///     Occurs when dragging begins on a <see cref="T:Calvobex.GoogleMap.Features.BubblePin">Bubble-Pin</see>
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> ClusterableBubblePinDragStart {
            // DragStart subscribers go into clusterableBubblePinDragHandler, while
            // ClusterableBubblePinDrag below uses dragHandler4. Both events take
            // FeatureDragEventArgs, so only these two fields keep their lists apart.
            add {
                EventHandler<FeatureDragEventArgs> eventHandler;
                var currentHandler = this.clusterableBubblePinDragHandler;
                do {
                    eventHandler = currentHandler;
                    currentHandler = Interlocked.CompareExchange(
                        ref this.clusterableBubblePinDragHandler,
                        (EventHandler<FeatureDragEventArgs>) Delegate.Combine(eventHandler, value),
                        eventHandler);
                } while ((object)eventHandler != (object)currentHandler);
            }
            // Removing here affects only clusterableBubblePinDragHandler, so a handler attached to
            // both drag events stays on dragHandler4.
            remove {
                EventHandler<FeatureDragEventArgs> eventHandler;
                var currentHandler = this.clusterableBubblePinDragHandler;
                do {
                    eventHandler = currentHandler;
                    currentHandler = Interlocked.CompareExchange(
                        ref this.clusterableBubblePinDragHandler,
                        (EventHandler<FeatureDragEventArgs>) Delegate.Remove(eventHandler, value),
                        eventHandler);
                } while ((object)eventHandler != (object)currentHandler);
            }
        }

        /// <summary>
        ///     Occurs while dragging a <see cref="T:Calvobex.GoogleMap.Features.BubblePin">Bubble-Pin</see>
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> ClusterableBubblePinDrag {
            // Handlers for the ongoing drag accumulate in dragHandler4 through the same lock-free
            // combine.
            add {
                EventHandler<FeatureDragEventArgs> eventHandler;
                var currentHandler = this.dragHandler4;
                do {
                    eventHandler = currentHandler;
                    currentHandler = Interlocked.CompareExchange(
                        ref this.dragHandler4,
                        (EventHandler<FeatureDragEventArgs>) Delegate.Combine(eventHandler, value),
                        eventHandler);
                } while ((object)eventHandler != (object)currentHandler);
            }
            // Each failed compare retries from the freshly returned list, so removal from
            // dragHandler4 under contention still ends with exactly one handler instance gone.
            remove {
                EventHandler<FeatureDragEventArgs> eventHandler;
                var currentHandler = this.dragHandler4;
                do {
                    eventHandler = currentHandler;
                    currentHandler = Interlocked.CompareExchange(
                        ref this.dragHandler4,
                        (EventHandler<FeatureDragEventArgs>) Delegate.Remove(eventHandler, value),
                        eventHandler);
                } while ((object)eventHandler != (object)currentHandler);
            }
        }
        #endregion
    }
}
