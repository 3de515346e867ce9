using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.Cultures;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Proxies;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json.Linq;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// The parts of Map its chunks call and none defines: the designer part, the settings every map
    /// shares, the readiness check, the start of the browser, and the view calls the program makes.
    /// </summary>
    public partial class Map : UserControl
    {
        private static readonly SharedSetting<string> s_licenseKey;

        private static readonly SharedSetting<string> s_mapId;

        private static readonly ProxySettings s_proxySettings;

        static Map()
        {
            s_syncRoot = new object();
            s_enableDebug = new SharedSetting<bool>(false);
            s_culture = new SharedSetting<ECultureType>(ECultureType.English_UnitedStates);
            s_apiKey = new SharedSetting<string>(string.Empty);
            s_region = new SharedSetting<string>(string.Empty);
            s_startTime = new SharedSetting<DateTime>(DateTime.Now);
            s_licenseKey = new SharedSetting<string>(string.Empty);
            s_mapId = new SharedSetting<string>(string.Empty);
            s_proxySettings = new ProxySettings();
        }

        /// <summary>
        /// Sets, for every map of the process, the culture of the map page, the licence key, the
        /// Google Maps API key and the map id. Called once by the program before any map is built.
        /// </summary>
        public static void Initialize(ECultureType culture, string licenseKey, string apiKey, string mapId)
        {
            s_culture.Value = culture;
            s_licenseKey.Value = licenseKey;
            s_apiKey.Value = apiKey;
            s_mapId.Value = mapId;
        }

        /// <summary>
        /// Whether a map id was given: advanced markers (advanced, glyph and SVG pins) need one.
        /// </summary>
        /// <summary>
        /// The Google Maps API key given to Initialize.
        /// </summary>
        internal static string ApiKey => s_apiKey.Value;

        internal static bool HasMapId => !string.IsNullOrEmpty(s_mapId.Value);

        /// <summary>
        /// The WebView2 user data folder (cache and cookies of the map page).
        /// </summary>
        private static string UserDataFolder =>
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Calvobex.GoogleMap");

        private void InitializeComponent()
        {
            components = new Container();
            m_webView = new WebView2();
            ((ISupportInitialize)m_webView).BeginInit();
            SuspendLayout();
            m_webView.Dock = DockStyle.Fill;
            m_webView.Name = "m_webView";
            // Shown once its browser runs: the control paints through the Edge runtime, which a
            // machine without it (Linux) does not have.
            m_webView.Visible = false;
            Controls.Add(m_webView);
            Name = "Map";
            ((ISupportInitialize)m_webView).EndInit();
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                GlobalMapEvent -= OnGlobalMapEvent;
                srfyy.InitializationFinished -= OnInitializationFinished;
                lock (s_syncRoot)
                {
                    s_instanceCount--;
                }
            }
            base.Dispose(disposing);
        }

        private void OnMapLoad(object sender, EventArgs e)
        {
            InitializeAsync();
        }

        /// <summary>
        /// The browser is ready and is shown, and its page's messages go to the interop host; the
        /// map page itself comes from the encoded resources (MapScriptHost), so nothing is loaded
        /// into it here.
        /// </summary>
        private void OnCoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (e.IsSuccess)
            {
                m_webView.CoreWebView2.WebMessageReceived += m_interopHost.OnWebMessageReceived;
                m_webView.Visible = true;
            }
        }

        /// <summary>
        /// Answers the proxy's sign-in prompt with the proxy credentials.
        /// </summary>
        private void OnBasicAuthenticationRequested(object sender, CoreWebView2BasicAuthenticationRequestedEventArgs e)
        {
            e.Response.UserName = s_proxySettings.UserName;
            e.Response.Password = s_proxySettings.Password;
        }

        /// <summary>
        /// Throws MapNotInitializedException until the map page has reported itself initialized.
        /// </summary>
        internal void EnsureMapReady()
        {
            if (!IsMapInitialized)
            {
                throw new MapNotInitializedException();
            }
        }

        private Task CheckReadinessAsync()
        {
            EnsureMapReady();
            return Task.CompletedTask;
        }

        public async Task SetMapTypeIdAsync(EMapTypeId mapTypeId)
        {
            EnsureMapReady();
            await m_scriptInvoker.FeatureLayerAsync("<unreadable script>", mapTypeId.ToString().ToLowerInvariant());
        }

        public async Task SetMapZoomAsync(int zoom)
        {
            await SetZoomLevelAsync(zoom);
        }

        public async Task SetMapCenterAsync(double latitude, double longitude)
        {
            EnsureMapReady();
            await m_scriptInvoker.FeatureLayerAsync("<unreadable script>", latitude, longitude);
        }

        public async Task PanToAsync(LatLng location)
        {
            EnsureMapReady();
            await m_scriptInvoker.FeatureLayerAsync("<unreadable script>", location.Lat, location.Lng);
        }
    }

    /// <summary>
    /// Names of the page functions that Map.CapturePreview.cs reads, in the form Map.ReadyBoundsCenterZoom.cs names its own.
    /// </summary>
    internal static class Constants
    {
        internal const string METHOD_GET_ZOOM = "getZoom";
        internal const string METHOD_GET_WITHIN_AND_OUTSIDE = "getWithinAndOutside";
        internal const string METHOD_GET_MAP_TYPE_ID = "getMapTypeId";
        internal const string METHOD_GET_SELECTED_VERTEX_INDEX = "getSelectedVertexIndex";
        internal const string METHOD_GET_AUTO_PAN = "getAutoPan";

        /// <summary>
        /// Folder the pin collections draw their pin images into.
        /// </summary>
        internal static readonly string RENDERDIRECTORY = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Calvobex.GoogleMap", "render");
    }

    /// <summary>
    /// The zoom levels Google Maps accepts.
    /// </summary>
    internal static class MapLimits
    {
        internal const int MinZoom = 0;
        internal const int MaxZoom = 22;
    }

    internal static class MapTypeIdExtensions
    {
        /// <summary>
        /// Reads the page's map type name ("roadmap", "satellite", "hybrid", "terrain").
        /// </summary>
        internal static EMapTypeId ToMapTypeId(this string mapTypeId)
        {
            return (EMapTypeId)Enum.Parse(typeof(EMapTypeId), mapTypeId, true);
        }
    }

    /// <summary>
    /// Reads a point the page returns as a JSON object with x and y.
    /// </summary>
    internal static class ScriptInvoker
    {
        internal static JObject ParseResult(string result)
        {
            return JObject.Parse(result);
        }

        internal static CalvobexPoint ToCalvobexPoint(this JObject point)
        {
            return new CalvobexPoint((double)point["x"], (double)point["y"]);
        }
    }
}
