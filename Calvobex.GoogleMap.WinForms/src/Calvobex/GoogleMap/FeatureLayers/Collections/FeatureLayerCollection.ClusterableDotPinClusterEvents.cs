/*
 * Exposes five drag and clustering events whose add and remove accessors update their handler
 * fields through a lock-free compare-and-swap loop, so concurrent subscribe and unsubscribe calls
 * from different threads do not lose each other's changes.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Calvobex.GoogleMap;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.FeatureLayers.Collections;
using Calvobex.GoogleMap.FeatureLayers.Events;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        public event EventHandler<FeatureDragEventArgs> DotPinDrag
        {
            // Each accessor passes its field by ref so the shared helper can swap it in place.
            add { AddHandlerAtomic(ref dotPinDragHandler2, value); }
            remove { RemoveHandlerAtomic(ref dotPinDragHandler2, value); }
        }

        public event EventHandler<FeatureDragEventArgs> DotPinDragEnd
        {
            add { AddHandlerAtomic(ref dotPinDragEndHandler, value); }
            remove { RemoveHandlerAtomic(ref dotPinDragEndHandler, value); }
        }

        public event EventHandler<FeatureClusteringEventArgs> ClusterableDotPinClusteringBegin
        {
            add { AddHandlerAtomic(ref ClusterAdded, value); }
            remove { RemoveHandlerAtomic(ref ClusterAdded, value); }
        }

        public event EventHandler<FeatureClusteringEventArgs> ClusterableDotPinClusteringEnd
        {
            add { AddHandlerAtomic(ref clusterableClusteringEndHandler, value); }
            remove { RemoveHandlerAtomic(ref clusterableClusteringEndHandler, value); }
        }

        public event EventHandler<FeatureClusterMouseClickEventArgs> ClusterableDotPinClusterMouseClick
        {
            add { AddHandlerAtomic(ref clusterMouseClickHandler2, value); }
            remove { RemoveHandlerAtomic(ref clusterMouseClickHandler2, value); }
        }

        /// <summary>
        /// Retries until the field still holds the snapshot it combined from; CompareExchange
        /// returns the value it actually found, so a mismatch means another thread wrote first and
        /// the loop recombines from that newer list. Combining into a null field yields just value.
        /// </summary>
        private static void AddHandlerAtomic<T>(ref EventHandler<T> field, EventHandler<T> value)
        {
            EventHandler<T> current = field;
            EventHandler<T> previous;
            do
            {
                previous = current;
                EventHandler<T> combined = (EventHandler<T>)Delegate.Combine(previous, value);
                current = Interlocked.CompareExchange(ref field, combined, previous);
            }
            while ((object)current != (object)previous);
        }

        /// <summary>
        /// Same retry loop as AddHandlerAtomic; Delegate.Remove drops the last matching occurrence,
        /// returns the list unchanged if value is absent, and leaves the field null once its final
        /// handler is removed.
        /// </summary>
        private static void RemoveHandlerAtomic<T>(ref EventHandler<T> field, EventHandler<T> value)
        {
            EventHandler<T> current = field;
            EventHandler<T> previous;
            do
            {
                previous = current;
                EventHandler<T> reduced = (EventHandler<T>)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref field, reduced, previous);
            }
            while ((object)current != (object)previous);
        }
    }
}
