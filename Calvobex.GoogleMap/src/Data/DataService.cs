namespace Calvobex.GoogleMap.Data;

using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using Directions;
using Exceptions;

/// <summary>
/// Provides a service for managing and manipulating geospatial data on a map.
/// </summary>
public sealed class DataService
{
    private readonly System.Action _onHandleChanged;
    private readonly Abstract_DataLayerService _jsRunner;
    private readonly JavaScriptSerializer _serializer;

    internal List<DataFeature> Features { get; private set; }

    internal DataService(System.Action onHandleChanged, Abstract_DataLayerService jsRunner)
    {
        _onHandleChanged = onHandleChanged;
        _serializer = new JavaScriptSerializer();
        _jsRunner = jsRunner; ;
        Features = new List<DataFeature>();
    }

    /// <summary>
    /// Return the number of features present in the <see cref="DataService"/>.
    /// </summary>
    /// <returns>Returns 0 when there are no features present.</returns>
    public int GetFeaturesCount()
    {
        return Features.Count;
    }

    /// <summary>
    /// Return the index of the feature in the <see cref="DataService"/> that are of type <see cref="DataFeature"/>.
    /// </summary>
    /// <param name="feature">The <see cref="DataFeature"/> that you are looking for.</param>
    /// <returns>return -1 if the <see cref="DataFeature"/> was not in the <see cref="DataService"/>.</returns>
    public int GetFeatureIndex(DataFeature feature)
    {
        return Features.IndexOf(feature);
    }

    /// <summary>
    /// Returns a <see cref="DataFeature"/> at the spesific index.
    /// </summary>
    /// <param name="index">Index of the feature you where looking for.</param>
    public DataFeature GetFeature(int index)
    {
        // Throws ArgumentOutOfRangeException when index is negative or not below the feature
        // count; there is no -1 fallback here, unlike GetFeatureIndex.
        return Features[index];
    }

    /// <summary>
    /// Asynchronously loads GeoJSON data from a specified URL.
    /// </summary>
    /// <param name="url">Url to the geojson file.</param>
    public async Task LoadGeoJsonFromWebAsync(string url)
    {
        // A null or empty url returns without touching the map, so the handle callback is not
        // raised for it.
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        // Raised before every call into the web map, ahead of the script run, so each public
        // method signals the handle change before the map is touched.
        _onHandleChanged();

        await _jsRunner.FeatureLayerAsync(JavascriptDataFeature.JsLoadGeoJsonFromUrl, url);
    }

    /// <summary>
    /// Asynchronously loads GeoJSON data from a specified file path.
    /// </summary>
    /// <param name="filePath">GeoJSON filepath</param>
    public async Task LoadGeoJsonFromFileAsync(string filePath)
    {
        if (string.IsNullOrEmpty(filePath))
        {
            return;
        }

        _onHandleChanged();

        // The file is read synchronously on the calling thread before any await; a missing or
        // unreadable path throws here and nothing is sent to the map.
        var json = File.ReadAllText(filePath);
        // The raw file text is encoded before it goes into the script call, the same as text
        // passed to AddGeoJsonAsync.
        var geoJsonStr = Abstract_DataLayerService.JsEncode(json);
        await _jsRunner.FeatureLayerAsync(JavascriptDataFeature.JsLoadGeoJson, geoJsonStr);
    }

    /// <summary>
    /// Asynchronously add a GeoJSON data layer from a specified string.
    /// </summary>
    /// <param name="geoJsonStr">GeoJSON data as a string.</param>
    public async Task AddGeoJsonAsync(string geoJsonStr)
    {
        if (string.IsNullOrEmpty(geoJsonStr))
        {
            return;
        }

        _onHandleChanged();

        var encodedGeoJson = Abstract_DataLayerService.JsEncode(geoJsonStr);
        await _jsRunner.FeatureLayerAsync(JavascriptDataFeature.JsAddGeoJson, encodedGeoJson);
    }

