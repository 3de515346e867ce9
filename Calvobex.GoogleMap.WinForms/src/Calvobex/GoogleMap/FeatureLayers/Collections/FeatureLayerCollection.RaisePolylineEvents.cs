using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.FeatureLayers.Events;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.GeoData.Extensions;

using PointF = System.Drawing.PointF;
using Point = System.Drawing.Point;

#pragma warning disable IDE0060

namespace Calvobex.GoogleMap.FeatureLayers.Collections;

/// <summary>
/// A collection of <see cref="FeatureLayer"/> objects.
/// </summary>
public sealed partial class FeatureLayerCollection
{
    #region Event Triggerers

    /// <summary>
    /// Triggers a mouse event for a feature in the applicable layer.
    /// </summary>
    /// <param name="layerId">The unique layer ID.</param>
    /// <param name="featureId">The unique feature ID.</param>
    /// <param name="clientX">The mouse client-X coordinate.</param>
    /// <param name="clientY">The mouse client-Y coordinate.</param>
    /// <param name="lat">The geographic position's latitude coordinate.</param>
    /// <param name="lng">The geographic position's longitude coordinate.</param>
    internal void RaiseFeatureMouseEvent(string layerId, int featureId, double clientX, double clientY, double lat, double lng)
    {
        // The check returns before any points or positions are built, so no event arguments are
        // allocated when nothing is subscribed.
        if (mouseHandler1 is null) return;
        // This event keeps fractional coordinates, so 12.9 stays 12.9 as a float. A double with
        // more digits than a float holds is rounded to the nearest float.
        var point = new PointF((float)clientX, (float)clientY);
        var position = new LatLng(lat, lng);
        this.mouseHandler1(this, new FeatureMouseEventArgs(layerId, featureId, point, position));
    }

    /// <summary>
    /// Triggers a secondary mouse event for a feature in the applicable layer.
    /// </summary>
    /// <param name="layerId">The unique layer ID.</param>
    /// <param name="featureId">The unique feature ID.</param>
    /// <param name="clientX">The mouse client-X coordinate.</param>
    /// <param name="clientY">The mouse client-Y coordinate.</param>
    /// <param name="lat">The geographic position's latitude coordinate.</param>
    /// <param name="lng">The geographic position's longitude coordinate.</param>
    internal void RaiseFeatureMouseSecondaryEvent(string layerId, int featureId, double clientX, double clientY, double lat, double lng)
    {
        if (mouseHandler2 is null) return;
        // The secondary event also keeps fractional client coordinates as a float point, like the
        // first mouse event.
        var point = new PointF((float)clientX, (float)clientY);
        var position = new LatLng(lat, lng);
        this.mouseHandler2(this, new FeatureMouseEventArgs(layerId, featureId, point, position));
    }

    /// <summary>
    /// Triggers a mouse event with whole-pixel coordinates for a feature in the applicable layer.
    /// </summary>
    /// <param name="layerId">The unique layer ID.</param>
    /// <param name="featureId">The unique feature ID.</param>
    /// <param name="clientX">The mouse client-X coordinate.</param>
    /// <param name="clientY">The mouse client-Y coordinate.</param>
    /// <param name="lat">The geographic position's latitude coordinate.</param>
    /// <param name="lng">The geographic position's longitude coordinate.</param>
    internal void RaiseFeatureMouseIntEvent(string layerId, int featureId, double clientX, double clientY, double lat, double lng)
    {
        if (mouseHandler3 is null) return;
        // The client coordinates arrive as doubles from the browser. Casting to int truncates
        // toward zero, so 12.9 becomes 12 and -0.5 becomes 0, and positions under a pixel are
        // lost.
        var point = new Point((int)clientX, (int)clientY);
        var position = new LatLng(lat, lng);
        this.mouseHandler3(this, new FeatureMouseEventArgs(layerId, featureId, point, position));
    }

    /// <summary>
    /// Triggers a further mouse event for a feature in the applicable layer.
    /// </summary>
    /// <param name="layerId">The unique layer ID.</param>
    /// <param name="featureId">The unique feature ID.</param>
    /// <param name="clientX">The mouse client-X coordinate.</param>
    /// <param name="clientY">The mouse client-Y coordinate.</param>
    /// <param name="lat">The geographic position's latitude coordinate.</param>
    /// <param name="lng">The geographic position's longitude coordinate.</param>
    internal void RaiseFeatureMouseTertiaryEvent(string layerId, int featureId, double clientX, double clientY, double lat, double lng)
    {
        if (mouseHandler10 is null) return;
        // Whole-pixel point, like the mouse-up, click and context events. Only the first and
        // secondary mouse events keep fractions.
        var point = new Point((int)clientX, (int)clientY);
        var position = new LatLng(lat, lng);
        this.mouseHandler10(this, new FeatureMouseEventArgs(layerId, featureId, point, position));
    }

