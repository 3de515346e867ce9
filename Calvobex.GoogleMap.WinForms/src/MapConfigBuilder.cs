/*
 * Builds one long page-script string for the map by joining pieces in a fixed order. The pieces
 * are three payloads decoded from embedded resource bytes, fragments from StringLookup2, and a
 * series of `name = value;` assignments taken from the map settings. The settings are awaited one
 * after another, so the text always comes out in the same sequence. The formatter record and the
 * revision number are written only in compact mode, and every path finishes with the same two
 * closing fragments.
 */
using System;
using System.Threading.Tasks;
using Calvobex.GoogleMap;
using Calvobex.GoogleMap.GeoData;
using Calvobex.GoogleMap.Properties;

internal static class MapConfigBuilder
{
    #region Internal Methods

    /// <summary>
    /// Returns the finished text. The settings source must be non-null, because its getters and its
    /// DirectionsService, AutoCompleteService and DataLayerService members are all read. Each await
    /// runs only after the previous one has finished.
    /// </summary>
    internal static async Task<string> BuildMapConfigAsync(IMapSettings mapSource, bool useCompactMode, string clientId,
                    DataRecord formatter, int revision)
    {
        // ReadPayload is given a fresh copy of the resource array, never the array itself. The
        // same copy-then-read step is repeated for the M and K resources further down.
        var buffer = new byte[Resources.ResourceBytesL.Length];
        Array.Copy(Resources.ResourceBytesL, buffer, buffer.Length);

        var result = PayloadCodec.ReadPayload(buffer);

        // A null or empty client ID picks the shorter fragment, which has no client ID in it. Both
        // branches add the native language name and end with the same lookup (63196).
        if (string.IsNullOrEmpty(clientId))
        {
            result += StringLookup2.Get("", 57708) + LanguageNameTable.GetNativeName(mapSource.MapLanguage) +
                      StringLookup2.Get("", 63196);
        }
        else
        {
            result += StringLookup2.Get("", 63695) + clientId + StringLookup2.Get("", 57892) +
                      LanguageNameTable.GetNativeName(mapSource.MapLanguage) + StringLookup2.Get("", 63196);
        }

        buffer = new byte[Resources.ResourceBytesM.Length];
        Array.Copy(Resources.ResourceBytesM, buffer, buffer.Length);

        result += PayloadCodec.ReadPayload(buffer);

        result += StringLookup2.Get("", 61108);
        // The language is written as its enum's integer value, so a value of 3 gives the text "3;"
        // straight after the lookup fragment.
        result += ((int)mapSource.MapLanguage).ToString();
        result += ";";

        var mapCenter = await mapSource.GetMapCenterAsync();

        // Invariant formatting keeps '.' as the decimal separator. Under a culture that uses a
        // comma, 25.03 would print as 25,03 and add extra arguments to the LatLng call.
        result += FormattableString.Invariant($"mapCenter = new google.maps.LatLng({mapCenter.Lat},{mapCenter.Lng});");

        var mapZoom = await mapSource.GetMapZoomAsync();

        result += $"mapZoom = {mapZoom};";

        var mapTypeId = await mapSource.GetMapTypeIdAsync();

        // Only four types are named directly. OpenStreetMap and any value not listed fall back to
        // 'Roadmap', so mapTypeId alone cannot tell OpenStreetMap apart.
        switch (mapTypeId)
        {
            case MapTypeIdOption.Roadmap:
                result += "mapTypeId = 'Roadmap';";
                break;
            case MapTypeIdOption.Satellite:
                result += "mapTypeId = 'Satellite';";
                break;
            case MapTypeIdOption.Hybrid:
                result += "mapTypeId = 'Hybrid';";
                break;
            case MapTypeIdOption.Terrain:
                result += "mapTypeId = 'Terrain';";
                break;
            case MapTypeIdOption.OpenStreetMap:
            default:
                result += "mapTypeId = 'Roadmap';";
                break;
        }

        // Example: OpenStreetMap gives mapTypeId = 'Roadmap' and mapTypeId2 = 'openstreetmap'.
        // Every other type gives 'googlemap'.
        result += mapTypeId == MapTypeIdOption.OpenStreetMap ? "mapTypeId2 = 'openstreetmap';" : "mapTypeId2 = 'googlemap';";

        var valM45 = await mapSource.GetMap45DegreeImageryEnableAsync();
        // Tilt is 90 when 45-degree imagery is enabled and 0 otherwise. Each flag below is written
        // the same way, as a literal true or false assignment ending in ';'.
        result += valM45 ? "mapTilt = 90;" : "mapTilt = 0;";

        var valdblClick = await mapSource.GetMapDoubleClickZoomEnableAsync();
        result += valdblClick ? "mapDblClickZoom = true;" : "mapDblClickZoom = false;";

        var valdrag = await mapSource.GetMapDraggableAsync();
        result += valdrag ? "mapDraggable = true;" : "mapDraggable = false;";

        var valkey = await mapSource.GetMapKeyboardShortcutsEnableAsync();
        result += valkey ? "mapKeyboard = true;" : "mapKeyboard = false;";

        var valmTypeC = await mapSource.GetMapTypeControlEnableAsync();
        result += valmTypeC ? "mapTypeControl = true;" : "mapTypeControl = false;";

        var valmOverC = await mapSource.GetMapOverviewControlEnableAsync();
        result += valmOverC ? "mapOverviewControl = true;" : "mapOverviewControl = false;";

        var valmPanC = await mapSource.GetMapPanControlEnableAsync();
        result += valmPanC ? "mapPanControl = true;" : "mapPanControl = false;";

        var valmRotC = await mapSource.GetMapRotateControlEnableAsync();
        result += valmRotC ? "mapRotateControl = true;" : "mapRotateControl = false;";

        var valmSclC = await mapSource.GetMapScaleControlEnableAsync();
        result += valmSclC ? "mapScaleControl = true;" : "mapScaleControl = false;";

        var valmScroll = await mapSource.GetMapScrollWheelEnableAsync();
        result += valmScroll ? "mapScrollWheel = true;" : "mapScrollWheel = false;";

        var valmStreetViewC = await mapSource.GetMapStreetViewControlEnableAsync();
        result += valmStreetViewC
            ? "mapStreetViewControl = true;"
            : "mapStreetViewControl = false;";

        var valmZoomC = await mapSource.GetMapZoomControlEnableAsync();
        result += valmZoomC ? "mapZoomControl = true;" : "mapZoomControl = false;";

        var valmFullScreenC = await mapSource.GetMapFullScreenControlEnableAsync();
        result += valmFullScreenC
            ? "mapFullScreenControl = true;"
            : "mapFullScreenControl = false;";

        // From here on the flags come from services hanging off mapSource rather than from
        // mapSource itself. They follow the same true/false pattern.
        var valDrvMapRoutingAutoReplaceConstractingRouteImageAsync = await mapSource.DirectionsService.GetAutoDisplayRouteEnableAsync();
        result += valDrvMapRoutingAutoReplaceConstractingRouteImageAsync
            ? "mapAutoDisplayRoute = true;"
            : "mapAutoDisplayRoute = false;";

        var valSrvMapFindingFloorEnableAsync = await mapSource.AutoCompleteService.GetFindAddressEnableAsync();
        result += valSrvMapFindingFloorEnableAsync
            ? "mapFindingFloor = true;"
            : "mapFindingFloor = false;";

        var valDrvMapSrvMapDrawingFloorEnableAsync = await mapSource.AutoCompleteService.GetDrawFoundAddressEnableAsync();
        result += valDrvMapSrvMapDrawingFloorEnableAsync
            ? "mapDrawingFloor = true;"
            : "mapDrawingFloor = false;";

        var valDrvMapSrvMapFindingRouteEnableAsync = await mapSource.AutoCompleteService.GetFindRouteEnableAsync();
        result += valDrvMapSrvMapFindingRouteEnableAsync
            ? "mapFindingRoute = true;"
            : "mapFindingRoute = false;";

        var valDrvMapSrvMapDrawingRouteEnableAsync = await mapSource.AutoCompleteService.GetDrawFoundRouteEnableAsync();
        result += valDrvMapSrvMapDrawingRouteEnableAsync
            ? "mapDrawingRoute = true;"
            : "mapDrawingRoute = false;";

        var valDataMapTrafficLayerEnableAsync = await mapSource.DataLayerService.GetTrafficLayerEnableAsync();
        result += valDataMapTrafficLayerEnableAsync
            ? "mapTrafficLayer = true;"
            : "mapTrafficLayer = false;";

        var valDataMapTransitLayerEnableAsync = await mapSource.DataLayerService.GetTransitLayerEnableAsync();
        result += valDataMapTransitLayerEnableAsync
            ? "mapTransitLayer = true;"
            : "mapTransitLayer = false;";

        var valDataMapBicyclingLayerEnableAsync = await mapSource.DataLayerService.GetBicyclingLayerEnableAsync();
        result += valDataMapBicyclingLayerEnableAsync
            ? "mapBicyclingLayer = true;"
            : "mapBicyclingLayer = false;";

        // The third payload goes after every settings assignment, so anything it contains runs
        // after those variables have been set.
        buffer = new byte[Resources.ResourceBytesK.Length];
        Array.Copy(Resources.ResourceBytesK, buffer, buffer.Length);

        result += PayloadCodec.ReadPayload(buffer);

        // Compact mode is the only place where formatter and revision are used. When it is off,
        // neither is read.
        if (useCompactMode)
        {
            result += StringLookup2.Get("", 59395);
            result += StringLookup2.Get("", 57576);
            result += RecordExtensions.Describe(formatter);
            result += StringLookup2.Get("", 60876);
            result += revision.ToString();

            // Any revision above 1 picks lookup 58341, and 1, 0 or a negative number picks 58822.
            // For example, revision 2 gives 58341 and revision 1 gives 58822.
            result += revision > 1 ? StringLookup2.Get("", 58341) : StringLookup2.Get("", 58822);
            result += StringLookup2.Get("", 62227);
        }

        // These two closing fragments are added whether or not compact mode ran.
        result += StringLookup2.Get("", 62575);
        result += StringLookup2.Get("", 61393);

        return result;
    }
    #endregion Internal Methods
}
