namespace Calvobex.GoogleMap.FeatureLayers.Collections {

    #region Usings

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading;

    using Features.Collections;

    #endregion

    /// <summary>
    ///     FeatureLayer Collection
    /// </summary>
    public sealed partial class FeatureLayerCollection {
        /// <summary>
        ///     Occurs when the mouse moves over a cluster of clusterable ball pins.
        /// </summary>
        public event EventHandler<Events.FeatureClusterMouseEventArgs> ClusterableBallPinClusterMouseOver {
            // Each event keeps its own backing field, so subscribers to one notification never see
            // another's handlers.
            add { AddHandler(ref clusterBallPinClusterMouseOverHandler, value); }
            remove { RemoveHandler(ref clusterBallPinClusterMouseOverHandler, value); }
        }

        /// <summary>
        ///     Occurs when the mouse leaves a cluster of clusterable ball pins.
        /// </summary>
        public event EventHandler<Events.FeatureClusterMouseEventArgs> ClusterableBallPinClusterMouseOut {
            add { AddHandler(ref clusterBallPinClusterMouseOutHandler, value); }
            remove { RemoveHandler(ref clusterBallPinClusterMouseOutHandler, value); }
        }

        /// <summary>
        ///     Occurs when the mouse moves over a clusterable ball pin.
        /// </summary>
        public event EventHandler<Events.FeatureMouseEventArgs> ClusterableBallPinMouseOver {
            add { AddHandler(ref clusterBallPinMouseOverHandler, value); }
            remove { RemoveHandler(ref clusterBallPinMouseOverHandler, value); }
        }

        /// <summary>
        ///     Occurs when the mouse leaves a clusterable ball pin.
        /// </summary>
        public event EventHandler<Events.FeatureMouseEventArgs> ClusterableBallPinMouseOut {
            add { AddHandler(ref clusterBallPinMouseOutHandler, value); }
            remove { RemoveHandler(ref clusterBallPinMouseOutHandler, value); }
        }

        /// <summary>
        ///     Occurs when a clusterable ball pin is clicked.
        /// </summary>
        public event EventHandler<Events.FeatureMouseClickEventArgs> ClusterableBallPinMouseClick {
            add { AddHandler(ref clusterBallPinMouseClickHandler, value); }
            remove { RemoveHandler(ref clusterBallPinMouseClickHandler, value); }
        }

        /// <summary>
        ///     Atomically adds a handler to the given delegate field.
        /// </summary>
        private static void AddHandler<T>(ref EventHandler<T> field, EventHandler<T> value) {
            EventHandler<T> current = field;
            EventHandler<T> previous;
            // Delegates are immutable, so each attempt builds a new invocation list from a
            // snapshot rather than editing the field in place.
            do {
                previous = current;
                // Delegate.Combine with a null previous value returns value itself, so the first
                // subscriber needs no special case.
                EventHandler<T> combined = (EventHandler<T>)Delegate.Combine(previous, value);
                // CompareExchange stores the new list only if the field still holds the one we
                // combined from; otherwise it returns the newer value and the loop retries with
                // it, so a concurrent subscribe is never lost.
                current = Interlocked.CompareExchange(ref field, combined, previous);
            } while (current != previous);
        }

        /// <summary>
        ///     Atomically removes a handler from the given delegate field.
        /// </summary>
        private static void RemoveHandler<T>(ref EventHandler<T> field, EventHandler<T> value) {
            EventHandler<T> current = field;
            EventHandler<T> previous;
            do {
                previous = current;
                // Delegate.Remove drops only the last matching occurrence, so a handler added
                // twice must be removed twice; removing the only handler leaves null.
                EventHandler<T> reduced = (EventHandler<T>)Delegate.Remove(previous, value);
                // Same retry rule as AddHandler: on a lost race, recompute from the value another
                // thread just stored.
                current = Interlocked.CompareExchange(ref field, reduced, previous);
            } while (current != previous);
        }
    }
}
