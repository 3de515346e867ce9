/*
 * Declares five events of the feature layer collection: drag and drag end for clusterable text
 * pins, and mouse over, mouse out and click for bubble pins. Each event keeps its handlers in its
 * own delegate field. Every add and remove accessor updates that field without a lock. It reads
 * the field, builds a new delegate list, and publishes it with Interlocked.CompareExchange,
 * retrying until no other thread has replaced the field in between.
 */
#region Using Directives

using System;
using System.Threading;

using Calvobex.GoogleMap.FeatureLayers.Events;

#endregion //Using Directives

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
   public sealed partial class FeatureLayerCollection
   {
      #region Events

      /// <summary>
      /// Drag handlers for clusterable text pins live in clusterableTextPinDragHandlers and are
      /// only changed through the compare-and-swap loops below.
      /// </summary>
      public event EventHandler<FeatureDragEventArgs> ClusterableTextPinDrag
      {
         add
         {
            // The loop starts from a snapshot of the field; a later iteration reuses whatever
            // CompareExchange reported as the field's newer value.
            EventHandler<FeatureDragEventArgs> current = clusterableTextPinDragHandlers;
            EventHandler<FeatureDragEventArgs> previous;
            do
            {
               previous = current;
               // Delegate.Combine builds a new delegate instead of changing the old one. With no
               // handlers yet (null), the result is just value. A handler added twice appears
               // twice and is invoked twice.
               EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
               // The field is replaced only if it still holds previous, and the value found there
               // is returned. If another thread subscribed in between, current differs from
               // previous and the loop repeats on the newer list, so neither subscription is lost.
               // The loop test compares references because CompareExchange does; delegate equality
               // could match a different but equal list and end the loop without storing anything.
               current = Interlocked.CompareExchange(ref clusterableTextPinDragHandlers, combined, previous);
            }
            while ((object)current != (object)previous);
         }
         remove
         {
            EventHandler<FeatureDragEventArgs> current = clusterableTextPinDragHandlers;
            EventHandler<FeatureDragEventArgs> previous;
            do
            {
               previous = current;
               // Delegate.Remove drops the last occurrence of value. If value is not subscribed,
               // previous comes back unchanged and the swap stores the same list. Removing the
               // only handler yields null.
               EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
               // Same retry as in add: a concurrent change makes current differ from previous, and
               // the removal is recomputed against the newer list.
               current = Interlocked.CompareExchange(ref clusterableTextPinDragHandlers, reduced, previous);
            }
            while ((object)current != (object)previous);
         }
      }

      /// <summary>
      /// Drag-end handlers for clusterable text pins use the same lock-free add and remove pattern
      /// on clusterableTextPinDragEndHandlers.
      /// </summary>
      public event EventHandler<FeatureDragEventArgs> ClusterableTextPinDragEnd
      {
         add
         {
            EventHandler<FeatureDragEventArgs> current = clusterableTextPinDragEndHandlers;
            EventHandler<FeatureDragEventArgs> previous;
            do
            {
               previous = current;
               EventHandler<FeatureDragEventArgs> combined = (EventHandler<FeatureDragEventArgs>)Delegate.Combine(previous, value);
               current = Interlocked.CompareExchange(ref clusterableTextPinDragEndHandlers, combined, previous);
            }
            while ((object)current != (object)previous);
         }
         remove
         {
            EventHandler<FeatureDragEventArgs> current = clusterableTextPinDragEndHandlers;
            EventHandler<FeatureDragEventArgs> previous;
            do
            {
               previous = current;
               EventHandler<FeatureDragEventArgs> reduced = (EventHandler<FeatureDragEventArgs>)Delegate.Remove(previous, value);
               current = Interlocked.CompareExchange(ref clusterableTextPinDragEndHandlers, reduced, previous);
            }
            while ((object)current != (object)previous);
         }
      }

      #region BubblePins

      /// <summary>
      /// Bubble pin mouse-over handlers are kept in bubblePinMouseOverHandlers and take
      /// FeatureMouseEventArgs rather than drag arguments.
      /// </summary>
      public event EventHandler<FeatureMouseEventArgs> BubblePinMouseOver
      {
         add
         {
            EventHandler<FeatureMouseEventArgs> current = bubblePinMouseOverHandlers;
            EventHandler<FeatureMouseEventArgs> previous;
            do
            {
               previous = current;
               EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
               current = Interlocked.CompareExchange(ref bubblePinMouseOverHandlers, combined, previous);
            }
            while ((object)current != (object)previous);
         }
         remove
         {
            EventHandler<FeatureMouseEventArgs> current = bubblePinMouseOverHandlers;
            EventHandler<FeatureMouseEventArgs> previous;
            do
            {
               previous = current;
               EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
               // If another thread changes the list between the read and the swap, this removal is
               // retried rather than overwriting that thread's change.
               current = Interlocked.CompareExchange(ref bubblePinMouseOverHandlers, reduced, previous);
            }
            while ((object)current != (object)previous);
         }
      }

      /// <summary>
      /// Mouse-out handlers for bubble pins follow the same retrying combine and remove scheme.
      /// </summary>
      public event EventHandler<FeatureMouseEventArgs> BubblePinMouseOut
      {
         add
         {
            EventHandler<FeatureMouseEventArgs> current = bubblePinMouseOutHandlers;
            EventHandler<FeatureMouseEventArgs> previous;
            do
            {
               previous = current;
               EventHandler<FeatureMouseEventArgs> combined = (EventHandler<FeatureMouseEventArgs>)Delegate.Combine(previous, value);
               current = Interlocked.CompareExchange(ref bubblePinMouseOutHandlers, combined, previous);
            }
            while ((object)current != (object)previous);
         }
         remove
         {
            EventHandler<FeatureMouseEventArgs> current = bubblePinMouseOutHandlers;
            EventHandler<FeatureMouseEventArgs> previous;
            do
            {
               previous = current;
               EventHandler<FeatureMouseEventArgs> reduced = (EventHandler<FeatureMouseEventArgs>)Delegate.Remove(previous, value);
               current = Interlocked.CompareExchange(ref bubblePinMouseOutHandlers, reduced, previous);
            }
            while ((object)current != (object)previous);
         }
      }

      /// <summary>
      /// Click handlers take FeatureMouseClickEventArgs and are stored in
      /// bubblePinMouseClickHandlers under the same lock-free scheme.
      /// </summary>
      public event EventHandler<FeatureMouseClickEventArgs> BubblePinMouseClick
      {
         add
         {
            EventHandler<FeatureMouseClickEventArgs> current = bubblePinMouseClickHandlers;
            EventHandler<FeatureMouseClickEventArgs> previous;
            do
            {
               previous = current;
               EventHandler<FeatureMouseClickEventArgs> combined = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Combine(previous, value);
               current = Interlocked.CompareExchange(ref bubblePinMouseClickHandlers, combined, previous);
            }
            while ((object)current != (object)previous);
         }
         remove
         {
            EventHandler<FeatureMouseClickEventArgs> current = bubblePinMouseClickHandlers;
            EventHandler<FeatureMouseClickEventArgs> previous;
            do
            {
               previous = current;
               EventHandler<FeatureMouseClickEventArgs> reduced = (EventHandler<FeatureMouseClickEventArgs>)Delegate.Remove(previous, value);
               // As above, a removal of an unsubscribed handler stores the list unchanged and
               // leaves the loop on the first pass unless a concurrent change intervenes.
               current = Interlocked.CompareExchange(ref bubblePinMouseClickHandlers, reduced, previous);
            }
            while ((object)current != (object)previous);
         }
      }

      #endregion

      #endregion //Events
   }
}
