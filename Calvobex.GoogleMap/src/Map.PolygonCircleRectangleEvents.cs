/*
 * Declares the public mouse and drag events that the Map user control exposes for polylines,
 * polygons, circles, rectangles, icons and bubble pins, grouped by feature kind so a host can
 * subscribe per kind. Each is a field-like event whose delegate is null until a handler is
 * attached, so any code raising one must check for null first. Click events carry
 * FeatureMouseClickEventArgs and every other event carries FeatureMouseEventArgs.
 */
using System;
using System.Windows.Forms;
using Calvobex.GoogleMap.Events;

namespace Calvobex.GoogleMap
{
    public partial class Map : UserControl
    {
        /// <summary>
        /// Polylines get only the three drag-stage events here, with no hover or click events.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> PolylineDragStart;
        public event EventHandler<FeatureMouseEventArgs> PolylineDrag;
        public event EventHandler<FeatureMouseEventArgs> PolylineDragEnd;

        /// <summary>
        /// Polygons have the full set of eight events, running from hover through click and
        /// double-click to the three drag stages.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> PolygonMouseMove;
        public event EventHandler<FeatureMouseEventArgs> PolygonMouseOut;
        public event EventHandler<FeatureMouseEventArgs> PolygonMouseOver;
        /// <summary>
        /// Of the polygon events, only the click uses FeatureMouseClickEventArgs, so its handler
        /// signature differs from its siblings'.
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> PolygonMouseClick;
        public event EventHandler<FeatureMouseEventArgs> PolygonMouseDoubleClick;
        public event EventHandler<FeatureMouseEventArgs> PolygonDragStart;
        public event EventHandler<FeatureMouseEventArgs> PolygonDrag;
        public event EventHandler<FeatureMouseEventArgs> PolygonDragEnd;

        /// <summary>
        /// Circles repeat the polygon set in the same order and with the same argument types.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> CircleMouseMove;
        public event EventHandler<FeatureMouseEventArgs> CircleMouseOut;
        public event EventHandler<FeatureMouseEventArgs> CircleMouseOver;
        public event EventHandler<FeatureMouseClickEventArgs> CircleMouseClick;
        public event EventHandler<FeatureMouseEventArgs> CircleMouseDoubleClick;
        public event EventHandler<FeatureMouseEventArgs> CircleDragStart;
        public event EventHandler<FeatureMouseEventArgs> CircleDrag;
        public event EventHandler<FeatureMouseEventArgs> CircleDragEnd;

        /// <summary>
        /// Rectangles repeat the same eight-event pattern as polygons and circles.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> RectangleMouseMove;
        public event EventHandler<FeatureMouseEventArgs> RectangleMouseOut;
        public event EventHandler<FeatureMouseEventArgs> RectangleMouseOver;
        public event EventHandler<FeatureMouseClickEventArgs> RectangleMouseClick;
        public event EventHandler<FeatureMouseEventArgs> RectangleMouseDoubleClick;
        public event EventHandler<FeatureMouseEventArgs> RectangleDragStart;
        public event EventHandler<FeatureMouseEventArgs> RectangleDrag;
        public event EventHandler<FeatureMouseEventArgs> RectangleDragEnd;

        /// <summary>
        /// Icons have seven events and no MouseMove event.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> IconMouseOver;
        public event EventHandler<FeatureMouseEventArgs> IconMouseOut;
        public event EventHandler<FeatureMouseClickEventArgs> IconMouseClick;
        public event EventHandler<FeatureMouseEventArgs> IconMouseDoubleClick;
        public event EventHandler<FeatureMouseEventArgs> IconDragStart;
        public event EventHandler<FeatureMouseEventArgs> IconDrag;
        public event EventHandler<FeatureMouseEventArgs> IconDragEnd;

        /// <summary>
        /// Bubble pins have six events: hover in and out, click, double-click, drag start and drag.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> BubblePinMouseOver;
        public event EventHandler<FeatureMouseEventArgs> BubblePinMouseOut;
        public event EventHandler<FeatureMouseClickEventArgs> BubblePinMouseClick;
        public event EventHandler<FeatureMouseEventArgs> BubblePinMouseDoubleClick;
        public event EventHandler<FeatureMouseEventArgs> BubblePinDragStart;
        public event EventHandler<FeatureMouseEventArgs> BubblePinDrag;
    }
}
