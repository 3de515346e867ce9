/*
 * Five public polygon events (mouse-over, click, double-click, drag start, drag) use custom add
 * and remove accessors that update a private delegate field without locks. Each accessor reads the
 * field, builds a new immutable delegate with Delegate.Combine or Delegate.Remove, and publishes
 * it with Interlocked.CompareExchange only if the field still holds the value it read. When
 * another thread changed the field in between, the accessor retries from the newer value. Each
 * event keeps its own field; PolygonDragStart uses PolygonDrag2, and PolygonDrag uses dragHandler.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using System;
using System.Collections.Generic;


namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Occurs when the user's pointer is moved on a feature.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> PolygonMouseOver
        {
            add
            {
                EventHandler<FeatureMouseEventArgs> handler, newHandler;
                // The starting snapshot is taken once, before the loop; later passes reuse the
                // value CompareExchange hands back, so the field is not read twice per pass.
                EventHandler<FeatureMouseEventArgs> current = mouseHandler11;
                do
                {
                    // The snapshot is kept in handler so that CompareExchange can compare against
                    // exactly this instance.
                    handler = current;
                    // Delegates are immutable, so Combine builds a new invocation list and leaves
                    // the snapshot intact for any code currently invoking it. A null snapshot
                    // simply yields value, and adding the same handler twice stores it twice.
                    newHandler = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(handler, value);
                    // CompareExchange stores newHandler only if the field still references
                    // handler, and it returns the field's prior content. Example: the field holds
                    // [A], and two threads add B and C. One thread swaps in [A,B]. The other
                    // thread gets [A,B] back instead of [A], so it loops and builds [A,B,C].
                    current = System.Threading.Interlocked.CompareExchange(ref mouseHandler11, newHandler, handler);
                } while ((object)current != (object)handler);
            }
            remove
            {
                EventHandler<FeatureMouseEventArgs> handler, newHandler;
                EventHandler<FeatureMouseEventArgs> current = mouseHandler11;
                do
                {
                    handler = current;
                    // Remove drops the last occurrence of value's invocation list. If value is
                    // absent or null, it returns the snapshot unchanged, and the exchange then
                    // rewrites the same reference.
                    newHandler = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(handler, value);
                    // The exchange follows the same retry rule as in add, so a concurrent add or
                    // remove on this field is never lost.
                    current = System.Threading.Interlocked.CompareExchange(ref mouseHandler11, newHandler, handler);
                } while ((object)current != (object)handler);
            }
        }

        /// <summary>
        /// Occurs when the user clicks over a feature.
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> PolygonMouseClick
        {
            add
            {
                EventHandler<FeatureMouseClickEventArgs> handler, newHandler;
                // The click event follows the same compare-and-swap pattern, applied to
                // mouseClickHandler.
                EventHandler<FeatureMouseClickEventArgs> current = mouseClickHandler;
                do
                {
                    handler = current;
                    newHandler = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Combine(handler, value);
                    current = System.Threading.Interlocked.CompareExchange(ref mouseClickHandler, newHandler, handler);
                } while ((object)current != (object)handler);
            }
            remove
            {
                EventHandler<FeatureMouseClickEventArgs> handler, newHandler;
                EventHandler<FeatureMouseClickEventArgs> current = mouseClickHandler;
                do
                {
                    handler = current;
                    // If the last click handler is removed, Remove yields null, and null is what
                    // gets stored in mouseClickHandler.
                    newHandler = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Remove(handler, value);
                    current = System.Threading.Interlocked.CompareExchange(ref mouseClickHandler, newHandler, handler);
                } while ((object)current != (object)handler);
            }
        }


        /// <summary>
        /// Occurs when the user double-clicks over a feature.
        /// </summary>
        public event EventHandler<FeatureMouseDoubleClickEventArgs> PolygonMouseDoubleClick
        {
            add
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> handler, newHandler;
                // The double-click event uses the field MouseDoubleClick, which is distinct from
                // the event name PolygonMouseDoubleClick.
                EventHandler<FeatureMouseDoubleClickEventArgs> current = MouseDoubleClick;
                do
                {
                    handler = current;
                    newHandler = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Combine(handler, value);
                    current = System.Threading.Interlocked.CompareExchange(ref MouseDoubleClick, newHandler, handler);
                } while ((object)current != (object)handler);
            }
            remove
            {
                EventHandler<FeatureMouseDoubleClickEventArgs> handler, newHandler;
                EventHandler<FeatureMouseDoubleClickEventArgs> current = MouseDoubleClick;
                do
                {
                    handler = current;
                    newHandler = (EventHandler<FeatureMouseDoubleClickEventArgs>)Delegate.Remove(handler, value);
                    current = System.Threading.Interlocked.CompareExchange(ref MouseDoubleClick, newHandler, handler);
                } while ((object)current != (object)handler);
            }
        }


        /// <summary>
        /// Occurs when the user starts to drag a feature.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> PolygonDragStart
        {
            add
            {
                EventHandler<FeatureDragEventArgs> handler, newHandler;
                // The drag-start handlers live in PolygonDrag2, not in the field behind the
                // PolygonDrag event, so the two drag events keep separate subscriber lists.
                EventHandler<FeatureDragEventArgs> current = PolygonDrag2;
                do
                {
                    handler = current;
                    newHandler = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(handler, value);
                    current = System.Threading.Interlocked.CompareExchange(ref PolygonDrag2, newHandler, handler);
                } while ((object)current != (object)handler);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> handler, newHandler;
                EventHandler<FeatureDragEventArgs> current = PolygonDrag2;
                do
                {
                    handler = current;
                    // This removes a handler from the drag-start list only; a handler subscribed
                    // to PolygonDrag is unaffected.
                    newHandler = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(handler, value);
                    current = System.Threading.Interlocked.CompareExchange(ref PolygonDrag2, newHandler, handler);
                } while ((object)current != (object)handler);
            }
        }

        /// <summary>
        /// Occurs when the user is dragging a feature.
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> PolygonDrag
        {
            add
            {
                EventHandler<FeatureDragEventArgs> handler, newHandler;
                // The continuous-drag handlers are kept in dragHandler, which is separate from the
                // drag-start list.
                EventHandler<FeatureDragEventArgs> current = dragHandler;
                do
                {
                    handler = current;
                    newHandler = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(handler, value);
                    current = System.Threading.Interlocked.CompareExchange(ref dragHandler, newHandler, handler);
                } while ((object)current != (object)handler);
            }
            remove
            {
                EventHandler<FeatureDragEventArgs> handler, newHandler;
                EventHandler<FeatureDragEventArgs> current = dragHandler;
                do
                {
                    handler = current;
                    newHandler = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(handler, value);
                    // The retry ends once the field still held the snapshot at exchange time, so a
                    // removal racing with an add re-applies itself to the newer list.
                    current = System.Threading.Interlocked.CompareExchange(ref dragHandler, newHandler, handler);
                } while ((object)current != (object)handler);
            }
        }
    }
}
