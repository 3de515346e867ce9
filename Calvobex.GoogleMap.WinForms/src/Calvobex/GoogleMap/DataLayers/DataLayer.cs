/*
 * Turns callbacks from a DataFeatureEventRaiser into the layer's public events. The constructor
 * gives the raiser one private method per event kind. When the raiser calls one, that method packs
 * the feature and any mouse data into an event-args object and raises the matching event with the
 * layer as sender. Mouse callbacks arrive as raw doubles for screen and geographic position, which
 * become a PointF and a LatLng first. No event is raised while it has no subscribers.
 */
using System;
using Calvobex.GoogleMap.DataLayers.Events;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.DataLayers
{
    ///<summary>
    /// The DataLayer Class
    ///</summary>
    public partial class DataLayer : DataLayerBase
    {
        /// <summary>
        /// The same raiser that is passed to the base constructor, kept here so the constructor can
        /// install its callbacks on it.
        /// </summary>
        private readonly DataFeatureEventRaiser implementation;

        ///<summary>
        /// Occurs when a feature is added to the data layer.
        ///</summary>
        public event EventHandler<DataFeatureEventArgs> DataFeatureAdd;

        ///<summary>
        /// Occurs when a feature is removed from the data layer.
        ///</summary>
        public event EventHandler<DataFeatureEventArgs> DataFeatureRemove;

        ///<summary>
        /// Occurs when the mouse is clicked on the feature.
        ///</summary>
        public event EventHandler<DataFeatureMouseClickEventArgs> DataFeatureMouseClick;

        ///<summary>
        /// Occurs when the mouse is double-clicked on the feature.
        ///</summary>
        public event EventHandler<DataFeatureMouseDoubleClickEventArgs> DataFeatureMouseDoubleClick;

        ///<summary>
        /// Occurs when the mouse button is pressed down on the feature.
        ///</summary>
        public event EventHandler<DataFeatureMouseEventArgs> DataFeatureMouseDown;

        ///<summary>
        /// Occurs when the mouse exits the feature.
        ///</summary>
        public event EventHandler<DataFeatureMouseEventArgs> DataFeatureMouseOut;

        ///<summary>
        /// Occurs when the mouse enters the feature.
        ///</summary>
        public event EventHandler<DataFeatureMouseEventArgs> DataFeatureMouseOver;

        ///<summary>
        /// Occurs when the mouse button is released on the feature.
        ///</summary>
        public event EventHandler<DataFeatureMouseEventArgs> DataFeatureMouseUp;


        /// <summary>
        /// Each raiser property receives exactly one handler. The property names say nothing about
        /// which event a property carries, so the pairing below decides it. For example,
        /// LayerOptions drives DataFeatureMouseClick, DragHandler drives DataFeatureMouseOver and
        /// DoubleClickHandler drives DataFeatureMouseUp.
        /// </summary>
        internal DataLayer(DataFeatureEventRaiser inner)
            : base(inner)
        {
            this.implementation = inner;
            this.implementation.LayerEvents = this.datafeature_dataFeatureOperationOccurred;
            this.implementation.FeatureEvents = this.datafeature_dataFeatureRemoved;
            this.implementation.LayerOptions = this.datafeature_dataFeatureClick;
            this.implementation.LayerState = this.datafeature_dataFeatureMouseDouble;
            this.implementation.ClickHandler = this.datafeature_dataFeatureMouseDown;
            this.implementation.HoverHandler = this.datafeature_dataFeatureMouseOut;
            this.implementation.DragHandler = this.datafeature_dataFeatureMouseOver;
            this.implementation.DoubleClickHandler = this.datafeature_dataFeatureMouseUp;
        }

        private void datafeature_dataFeatureOperationOccurred(DataFeature item)
        {
            // The delegate is copied to a local before the null check, so a subscriber removing
            // itself on another thread between the check and the call cannot cause a
            // NullReferenceException.
            EventHandler<DataFeatureEventArgs> evt = this.DataFeatureAdd;
            if (evt != null)
            {
                evt(this, new DataFeatureEventArgs(item));
            }
        }

        /// <summary>
        /// Raised with the feature the raiser reports as removed, using the same copy-then-check
        /// pattern as the add handler.
        /// </summary>
        private void datafeature_dataFeatureRemoved(DataFeature item)
        {
            EventHandler<DataFeatureEventArgs> evt = this.DataFeatureRemove;
            if (evt != null)
            {
                evt(this, new DataFeatureEventArgs(item));
            }
        }

        /// <summary>
        /// Shared shape of the mouse handlers: button is passed through exactly as the raiser gives
        /// it, and neither item nor the coordinates are checked.
        /// </summary>
        private void datafeature_dataFeatureMouseDown(DataFeature item, int button, double mouseX, double mouseY, double lat, double lng)
        {
            // Screen coordinates are narrowed from double to float for PointF, which keeps about
            // seven significant digits, so 123.456789012 becomes roughly 123.4568.
            var mousePos = new System.Drawing.PointF((float)mouseX, (float)mouseY);
            // Latitude and longitude keep full double precision, and no range check is made here.
            var geoPos = new LatLng(lat, lng);
            EventHandler<DataFeatureMouseEventArgs> evt = this.DataFeatureMouseDown;
            if (evt != null)
            {
                evt(this, new DataFeatureMouseEventArgs(item, button, mousePos, geoPos));
            }
        }

        /// <summary>
        /// Mouse up, over and out are built the same way as mouse down and differ only in which
        /// event they raise.
        /// </summary>
        private void datafeature_dataFeatureMouseUp(DataFeature item, int button, double mouseX, double mouseY, double lat, double lng)
        {
            var mousePos = new System.Drawing.PointF((float)mouseX, (float)mouseY);
            var geoPos = new LatLng(lat, lng);
            EventHandler<DataFeatureMouseEventArgs> evt = this.DataFeatureMouseUp;
            if (evt != null)
            {
                evt(this, new DataFeatureMouseEventArgs(item, button, mousePos, geoPos));
            }
        }

        private void datafeature_dataFeatureMouseOver(DataFeature item, int button, double mouseX, double mouseY, double lat, double lng)
        {
            var mousePos = new System.Drawing.PointF((float)mouseX, (float)mouseY);
            var geoPos = new LatLng(lat, lng);
            EventHandler<DataFeatureMouseEventArgs> evt = this.DataFeatureMouseOver;
            if (evt != null)
            {
                evt(this, new DataFeatureMouseEventArgs(item, button, mousePos, geoPos));
            }
        }

        private void datafeature_dataFeatureMouseOut(DataFeature item, int button, double mouseX, double mouseY, double lat, double lng)
        {
            var mousePos = new System.Drawing.PointF((float)mouseX, (float)mouseY);
            var geoPos = new LatLng(lat, lng);
            EventHandler<DataFeatureMouseEventArgs> evt = this.DataFeatureMouseOut;
            if (evt != null)
            {
                evt(this, new DataFeatureMouseEventArgs(item, button, mousePos, geoPos));
            }
        }

        /// <summary>
        /// Only the click handler also receives a MouseButtonOption alongside the integer button,
        /// and it passes both into DataFeatureMouseClickEventArgs.
        /// </summary>
        private void datafeature_dataFeatureClick(DataFeature item, int button, double mouseX, double mouseY, double lat, double lng, MouseButtonOption mouseButton)
        {
            var mousePos = new System.Drawing.PointF((float)mouseX, (float)mouseY);
            var geoPos = new LatLng(lat, lng);
            EventHandler<DataFeatureMouseClickEventArgs> evt = this.DataFeatureMouseClick;
            if (evt != null)
            {
                evt(this, new DataFeatureMouseClickEventArgs(item, button, mousePos, geoPos, mouseButton));
            }
        }

        /// <summary>
        /// Double-click carries the same data as the plain mouse events but uses its own args type.
        /// </summary>
        private void datafeature_dataFeatureMouseDouble(DataFeature item, int button, double mouseX, double mouseY, double lat, double lng)
        {
            var mousePos = new System.Drawing.PointF((float)mouseX, (float)mouseY);
            var geoPos = new LatLng(lat, lng);
            EventHandler<DataFeatureMouseDoubleClickEventArgs> evt = this.DataFeatureMouseDoubleClick;
            if (evt != null)
            {
                evt(this, new DataFeatureMouseDoubleClickEventArgs(item, button, mousePos, geoPos));
            }
        }
    }
}
