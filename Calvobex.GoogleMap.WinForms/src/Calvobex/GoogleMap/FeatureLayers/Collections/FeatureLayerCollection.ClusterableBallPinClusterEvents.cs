using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Calvobex.GoogleMap.FeatureLayers.Events;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    /// <summary>
    /// Maintains a collection of <see cref="FeatureLayer"/> (Feature Layer)
    /// </summary>
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Fires when BallPin Dragging
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> BallPinDrag
        {
            add { AddHandler(ref ballPinDragHandler2, value); }
            remove { RemoveHandler(ref ballPinDragHandler2, value); }
        }

        /// <summary>
        /// Fires when BallPin Drag End
        /// </summary>
        public event EventHandler<FeatureDragEventArgs> BallPinDragEnd
        {
            add { AddHandler(ref ballPinDragEndHandler, value); }
            remove { RemoveHandler(ref ballPinDragEndHandler, value); }
        }

        /// <summary>
        /// Fires when ClusterableBallPin begins the clustering process
        /// </summary>
        public event EventHandler<FeatureClusteringEventArgs> ClusterableBallPinClusteringBegin
        {
            add { AddHandler(ref ClusterShown, value); }
            remove { RemoveHandler(ref ClusterShown, value); }
        }

        /// <summary>
        /// Fires when ClusterableBallPin, a browser based marker clusterer library, finished the clustering process
        /// </summary>
        public event EventHandler<FeatureClusteringEventArgs> ClusterableBallPinClusteringEnd
        {
            add { AddHandler(ref clusteringEndHandler3, value); }
            remove { RemoveHandler(ref clusteringEndHandler3, value); }
        }

        /// <summary>
        /// Fires when ClusterableBallPin, a browser based marker clusterer library, fires <code>clusterclick</code> event
        /// </summary>
        public event EventHandler<FeatureClusterMouseClickEventArgs> ClusterableBallPinClusterMouseClick
        {
            add { AddHandler(ref clusterMouseClickHandler5, value); }
            remove { RemoveHandler(ref clusterMouseClickHandler5, value); }
        }

        /// <summary>
        /// Adds a handler without a lock: builds the combined delegate from a snapshot and
        /// publishes it only if no other thread changed the field in between, otherwise retries
        /// with the newer value. A null value leaves the list as it was.
        /// </summary>
        private static void AddHandler<T>(ref EventHandler<T> field, EventHandler<T> value)
        {
            EventHandler<T> current = field;
            EventHandler<T> previous;
            do
            {
                previous = current;
                EventHandler<T> combined = (EventHandler<T>)Delegate.Combine(previous, value);
                // CompareExchange returns the value it found; if that differs from the snapshot,
                // another add or remove won the race and the loop runs again, so no concurrent
                // subscription is lost.
                current = Interlocked.CompareExchange(ref field, combined, previous);
            }
            while ((object)current != (object)previous);
        }

        /// <summary>
        /// Removes a handler with the same retry loop as AddHandler. Removing a handler that was
        /// never added, or removing from an empty list, leaves the field unchanged. If the same
        /// handler was added twice, one call removes only its last occurrence.
        /// </summary>
        private static void RemoveHandler<T>(ref EventHandler<T> field, EventHandler<T> value)
        {
            EventHandler<T> current = field;
            EventHandler<T> previous;
            do
            {
                previous = current;
                // Removing the last handler yields null, so the field goes back to having no
                // subscribers.
                EventHandler<T> reduced = (EventHandler<T>)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref field, reduced, previous);
            }
            while ((object)current != (object)previous);
        }
    }
}
