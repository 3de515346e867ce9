/*
 * Reads style options from the hosted script and routes data-layer mouse-over and mouse-up events
 * to the first matching entry in DataFeatures. Each raise method turns the event arguments into a
 * lookup value and stops early if it is null. Otherwise it scans DataFeatures in index order and
 * invokes one handler with the match, its index and the pointer's screen and map coordinates.
 */
using Calvobex.GoogleMap.DataLayers;
using Calvobex.GoogleMap.Features;
using Calvobex.GoogleMap.Features.Collections;
using Calvobex.GoogleMap.GeoData;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

internal partial class DataFeatureEventRaiser
{
    async Task<StyleOptions> CreateInitDataLayerAsync()
    {
        var styleKey = await ScriptHost.InvokeScriptAsync("style_trcode", null);
        StyleOptions options;

        // An empty script result gives default options; any other result is parsed as JSON.
        options = styleKey != "" ?
            JsonHelper.Deserialize<StyleOptions>(styleKey) :
            new StyleOptions();

        return options;
    }

    internal void RaiseDataLayerFeatureMouseOverEvent(dynamic extendedGeometry, string id, dynamic properties, double x, double y, double lat, double lng)
    {
        var tag = ReadFeatureTag(extendedGeometry, id, properties);

        // A null tag means no feature was identified, so no handler runs.
        if (tag == null)
        {
            return;
        }

        for (int i = 0; i < DataFeatures.Count; i++)
        {
            if (DataFeatures[i].ReadFeatureExtent(tag))
            {
                // Only the lowest-index match is reported, even if later features also match.
                DragHandler.Invoke(DataFeatures[i], i, x, y, lat, lng);
                break;
            }
        }
    }

    internal void RaiseDataLayerFeatureMouseUpEvent(dynamic extendedGeometry, string id, dynamic properties, double x, double y, double lat, double lng)
    {
        var source = ReadFeatureSource(extendedGeometry, id, properties);

        // A null source means no feature was identified, so no handler runs.
        if (source == null)
        {
            return;
        }

        for (int i = 0; i < DataFeatures.Count; i++)
        {
            if (DataFeatures[i].ReadFeatureBounds(source))
            {
                // Only the lowest-index match is reported, even if later features also match.
                DoubleClickHandler.Invoke(DataFeatures[i], i, x, y, lat, lng);
                break;
            }
        }
    }
}
