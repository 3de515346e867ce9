/*
 * Contract for reading and changing a map's view and control options. Each option pairs an
 * awaitable Get…Async returning a Task with a void Set…. The language is a plain property, and the
 * directions, data-layer and auto-complete services are exposed read-only.
 */
using Calvobex.GoogleMap;
using Calvobex.GoogleMap.AutoComplete;
using Calvobex.GoogleMap.DataLayers;
using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Languages;
using System.Threading.Tasks;

internal interface IMapSettings
{
    /// <summary>
    /// Getters are asynchronous while setters return void, so nothing here lets a caller await a
    /// Set before the next Get reads the value.
    /// </summary>
    Task<LatLng> GetMapCenterAsync();
    void SetMapCenter(LatLng maptCenter);
    /// <summary>
    /// Gets or sets the Map primary language.
    /// </summary>
    LanguageOption MapLanguage { get; set; }
    Task<int> GetMapZoomAsync();
    void SetMapZoom(int mapZoom);
    Task<MapTypeIdOption> GetMapTypeIdAsync();
    void SetMapTypeId(MapTypeIdOption mapType);
    Task<bool> GetMap45DegreeImageryEnableAsync();
    void SetMap45DegreeImageryEnable(bool enable);
    Task<bool> GetMapDoubleClickZoomEnableAsync();
    void SetMapDoubleClickZoomEnable(bool enable);
    Task<bool> GetMapDraggableAsync();
    void SetMapDraggable(bool draggable);
    Task<bool> GetMapKeyboardShortcutsEnableAsync();
    void SetMapKeyboardShortcutsEnable(bool enable);
    Task<bool> GetMapTypeControlEnableAsync();
    void SetMapTypeControlEnable(bool enable);
    Task<bool> GetMapOverviewControlEnableAsync();
    void SetMapOverviewControlEnable(bool enable);
    Task<bool> GetMapPanControlEnableAsync();
    void SetMapPanControlEnable(bool enable);
    Task<bool> GetMapRotateControlEnableAsync();
    void SetMapRotateControlEnable(bool enable);
    Task<bool> GetMapScaleControlEnableAsync();
    void SetMapScaleControlEnable(bool enable);
    Task<bool> GetMapScrollWheelEnableAsync();
    void SetMapScrollWheelEnable(bool enable);
    Task<bool> GetMapStreetViewControlEnableAsync();
    void SetMapStreetViewControlEnable(bool enable);
    Task<bool> GetMapZoomControlEnableAsync();
    void SetMapZoomControlEnable(bool enable);
    Task<bool> GetMapFullScreenControlEnableAsync();
    void SetMapFullScreenControlEnable(bool enable);

    /// <summary>
    /// Get-only: implementers supply these service instances, and callers cannot replace them.
    /// </summary>
    DirectionsService DirectionsService { get; }
    DataLayerService DataLayerService { get; }
    AutoCompleteService AutoCompleteService { get; }
}
