using Calvobex.GoogleMap.FeatureLayers.Events;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Each pin event keeps its own backing field, so subscribing to one never fires another;
        /// drag start, dragging and drag end are three distinct delegates.
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> ClusterableFoamPinMouseClick
        {
            add { CombineHandler(ref clusterableFoamPinMouseClickHandler, value); }
            remove { RemoveHandler(ref clusterableFoamPinMouseClickHandler, value); }
        }

        public event EventHandler<FeatureMouseDoubleClickEventArgs> ClusterableFoamPinMouseDoubleClick
        {
            add { CombineHandler(ref clusterableFoamPinDoubleClickHandler, value); }
            remove { RemoveHandler(ref clusterableFoamPinDoubleClickHandler, value); }
        }

        public event EventHandler<FeatureDragEventArgs> ClusterableFoamPinDragStart
        {
            add { CombineHandler(ref clusterableFoamPinDragHandler, value); }
            remove { RemoveHandler(ref clusterableFoamPinDragHandler, value); }
        }

        public event EventHandler<FeatureDragEventArgs> ClusterableFoamPinDrag
        {
            add { CombineHandler(ref clusterableFoamPinDragHandler2, value); }
            remove { RemoveHandler(ref clusterableFoamPinDragHandler2, value); }
        }

        public event EventHandler<FeatureDragEventArgs> ClusterableFoamPinDragEnd
        {
            add { CombineHandler(ref clusterableFoamPinDragEndHandler, value); }
            remove { RemoveHandler(ref clusterableFoamPinDragEndHandler, value); }
        }

        /// <summary>
        /// Lock-free add: retries until no other thread replaced the field between the read and the
        /// swap, so concurrent subscribers are never lost.
        /// </summary>
        private static void CombineHandler<TEventArgs>(ref EventHandler<TEventArgs> field, EventHandler<TEventArgs> value)
        {
            EventHandler<TEventArgs> current = field;
            EventHandler<TEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<TEventArgs> combined = (EventHandler<TEventArgs>)Delegate.Combine(previous, value);
                // CompareExchange writes only if the field still holds the delegate the
                // combination was built from; otherwise it returns the newer value and the loop
                // rebuilds from that.
                current = Interlocked.CompareExchange(ref field, combined, previous);
            }
            while (!ReferenceEquals(current, previous));
        }

        /// <summary>
        /// Same retry pattern as CombineHandler; removing a handler that was never added leaves the
        /// list unchanged, and removing the last one leaves the field null.
        /// </summary>
        private static void RemoveHandler<TEventArgs>(ref EventHandler<TEventArgs> field, EventHandler<TEventArgs> value)
        {
            EventHandler<TEventArgs> current = field;
            EventHandler<TEventArgs> previous;
            do
            {
                previous = current;
                EventHandler<TEventArgs> remaining = (EventHandler<TEventArgs>)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref field, remaining, previous);
            }
            while (!ReferenceEquals(current, previous));
        }
    }
}
