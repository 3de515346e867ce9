/*
 * Routes mouse events reported by the map page for a marker to the listeners registered for that
 * marker's layer type. There are three entry points, for click, pointer enter and pointer leave,
 * and they share one shape. Each converts the screen position to a Point and the geographic
 * position to a LatLng. It then picks one handler field by the layer type and, if that field has
 * listeners, invokes them with this collection as sender. The click path also turns an integer
 * into a MouseButtonOption. Enter and leave read separate sets of fields, matched up by layer
 * type, and nothing here enforces an order between the three calls.
 */
using System;
using System.Drawing;

using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.FeatureLayers.Events;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Dispatches a marker click from the map page to the click listeners of the layer type
        /// given by fl. The listeners run synchronously on the calling thread, and any exception
        /// they throw reaches the caller. Adding a layer type to FeatureLayerTypeOption needs a
        /// matching case here and in the two methods below, or its events are silently dropped.
        /// </summary>
        internal void RaiseFeatureMouseClickEvent(FeatureLayerTypeOption fl, string platform_id, int instance_id,
            double screen_x, double screen_y, double lat, double lon, int mouse_button_id)
        {
            // The casts truncate toward zero, so 12.9 becomes 12 and -0.7 becomes 0. A coordinate
            // outside the int range gives an unspecified value in an unchecked context, not an
            // exception.
            var point = new Point((int)screen_x, (int)screen_y);
            // Latitude goes first and longitude second, in the parameter order. A call site that
            // swaps lat and lon still compiles and silently moves the point. This method does no
            // range check of its own, so a latitude such as 95 reaches LatLng exactly as given.
            var latlng = new LatLng(lat, lon);
            // k starts at the enum's zero value only as a placeholder. The assignment below always
            // replaces it before the switch reads it, so the zero value never selects a case by
            // itself.
            var k = default(FeatureLayerTypeOption);

            k = fl;
            // An enum variable can hold any value of its underlying type. A FeatureLayerTypeOption
            // produced by casting a number that names no member passes through this switch and
            // lands in default.
            switch (k)
            {
                // Exactly one case runs per call, and C# allows no fall-through between non-empty
                // cases. A click on an IconLayer marker therefore never reaches the
                // ClusterableIconLayer listeners, even though the two types look alike.
                case FeatureLayerTypeOption.IconLayer:
                    // Reading the delegate into a local before the null check means a listener
                    // removed on another thread between the check and the call cannot cause a
                    // NullReferenceException. The same pattern is used in every case below.
                    EventHandler<FeatureMouseClickEventArgs> gIcon = this.iconMouseClickHandler;
                    // Invoke calls every listener in the invocation list in the order they were
                    // added, and all of them receive the same args instance. If an earlier
                    // listener throws, the later ones in the list are not called for this click.
                    if (gIcon != null)
                        gIcon.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                // A clusterable layer keeps its own handler, separate from the plain layer of the
                // same marker style. Code that wants clicks from both must subscribe to both.
                case FeatureLayerTypeOption.ClusterableIconLayer:
                    EventHandler<FeatureMouseClickEventArgs> gClusterableIcon = this.clusterableIconMouseClickHandler;
                    // The event arguments are created only after the null check. A click on a
                    // layer type with no listeners allocates nothing beyond the Point and LatLng
                    // built above.
                    if (gClusterableIcon != null)
                        gClusterableIcon.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                // The sender handed to listeners is always this collection, not the layer that
                // owns the marker. Listeners tell markers apart only through platform_id and
                // instance_id in the arguments.
                case FeatureLayerTypeOption.CharPinLayer:
                    EventHandler<FeatureMouseClickEventArgs> gCharPin = this.charPinMouseClickHandler;
                    // platform_id is forwarded exactly as received. This method makes no check on
                    // it, so a null value reaches the listeners unchanged.
                    if (gCharPin != null)
                        gCharPin.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                case FeatureLayerTypeOption.ClusterableCharPinLayer:
                    EventHandler<FeatureMouseClickEventArgs> gClusterableCharPin = this.clusterableCharPinMouseClickHandler;
                    // (MouseButtonOption)mouse_button_id is an unchecked enum conversion. An id
                    // that names no member of MouseButtonOption still produces a value and is
                    // passed on rather than rejected, so listeners switching on the button should
                    // expect unnamed values.
                    if (gClusterableCharPin != null)
                        gClusterableCharPin.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                case FeatureLayerTypeOption.DotPinLayer:
                    // Each case reads its own handler field. Pointing two cases at the same field
                    // would make one layer's listeners receive another layer's clicks.
                    EventHandler<FeatureMouseClickEventArgs> gDotPin = this.mouseClickHandler2;
                    if (gDotPin != null)
                        gDotPin.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                // Because the local holds the invocation list as it was when read, a listener
                // removed on another thread just before this point may still be called once for
                // this click.
                case FeatureLayerTypeOption.ClusterableDotPinLayer:
                    EventHandler<FeatureMouseClickEventArgs> gClusterableDotPin = this.clusterableDotPinMouseClickHandler;
                    if (gClusterableDotPin != null)
                        gClusterableDotPin.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                // The field each case reads is fixed in source. Renaming or replacing a handler
                // field means editing this case and also the case for the same layer type in the
                // enter and leave methods.
                case FeatureLayerTypeOption.IconPinLayer:
                    EventHandler<FeatureMouseClickEventArgs> gIconPin = this.mouseClickHandler3;
                    if (gIconPin != null)
                        gIconPin.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                case FeatureLayerTypeOption.ClusterableIconPinLayer:
                    EventHandler<FeatureMouseClickEventArgs> gClusterableIconPin = this.mouseClickHandler5;
                    if (gClusterableIconPin != null)
                        gClusterableIconPin.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                // TextPinLayer dispatches through its local named gLabelPin. The name of the local
                // has no effect on which listeners run; only the field read on the next line
                // decides that.
                case FeatureLayerTypeOption.TextPinLayer:
                    EventHandler<FeatureMouseClickEventArgs> gLabelPin = this.mouseClickHandler111;
                    if (gLabelPin != null)
                        gLabelPin.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                case FeatureLayerTypeOption.ClusterableTextPinLayer:
                    EventHandler<FeatureMouseClickEventArgs> gClusterableLabelPin = this.mouseClickHandler6;
                    if (gClusterableLabelPin != null)
                        gClusterableLabelPin.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                // Delegates are immutable, so adding a listener while this invocation is running
                // changes the field but not the local. A listener added this way is first called
                // on the next click.
                case FeatureLayerTypeOption.BubblePinLayer:
                    EventHandler<FeatureMouseClickEventArgs> gBubblePin = this.bubblePinMouseClickHandlers;
                    if (gBubblePin != null)
                        gBubblePin.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                case FeatureLayerTypeOption.ClusterableBubblePinLayer:
                    EventHandler<FeatureMouseClickEventArgs> gClusterableBubblePin = this.mouseClickHandler7;
                    if (gClusterableBubblePin != null)
                        gClusterableBubblePin.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                // The Point passed here can be negative. For a marker near the left edge reported
                // at screen_x -15.3, truncation gives -15.
                case FeatureLayerTypeOption.FoamPinLayer:
                    EventHandler<FeatureMouseClickEventArgs> gFoamPin = this.mouseClickHandler8;
                    if (gFoamPin != null)
                        gFoamPin.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                case FeatureLayerTypeOption.ClusterableFoamPinLayer:
                    EventHandler<FeatureMouseClickEventArgs> gClusterableFoamPin = this.clusterableFoamPinMouseClickHandler;
                    if (gClusterableFoamPin != null)
                        gClusterableFoamPin.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                // instance_id is passed through unchanged, including zero or negative values. This
                // method gives no number special meaning.
                case FeatureLayerTypeOption.BallPinLayer:
                    EventHandler<FeatureMouseClickEventArgs> gBallPin = this.mouseClickHandler9;
                    if (gBallPin != null)
                        gBallPin.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                // This is the last named case in the click switch. Any other value, including one
                // added to the enum later, drops into default and raises nothing.
                case FeatureLayerTypeOption.ClusterableBallPinLayer:
                    EventHandler<FeatureMouseClickEventArgs> gClusterBallPin = this.clusterBallPinMouseClickHandler;
                    if (gClusterBallPin != null)
                        gClusterBallPin.Invoke(this, new FeatureMouseClickEventArgs(platform_id, instance_id, point, latlng, (MouseButtonOption)mouse_button_id));
                    break;
                // A layer type with no case here raises nothing and reports no error.
                default:
                    break;
            };
        }

        /// <summary>
        /// Dispatches the pointer-entering event for a marker to the mouse-over listeners of the
        /// layer type given by fl. Apart from the missing mouse button, the arguments mean the same
        /// as in RaiseFeatureMouseClickEvent.
        /// </summary>
        internal void RaiseFeatureMouseEvent(FeatureLayerTypeOption fl, string platform_id, int instance_id,
            double screen_x, double screen_y, double lat, double lon)
        {
            // The coordinates are truncated toward zero, as in the click method. For example, a
            // screen point of (300.6, 41.2) becomes (300, 41).
            var point = new Point((int)screen_x, (int)screen_y);
            // The Point and LatLng are built before the layer type is examined, so they are
            // created even when the switch finds no matching case or no listener.
            var latlng = new LatLng(lat, lon);
            // As in the click method, k is a placeholder whose zero value is always replaced by fl
            // before the switch.
            var k = default(FeatureLayerTypeOption);

            k = fl;
            // Mouse-over listeners live in fields distinct from the click fields. A hover raises
            // no click, and subscribing to one kind of event does not deliver the other.
            switch (k)
            {
                case FeatureLayerTypeOption.IconLayer:
                    // Copying to a local keeps the null check and the call working on the same
                    // delegate, even if listeners change concurrently.
                    EventHandler<FeatureMouseEventArgs> gIcon = this.iconMouseOverHandler;
                    // Unlike the click path, FeatureMouseEventArgs is built here from four values
                    // and no mouse button. Hover listeners get position and identity only.
                    if (gIcon != null)
                        gIcon.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                // ClusterableIconLayer enter events go to their own field, separate from
                // IconLayer. The two layer types never share a hover listener list unless a caller
                // subscribes the same delegate to both.
                case FeatureLayerTypeOption.ClusterableIconLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterableIcon = this.clusterableIconMouseOverHandler;
                    if (gClusterableIcon != null)
                        gClusterableIcon.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.CharPinLayer:
                    EventHandler<FeatureMouseEventArgs> gCharPin = this.charPinMouseOverHandler;
                    if (gCharPin != null)
                        gCharPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.ClusterableCharPinLayer:
                    // This case and the others that use numbered fields follow the same rule: each
                    // one must read the mouse-over field of its own layer type.
                    EventHandler<FeatureMouseEventArgs> gClusterableCharPin = this.mouseHandler64;
                    if (gClusterableCharPin != null)
                        gClusterableCharPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                // For DotPinLayer, this enter field and the leave field read in
                // RaiseSecondaryFeatureMouseEvent are separate delegates. A listener added to only
                // one of them sees enters without leaves, or the reverse.
                case FeatureLayerTypeOption.DotPinLayer:
                    EventHandler<FeatureMouseEventArgs> gDotPin = this.mouseHandler71;
                    if (gDotPin != null)
                        gDotPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.ClusterableDotPinLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterableDotPin = this.clusterableDotPinMouseOverHandler;
                    if (gClusterableDotPin != null)
                        gClusterableDotPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                // When several listeners are subscribed, each receives the same
                // FeatureMouseEventArgs object in turn, in the order they were added.
                case FeatureLayerTypeOption.IconPinLayer:
                    EventHandler<FeatureMouseEventArgs> gIconPin = this.iconPinMouseOverHandler;
                    if (gIconPin != null)
                        gIconPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.ClusterableIconPinLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterableIconPin = this.mouseHandler102;
                    if (gClusterableIconPin != null)
                        gClusterableIconPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.TextPinLayer:
                    EventHandler<FeatureMouseEventArgs> gLabelPin = this.mouseHandler109;
                    if (gLabelPin != null)
                        gLabelPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.ClusterableTextPinLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterableLabelPin = this.mouseHandler121;
                    if (gClusterableLabelPin != null)
                        gClusterableLabelPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                // The local is copied before invocation. A hover listener that subscribes another
                // listener to this field during the call does not cause the new one to run for
                // this same event.
                case FeatureLayerTypeOption.BubblePinLayer:
                    EventHandler<FeatureMouseEventArgs> gBubblePin = this.bubblePinMouseOverHandlers;
                    if (gBubblePin != null)
                        gBubblePin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.ClusterableBubblePinLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterableBubblePin = this.mouseHandler140;
                    if (gClusterableBubblePin != null)
                        gClusterableBubblePin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                // An exception from a FoamPinLayer hover listener propagates out of
                // RaiseFeatureMouseEvent, and the remaining listeners in that list are skipped.
                case FeatureLayerTypeOption.FoamPinLayer:
                    EventHandler<FeatureMouseEventArgs> gFoamPin = this.mouseHandler147;
                    if (gFoamPin != null)
                        gFoamPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.ClusterableFoamPinLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterableFoamPin = this.mouseHandler159;
                    if (gClusterableFoamPin != null)
                        gClusterableFoamPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.BallPinLayer:
                    EventHandler<FeatureMouseEventArgs> gBallPin = this.mouseHandler166;
                    if (gBallPin != null)
                        gBallPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                // This is the final named case. ClusterableBallPinLayer enter events go to the
                // same field family used by its click and leave counterparts, which keep their own
                // fields.
                case FeatureLayerTypeOption.ClusterableBallPinLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterBallPin = this.clusterBallPinMouseOverHandler;
                    if (gClusterBallPin != null)
                        gClusterBallPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                // Unknown layer types are ignored, so a pointer entering such a marker produces no
                // event.
                default:
                    break;
            };
        }

        /// <summary>
        /// Dispatches the pointer-leaving event for a marker to the mouse-out listeners of the
        /// layer type given by fl. Each case must read the mouse-out field of the same layer type
        /// that RaiseFeatureMouseEvent uses for mouse-over. A mismatch would send enter and leave
        /// events to different listeners.
        /// </summary>
        internal void RaiseSecondaryFeatureMouseEvent(FeatureLayerTypeOption fl, string platform_id, int instance_id,
            double screen_x, double screen_y, double lat, double lon)
        {
            // The coordinates are truncated toward zero, in the same way as for enter and click.
            var point = new Point((int)screen_x, (int)screen_y);
            // The LatLng for a leave event comes from the lat and lon given for this call and is
            // built independently of the one made for the earlier enter.
            var latlng = new LatLng(lat, lon);
            // kind plays the same role as k in the two methods above. Its zero value is
            // overwritten before the switch reads it.
            var kind = default(FeatureLayerTypeOption);

            kind = fl;
            // Enter and leave arrive as separate calls. Nothing here checks that a leave follows
            // an enter for the same instance_id, so listeners receive events in whatever order the
            // calls are made.
            switch (kind)
            {
                case FeatureLayerTypeOption.IconLayer:
                    // The handler is copied to a local before the null test so that a concurrent
                    // unsubscribe cannot null it out between the check and the invoke.
                    EventHandler<FeatureMouseEventArgs> gIcon = this.iconMouseOutHandler;
                    // Listeners of the leave event receive this collection as sender, just as
                    // enter listeners do, so a listener pairing the two can match them on
                    // platform_id and instance_id.
                    if (gIcon != null)
                        gIcon.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.ClusterableIconLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterableIcon = this.clusterableIconMouseOutHandler;
                    if (gClusterableIcon != null)
                        gClusterableIcon.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.CharPinLayer:
                    EventHandler<FeatureMouseEventArgs> gCharPin = this.charPinMouseOutHandler;
                    if (gCharPin != null)
                        gCharPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                // ClusterableCharPinLayer leave events use a field distinct from its enter field
                // in RaiseFeatureMouseEvent, so the two lists may hold different listeners.
                case FeatureLayerTypeOption.ClusterableCharPinLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterableCharPin = this.mouseHandler65;
                    if (gClusterableCharPin != null)
                        gClusterableCharPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.DotPinLayer:
                    EventHandler<FeatureMouseEventArgs> gDotPin = this.mouseHandler72;
                    if (gDotPin != null)
                        gDotPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.ClusterableDotPinLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterableDotPin = this.clusterableDotPinMouseOutHandler;
                    if (gClusterableDotPin != null)
                        gClusterableDotPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                // IconPinLayer leave uses its own field. A listener that clears hover state should
                // be subscribed here as well as to the enter field, or the state stays set after
                // the pointer leaves.
                case FeatureLayerTypeOption.IconPinLayer:
                    EventHandler<FeatureMouseEventArgs> gIconPin = this.mouseHandler91;
                    if (gIconPin != null)
                        gIconPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.ClusterableIconPinLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterableIconPin = this.mouseHandler103;
                    if (gClusterableIconPin != null)
                        gClusterableIconPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.TextPinLayer:
                    EventHandler<FeatureMouseEventArgs> gLabelPin = this.mouseHandler110;
                    if (gLabelPin != null)
                        gLabelPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.ClusterableTextPinLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterableLabelPin = this.mouseHandler122;
                    if (gClusterableLabelPin != null)
                        gClusterableLabelPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                // The bubble pin leave field is read once into the local. Removing a listener from
                // inside another leave listener does not stop the removed one from running for
                // this same event.
                case FeatureLayerTypeOption.BubblePinLayer:
                    EventHandler<FeatureMouseEventArgs> gBubblePin = this.bubblePinMouseOutHandlers;
                    if (gBubblePin != null)
                        gBubblePin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.ClusterableBubblePinLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterableBubblePin = this.mouseHandler141;
                    if (gClusterableBubblePin != null)
                        gClusterableBubblePin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.FoamPinLayer:
                    EventHandler<FeatureMouseEventArgs> gFoamPin = this.mouseHandler148;
                    if (gFoamPin != null)
                        gFoamPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                // The leave arguments are created only when a listener exists, matching the enter
                // and click methods.
                case FeatureLayerTypeOption.ClusterableFoamPinLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterableFoamPin = this.mouseHandler160;
                    if (gClusterableFoamPin != null)
                        gClusterableFoamPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                case FeatureLayerTypeOption.BallPinLayer:
                    EventHandler<FeatureMouseEventArgs> gBallPin = this.mouseHandler167;
                    if (gBallPin != null)
                        gBallPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                // ClusterableBallPinLayer is the last named case. Any other value falls through to
                // the empty default.
                case FeatureLayerTypeOption.ClusterableBallPinLayer:
                    EventHandler<FeatureMouseEventArgs> gClusterBallPin = this.clusterBallPinMouseOutHandler;
                    if (gClusterBallPin != null)
                        gClusterBallPin.Invoke(this, new FeatureMouseEventArgs(platform_id, instance_id, point, latlng));
                    break;
                // An unrecognised layer type raises no leave event. A listener that tracks hover
                // state from enter and leave pairs will therefore never see both halves for that
                // type.
                default:
                    break;
            };
        }
    }
}