    /// <summary>
    /// Triggers the mouse-up event for a feature in the applicable layer.
    /// </summary>
    /// <param name="layerId">The unique layer ID.</param>
    /// <param name="featureId">The unique feature ID.</param>
    /// <param name="clientX">The mouse client-X coordinate.</param>
    /// <param name="clientY">The mouse client-Y coordinate.</param>
    /// <param name="lat">The geographic position's latitude coordinate.</param>
    /// <param name="lng">The geographic position's longitude coordinate.</param>
    internal void RaiseFeatureMouseUpEvent(string layerId, int featureId, double clientX, double clientY, double lat, double lng)
    {
        if (mouseHandler9 is null) return;
        // Mouse-up reports a whole-pixel point. A handler that compares it with a fractional point
        // from another event may see a difference of up to one pixel.
        var point = new Point((int)clientX, (int)clientY);
        var position = new LatLng(lat, lng);
        this.mouseHandler9(this, new FeatureMouseEventArgs(layerId, featureId, point, position));
    }

    /// <summary>
    /// Triggers the mouse-click event for a feature in the applicable layer.
    /// </summary>
    /// <param name="layerId">The unique layer ID.</param>
    /// <param name="featureId">The unique feature ID.</param>
    /// <param name="clientX">The mouse client-X coordinate.</param>
    /// <param name="clientY">The mouse client-Y coordinate.</param>
    /// <param name="lat">The geographic position's latitude coordinate.</param>
    /// <param name="lng">The geographic position's longitude coordinate.</param>
    /// <param name="button">The mouse button being used for the click.</param>
    internal void RaiseFeatureMouseClickEvent(string layerId, int featureId, double clientX, double clientY, double lat, double lng, int button)
    {
        if (mouseClickHandler4 is null) return;
        var point = new Point((int)clientX, (int)clientY);
        var position = new LatLng(lat, lng);
        // The button number is cast straight to MouseButtonOption without a range check. A number
        // the enum does not name still passes through as that numeric value.
        this.mouseClickHandler4(this, new FeatureMouseClickEventArgs(layerId, featureId, point, position, (MouseButtonOption)button));
    }

    /// <summary>
    /// Triggers the double-click event for a feature in the applicable layer.
    /// </summary>
    /// <param name="layerId">The unique layer ID.</param>
    /// <param name="featureId">The unique feature ID.</param>
    /// <param name="clientX">The mouse client-X coordinate.</param>
    /// <param name="clientY">The mouse client-Y coordinate.</param>
    /// <param name="lat">The geographic position's latitude coordinate.</param>
    /// <param name="lng">The geographic position's longitude coordinate.</param>
    internal void RaiseFeatureMouseDoubleClickEvent(string layerId, int featureId, double clientX, double clientY, double lat, double lng)
    {
        if (mouseDoubleClickHandler5 is null) return;
        var point = new Point((int)clientX, (int)clientY);
        var position = new LatLng(lat, lng);
        // Double-click has its own argument type, but its coordinates are built the same way as
        // the other whole-pixel events.
        this.mouseDoubleClickHandler5(this, new FeatureMouseDoubleClickEventArgs(layerId, featureId, point, position));
    }

    /// <summary>
    /// Triggers the drag event for a feature in the applicable <see cref="PolylineLayer"/>.
    /// </summary>
    /// <param name="layerId">The unique layer ID.</param>
    /// <param name="featureId">The unique feature ID.</param>
    /// <param name="clientX">The mouse client-X coordinate.</param>
    /// <param name="clientY">The mouse client-Y coordinate.</param>
    /// <param name="lat">The geographic position's latitude coordinate.</param>
    /// <param name="lng">The geographic position's longitude coordinate.</param>
    /// <param name="strPath">The JSON for the geographic vertices (path) of the <see cref="PolylineLayer"/>.</param>
    internal void RaisePolylineDragging(string layerId, int featureId, double clientX, double clientY, double lat, double lng, string strPath)
    {
        var point = new Point((int)clientX, (int)clientY);
        var layer = (PolylineLayer)this.GetPolylineLayer(layerId);
        // Latitude and longitude are passed to LatLng as received, and no range is enforced here.
        var position = new LatLng(lat, lng);
        var isPathNull = layer is null;
        if (!isPathNull)
        {
            // Only a layer returned by GetPolylineLayer gets its stored path replaced. If the
            // layer ID matches none, the path JSON is ignored, but the drag event below is still
            // raised.
            var path = PathExtensions.ToPath(strPath);
            // The stored path is replaced before the drag handler runs, so a handler that reads
            // the feature's path sees the dragged vertices, not the ones from before the drag.
            layer.Collection.SetPath(featureId, path);
        }
        // Unlike the mouse triggers, the drag triggers never return early when no handler is
        // attached. With no subscriber, the stored path is still updated.
        this.dragHandler7?.Invoke(this, new FeatureDragEventArgs(layerId, featureId, point, position));
    }

