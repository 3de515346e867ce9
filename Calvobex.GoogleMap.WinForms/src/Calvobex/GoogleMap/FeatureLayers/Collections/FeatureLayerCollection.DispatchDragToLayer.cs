/*
 * Routes a drag report for one map feature to the layer type it belongs to, using one of two
 * internal methods that run the same steps. Each method finds the layer by its id with a
 * type-specific getter and writes the reported latitude and longitude onto the feature at the
 * given index in that layer's Collection. It then raises one event delegate chosen by the layer
 * type. DispatchFeatureDragToLayer raises one set of handler fields, while
 * DispatchFeatureDragByOption raises a second set, many of them named as drag-end handlers. In
 * both methods the stored position is written before the event is raised, and a type value with no
 * matching case does nothing.
 */
using Calvobex.GoogleMap.FeatureLayers.Events;
using Calvobex.GoogleMap.Features.Markers;
using Calvobex.GoogleMap.FeatureLayers.MarkerLayers;
using System.Drawing;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.FeatureLayers.Collections {
    public sealed partial class FeatureLayerCollection {
        /// <summary>
        /// Takes the layer kind, layer id, feature index, pixel offset and new coordinates, updates
        /// the stored feature, then notifies that kind's subscribers; nothing is returned, and the
        /// work all happens inside one switch arm.
        /// </summary>
        internal void DispatchFeatureDragToLayer(FeatureLayerTypeOption type, string layerId, int featureIndex, double offsetX, double offsetY, double latitude, double longitude) {
            // The cast to int truncates toward zero, so an offset of (12.7, -3.9) becomes
            // Point(12, -3); a double outside the int range gives an unspecified result in an
            // unchecked context.
            var offset = new Point((int)offsetX, (int)offsetY);
            // Built once and shared by whichever case runs; the feature fields below get the raw
            // doubles, and this LatLng goes only into the event args.
            var location = new LatLng(latitude, longitude);
            // Each case keeps the same order: look up the layer, update the item, check for
            // subscribers, raise the event; a type value not listed here leaves the layer
            // untouched and raises nothing.
            switch (type) {
                case FeatureLayerTypeOption.IconLayer:
                    // When the getter returns null, the position update is skipped but the event
                    // below is still raised with the same id, index and location.
                    var iconLayer = this.GetIconLayer(layerId);

                    if (iconLayer != null) {
                        // featureIndex is passed to the indexer without a range check here, so
                        // whatever that indexer does with a bad index happens before any handler
                        // runs.
                        var item = iconLayer.Collection[featureIndex];
                        // Both coordinates are written before the event, so a handler that reads
                        // the item back sees the new position, not the one before the drag.
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Returning here ends the whole method, which matches break because nothing
                    // follows the switch; the stored position has already been updated by then.
                    if (this.dragHandler38 == null) { return; }
                    // The sender is the collection rather than the layer, so handlers tell layers
                    // apart by the layerId carried in the args; a fresh args object is made for
                    // each dispatch.
                    this.dragHandler38(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // Same steps as the icon layer case, but through GetCharPinLayer and
                // charPinDragHandler2.
                case FeatureLayerTypeOption.CharPinLayer:
                    var charLayer = this.GetCharPinLayer(layerId);

                    if (charLayer != null) {
                        var item = charLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Only charPinDragHandler2 is raised for this kind; the icon layer handler and
                    // the others stay silent.
                    if (this.charPinDragHandler2 == null) { return; }
                    this.charPinDragHandler2(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // Dot pins use GetDotPinLayer and dotPinDragHandler2, with the same null-layer and
                // no-subscriber behavior.
                case FeatureLayerTypeOption.DotPinLayer:

                    var dotLayer = this.GetDotPinLayer(layerId);

                    if (dotLayer != null) {
                        var item = dotLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    if (this.dotPinDragHandler2 == null) { return; }
                    this.dotPinDragHandler2(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // Icon pins use GetIconPinLayer and raise dragHandler2, a different field from the
                // dragHandler38 used for plain icon layers.
                case FeatureLayerTypeOption.IconPinLayer:
                    var iconPinLayer = this.GetIconPinLayer(layerId);

                    if (iconPinLayer != null) {
                        var item = iconPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    if (this.dragHandler2 == null) { return; }
                    this.dragHandler2(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // Text pins go through GetTextPinLayer and raise dragHandler114.
                case FeatureLayerTypeOption.TextPinLayer:
                    var textLayer = this.GetTextPinLayer(layerId);

                    if (textLayer != null) {
                        var item = textLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    if (this.dragHandler114 == null) { return; }
                    this.dragHandler114(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // The clusterable kinds from here on follow the same pattern; each has its own
                // getter and handler field, separate from its non-clusterable counterpart.
                case FeatureLayerTypeOption.ClusterableCharPinLayer:

                    var clusterableCharPinLayer = this.GetClusterableCharPinLayer(layerId);

                    if (clusterableCharPinLayer != null) {
                        var item = clusterableCharPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Raises clusterableCharPinDragHandler2, which is not charPinDragHandler2, so
                    // subscribers to plain char pins are not told about clusterable ones.
                    if (this.clusterableCharPinDragHandler2 == null) { return; }
                    this.clusterableCharPinDragHandler2(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // Clusterable dot pins use GetClusterableDotPinLayer and
                // clusterableDotPinDragHandler2.
                case FeatureLayerTypeOption.ClusterableDotPinLayer:
                    var clusterableDotPinLayer = this.GetClusterableDotPinLayer(layerId);

                    if (clusterableDotPinLayer != null) {
                        var item = clusterableDotPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    if (this.clusterableDotPinDragHandler2 == null) { return; }
                    this.clusterableDotPinDragHandler2(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // Clusterable icon pins use GetClusterableIconPinLayer and
                // clusterableIconPinDragHandler2.
                case FeatureLayerTypeOption.ClusterableIconPinLayer:
                    var clusterableIconPinLayer = this.GetClusterableIconPinLayer(layerId);

                    if (clusterableIconPinLayer != null) {
                        var item = clusterableIconPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    if (this.clusterableIconPinDragHandler2 == null) { return; }
                    this.clusterableIconPinDragHandler2(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // Clusterable text pins raise clusterableTextPinDragHandlers, the only handler
                // field in this method with a plural name.
                case FeatureLayerTypeOption.ClusterableTextPinLayer:
                    var clusterableTextPinLayer = this.GetClusterableTextPinLayer(layerId);

                    if (clusterableTextPinLayer != null) {
                        var item = clusterableTextPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    if (this.clusterableTextPinDragHandlers == null) { return; }
                    this.clusterableTextPinDragHandlers(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // Clusterable icon layers use GetClusterableIconLayer and
                // clusterableIconDragHandler2.
                case FeatureLayerTypeOption.ClusterableIconLayer:
                    var clusterableIconLayer = this.GetClusterableIconLayer(layerId);

                    if (clusterableIconLayer != null) {
                        var item = clusterableIconLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    if (this.clusterableIconDragHandler2 == null) { return; }
                    this.clusterableIconDragHandler2(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // Ball pins use GetBallPinLayer and ballPinDragHandler2.
                case FeatureLayerTypeOption.BallPinLayer:
                    var ballPinLayer = this.GetBallPinLayer(layerId);

                    if (ballPinLayer != null) {
                        var item = ballPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    if (this.ballPinDragHandler2 == null) { return; }
                    this.ballPinDragHandler2(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // Clusterable ball pins raise dragHandler5; the numbered field names do not follow
                // the order of the cases, so check each pairing here before moving a handler.
                case FeatureLayerTypeOption.ClusterableBallPinLayer:
                    var clusterableBallPinLayer = this.GetClusterableBallPinLayer(layerId);

                    if (clusterableBallPinLayer != null) {
                        var item = clusterableBallPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    if (this.dragHandler5 == null) { return; }
                    this.dragHandler5(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // Bubble pins raise dragHandler3.
                case FeatureLayerTypeOption.BubblePinLayer:
                    var bubblePinLayer = this.GetBubblePinLayer(layerId);

                    if (bubblePinLayer != null) {
                        var item = bubblePinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    if (this.dragHandler3 == null) { return; }
                    this.dragHandler3(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // Clusterable bubble pins raise dragHandler4.
                case FeatureLayerTypeOption.ClusterableBubblePinLayer:
                    var clusterableBubblePinLayer = this.GetClusterableBubblePinLayer(layerId);

                    if (clusterableBubblePinLayer != null) {
                        var item = clusterableBubblePinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    if (this.dragHandler4 == null) { return; }
                    this.dragHandler4(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // Foam pins use GetFoamPinLayer and raise dragHandler152.
                case FeatureLayerTypeOption.FoamPinLayer:
                    var foamPinLayer = this.GetFoamPinLayer(layerId);

                    if (foamPinLayer != null) {
                        var item = foamPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    if (this.dragHandler152 == null) { return; }
                    this.dragHandler152(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
                // The last case, clusterable foam pins, uses GetClusterableFoamPinLayer and
                // clusterableFoamPinDragHandler2; a new layer kind needs its own case both here
                // and in the method below.
                case FeatureLayerTypeOption.ClusterableFoamPinLayer:
                    var clusterableFoamPinLayer = this.GetClusterableFoamPinLayer(layerId);

                    if (clusterableFoamPinLayer != null) {
                        var item = clusterableFoamPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    if (this.clusterableFoamPinDragHandler2 == null) { return; }
                    this.clusterableFoamPinDragHandler2(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    break;
            }
        }


        //各レイヤーごとに緯度経度を更新しないと、ドラッグのあとにマップを移動すると位置が戻ってしまうバグがありました
        internal void DispatchFeatureDragByOption(FeatureLayerTypeOption type, string layerId, int featureIndex, double offsetX, double offsetY, double latitude, double longitude) {
            // Same steps and offset truncation as DispatchFeatureDragToLayer, but each case raises
            // that kind's handler from the second set, so the two methods can be driven separately
            // for the same feature without firing each other's subscribers.
            var offset = new Point((int)offsetX, (int)offsetY);
            // As in the first method, only the event args carry this LatLng, while the item gets
            // the raw latitude and longitude.
            var location = new LatLng(latitude, longitude);


            // Each case ends with return instead of break; this behaves the same, since no code
            // follows the switch.
            switch (type) {
                case FeatureLayerTypeOption.IconLayer:
                    // Layer lookup is the same as in the first method; a null result skips only
                    // the item update, not the event.
                    var iconLayer = this.GetIconLayer(layerId);

                    if (iconLayer != null) {
                        // The same unchecked indexing by featureIndex as above, and it runs before
                        // any handler.
                        var item = iconLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Icon layers raise dragHandler39 here, paired with dragHandler38 in the first
                    // method.
                    if (this.dragHandler39 == null) { return; }
                    this.dragHandler39(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.CharPinLayer:

                    var charLayer = this.GetCharPinLayer(layerId);

                    if (charLayer != null) {
                        var item = charLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Char pins raise charPinDragEndHandler, the partner of charPinDragHandler2.
                    if (this.charPinDragEndHandler == null) { return; }
                    this.charPinDragEndHandler(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.DotPinLayer:
                    var dotLayer = this.GetDotPinLayer(layerId);

                    if (dotLayer != null) {
                        var item = dotLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Dot pins raise dotPinDragEndHandler.
                    if (this.dotPinDragEndHandler == null) { return; }
                    this.dotPinDragEndHandler(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.IconPinLayer:
                    var iconPinLayer = this.GetIconPinLayer(layerId);

                    if (iconPinLayer != null) {
                        var item = iconPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Icon pins raise dragHandler96 here, while the first method uses dragHandler2
                    // for them; the numbers follow no pattern.
                    if (this.dragHandler96 == null) { return; }
                    this.dragHandler96(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.TextPinLayer:
                    var textLayer = this.GetTextPinLayer(layerId);

                    if (textLayer != null) {
                        var item = textLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Text pins raise dragHandler115, next to the dragHandler114 used in the first
                    // method.
                    if (this.dragHandler115 == null) { return; }
                    this.dragHandler115(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.ClusterableCharPinLayer:

                    var clusterableCharPinLayer = this.GetClusterableCharPinLayer(layerId);

                    if (clusterableCharPinLayer != null) {
                        var item = clusterableCharPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }
                    // Clusterable char pins raise clusterableCharPinDragEndHandler.
                    if (this.clusterableCharPinDragEndHandler == null) { return; }
                    this.clusterableCharPinDragEndHandler(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.ClusterableDotPinLayer:
                    var clusterableDotPinLayer = this.GetClusterableDotPinLayer(layerId);

                    if (clusterableDotPinLayer != null) {
                        var item = clusterableDotPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Clusterable dot pins raise clusterableDotPinDragEndHandler.
                    if (this.clusterableDotPinDragEndHandler == null) { return; }
                    this.clusterableDotPinDragEndHandler(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.ClusterableIconPinLayer:
                    var clusterableIconPinLayer = this.GetClusterableIconPinLayer(layerId);

                    if (clusterableIconPinLayer != null) {
                        var item = clusterableIconPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Clusterable icon pins raise clusterableIconPinDragEndHandler.
                    if (this.clusterableIconPinDragEndHandler == null) { return; }
                    this.clusterableIconPinDragEndHandler(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.ClusterableTextPinLayer:
                    var clusterableTextPinLayer = this.GetClusterableTextPinLayer(layerId);

                    if (clusterableTextPinLayer != null) {
                        var item = clusterableTextPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Clusterable text pins raise the plural-named
                    // clusterableTextPinDragEndHandlers.
                    if (this.clusterableTextPinDragEndHandlers == null) { return; }
                    this.clusterableTextPinDragEndHandlers(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.ClusterableIconLayer:
                    var clusterableIconLayer = this.GetClusterableIconLayer(layerId);

                    if (clusterableIconLayer != null) {
                        var item = clusterableIconLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Clusterable icon layers raise clusterableIconDragEndHandler.
                    if (this.clusterableIconDragEndHandler == null) { return; }
                    this.clusterableIconDragEndHandler(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.BallPinLayer:
                    var ballPinLayer = this.GetBallPinLayer(layerId);

                    if (ballPinLayer != null) {
                        var item = ballPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Ball pins raise ballPinDragEndHandler.
                    if (this.ballPinDragEndHandler == null) { return; }
                    this.ballPinDragEndHandler(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.ClusterableBallPinLayer:
                    var clusterableBallPinLayer = this.GetClusterableBallPinLayer(layerId);

                    if (clusterableBallPinLayer != null) {
                        var item = clusterableBallPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Clusterable ball pins raise dragEndHandler3, not a ball-pin-named field, so
                    // search by this exact name when changing it.
                    if (this.dragEndHandler3 == null) { return; }
                    this.dragEndHandler3(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.BubblePinLayer:
                    var bubblePinLayer = this.GetBubblePinLayer(layerId);

                    if (bubblePinLayer != null) {
                        var item = bubblePinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Bubble pins raise dragEndHandler, the field without a number.
                    if (this.dragEndHandler == null) { return; }
                    this.dragEndHandler(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.ClusterableBubblePinLayer:
                    var clusterableBubblePinLayer = this.GetClusterableBubblePinLayer(layerId);

                    if (clusterableBubblePinLayer != null) {
                        var item = clusterableBubblePinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Clusterable bubble pins raise dragEndHandler2.
                    if (this.dragEndHandler2 == null) { return; }
                    this.dragEndHandler2(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.FoamPinLayer:
                    var foamPinLayer = this.GetFoamPinLayer(layerId);

                    if (foamPinLayer != null) {
                        var item = foamPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Foam pins raise dragHandler153 here, paired with dragHandler152 in the first
                    // method, though the name does not say drag end.
                    if (this.dragHandler153 == null) { return; }
                    this.dragHandler153(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;

                case FeatureLayerTypeOption.ClusterableFoamPinLayer:
                    var clusterableFoamPinLayer = this.GetClusterableFoamPinLayer(layerId);

                    if (clusterableFoamPinLayer != null) {
                        var item = clusterableFoamPinLayer.Collection[featureIndex];
                        item.Lat = latitude;
                        item.Lng = longitude;
                    }

                    // Clusterable foam pins raise clusterableFoamPinDragEndHandler, which closes
                    // the list of kinds this method handles.
                    if (this.clusterableFoamPinDragEndHandler == null) { return; }
                    this.clusterableFoamPinDragEndHandler(this, new FeatureDragEventArgs(layerId, featureIndex, offset, location));
                    return;
            }
        }
    }
}
