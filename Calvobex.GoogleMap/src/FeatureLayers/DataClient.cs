using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Calvobex.GoogleMap.FeatureLayers.Collections;
using Calvobex.GoogleMap.Features.Collections;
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
            return FeatureLayerAsync("<unreadable script>", layerId, (int)type);
        }

        /// <summary>
        /// Runs a script given as a format string, each argument put in as a JavaScript literal:
        /// strings quoted and escaped, booleans as true/false, numbers with the invariant culture.
        /// A placeholder the format quotes itself ("{2}") takes its argument as a string.
        /// </summary>
        internal Task<string> ExecuteAsync(string format, params object[] args)
        {
            return ExecuteScriptAsync(Regex.Replace(format, "\"?\\{(\\d+)\\}\"?", match =>
            {
                object arg = args[int.Parse(match.Groups[1].Value)];
                return ToLiteral(match.Value.StartsWith("\"") ? Convert.ToString(arg, CultureInfo.InvariantCulture) : arg);
            }));
        }

        private static string ToLiteral(object value)
        {
            switch (value)
            {
                case null:
                    return "null";
                case string text:
                    return ScriptText.Escape(text);
                case bool flag:
                    return flag ? "true" : "false";
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
