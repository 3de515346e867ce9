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

    }
}
