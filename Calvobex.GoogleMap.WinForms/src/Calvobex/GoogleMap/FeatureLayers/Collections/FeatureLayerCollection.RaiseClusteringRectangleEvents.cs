/*
 * Turns raw numeric arguments into typed event arguments and raises this collection's clustering,
 * mouse and drag events. It also writes updated circle and rectangle geometry back into the
 * matching layer's collection. Each method takes the layer name and, for single features, the
 * feature's index within that layer. Screen positions arrive as doubles and become integer points,
 * while latitude and longitude become LatLng values.
 */
using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.FeatureLayers.Events;
using Calvobex.GoogleMap.GeoData;
using System.Drawing;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// 图层聚合事件
        /// </summary>
        /// <param name="newtype"></param>
        /// <param name="layername"></param>
        internal void RaiseClusteringEvent(int newtype, string layername)
        {
            // Casting an int to an enum never throws. A value that matches no named member falls
            // to the default branch and raises nothing.
            var type = (ClusteringEventOption)newtype;
            switch (type)
            {
                case ClusteringEventOption.ClusteringStarted:
                    // Clustering events carry only the layer name, not a feature index or
                    // position.
                    ClusteringStarted?.Invoke(this, new FeatureClusteringEventArgs(layername));
                    break;
                case ClusteringEventOption.ClusteringFinished:
                    ClusteringFinished?.Invoke(this, new FeatureClusteringEventArgs(layername));
                    break;
                case ClusteringEventOption.ClusterAdded:
                    ClusterAdded?.Invoke(this, new FeatureClusteringEventArgs(layername));
                    break;
                case ClusteringEventOption.ClusterRemoved:
                    ClusterRemoved?.Invoke(this, new FeatureClusteringEventArgs(layername));
                    break;
                case ClusteringEventOption.ClusterMerged:
                    ClusterMerged?.Invoke(this, new FeatureClusteringEventArgs(layername));
                    break;
                case ClusteringEventOption.ClusterSplit:
                    ClusterSplit?.Invoke(this, new FeatureClusteringEventArgs(layername));
                    break;
                case ClusteringEventOption.ClusterHidden:
                    ClusterHidden?.Invoke(this, new FeatureClusteringEventArgs(layername));
                    break;
                case ClusteringEventOption.ClusterShown:
                    ClusterShown?.Invoke(this, new FeatureClusteringEventArgs(layername));
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Moves and resizes one circle in place and raises no event. If GetCircleLayer finds no
        /// layer by that name, it returns without changing anything.
        /// </summary>
        internal void UpdateCircleLayer(string layername, int index, bool isStartEvent, double lat, double lng, double originalkm)
        {
            var cloneLayer = GetCircleLayer(layername); if (cloneLayer == null) return;
            cloneLayer.Collection.SetCenter(index, lat, lng);
            // originalkm is passed to SetRadius unchanged, so any unit conversion happens inside
            // SetRadius.
            cloneLayer.Collection.SetRadius(index, originalkm);
        }
        internal void RaiseFeatureMouseDown(string layername, int index, double x, double y, double lat, double lng)
        {
            // With no subscribers, it returns early and skips building the Point, LatLng and event
            // arguments.
            if (FeatureMouseDown == null) return;
            // The cast truncates toward zero, so 12.9 becomes 12 and -3.7 becomes -3.
            var clickPoint = new Point((int)x, (int)y);
            var clickLatLng = new LatLng(lat, lng);
            FeatureMouseDown(this, new FeatureMouseEventArgs(layername, index, clickPoint, clickLatLng));
        }
        internal void RaiseFeatureMouseUp(string layername, int index, double x, double y, double lat, double lng)
        {
            if (FeatureMouseUp == null) return;
            var clickPoint = new Point((int)x, (int)y);
            var clickLatLng = new LatLng(lat, lng);
            FeatureMouseUp(this, new FeatureMouseEventArgs(layername, index, clickPoint, clickLatLng));
        }
        internal void RaiseFeatureMouseMove(string layername, int index, double x, double y, double lat, double lng)
        {
            if (FeatureMouseMove == null) return;
            var clickPoint = new Point((int)x, (int)y);
            var clickLatLng = new LatLng(lat, lng);
            FeatureMouseMove(this, new FeatureMouseEventArgs(layername, index, clickPoint, clickLatLng));
        }


        internal void RaiseFeatureDoubleClick(string layername, int index, double x, double y, double lat, double lng)
        {
            if (FeatureDoubleClick == null) return;
            var clickPoint = new Point((int)x, (int)y);
            var clickLatLng = new LatLng(lat, lng);
            // Double-click uses its own argument type but carries the same layer, index, point and
            // position as the other mouse events.
            FeatureDoubleClick(this, new FeatureMouseDoubleClickEventArgs(layername, index, clickPoint, clickLatLng));
        }

        internal void RaiseFeatureClick(string layername, int index, double x, double y, double lat, double lng, int newbutton)
        {
            if (FeatureClick == null) return;
            var clickPoint = new Point((int)x, (int)y);
            var clickLatLng = new LatLng(lat, lng);
            // The int is cast straight to MouseButtonOption without checking, so an unnamed value
            // passes through to handlers as is.
            var button = (Calvobex.GoogleMap.Events.MouseButtonOption)newbutton;
            FeatureClick(this, new FeatureMouseClickEventArgs(layername, index, clickPoint, clickLatLng, button));
        }
        internal void UpdateRectangleBounds(string layername, int index, double x, double y, double lat, double lng, double s, double n, double w, double e)
        {
            // A null layer only skips the bounds update. The drag event below is raised either
            // way.
            var cloneLayer = GetRectangleLayer(layername);
            var clickPoint = new Point((int)x, (int)y);
            var clickLatLng = new LatLng(lat, lng);
            if (cloneLayer != null)
            {
                // The bounds are built with the arguments in s, n, w, e order, exactly as
                // received, before any handler runs. Handlers therefore already see the new
                // bounds.
                cloneLayer.Collection.SetBounds(index, new LatLngBounds(s, n, w, e));
            }
            // Although the method is named for bounds, this raises FeatureDragStart, the start of
            // a drag. UpdateRectangleBoundsEnd mirrors it and raises FeatureDragEnd.
            FeatureDragStart?.Invoke(this, new FeatureDragEventArgs(layername, index, clickPoint, clickLatLng));
        }
        internal void UpdateRectangleBoundsEnd(string layername, int index, double x, double y, double lat, double lng, double s, double n, double w, double e)
        {
            var cloneLayer = GetRectangleLayer(layername);
            var clickPoint = new Point((int)x, (int)y);
            var clickLatLng = new LatLng(lat, lng);
            if (cloneLayer != null)
            {
                // The final bounds are stored before FeatureDragEnd fires, so handlers read the
                // finished rectangle.
                cloneLayer.Collection.SetBounds(index, new LatLngBounds(s, n, w, e));
            }
            FeatureDragEnd?.Invoke(this, new FeatureDragEventArgs(layername, index, clickPoint, clickLatLng));
        }
    }
}
