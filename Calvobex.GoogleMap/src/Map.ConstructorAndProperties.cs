using Calvobex.GoogleMap.Cultures;
using Calvobex.GoogleMap.Data;
using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.Elevations;
using Calvobex.GoogleMap.Events;
using Calvobex.GoogleMap.FeatureLayers.Collections;
using Calvobex.GoogleMap.Geocodings;
using Calvobex.GoogleMap.Geometries;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Kml;
using Calvobex.GoogleMap.Places;
using System;
using System.Windows.Forms;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// Represents a map.
    /// <para type="description">Chinese Description:</para>
    /// <para type="description">表示地图。</para>
    /// </summary>
    public partial class Map : UserControl
    {
        #region EVENTS

        public event EventHandler<FeatureMouseClickEventArgs> GlyphPinMouseClick;

        public event EventHandler<FeatureMouseEventArgs> GlyphPinDragStart;

        public event EventHandler<FeatureMouseEventArgs> GlyphPinDrag;

        public event EventHandler<FeatureMouseEventArgs> GlyphPinDragEnd;

        private static event EventHandler GlobalMapEvent;

        #endregion EVENTS

        #region CONSTRUCTORS

        public Map()
        {
            InitializeComponent();
            // Shared script resources are set up once per process. The counter under the lock
            // counts live instances, so only the first Map registers and loads them, and
            // concurrent constructors cannot both see zero.
            lock (s_syncRoot)
            {
                if (s_instanceCount == 0)
                {
                    MapScriptHost.RegisterSharedResources();
                    MapScriptHost.LoadSharedResources();
                }
                // Raised for every instance, including the first, so that the count matches the
                // number of Map objects created.
                s_instanceCount++;
            }
            m_initializeJavaScriptFinished = new InitializeJavaScriptFinishedNotifier(OnInitializeJavaScriptFinished);
            m_interopHost = new InteropHost(this);
            // One script evaluator wraps the WebView2 control and is shared by the feature layers,
            // KML layers and all services below, so their calls all go to the same browser.
            m_scriptInvoker = new FeatureLayers.DataClient(m_webView);
            // Each collection and service gets the map's readiness check. They run it when they
            // are used, so they can be built before the browser is ready.
            FeatureLayerCollection = new FeatureLayerCollection(CheckReadinessAsync, m_scriptInvoker);
            Geocoder = new Geocoder(EnsureMapReady, m_scriptInvoker.FeatureLayerAsync);
            DirectionsService = new DirectionsService(EnsureMapReady, m_scriptInvoker);
            ElevationService = new ElevationService(EnsureMapReady, m_scriptInvoker);
            PlacesService = new PlacesService(EnsureMapReady, new WebApiRequestHandler(() => s_apiKey.Value));
            PlacesService.GetPlaceDetailsCompleted += (sender, e) => GetPlaceDetailsCompleted?.Invoke(this, e);
            KmlLayerCollection = new KmlLayerCollection(EnsureMapReady, m_scriptInvoker);
            DataService = new DataService(EnsureMapReady, m_scriptInvoker);
            GeometryService = new GeometryService(EnsureMapReady, m_scriptInvoker);
            // The map stays unusable until the initialization callbacks set this to true. Callers
            // should check it before using the layers or services.
            IsMapInitialized = false;
            Load += OnMapLoad;
            // WebView2 finishes its core initialization asynchronously. This handler, together
            // with the Load and InitializationFinished handlers, advances the startup sequence.
            m_webView.CoreWebView2InitializationCompleted += OnCoreWebView2InitializationCompleted;
            // GlobalMapEvent is static, so each raise reaches every Map subscribed to it. The
            // static delegate also holds a reference to this instance until the handler is
            // removed.
            GlobalMapEvent += OnGlobalMapEvent;
            srfyy.InitializationFinished += OnInitializationFinished;
        }

        #endregion CONSTRUCTORS

        #region PROPERTIES

        /// <summary>
        ///  获取要素图层集合。
        ///  <para type="description">Chinese Description:</para>
        ///  <para type="description">获取要素图层集合。</para>
        /// </summary>
        public FeatureLayerCollection FeatureLayerCollection { get; private set; }

        /// <summary>
        /// 获取<see cref="Geocoder">正向反向地技编码器</see>。
        /// <para type="description">Chinese Description:</para>
        /// <para type="description">获取正向反向地技编码器。</para>
        /// </summary>
        public Geocoder Geocoder { get; private set; }

        /// <summary>
        /// 获取<see cref="DirectionsService">路线导航服务</see>。
        /// <para type="description">Chinese Description:</para>
        /// <para type="description">获取路线导航服务。</para>
        /// </summary>
        public DirectionsService DirectionsService { get; private set; }

        /// <summary>
        /// 获取<see cref="ElevationService">海拔服务</see>。
        /// <para type="description">Chinese Description:</para>
        /// <para type="description">获取海拔服务。</para>
        /// </summary>
        public ElevationService ElevationService { get; private set; }

        /// <summary>
        /// 获取<see cref="PlacesService">地点服务</see>。
        /// <para type="description">Chinese Description:</para>
        /// <para type="description">获取地点服务。</para>
        /// </summary>
        public PlacesService PlacesService { get; private set; }


        /// <summary>
        /// 获取<see cref="KmlLayerCollection">KML图层集合。</see>
        /// <para type="description">Chinese Description:</para>
        /// <para type="description">获取KML图层集合。</para>
        /// </summary>
        public KmlLayerCollection KmlLayerCollection { get; private set; }

        /// <summary>
        /// 获取<see cref="DataService">数据服务</see>。
        /// <para type="description">Chinese Description:</para>
        /// <para type="description">获取数据服务。</para>
        /// </summary>
        public DataService DataService { get; private set; }

        /// <summary>
        /// 获取<see cref="GeometryService">几何图形服务</see>。
        /// <para type="description">Chinese Description:</para>
        /// <para type="description">获取几何图形服务。</para>
        /// </summary>
        public GeometryService GeometryService { get; private set; }

        /// <summary>
        /// 获取是否已经完成地图初始化操作（地图是否可以进行操作）。
        /// <para type="description">Chinese Description:</para>
        /// <para type="description">获取是否已经完成地图初始化操作（地图是否可以进行操作）。</para>
        /// </summary>
        public bool IsMapInitialized { get; private set; }

        /// <summary>
        /// 获取或设置缩放因子。（请注意：较大的缩放系数将导致图像模糊、像素化；较小的缩放系数将导致图像缩小。）
        /// <para type="description">Chinese Description:</para>
        /// <para type="description">获取或设置缩放因子。（请注意：较大的缩放系数将导致图像模糊、像素化；较小的缩放系数将导致图像缩小。）</para>
        /// </summary>
        public double ZoomFactor
        {
            // This passes straight through to the browser's page zoom. It is independent of the
            // map's own zoom level, so large values enlarge rendered pixels rather than showing
            // more detail.
            get { return m_webView.ZoomFactor; }
            set { m_webView.ZoomFactor = value; }
        }

        #endregion PROPERTIES
    }
}
