/*
 * Routes double-click and drag notifications for single map features to the handler fields of this
 * collection. Each notification names a layer type, a layer name and a feature index. Both methods
 * turn the raw screen coordinates into a PointF and the raw latitude and longitude into a LatLng.
 * Each then raises a fresh event args object with this collection as sender. The drag path first
 * writes the new position into the stored feature, so the collection's in-memory features follow
 * what was dragged. A layer type with no case reaches default and raises nothing.
 */
namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    using System.Drawing;
    using Calvobex.GoogleMap.Features.Collections;
    using Calvobex.GoogleMap.Features.Markers;
    using Calvobex.GoogleMap.FeatureLayers.Events;
    using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
    using Calvobex.GoogleMap.GeoData;

    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Raises the double-click event that matches layerType and changes no stored feature.
        /// layerName and featureIndex are passed through unchecked, so a subscriber gets exactly
        /// what the caller supplied, even when no such layer or feature exists in the collection.
        /// </summary>
        internal void DispatchFeatureDoubleClick(
            FeatureLayerTypeOption layerType,
            string layerName,
            int featureIndex,
            double x,
            double y,
            double lat,
            double lng)
        {
            // The int casts truncate toward zero before the values become floats, so the point
            // carries whole pixels only: x = 12.7, y = -3.6 gives (12, -3), not (13, -4).
            PointF point = new PointF((int)(x), (int)(y));
            // Latitude and longitude keep full double precision, unlike the truncated screen point
            // above.
            LatLng latlng = new LatLng(lat, lng);

            // Each case pairs one layer type with its own handler field. A new layer type needs a
            // case here and another in DispatchFeatureDrag, or its events are silently dropped by
            // default.
            switch (layerType)
            {
                case FeatureLayerTypeOption.IconLayer:
                    // When the handler is null, the null-conditional call does nothing, and C#
                    // does not even evaluate its arguments, so no event args object is built.
                    this.iconDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.ClusterableIconLayer:
                    this.clusterableIconDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.CharPinLayer:
                    this.charPinDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.ClusterableCharPinLayer:
                    this.clusterableCharPinDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.DotPinLayer:
                    this.dotPinDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.ClusterableDotPinLayer:
                    this.clusterableDotPinDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.IconPinLayer:
                    this.iconPinDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.ClusterableIconPinLayer:
                    this.clusterableIconPinDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.TextPinLayer:
                    // Text pin double-clicks are raised through mouseDoubleClickHandler112, so
                    // that field decides who hears them.
                    this.mouseDoubleClickHandler112?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.ClusterableTextPinLayer:
                    this.clusterableTextPinDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.BallPinLayer:
                    this.ballPinDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.ClusterableBallPinLayer:
                    this.clusterableBallPinDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.BubblePinLayer:
                    this.bubblePinDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.ClusterableBubblePinLayer:
                    this.clusterableBubblePinDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.FoamPinLayer:
                    this.foamPinDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.ClusterableFoamPinLayer:
                    this.clusterableFoamPinDoubleClickHandler?.Invoke(this,
                        new FeatureMouseDoubleClickEventArgs(layerName, featureIndex, point, latlng));
                    break;

                // A layer type without a case is ignored without an error, and nothing reaches any
                // subscriber.
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles the drag of one feature. It looks up the layer of the given type by name, moves
        /// the feature at featureIndex to lat and lng, then raises the drag event for that type.
        /// The update comes before the event, so a handler that reads the feature from its layer
        /// already sees the new position.
        /// </summary>
        internal void DispatchFeatureDrag(
            FeatureLayerTypeOption layerType,
            string layerName,
            int featureIndex,
            double x,
            double y,
            double lat,
            double lng)
        {
            // Same truncating conversion as in DispatchFeatureDoubleClick: x = 99.9 gives 99.
            // Sub-pixel drag movement is lost in the point, but lat and lng still carry it in
            // full.
            PointF point = new PointF((int)(x), (int)(y));
            LatLng latlng = new LatLng(lat, lng);

            switch (layerType)
            {
                case FeatureLayerTypeOption.IconLayer:
                    // A null result skips only the position update. The event below is raised
                    // anyway, so subscribers still hear about a drag even when no layer of that
                    // name is held.
                    var iconLayer = this.GetIconLayer(layerName);
                    if (iconLayer != null)
                    {
                        // featureIndex is used as the position in the layer's Collection with no
                        // range check here. It must match the index the feature actually has in
                        // that collection, or a different feature would be moved.
                        var icon = iconLayer.Collection[featureIndex];
                        // The coordinates are set one property at a time. Between these two lines
                        // the feature holds the new latitude with the old longitude.
                        icon.Lat = lat;
                        icon.Lng = lng;
                    }
                    // Icon layer drags are raised through dragHandler37. As in every case of this
                    // switch, it fires after the update, whether or not the layer was found.
                    this.dragHandler37?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                // Each later case repeats the same steps for its own layer type and getter: look
                // up, update Lat then Lng, then raise. A change to one case's order or checks
                // should be copied to the others to keep them consistent.
                case FeatureLayerTypeOption.CharPinLayer:
                    var charPinLayer = this.GetCharPinLayer(layerName);
                    if (charPinLayer != null)
                    {
                        var charPin = charPinLayer.Collection[featureIndex];
                        charPin.Lat = lat;
                        charPin.Lng = lng;
                    }
                    this.charPinDragHandler?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.DotPinLayer:
                    var dotPinLayer = this.GetDotPinLayer(layerName);
                    if (dotPinLayer != null)
                    {
                        var dotPin = dotPinLayer.Collection[featureIndex];
                        dotPin.Lat = lat;
                        dotPin.Lng = lng;
                    }
                    this.dotPinDragHandler?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.IconPinLayer:
                    var iconPinLayer = this.GetIconPinLayer(layerName);
                    if (iconPinLayer != null)
                    {
                        var iconPin = iconPinLayer.Collection[featureIndex];
                        iconPin.Lat = lat;
                        iconPin.Lng = lng;
                    }
                    // Icon pin drags are raised through dragHandler94, and text pin drags below
                    // through dragHandler113.
                    this.dragHandler94?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.TextPinLayer:
                    var textPinLayer = this.GetTextPinLayer(layerName);
                    if (textPinLayer != null)
                    {
                        var textPin = textPinLayer.Collection[featureIndex];
                        textPin.Lat = lat;
                        textPin.Lng = lng;
                    }
                    this.dragHandler113?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                // Clusterable layers are handled like plain ones. This method changes only the
                // stored coordinates and does nothing itself to regroup clusters after the move.
                case FeatureLayerTypeOption.ClusterableCharPinLayer:
                    var clusterableCharPinLayer = this.GetClusterableCharPinLayer(layerName);
                    if (clusterableCharPinLayer != null)
                    {
                        var clusterableCharPin = clusterableCharPinLayer.Collection[featureIndex];
                        clusterableCharPin.Lat = lat;
                        clusterableCharPin.Lng = lng;
                    }
                    this.clusterableCharPinDragHandler?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.ClusterableDotPinLayer:
                    var clusterableDotPinLayer = this.GetClusterableDotPinLayer(layerName);
                    if (clusterableDotPinLayer != null)
                    {
                        var clusterableDotPin = clusterableDotPinLayer.Collection[featureIndex];
                        clusterableDotPin.Lat = lat;
                        clusterableDotPin.Lng = lng;
                    }
                    this.clusterableDotPinDragHandler?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.ClusterableIconPinLayer:
                    var clusterableIconPinLayer = this.GetClusterableIconPinLayer(layerName);
                    if (clusterableIconPinLayer != null)
                    {
                        var clusterableIconPin = clusterableIconPinLayer.Collection[featureIndex];
                        clusterableIconPin.Lat = lat;
                        clusterableIconPin.Lng = lng;
                    }
                    this.clusterableIconPinDragHandler?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.ClusterableTextPinLayer:
                    var clusterableTextPinLayer = this.GetClusterableTextPinLayer(layerName);
                    if (clusterableTextPinLayer != null)
                    {
                        var clusterableTextPin = clusterableTextPinLayer.Collection[featureIndex];
                        clusterableTextPin.Lat = lat;
                        clusterableTextPin.Lng = lng;
                    }
                    this.clusterableTextPinDragHandler?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                // This case sits later here than in the double-click switch. Order has no effect,
                // because each enum value matches at most one case.
                case FeatureLayerTypeOption.ClusterableIconLayer:
                    var clusterableIconLayer = this.GetClusterableIconLayer(layerName);
                    if (clusterableIconLayer != null)
                    {
                        var clusterableIcon = clusterableIconLayer.Collection[featureIndex];
                        clusterableIcon.Lat = lat;
                        clusterableIcon.Lng = lng;
                    }
                    this.clusterableIconDragHandler?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                // Ball pin drags follow the same lookup, update and raise sequence. A null
                // ballPinLayer still leads to ballPinDragHandler being invoked.
                case FeatureLayerTypeOption.BallPinLayer:
                    var ballPinLayer = this.GetBallPinLayer(layerName);
                    if (ballPinLayer != null)
                    {
                        var ballPin = ballPinLayer.Collection[featureIndex];
                        ballPin.Lat = lat;
                        ballPin.Lng = lng;
                    }
                    this.ballPinDragHandler?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.ClusterableBallPinLayer:
                    var clusterableBallPinLayer = this.GetClusterableBallPinLayer(layerName);
                    if (clusterableBallPinLayer != null)
                    {
                        var clusterableBallPin = clusterableBallPinLayer.Collection[featureIndex];
                        clusterableBallPin.Lat = lat;
                        clusterableBallPin.Lng = lng;
                    }
                    this.clusterableBallPinDragHandler?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.BubblePinLayer:
                    var bubblePinLayer = this.GetBubblePinLayer(layerName);
                    if (bubblePinLayer != null)
                    {
                        var bubblePin = bubblePinLayer.Collection[featureIndex];
                        bubblePin.Lat = lat;
                        bubblePin.Lng = lng;
                    }
                    this.bubblePinDragHandler?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                // As elsewhere, the index is applied to the clusterable bubble pin layer's own
                // Collection, not to any list that merges layers.
                case FeatureLayerTypeOption.ClusterableBubblePinLayer:
                    var clusterableBubblePinLayer = this.GetClusterableBubblePinLayer(layerName);
                    if (clusterableBubblePinLayer != null)
                    {
                        var clusterableBubblePin = clusterableBubblePinLayer.Collection[featureIndex];
                        clusterableBubblePin.Lat = lat;
                        clusterableBubblePin.Lng = lng;
                    }
                    this.clusterableBubblePinDragHandler?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.FoamPinLayer:
                    var foamPinLayer = this.GetFoamPinLayer(layerName);
                    if (foamPinLayer != null)
                    {
                        var foamPin = foamPinLayer.Collection[featureIndex];
                        foamPin.Lat = lat;
                        foamPin.Lng = lng;
                    }
                    // Foam pin drags are raised through dragHandler151, so subscribers for foam
                    // pin drags are reached through that field.
                    this.dragHandler151?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                case FeatureLayerTypeOption.ClusterableFoamPinLayer:
                    var clusterableFoamPinLayer = this.GetClusterableFoamPinLayer(layerName);
                    if (clusterableFoamPinLayer != null)
                    {
                        var clusterableFoamPin = clusterableFoamPinLayer.Collection[featureIndex];
                        clusterableFoamPin.Lat = lat;
                        clusterableFoamPin.Lng = lng;
                    }
                    this.clusterableFoamPinDragHandler?.Invoke(this,
                        new FeatureDragEventArgs(layerName, featureIndex, point, latlng));
                    break;

                // A layer type with no case here neither moves a feature nor raises a drag event.
                default:
                    break;
            }
        }
    }
}
