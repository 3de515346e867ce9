/*
 * Exposes click, double-click, drag-start, drag and drag-end events for clusterable foam pins
 * through custom accessors. Each accessor passes its own private delegate field by reference to
 * CombineHandler or RemoveHandler, so the helper can store the combined or reduced delegate back
 * into that field.
 */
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
            // Delegates are immutable, so adding a handler produces a new delegate; the ref
            // parameter is what lets that new value reach the field.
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
            // DragStart uses clusterableFoamPinDragHandler, while Drag uses
            // clusterableFoamPinDragHandler2; keep the two apart when raising or adding events.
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

    }
}
