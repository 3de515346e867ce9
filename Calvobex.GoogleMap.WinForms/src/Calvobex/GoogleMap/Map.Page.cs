using System;
using System.Linq;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// The map's page side: once WebView2 is up the page is built and shown, and messages from
    /// the page go to the <see cref="WebpageCallback"/>.
    /// </summary>
    public partial class Map
    {
        private const double DefaultLatitude = 0;
        private const double DefaultLongitude = 0;

        private async void MapControlWebBrowser_DocumentCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
        {
            if (!e.IsSuccess)
                return;

            NavigateTo(await MapConfigBuilder.BuildMapConfigAsync(this, false, null, ProductInfo.ProductData, 0));
            InitializeWebView();
            IsBridgeReady = true;
        }

        private void BrowserCallback_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
        {
            webpageCallback.RaiseEvent(JsonConvert.DeserializeObject(e.WebMessageAsJson));
        }

        /// <summary>
        /// Puts the map's view and options back to the values a new map starts with.
        /// </summary>
        private void ResetMapState()
        {
            zoomLevel = 11;
            mapTypeId = MapTypeIdOption.Roadmap;
            pendingZoom = 1;
            centerPoint.CopyFrom(new GeoData.LatLng(DefaultLatitude, DefaultLongitude));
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
        }
    }
}

namespace Calvobex.GoogleMap.FeatureLayers.Collections
{
    public sealed partial class FeatureLayerCollection
    {
        /// <summary>
        /// Removes every layer (see <see cref="Remove"/>).
        /// </summary>
        public void RemoveAll()
        {
            foreach (string layerId in featureLayers.Keys.ToList())
                Remove(layerId);
        }
    }
}

/// <summary>
/// The cache every map shares (handed to the browser settings).
/// </summary>
internal static class SharedCacheHolder
{
    internal static readonly System.Collections.Concurrent.ConcurrentDictionary<string, object> Shared = new System.Collections.Concurrent.ConcurrentDictionary<string, object>();
}

internal static partial class FileHelper
{
    /// <summary>
    /// The folder the map writes its page files to (created if missing), ending in a separator.
    /// </summary>
    internal static string GetCacheFolder()
    {
        string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Calvobex.GoogleMap.WinForms") + System.IO.Path.DirectorySeparatorChar;
        System.IO.Directory.CreateDirectory(folder);
        return folder;
    }

    internal static void DeleteFolder(string path)
    {
        if (System.IO.Directory.Exists(path))
            System.IO.Directory.Delete(path, true);
    }

    /// <summary>
    /// Shows the page file in the web view.
    /// </summary>
    internal static void ShowPage(Microsoft.Web.WebView2.WinForms.WebView2 webView, string path)
    {
        webView.Source = new Uri(path);
    }
}
