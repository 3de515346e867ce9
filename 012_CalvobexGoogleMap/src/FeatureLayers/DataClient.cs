using System;
using System.Globalization;
using System.Threading.Tasks;
using Calvobex.GoogleMap.FeatureLayers.Collections;
using Microsoft.Web.WebView2.WinForms;

namespace Calvobex.GoogleMap.FeatureLayers
{
    /// <summary>
    /// The feature layers' channel to the map page: the map's script runner, with the collection
    /// that owns it and the readiness check every layer call makes first. Written from
    /// FeatureLayerCollection and the layer collections, its callers.
    /// </summary>
    internal sealed class DataClient : WebViewScriptRunner
    {
        internal FeatureLayerCollection Owner { get; set; }

        internal Func<Task> CheckReadiness { get; set; }

        internal DataClient(WebView2 webView) : base(webView)
        {
        }

        /// <summary>
        /// Tells the page about a new layer, by its id and the kind of features it holds.
        /// </summary>
        internal Task<string> AddLayerAsync(string layerId, EFeatureLayerType type)
        {
            return FeatureLayerAsync("FeatureLayerCollection.addLayer", layerId, (int)type);
        }

        /// <summary>
        /// Runs a script given as a format string, with the arguments put in with the invariant
        /// culture.
        /// </summary>
        internal Task<string> ExecuteAsync(string format, params object[] args)
        {
            return ExecuteScriptAsync(string.Format(CultureInfo.InvariantCulture, format, args));
        }
    }
}