    /// <summary>
    /// Triggers the drag-start event for a feature in the applicable <see cref="PolylineLayer"/>.
    /// </summary>
    /// <param name="layerId">The unique layer ID.</param>
    /// <param name="featureId">The unique feature ID.</param>
    /// <param name="clientX">The mouse client-X coordinate.</param>
    /// <param name="clientY">The mouse client-Y coordinate.</param>
    /// <param name="lat">The geographic position's latitude coordinate.</param>
    /// <param name="lng">The geographic position's longitude coordinate.</param>
    /// <param name="strPath">The JSON for the geographic vertices (path) of the <see cref="PolylineLayer"/>.</param>
    internal void RaisePolylineDragStarted(string layerId, int featureId, double clientX, double clientY, double lat, double lng, string strPath)
    {
        var point = new Point((int)clientX, (int)clientY);
        var layer = (PolylineLayer)this.GetPolylineLayer(layerId);
        var position = new LatLng(lat, lng);
        var isPathNull = layer is null;
        if (!isPathNull)
        {
            // The path is stored when the drag starts too, so the layer holds the browser's
            // vertices from the first drag step onward.
            var path = PathExtensions.ToPath(strPath);
            layer.Collection.SetPath(featureId, path);
        }
        this.dragHandler6?.Invoke(this, new FeatureDragEventArgs(layerId, featureId, point, position));
    }

    /// <summary>
    /// Triggers the drag-end event for a feature in the applicable <see cref="PolylineLayer"/>.
    /// </summary>
    /// <param name="layerId">The unique layer ID.</param>
    /// <param name="featureId">The unique feature ID.</param>
    /// <param name="clientX">The mouse client-X coordinate.</param>
    /// <param name="clientY">The mouse client-Y coordinate.</param>
    /// <param name="lat">The geographic position's latitude coordinate.</param>
    /// <param name="lng">The geographic position's longitude coordinate.</param>
    /// <param name="strPath">The JSON for the geographic vertices (path) of the <see cref="PolylineLayer"/>.</param>
    internal void RaisePolylineDragEnded(string layerId, int featureId, double clientX, double clientY, double lat, double lng, string strPath)
    {
        var layer = (PolylineLayer)this.GetPolylineLayer(layerId);
        var position = new LatLng(lat, lng);
        var point = new Point((int)clientX, (int)clientY);
        var isPathNull = layer is null;
        if (!isPathNull)
        {
            // The path is stored once more at drag end, so the final vertices are kept even when
            // no drag-step event came after the last move.
            var path = PathExtensions.ToPath(strPath);
            layer.Collection.SetPath(featureId, path);
        }
        // The drag-end event gets the same arguments as the drag-start and drag-step events.
        // Handlers tell the three apart only by which event they subscribed to.
        this.dragHandler8?.Invoke(this, new FeatureDragEventArgs(layerId, featureId, point, position));
    }

    /// <summary>
    /// Triggers the context-menu event for a feature in the applicable layer.
    /// </summary>
    /// <param name="layerId">The unique layer ID.</param>
    /// <param name="featureId">The unique feature ID.</param>
    /// <param name="clientX">The mouse client-X coordinate.</param>
    /// <param name="clientY">The mouse client-Y coordinate.</param>
    /// <param name="lat">The geographic position's latitude coordinate.</param>
    /// <param name="lng">The geographic position's longitude coordinate.</param>
    internal void RaiseFeatureMouseContextEvent(string layerId, int featureId, double clientX, double clientY, double lat, double lng)
    {
        if (mouseHandler11 is null) return;
        // The context-menu event carries a whole-pixel point and no button value, unlike the click
        // triggers.
        var point = new Point((int)clientX, (int)clientY);
        var position = new LatLng(lat, lng);
        this.mouseHandler11(this, new FeatureMouseEventArgs(layerId, featureId, point, position));
    }

    /// <summary>
    /// Triggers a mouse-button click event for a feature in the applicable layer.
    /// </summary>
    /// <param name="layerId">The unique layer ID.</param>
    /// <param name="featureId">The unique feature ID.</param>
    /// <param name="clientX">The mouse client-X coordinate.</param>
    /// <param name="clientY">The mouse client-Y coordinate.</param>
    /// <param name="lat">The geographic position's latitude coordinate.</param>
    /// <param name="lng">The geographic position's longitude coordinate.</param>
    /// <param name="button">The mouse button being used for the click.</param>
    internal void RaiseFeatureMouseButtonClickEvent(string layerId, int featureId, double clientX, double clientY, double lat, double lng, int button)
    {
        if (mouseClickHandler is null) return;
        var point = new Point((int)clientX, (int)clientY);
        var position = new LatLng(lat, lng);
        // This trigger uses a different handler from the click trigger above, with the same
        // argument type and the same button cast. Both can fire for one click if the script
        // reports both.
        this.mouseClickHandler(this, new FeatureMouseClickEventArgs(layerId, featureId, point, position, (MouseButtonOption)button));
    }

    #endregion
}
