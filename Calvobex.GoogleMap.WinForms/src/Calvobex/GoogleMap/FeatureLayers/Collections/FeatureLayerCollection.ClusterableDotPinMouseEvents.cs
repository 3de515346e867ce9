/*
 * Declares mouse-over, mouse-out and click events for clusterable dot pins and their clusters.
 * Each accessor hands a reference to that event's own backing field to the shared AddEventHandler
 * or RemoveEventHandler helper.
 */
using System;
using System.Threading;
using Calvobex.GoogleMap.FeatureLayers.Events;

namespace Calvobex.GoogleMap.FeatureLayers.Collections {
    public sealed partial class FeatureLayerCollection {
        #region Cluster Events
        /// <summary>
        /// Both cluster events share the same thread-safe add/remove path as the pin events below.
        /// </summary>
        public event EventHandler<FeatureClusterMouseEventArgs> ClusterableDotPinClusterMouseOver {
            // The field is passed by ref so the helper can replace the stored delegate itself;
            // passing a copy would leave the event's subscribers unchanged.
            add { AddEventHandler(ref clusterMouseHandler81, value); }
            remove { RemoveEventHandler(ref clusterMouseHandler81, value); }
        }

        public event EventHandler<FeatureClusterMouseEventArgs> ClusterableDotPinClusterMouseOut {
            // Mouse-out keeps its own field, separate from the mouse-over field, so removing a
            // handler from one event never detaches it from the other.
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

        /// <summary>
        /// Click handlers take FeatureMouseClickEventArgs rather than FeatureMouseEventArgs, so
        /// this backing field holds a different delegate type from the mouse-over and mouse-out
        /// fields.
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> ClusterableDotPinMouseClick {
            add { AddEventHandler(ref clusterableDotPinMouseClickHandler, value); }
            remove { RemoveEventHandler(ref clusterableDotPinMouseClickHandler, value); }
        }
        #endregion

    }
}
