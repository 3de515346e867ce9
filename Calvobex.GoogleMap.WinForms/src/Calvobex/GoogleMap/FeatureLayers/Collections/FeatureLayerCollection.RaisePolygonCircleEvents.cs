/*
 * Turns raw feature notifications into typed events on the collection. Each notification arrives
 * as a layer id, an index within that layer, doubles for screen position and latitude/longitude.
 * Every mouse method checks for subscribers first and returns before building any arguments when
 * there are none. The polygon and circle drag and move methods work differently: they look up the
 * matching layer by id, write the reported geometry into its collection, and only then raise the
 * event. So the stored shapes follow the map even when nobody listens, and an id that matches no
 * layer just skips the geometry update.
 */
using System.Drawing;
using Calvobex.GoogleMap.FeatureLayers.Events;
using Calvobex.GoogleMap.Features.Collections.MarkerCollections;
using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.GeoData.Extensions;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        internal void RaiseMouseDoubleClick(string id, int layer, double x, double y, double lat, double lng)
        {
            if (this.MouseDoubleClick == null)
                return;

            // The (int) casts truncate toward zero, so x = 12.9 and y = -3.7 give Point(12, -3);
            // fractional pixels are dropped.
            var location = new Point((int)x, (int)y);
            var geoLocation = new LatLng(lat, lng);

            this.MouseDoubleClick(this, new FeatureMouseDoubleClickEventArgs(id, layer, location, geoLocation));
        }

        /// <summary>
        /// Keeps the stored polygon in step with a drag on the map and then reports the drag; the
        /// geometry update runs whether or not PolygonDrag2 has handlers.
        /// </summary>
        internal void RaisePolygonDrag(string id, int layer, double x, double y, double lat, double lng, string paths)
        {
            var location = new Point((int)x, (int)y);
            var geoLocation = new LatLng(lat, lng);

            var polygonLayer = this.GetPolygonLayer(id);

            if (polygonLayer != null)
            {
                // paths is parsed with ToPaths only when a polygon layer matched, and the result
                // replaces the paths of the feature at index layer.
                var geoPath = paths.ToPaths();

                polygonLayer.Collection.SetPaths(layer, geoPath);
            }

            // The event comes after the update, so handlers that read the collection see the new
            // paths.
            if (this.PolygonDrag2 == null)
                return;

            this.PolygonDrag2(this, new FeatureDragEventArgs(id, layer, location, geoLocation));
        }

        /// <summary>
        /// Does the same path update as RaisePolygonDrag but raises no event; isDragging is not
        /// read here.
        /// </summary>
        internal void SetPolygonPaths(string id, int layer, bool isDragging, string paths)
        {
            var polygonLayer = this.GetPolygonLayer(id);

            if (polygonLayer == null)
                return;

            var geoPath = paths.ToPaths();

            polygonLayer.Collection.SetPaths(layer, geoPath);
        }

        internal void RaiseMouseDown(string id, int layer, double x, double y, double lat, double lng)
        {
            if (this.MouseDown == null)
                return;

            var location = new Point((int)x, (int)y);
            var geoLocation = new LatLng(lat, lng);

            this.MouseDown(this, new FeatureMouseEventArgs(id, layer, location, geoLocation));
        }

        internal void RaiseMouseUp(string id, int layer, double x, double y, double lat, double lng)
        {
            if (this.MouseUp == null)
                return;

            var location = new Point((int)x, (int)y);
            var geoLocation = new LatLng(lat, lng);

            this.MouseUp(this, new FeatureMouseEventArgs(id, layer, location, geoLocation));
        }

        internal void RaiseMouseMove(string id, int layer, double x, double y, double lat, double lng)
        {
            if (this.MouseMove == null)
                return;

            var location = new Point((int)x, (int)y);
            var geoLocation = new LatLng(lat, lng);

            this.MouseMove(this, new FeatureMouseEventArgs(id, layer, location, geoLocation));
        }

        internal void RaiseMouseClick(string id, int layer, double x, double y, double lat, double lng, int button)
        {
            if (this.MouseClick == null)
                return;

            var location = new Point((int)x, (int)y);
            var geoLocation = new LatLng(lat, lng);

            // The int is cast straight to MouseButtonOption; C# does not check enum casts, so a
            // value with no named member passes through as a raw number.
            this.MouseClick(this, new FeatureMouseClickEventArgs(id, layer, location, geoLocation, (MouseButtonOption)button));
        }

        /// <summary>
        /// Uses the same argument type as RaiseMouseDoubleClick but raises the separate DoubleClick
        /// event.
        /// </summary>
        internal void RaiseDoubleClick(string id, int layer, double x, double y, double lat, double lng)
        {
            if (this.DoubleClick == null)
                return;

            var location = new Point((int)x, (int)y);
            var geoLocation = new LatLng(lat, lng);

            this.DoubleClick(this, new FeatureMouseDoubleClickEventArgs(id, layer, location, geoLocation));
        }

        /// <summary>
        /// x, y, lat and lng give the pointer position for the event, while centerLat, centerLng
        /// and radius are the circle's new geometry, copied into the layer before handlers run.
        /// </summary>
        internal void RaiseCircleDrag(string id, int layer, double x, double y, double lat, double lng, double centerLat, double centerLng, double radius)
        {
            var location = new Point((int)x, (int)y);
            var geoLocation = new LatLng(lat, lng);

            // When this returns null, no geometry is stored and only the event, if subscribed, is
            // raised.
            var circleLayer = this.GetCircleLayer(id);

            if (circleLayer != null)
            {
                circleLayer.Collection.SetRadius(layer, radius);

                circleLayer.Collection.SetCenter(layer, centerLat, centerLng);
            }

            if (this.CircleDrag2 == null)
                return;

            this.CircleDrag2(this, new FeatureDragEventArgs(id, layer, location, geoLocation));
        }

        /// <summary>
        /// Syncs radius and center exactly as RaiseCircleDrag does but raises CircleMove, still
        /// with FeatureDragEventArgs.
        /// </summary>
        internal void RaiseCircleMove(string id, int layer, double x, double y, double lat, double lng, double centerLat, double centerLng, double radius)
        {
            var location = new Point((int)x, (int)y);
            var geoLocation = new LatLng(lat, lng);

            var circleLayer = this.GetCircleLayer(id);

            if (circleLayer != null)
            {
                circleLayer.Collection.SetRadius(layer, radius);

                circleLayer.Collection.SetCenter(layer, centerLat, centerLng);
            }

            if (this.CircleMove == null)
                return;

            this.CircleMove(this, new FeatureDragEventArgs(id, layer, location, geoLocation));
        }

        /// <summary>
        /// Same sync again for a drag of the circle's edge, raising CircleEdgeDrag afterwards.
        /// </summary>
        internal void RaiseCircleEdgeDrag(string id, int layer, double x, double y, double lat, double lng, double centerLat, double centerLng, double radius)
        {
            var location = new Point((int)x, (int)y);
            var geoLocation = new LatLng(lat, lng);

            var circleLayer = this.GetCircleLayer(id);

            if (circleLayer != null)
            {
                circleLayer.Collection.SetRadius(layer, radius);

                circleLayer.Collection.SetCenter(layer, centerLat, centerLng);
            }

            if (this.CircleEdgeDrag == null)
                return;

            this.CircleEdgeDrag(this, new FeatureDragEventArgs(id, layer, location, geoLocation));
        }
    }
}
