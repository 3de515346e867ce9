using System;
using System.Threading;
using Geodata.GoogleMap.FeatureLayers.Events;

namespace Geodata.GoogleMap.FeatureLayers.Collections {
    public sealed partial class FeatureLayerCollection {
        #region Cluster Events
        /// <summary>
        /// Both cluster events share the same thread-safe add/remove path as the pin events below.
        /// </summary>
        public event EventHandler<FeatureClusterMouseEventArgs> ClusterableDotPinClusterMouseOver {
            add { AddEventHandler(ref clusterMouseHandler81, value); }
            remove { RemoveEventHandler(ref clusterMouseHandler81, value); }
        }

        public event EventHandler<FeatureClusterMouseEventArgs> ClusterableDotPinClusterMouseOut {
            add { AddEventHandler(ref clusterMouseHandler82, value); }
            remove { RemoveEventHandler(ref clusterMouseHandler82, value); }
        }
        #endregion
        #region Feature Events
        public event EventHandler<FeatureMouseEventArgs> ClusterableDotPinMouseOver {
            add { AddEventHandler(ref clusterableDotPinMouseOverHandler, value); }
            remove { RemoveEventHandler(ref clusterableDotPinMouseOverHandler, value); }
        }

        public event EventHandler<FeatureMouseEventArgs> ClusterableDotPinMouseOut {
            add { AddEventHandler(ref clusterableDotPinMouseOutHandler, value); }
            remove { RemoveEventHandler(ref clusterableDotPinMouseOutHandler, value); }
        }

        public event EventHandler<FeatureMouseClickEventArgs> ClusterableDotPinMouseClick {
            add { AddEventHandler(ref clusterableDotPinMouseClickHandler, value); }
            remove { RemoveEventHandler(ref clusterableDotPinMouseClickHandler, value); }
        }
        #endregion

        /// <summary>
        /// Lock-free subscribe: Combine builds a new delegate from the snapshot, and
        /// CompareExchange publishes it only if the field still holds that snapshot; otherwise the
        /// loop retries with the value another thread stored, so no concurrent subscription is
        /// lost.
        /// </summary>
        private static void AddEventHandler<TArgs>(ref EventHandler<TArgs> handler, EventHandler<TArgs> value) {
            EventHandler<TArgs> current = handler;
            EventHandler<TArgs> previous;
            do {
                previous = current;
                EventHandler<TArgs> combined = (EventHandler<TArgs>)Delegate.Combine(previous, value);
                // Delegates are immutable, so a reader invoking the field sees either the old or
                // new list, never a partial one.
                current = Interlocked.CompareExchange(ref handler, combined, previous);
            } while (current != previous);
        }

        private static void RemoveEventHandler<TArgs>(ref EventHandler<TArgs> handler, EventHandler<TArgs> value) {
            EventHandler<TArgs> current = handler;
            EventHandler<TArgs> previous;
            do {
                previous = current;
                // Remove drops the last matching occurrence only; a handler added twice stays
                // subscribed once. Removing an unsubscribed handler leaves the list unchanged, and
                // removing the last one yields null.
                EventHandler<TArgs> remaining = (EventHandler<TArgs>)Delegate.Remove(previous, value);
                current = Interlocked.CompareExchange(ref handler, remaining, previous);
            } while (current != previous);
        }
    }
}
