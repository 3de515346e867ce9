using Newtonsoft.Json;

namespace Calvobex.GoogleMap.Data
{
    internal abstract partial class Abstract_DataLayerService
    {
        /// <summary>
        /// What the page returns for a value it does not have (WebView2 gives undefined as null).
        /// </summary>
        internal const string UndefinedRes = "null";

        /// <summary>
        /// Text as a JavaScript string literal.
        /// </summary>
        internal static string JsEncode(string text)
        {
            return JsonConvert.ToString(text);
        }

        /// <summary>
        /// A script result without the quotes WebView2 puts around a returned string.
        /// </summary>
        private static string TrimResult(string result)
        {
            return result == null ? null : result.Trim('"');
        }
    }
}
