using System;
using System.Globalization;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Calvobex.GoogleMap.AutoComplete;
using Calvobex.GoogleMap.DataLayers;
using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.Elevation;
using Calvobex.GoogleMap.FeatureLayers.Collections;
using Calvobex.GoogleMap.Geocoding;
using Calvobex.GoogleMap.Geometry;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Kml;
using Calvobex.GoogleMap.Languages;
using Calvobex.GoogleMap.Places;
using Microsoft.Web.WebView2.Core;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// A Windows Forms control that hosts an interactive Google map.
    /// </summary>
    public partial class Map : UserControl,
        IMapControl
    {
        #region Constructors

        static Map()
        {
            Helper = new SequenceCounter();

            browserSettings = new TitleAdapter(SharedCacheHolder.Shared);

            CoreWebView2Environment = null;

            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.InvariantCulture;

            cacheFolder = FileHelper.GetCacheFolder();

            MarkerImageCache.InitializeCacheDirectory(StringTable.Get("", 58843), ProductInfo.ProductData.ProductName);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Map"/> class.
        /// </summary>
        public Map()
        {
            HtmlContent = Guid.NewGuid().ToString();

            ContentPath = cacheFolder + StringTable.Get("", 60614) + Guid.NewGuid().ToString() + ".html";

            licenseKey = string.Empty;
            apiKey = string.Empty;

            BuildLayout();

            mapEventHandler = new PendingCallback(RaiseReady);
            DeferredAction = new VoidAction(StartOver);
            StatusPanel.SetProduct(ProductInfo.ProductData);

            mapCore = new MapScriptBridge(this, ProductInfo.ProductData);
            webpageCallback = new WebpageCallback(this);

            boundsController = new BoundsController(mapCore);
            MapBridge = new PageController(this, ProductInfo.ProductData);
            eventDispatcher = new GeocoderRequestSender(mapCore);

            boundsTracker = new ApiClient(mapCore);
            centerTracker = new ScriptBridge(mapCore);
            featureBackend = new DataFeatureEventRaiser(mapCore);

            elevationBackend = new ServiceChannel(mapCore);
            mapBridge = new MapBridge2(this);
            geometryBackend = new MapRouteCalculator(mapCore);

            placesBackend = new SearchInvoker(mapCore);
            zoomLevel = 11;
            mapTypeId = MapTypeIdOption.Roadmap;

            pendingZoom = 1;
            centerPoint = new LatLng(DefaultLatitude, DefaultLongitude);
            isReady = false;

            hasLoaded = false;
            draggable = false;
            isDirty = false;

            isDraggable = false;
            isZoomEnabled = false;
            isScrollEnabled = false;

            isMapTypeControlVisible = false;
            imageReady = false;
            isFullscreen = false;

            isTrafficVisible = false;
            clickEnabled = false;
            dragEnabled = false;

            FeatureLayerCollection = new FeatureLayerCollection(mapCore);
            KmlLayerCollection = new KmlLayerCollection(mapCore);

            MathService = new Calvobex.GoogleMap.Math.MathService(boundsController);

            GeocodingService = new GeocodingService(eventDispatcher);
            DirectionsService = new DirectionsService(boundsTracker);

            ElevationService = new ElevationService(elevationBackend);

            GeometryService = new GeometryService(geometryBackend);
            PlacesService = new PlacesService(placesBackend);

            AutoCompleteService = new AutoCompleteService(boundsController, centerTracker);

            DataLayerService = new DataLayerService(centerTracker, featureBackend);

            MapLanguage = LanguageOption.EnglishUS;

            Load += MapLoad;

            webView.CoreWebView2InitializationCompleted += MapControlWebBrowser_DocumentCompleted;
            webView.WebMessageReceived += BrowserCallback_WebMessageReceived;

            Helper.Increment();

            IsMapInitialized = false;
        }

        public static async Task<bool> CreateCoreWebView2EnvironmentAsync(string browserExecutableFolder, string userDataFolder, CoreWebView2EnvironmentOptions options)
        {
            if (CoreWebView2Environment is null)
            {
                try
                {
                    CoreWebView2Environment = browserExecutableFolder is null && userDataFolder is null && options is null ?
                        await CoreWebView2Environment.CreateAsync() :
                        await CoreWebView2Environment.CreateAsync(browserExecutableFolder, userDataFolder, options);
                    return true;
                }
                catch (ArgumentException exception)
                {
                    // An argument you provided is not valid.
                }
                catch (DirectoryNotFoundException exception)
                {
                    // The folder path you provided is not valid. Make sure the folder exists.
                }
                catch (FileNotFoundException exception)
                {
                    // The folder path you provided is missing WebView2Loader.dll.
                }
                catch (ObjectDisposedException exception)
                {
                    // Apps cannot call CreateCoreWebView2EnvironmentAsync during shutdown.
                }
                catch (InvalidOperationException exception)
                {
                    // Apps cannot create an environment with conflicting options.
                }
                catch (IOException exception)
                {
                    // Reading or writing of critical resources failed.
                }
                catch (UnauthorizedAccessException exception)
                {
                    // Insufficient permissions to copy critical dependencies or write WebView2-related information.
                }
                catch (ApplicationException exception)
                {
                    // An unknown error occurred.
                }
            }
            return false;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clears the Google Map caching.
        /// </summary>
        public static void ClearCache()
        {
            MarkerImageCache.ClearCache();
        }

        /// <summary>
        /// Deletes the cache folder written on the disk.
        /// </summary>
        internal static void ClearImageCache()
        {
            FileHelper.DeleteFolder(cacheFolder);
        }

        /// <summary>
        /// Removes all feature and KML layers from the map and resets its state.
        /// </summary>
        public void StartOver()
        {
            if (!IsBridgeReady)
            {
                return;
            }

            FeatureLayerCollection.RemoveAll();

            KmlLayerCollection.RemoveAll();

            IsMapInitialized = false;

            ResetMapState();
        }

        /// <summary>
        /// Enables or disables the Street View control on the map.
        /// </summary>
        /// <param name="enable">Whether the control is enabled.</param>
        public void SetMapStreetViewControlEnable(bool enable)
        {
            mapCore.EnsureInitialized();

            isTrafficVisible = enable;

            centerTracker.SetRoute(isTrafficVisible);
        }

        /// <summary>
        /// Fits the map view to the given bounds.
        /// </summary>
        /// <param name="bounds">The bounds to show on the map.</param>
        public void FitBounds(LatLngBounds bounds)
        {
            mapCore.EnsureInitialized();

            boundsController.Dispatch(bounds);
        }

        #endregion
    }
}
