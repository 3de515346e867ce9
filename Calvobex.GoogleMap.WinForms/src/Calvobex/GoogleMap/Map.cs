/*
 * Holds part of a WinForms user control that hosts a WebView2 browser view of a map. It declares
 * the control's state flags, its readonly collaborator objects, the service and layer fields, and
 * the child controls. It also exposes a WebView2 environment that all instances share. The
 * MapInitialized, MapIdle, MapCenterChanged and MapZoomChanged events use custom accessors. These
 * update each backing delegate field with a lock-free compare-and-swap loop, so subscribers added
 * or removed at the same time from different threads are not lost.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Calvobex.GoogleMap.AutoComplete;
using Calvobex.GoogleMap.DataLayers;
using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.Elevation;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.FeatureLayers.Collections;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Geocoding;
using Calvobex.GoogleMap.Geometry;
using Calvobex.GoogleMap.Kml;
using Calvobex.GoogleMap.Languages;
using Calvobex.GoogleMap.Math;
using Calvobex.GoogleMap.Places;
using Microsoft.Web.WebView2.Core;

namespace Calvobex.GoogleMap
{
    public partial class Map : UserControl, IMapControl
    {
        private const int DefaultWidth = 120;
        private const int DefaultHeight = 80;
        /// <summary>
        /// Static, so a single SequenceCounter is shared by every Map instance in the process.
        /// </summary>
        internal static SequenceCounter Helper;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static CoreWebView2Environment webViewEnvironment;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<MapInitializedEventArgs> mapInitializedHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<MapIdleEventArgs> mapIdleHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<MapCenterChangedEventArgs> mapCenterChangedHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<MapZoomChangedEventArgs> mapZoomChangedHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<MapBoundsChangedEventArgs> mapBoundsChangedHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<MapMouseEventArgs> mapMouseDownHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<MapMouseEventArgs> mapMouseDoubleClickHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<MapMouseEventArgs> mapMouseMoveHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<MapMouseClickEventArgs> mapMouseClickHandler;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler<MapMouseEventArgs> mapMouseDoubleClickHandler2;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler ReadyHandler;
        private readonly PendingCallback mapEventHandler;
        private readonly VoidAction DeferredAction;
        /// <summary>
        /// Static readonly fields are assigned once for the type, before any instance uses them,
        /// and cannot be reassigned afterward.
        /// </summary>
        private static readonly TitleAdapter browserSettings;
        private static readonly string cacheFolder;
        private readonly string ContentPath;
        private string licenseKey;
        private string apiKey;
        /// <summary>
        /// These collaborators are readonly. Each can only be assigned during construction, and the
        /// control keeps the same references for its whole lifetime.
        /// </summary>
        private readonly MapRenderer mapCore;
        private readonly WebpageCallback webpageCallback;
        private readonly PageController MapBridge;
        private readonly BoundsController boundsController;
        private readonly GeocoderRequestSender eventDispatcher;
        private readonly ApiClient boundsTracker;
        private readonly ScriptBridge centerTracker;
        private readonly DataFeatureEventRaiser featureBackend;
        private readonly ServiceChannel elevationBackend;
        private readonly MapBridge2 mapBridge;
        private readonly MapRouteCalculator geometryBackend;
        private readonly SearchInvoker placesBackend;
        private int zoomLevel;
        private MapTypeIdOption mapTypeId;
        private int pendingZoom;
        private readonly LatLng centerPoint;
        private bool isReady;
        private bool hasLoaded;
        private bool draggable;
        private bool isDirty;
        private bool isDraggable;
        private bool isZoomEnabled;
        private bool isScrollEnabled;
        private bool isMapTypeControlVisible;
        private bool imageReady;
        private bool isFullscreen;
        private bool isTrafficVisible;
        private bool clickEnabled;
        private bool dragEnabled;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string htmlContent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool hasPendingRequest;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private FeatureLayerCollection featureLayers;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private KmlLayerCollection kmlLayers;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private MathService mathService;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private GeocodingService geocodingService;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DirectionsService directionsService;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private ElevationService elevationService;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private GeometryService geometryService;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private PlacesService placesService;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private AutoCompleteService autoCompleteService;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DataLayerService dataLayerService;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isMapInitialized;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private LanguageOption languageOption;
        /// <summary>
        /// Holds components owned by the control. The three fields after it are the child controls:
        /// a layout panel, a loader panel and the WebView2 browser.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel LayoutPanel;
        private PageLoaderControl StatusPanel;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        /// <summary>
        /// The setter is private, so code outside Map can read the shared environment but cannot
        /// replace it.
        /// </summary>
        public static CoreWebView2Environment CoreWebView2Environment
        {
            get => webViewEnvironment;
            private set => webViewEnvironment = value;
        }
        public event EventHandler<MapInitializedEventArgs> MapInitialized
        {
            add
            {
                // Snapshot the current list before combining. The compare-and-swap below only
                // succeeds if the field still holds this exact snapshot.
                EventHandler<MapInitializedEventArgs> current = mapInitializedHandler;
                EventHandler<MapInitializedEventArgs> previous;
                do
                {
                    previous = current;
                    // If previous is null, Combine returns value itself. So the first subscriber
                    // becomes the whole invocation list.
                    EventHandler<MapInitializedEventArgs> combined = (EventHandler<MapInitializedEventArgs>)Delegate.Combine(previous, value);
                    // CompareExchange stores combined only if the field still equals previous, and
                    // it returns whatever the field held before the attempt. Example: this thread
                    // reads null, another thread installs handler h1, then this exchange fails and
                    // returns h1. The loop then retries and combines h1 with value.
                    current = Interlocked.CompareExchange(ref mapInitializedHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<MapInitializedEventArgs> current = mapInitializedHandler;
                EventHandler<MapInitializedEventArgs> previous;
                do
                {
                    previous = current;
                    // Remove drops the last occurrence of value from the list. If value is absent,
                    // the list is returned unchanged; if it was the only handler, the result is
                    // null and the event has no subscribers again.
                    EventHandler<MapInitializedEventArgs> reduced = (EventHandler<MapInitializedEventArgs>)Delegate.Remove(previous, value);
                    // If another thread changed the field meanwhile, the exchange fails and the
                    // loop repeats the removal against the newer list, so neither change is lost.
                    current = Interlocked.CompareExchange(ref mapInitializedHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Uses the same compare-and-swap accessors as MapInitialized, but against mapIdleHandler,
        /// so idle subscriptions never contend with other events' fields.
        /// </summary>
        public event EventHandler<MapIdleEventArgs> MapIdle
        {
            add
            {
                EventHandler<MapIdleEventArgs> current = mapIdleHandler;
                EventHandler<MapIdleEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<MapIdleEventArgs> combined = (EventHandler<MapIdleEventArgs>)Delegate.Combine(previous, value);
                    // A failed exchange returns the newer list from the concurrent writer, and
                    // that list becomes previous on the next pass.
                    current = Interlocked.CompareExchange(ref mapIdleHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<MapIdleEventArgs> current = mapIdleHandler;
                EventHandler<MapIdleEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<MapIdleEventArgs> reduced = (EventHandler<MapIdleEventArgs>)Delegate.Remove(previous, value);
                    // Unsubscribing a handler that was never added still writes back an identical
                    // reference, so the loop ends after one pass.
                    current = Interlocked.CompareExchange(ref mapIdleHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Accessors for center-change subscribers follow the same retry-until-unchanged pattern on
        /// mapCenterChangedHandler.
        /// </summary>
        public event EventHandler<MapCenterChangedEventArgs> MapCenterChanged
        {
            add
            {
                EventHandler<MapCenterChangedEventArgs> current = mapCenterChangedHandler;
                EventHandler<MapCenterChangedEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<MapCenterChangedEventArgs> combined = (EventHandler<MapCenterChangedEventArgs>)Delegate.Combine(previous, value);
                    // Combine appends value at the end, so handlers run in the order they were
                    // subscribed.
                    current = Interlocked.CompareExchange(ref mapCenterChangedHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<MapCenterChangedEventArgs> current = mapCenterChangedHandler;
                EventHandler<MapCenterChangedEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<MapCenterChangedEventArgs> reduced = (EventHandler<MapCenterChangedEventArgs>)Delegate.Remove(previous, value);
                    // If the same handler was subscribed twice, one removal leaves one copy in the
                    // list.
                    current = Interlocked.CompareExchange(ref mapCenterChangedHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
        /// <summary>
        /// Zoom-change subscriptions use the same lock-free pattern on mapZoomChangedHandler.
        /// Example: with list [a, b], removing b yields [a], and removing a afterward yields null.
        /// </summary>
        public event EventHandler<MapZoomChangedEventArgs> MapZoomChanged
        {
            add
            {
                EventHandler<MapZoomChangedEventArgs> current = mapZoomChangedHandler;
                EventHandler<MapZoomChangedEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<MapZoomChangedEventArgs> combined = (EventHandler<MapZoomChangedEventArgs>)Delegate.Combine(previous, value);
                    // The loop can repeat only when another thread wrote mapZoomChangedHandler
                    // between this thread's read and its exchange.
                    current = Interlocked.CompareExchange(ref mapZoomChangedHandler, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                EventHandler<MapZoomChangedEventArgs> current = mapZoomChangedHandler;
                EventHandler<MapZoomChangedEventArgs> previous;
                do
                {
                    previous = current;
                    EventHandler<MapZoomChangedEventArgs> reduced = (EventHandler<MapZoomChangedEventArgs>)Delegate.Remove(previous, value);
                    // A successful exchange returns previous itself, which makes the reference
                    // check below false and ends the loop.
                    current = Interlocked.CompareExchange(ref mapZoomChangedHandler, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
    }
}
