/*
 * Exposes five events of the feature layer collection: icon pin drag end, and clustering begin,
 * clustering end, cluster click and cluster mouse-over for clusterable icon pins, each kept in its
 * own delegate field. Every add and remove accessor passes its field by reference to one of two
 * shared helpers, which update it with a lock-free compare-and-swap loop so that concurrent
 * subscribers don't overwrite each other.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Calvobex.GoogleMap.FeatureLayers.Events;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        // Drag Icon Pin event
        public event EventHandler<FeatureDragEventArgs> IconPinDragEnd
        {
            add { CombineHandler(ref dragHandler96, value); }
            remove { RemoveHandlerFrom(ref dragHandler96, value); }
        }

        // Cluster events
        public event EventHandler<FeatureClusteringEventArgs> ClusterableIconPinClusteringBegin
        {
            // The clustering-begin event is stored in the ClusterRemoved field, so whatever raises
            // that field reaches these subscribers.
            add { CombineHandler(ref ClusterRemoved, value); }
            remove { RemoveHandlerFrom(ref ClusterRemoved, value); }
        }

        public event EventHandler<FeatureClusteringEventArgs> ClusterableIconPinClusteringEnd
        {
            add { CombineHandler(ref clusterableIconPinClusteringEndHandler, value); }
            remove { RemoveHandlerFrom(ref clusterableIconPinClusteringEndHandler, value); }
        }

        public event EventHandler<FeatureClusterMouseClickEventArgs> ClusterableIconPinClusterMouseClick
        {
            add { CombineHandler(ref clusterMouseClickHandler99, value); }
            remove { RemoveHandlerFrom(ref clusterMouseClickHandler99, value); }
        }

        public event EventHandler<FeatureClusterMouseEventArgs> ClusterableIconPinClusterMouseOver
        {
            add { CombineHandler(ref clusterMouseHandler100, value); }
            remove { RemoveHandlerFrom(ref clusterMouseHandler100, value); }
        }

        private static void CombineHandler<TArgs>(ref EventHandler<TArgs> field, EventHandler<TArgs> value)
        {
            EventHandler<TArgs> current = field;
            EventHandler<TArgs> previous;
            do
            {
                previous = current;
                EventHandler<TArgs> combined = (EventHandler<TArgs>)Delegate.Combine(previous, value);
                // The swap succeeds only if the field still holds previous; otherwise the loop
                // retries with the value that was returned. For example, with the field at A and
                // two threads adding B and C, one stores A+B, and the other gets A+B back and
                // rebuilds A+B+C.
                current = Interlocked.CompareExchange(ref field, combined, previous);
            }
            while (!ReferenceEquals(current, previous));
        }

        private static void RemoveHandlerFrom<TArgs>(ref EventHandler<TArgs> field, EventHandler<TArgs> value)
        {
            EventHandler<TArgs> current = field;
            EventHandler<TArgs> previous;
            do
            {
                previous = current;
                // Delegate.Remove returns the list unchanged when value isn't in it, and null once
                // the last handler is removed.
                EventHandler<TArgs> reduced = (EventHandler<TArgs>)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref field, reduced, previous);
            }
            while (!ReferenceEquals(current, previous));
        }
    }
}
