using Newtonsoft.Json;

namespace Calvobex.GoogleMap.Features.Collections
{
    /// <summary>
    /// Text as a JavaScript string literal (quoted, with quotes, backslashes and line breaks
    /// escaped), for the arguments the collections send to the page. The collections call it under
    /// several names (ScriptText, ScriptString, ScriptUtility, ScriptEncoder, ToLiteralValue...);
    /// they are joined here.
    /// </summary>
    internal static class ScriptText
    {
        internal static string Escape(string text)
        {
            return JsonConvert.ToString(text ?? string.Empty);
        }
    }

    /// <summary>
    /// Values as JSON for the page (heatmap points and gradients).
    /// </summary>
    internal static class JsonHelper
    {
        internal static string Serialize(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
