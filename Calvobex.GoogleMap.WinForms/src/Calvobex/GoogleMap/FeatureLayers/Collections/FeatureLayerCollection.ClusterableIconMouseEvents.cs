/*
 * Backs five clusterable-icon events (mouse out, click, double click, drag start and drag) with
 * custom add and remove accessors, each bound to its own delegate field. Every accessor runs the
 * same lock-free loop: it reads the field, builds a new invocation list with Delegate.Combine or
 * Delegate.Remove, and stores it with Interlocked.CompareExchange only if the field still holds
 * the list it read. If another thread changed the field in between, it retries with the value that
 * thread stored. Delegates are immutable, so code raising an event from a copied field never sees
 * a half-built list.
 */
using System;
using System.Threading;
using Calvobex.GoogleMap.FeatureLayers.Events;

namespace Calvobex.GoogleMap.FeatureLayers.Collections {
    public sealed partial class FeatureLayerCollection {
        /// <summary>
        /// Raised when the mouse moves off a clusterable icon.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> ClusterableIconMouseOut {
            add {
                // Reading the field without a lock is enough here, because a stale value only
                // makes the first compare-exchange fail and the loop retry.
                EventHandler<FeatureMouseEventArgs> current = clusterableIconMouseOutHandler;
                EventHandler<FeatureMouseEventArgs> original;
                do {
                    original = current;
                    // Combine returns a new list and leaves original untouched; a null value
                    // leaves original unchanged, and a null original yields just value.
                    EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(original, value);
                    // CompareExchange returns what the field held before the call. That equals
                    // original only when the swap took effect. Example: the field holds A while
                    // two threads add B and C at once. One thread stores A+B; the other gets A+B
                    // back instead of A, so it loops, combines A+B with C and stores A+B+C, and
                    // neither handler is lost.
                    current = Interlocked.CompareExchange(ref clusterableIconMouseOutHandler, combined, original);
                } while (!ReferenceEquals(current, original));
            }
            // Mirrors the add loop. If value is not subscribed, Remove returns original itself, so
            // the swap writes back the same reference and the loop ends after one pass.
            remove {
                EventHandler<FeatureMouseEventArgs> current = clusterableIconMouseOutHandler;
                EventHandler<FeatureMouseEventArgs> original;
                do {
                    original = current;
                    // Remove takes out the last occurrence of value's list, so a handler added
                    // twice stays subscribed once. Removing the only handler yields null, leaving
                    // the event with no subscribers.
                    EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref clusterableIconMouseOutHandler, reduced, original);
                } while (!ReferenceEquals(current, original));
            }
        }

        /// <summary>
        /// Raised when the user releases the mouse button (within a mousedown mouseup cycle) on a clusterable icon.
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> ClusterableIconMouseClick {
            // Same compare-exchange pattern as the mouse-out accessors, applied to the click
            // handler field.
            add {
                EventHandler<FeatureMouseClickEventArgs> current = clusterableIconMouseClickHandler;
                EventHandler<FeatureMouseClickEventArgs> original;
                do {
                    original = current;
                    EventHandler<FeatureMouseClickEventArgs> combined = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref clusterableIconMouseClickHandler, combined, original);
                } while (!ReferenceEquals(current, original));
            }
            // Retries until no other thread has replaced the click list between the read and the
            // swap.
            remove {
                EventHandler<FeatureMouseClickEventArgs> current = clusterableIconMouseClickHandler;
                EventHandler<FeatureMouseClickEventArgs> original;
                do {
                    original = current;
                    EventHandler<FeatureMouseClickEventArgs> reduced = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref clusterableIconMouseClickHandler, reduced, original);
                } while (!ReferenceEquals(current, original));
            }
        }

        /// <summary>
        /// Raised when the user double clicks on a clusterable icon.
        /// </summary>
        public event EventHandler<FeatureMouseDoubleClickEventArgs> ClusterableIconMouseDoubleClick {
            // Double clicks use a field of their own, so subscribing here does not also subscribe
            // to ClusterableIconMouseClick.
            add {
                EventHandler<FeatureMouseDoubleClickEventArgs> current = clusterableIconDoubleClickHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> original;
                do {
                    original = current;
                    EventHandler<FeatureMouseDoubleClickEventArgs> combined = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref clusterableIconDoubleClickHandler, combined, original);
                } while (!ReferenceEquals(current, original));
            }
            // Same retrying removal as the other events, applied to the double-click field.
            remove {
                EventHandler<FeatureMouseDoubleClickEventArgs> current = clusterableIconDoubleClickHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> original;
                do {
                    original = current;
                    EventHandler<FeatureMouseDoubleClickEventArgs> reduced = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref clusterableIconDoubleClickHandler, reduced, original);
                } while (!ReferenceEquals(current, original));
            }
        }

        /// <summary>
        /// Raised when the user starts dragging a clusterable icon.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> ClusterableIconDragStart {
            // Drag start is stored in clusterableIconDragHandler, a field separate from the one
            // behind ClusterableIconDrag, even though both events use FeatureDragEventArgs.
            add {
                EventHandler<FeatureDragEventArgs> current = clusterableIconDragHandler;
                EventHandler<FeatureDragEventArgs> original;
                do {
                    original = current;
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref clusterableIconDragHandler, combined, original);
                } while (!ReferenceEquals(current, original));
            }
            // Removing a handler here leaves any subscription to ClusterableIconDrag untouched,
            // since that event uses a different field.
            remove {
                EventHandler<FeatureDragEventArgs> current = clusterableIconDragHandler;
                EventHandler<FeatureDragEventArgs> original;
                do {
                    original = current;
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref clusterableIconDragHandler, reduced, original);
                } while (!ReferenceEquals(current, original));
            }
        }

        /// <summary>
        /// Raised repeatedly while a clusterable icon is dragged.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> ClusterableIconDrag {
            // Uses clusterableIconDragHandler2, so handlers for the repeated drag event are kept
            // apart from drag-start handlers.
            add {
                EventHandler<FeatureDragEventArgs> current = clusterableIconDragHandler2;
                EventHandler<FeatureDragEventArgs> original;
                do {
                    original = current;
                    EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(original, value);
                    current = Interlocked.CompareExchange(ref clusterableIconDragHandler2, combined, original);
                } while (!ReferenceEquals(current, original));
            }
            // Same retrying removal, applied to clusterableIconDragHandler2; it ends once the swap
            // is seen to take effect.
            remove {
                EventHandler<FeatureDragEventArgs> current = clusterableIconDragHandler2;
                EventHandler<FeatureDragEventArgs> original;
                do {
                    original = current;
                    EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(original, value);
                    current = Interlocked.CompareExchange(ref clusterableIconDragHandler2, reduced, original);
                } while (!ReferenceEquals(current, original));
            }
        }
    }
}
