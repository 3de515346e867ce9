using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;

/// <summary>
/// Runs page script through the map's WebView2 and reads the JSON answer back.
/// </summary>
internal partial class MapScriptBridge
{
    internal override async Task<string> ReadStringAsync(string script, params object[] parameters)
    {
        // A script with {0}-style places is a whole statement to fill in; any other script names
        // a page function that gets the parameters as JSON.
        string call = script.Contains("{0}")
            ? string.Format(System.Globalization.CultureInfo.InvariantCulture, script, parameters ?? new object[0])
            : script + "(" + string.Join(",", (parameters ?? new object[0]).Select(JsonConvert.SerializeObject)) + ")";
        string result = await map.WebView.ExecuteScriptAsync(call);
        return result is null || result == "null" ? null : JsonConvert.DeserializeObject(result)?.ToString();
    }

    internal override async Task<int> EvaluateIntAsync(string script, params object[] parameters)
    {
        string result = await ReadStringAsync(script, parameters);
        return int.Parse(result);
    }

    internal override async Task<dynamic> EvaluateAnyAsync(string script, params object[] parameters)
    {
        string result = await ReadStringAsync(script, parameters);
        return result is null ? null : JsonConvert.DeserializeObject(result);
    }
}