    /// <summary>
    /// Asynchronously add a custom <see cref="DataFeature"/> to the map.
    /// </summary>
    /// <param name="feature"><see cref="DataFeature"/> that is to be drawn to the map.</param>
    public async Task AddFeatureAsync(DataFeature feature)
    {
        _onHandleChanged();

        // The feature is serialized twice over: first to an object graph by the feature itself,
        // then to a JSON string, which is then encoded for the script call.
        var geoJsonStr = Abstract_DataLayerService.JsEncode(_serializer.Serialize(feature.ToValue()));
        await _jsRunner.FeatureLayerAsync(JavascriptDataFeature.JsAddFeature, geoJsonStr);
    }

    /// <summary>
    /// Asynchronously override the style that it has to the set style.
    /// </summary>
    /// <param name="index">Feature index that is to be overridden.</param>
    /// <param name="styleOptions">Style that the <see cref="DataFeature"/> will have.</param>
    public async Task OverrideStyleAsync(int index, StyleOptions styleOptions)
    {
        _onHandleChanged();

        // The index is passed to the map as is, with no range check against Features.
        await _jsRunner.FeatureLayerAsync(JavascriptDataFeature.JsSetStyle, index, styleOptions.ToJson(0));
    }

    /// <summary>
    /// Asynchronously update the style of all the <see cref="DataFeature"/>s within the <see cref="DataService"/>.
    /// </summary>
    /// <param name="styleOptions">Style that the <see cref="DataFeature"/> will have.</param>
    public async Task SetStyleAsync(StyleOptions styleOptions)
    {
        _onHandleChanged();

        await _jsRunner.FeatureLayerAsync(JavascriptDataFeature.JsSetDataLayerStyle, styleOptions.ToJson(0));
    }

    /// <summary>
    /// Asynchronously removes all custom made styles for the feature relative to the style that has been set.
    /// </summary>
    /// <param name="index">Feature index that is to be reverted.</param>
    public async Task RevertStyleAsync(int index)
    {
        _onHandleChanged();

        await _jsRunner.FeatureLayerAsync(JavascriptDataFeature.JsRevertStyle, index);
    }

    /// <summary>
    /// Asynchronously removes all custom made styles for all features relative to the style that has been set.
    /// </summary>
    public async Task RevertAllStylesAsync()
    {
        _onHandleChanged();

        await _jsRunner.FeatureLayerAsync(JavascriptDataFeature.JsRevertAllStyles);
    }

    /// <summary>
    /// Retrieves the style that has been set for the features.
    /// </summary>
    /// <returns>The current <see cref="StyleOptions"/>, or null when no style has been set.</returns>
    public async Task<StyleOptions> GetStyleAsync()
    {
        _onHandleChanged();

        var resultStyle = await _jsRunner.FeatureLayerAsync(JavascriptDataFeature.JsGetStyle);

        // A result equal to UndefinedRes means no style has been set, and null is returned instead
        // of a StyleOptions.
        return resultStyle == Abstract_DataLayerService.UndefinedRes ? null : new StyleOptions(resultStyle, 0);
    }

    /// <summary>
    /// Remove a feature on the given index.
    /// </summary>
    /// <param name="index">Feature index that is to be removed.</param>
    public async Task RemoveFeatureAsync(int index)
    {
        _onHandleChanged();

        // The map removal runs first; if the script call throws, Features keeps the entry, and
        // RemoveAt can still throw for an index the map accepted.
        await _jsRunner.FeatureLayerAsync(JavascriptDataFeature.JsRemoveFeature, index);
        Features.RemoveAt(index);
    }

    /// <summary>
    /// Remove all the features in <see cref="Features"/>.
    /// </summary>
    public async Task RemoveAllFeaturesAsync()
    {
        // remove from the end of the list so ids are not effected.
        for (var i = Features.Count - 1; i >= 0; i--)
        {
            // Raised once per feature removed, not once for the whole call.
            _onHandleChanged();

            // removes the feature from the dataLayer on the map instance
            await _jsRunner.FeatureLayerAsync(JavascriptDataFeature.JsRemoveFeature, i);

            // removes the feature from the dataLayer in dotnet context
            Features[i].Clear();
            // Clear runs before RemoveAt so the feature is cleared while it is still in the list;
            // an empty list makes the loop run zero times.
            Features.RemoveAt(i);
        }
    }
}
