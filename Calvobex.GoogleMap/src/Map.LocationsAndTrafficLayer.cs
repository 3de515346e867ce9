using Calvobex.GoogleMap.CalvobexData;
using Calvobex.GoogleMap.GeoData;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// Provides a Google Maps JavaScript API wrapper for Windows Forms applications, powered by WebView2.
    /// </summary>
    public partial class Map : UserControl
    {
        /// <summary>
        /// Removes every overlay from the map in sequence: feature layers, KML layers,
        /// auto-displayed routes, then data features. Each step is awaited, so a failure in one
        /// stops the later removals.
        /// </summary>
        public async Task TermolarMaydoni()
        {
            await FeatureLayerCollection.RemoveAllAsync();

            await KmlLayerCollection.RemoveAllLayersAsync();

            await DirectionsService.RemoveAllAutoDisplayRoutesAsync();

            await DataService.RemoveAllFeaturesAsync();
        }
        #region Service

        /// <summary>
        /// Get The Location by Latitude and Longtitude.
        /// </summary>
        /// <param name="latitude">The Location's Latitude</param>
        /// <param name="longitude">The Location's Longitude</param>
        /// <returns>The Location's coordinates</returns>
        public async Task<LatLng> GetLocationsBylatLongAsync(double latitude, double longitude)
        {
            // Fails before any script call if the map is not yet ready.
            EnsureMapReady();

            // Latitude is passed before longitude, matching the script's argument order.
            return await m_scriptInvoker.GetLatLngAsync("getLocationsAsync", new object[] { latitude, longitude });
        }

        /// <summary>
        /// Get the Location by Latitude and Longtitude.
        /// </summary>
        /// <param name="latitude">The Location's Latitude</param>
        /// <param name="longitude">The Location's Longitude</param>
        /// <returns>The Model of all Points with its Properties.</returns>
        public async Task<CalvobexPoint> GetCalvobexPointAsync(double latitude, double longitude)
        {
            EnsureMapReady();

            // The raw script result is parsed first and only then converted to a point model.
            return ScriptInvoker.ParseResult(
                    await m_scriptInvoker.FeatureLayerAsync("getCalvobexPointAsync", new object[] { latitude, longitude }))
                .ToCalvobexPoint();
        }

        #endregion

        #region View

        public async Task ShowRectangleAsync(LatLngBounds bounds)
        {
            EnsureMapReady();

            // The script receives the bounds as four separate numbers in the order south, west,
            // north, east, and that order must match the script's parameter list.
            await m_scriptInvoker.FeatureLayerAsync("ShowRectangleAsync",
                new object[] { bounds.South, bounds.West, bounds.North, bounds.East });
        }

        #region Driving

        /// <summary>
        /// Returns the boolean reported by the script.
        /// </summary>
        public async Task<bool> ShowTrafficLayerAsync()
        {
            EnsureMapReady();

            return await m_scriptInvoker.GetBoolAsync("showTrafficLayerAsync", Array.Empty<object>());
        }

        public async Task<bool> HideTrafficLayerAsync()
        {
            EnsureMapReady();

            return await m_scriptInvoker.GetBoolAsync("hideTrafficLayerAsync", Array.Empty<object>());
        }

        #endregion

        #endregion
    }
}
