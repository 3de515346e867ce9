using System;
using System.Windows.Forms;
using Calvobex.GoogleMap.Events;

namespace Calvobex.GoogleMap
{
    public partial class Map : UserControl
    {
        /// <summary>
        /// Field-like event: until a handler is attached with += its backing delegate is null, so
        /// code in this class that raises it must check for null first, for example with ?.Invoke.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> BubblePinDragEnd;
        /// <summary>
        /// For FoamPin, mouse over, out, double click and the three drag events share
        /// FeatureMouseEventArgs. Only the click event takes FeatureMouseClickEventArgs.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> FoamPinMouseOver;
        public event EventHandler<FeatureMouseEventArgs> FoamPinMouseOut;

        /// <summary>
        /// on click
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> FoamPinMouseClick;

        /// <summary>
        /// on doubleclick
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> FoamPinMouseDoubleClick;
        /// <summary>
        /// The drag start, drag and drag end events here have the same delegate type, so one
        /// handler method can be attached to all three.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> FoamPinDragStart;
        public event EventHandler<FeatureMouseEventArgs> FoamPinDrag;
        public event EventHandler<FeatureMouseEventArgs> FoamPinDragEnd;
        /// <summary>
        /// The BallPin events match the FoamPin set member for member, with the same argument
        /// types, so handlers written for one set also fit the other.
        /// </summary>
        public event EventHandler<FeatureMouseEventArgs> BallPinMouseOver;
        public event EventHandler<FeatureMouseEventArgs> BallPinMouseOut;
        public event EventHandler<FeatureMouseClickEventArgs> BallPinMouseClick;
        public event EventHandler<FeatureMouseEventArgs> BallPinMouseDoubleClick;
        public event EventHandler<FeatureMouseEventArgs> BallPinDragStart;
        public event EventHandler<FeatureMouseEventArgs> BallPinDrag;
        public event EventHandler<FeatureMouseEventArgs> BallPinDragEnd;
        /// <summary>
        /// Each service completion event has its own argument type, so a handler written for one
        /// service does not match the others.
        /// </summary>
        public event EventHandler<GeocodingCompletedEventArgs> GeocodingCompleted;
        public event EventHandler<DirectionsServiceCompletedEventArgs> DirectionsServiceCompleted;
        public event EventHandler<ElevationServiceCompletedEventArgs> ElevationServiceCompleted;
        public event EventHandler<PlacesServiceCompletedEventArgs> PlacesServiceCompleted;
        public event EventHandler<GetPlaceDetailsCompletedEventArgs> GetPlaceDetailsCompleted;
        public event EventHandler<KmlLayerStatusChangedEventArgs> KmlLayerStatusChanged;
        public event EventHandler<KmlLayerDefaultViewportChangedEventArgs> KmlLayerDefaultViewportChanged;
        public event EventHandler<KmlLayerClickEventArgs> KmlLayerClick;
        /// <summary>
        /// Add and remove use DataFeatureEventArgs, not the mouse variants below.
        /// </summary>
        public event EventHandler<DataFeatureEventArgs> DataFeatureAdd;
        public event EventHandler<DataFeatureEventArgs> DataFeatureRemove;

        /// <summary>
        /// on click
        /// </summary>
        public event EventHandler<DataFeatureMouseClickEventArgs> DataFeatureMouseClick;

        /// <summary>
        /// Of the data feature mouse events, only DataFeatureMouseClick above takes a
        /// click-specific type. These five share DataFeatureMouseEventArgs.
        /// </summary>
        public event EventHandler<DataFeatureMouseEventArgs> DataFeatureMouseDoubleClick;
        public event EventHandler<DataFeatureMouseEventArgs> DataFeatureMouseDown;
        public event EventHandler<DataFeatureMouseEventArgs> DataFeatureMouseOut;
        public event EventHandler<DataFeatureMouseEventArgs> DataFeatureMouseOver;
        public event EventHandler<DataFeatureMouseEventArgs> DataFeatureMouseUp;

        /// <summary>
        /// AdvancedPin declares only click and drag events, with no over, out or double click.
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> AdvancedPinMouseClick;
        public event EventHandler<FeatureMouseEventArgs> AdvancedPinDragStart;
        public event EventHandler<FeatureMouseEventArgs> AdvancedPinDrag;
        public event EventHandler<FeatureMouseEventArgs> AdvancedPinDragEnd;

        /// <summary>
        /// SvgPin declares the same four events as AdvancedPin, with the same argument types.
        /// </summary>
        public event EventHandler<FeatureMouseClickEventArgs> SvgPinMouseClick;
        public event EventHandler<FeatureMouseEventArgs> SvgPinDragStart;
        public event EventHandler<FeatureMouseEventArgs> SvgPinDrag;
        public event EventHandler<FeatureMouseEventArgs> SvgPinDragEnd;
    }
}
