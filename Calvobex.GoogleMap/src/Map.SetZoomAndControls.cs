/*
 * Private async helpers on the Map control set the zoom level, show or hide the map's zoom, map
 * type, street view and fullscreen controls, and reset the map. Each helper first calls
 * EnsureMapReady. The setters then wrap their one value in an object array and await
 * m_scriptInvoker.FeatureLayerAsync. Reset instead awaits TermolarMaydoni, clears IsMapInitialized
 * and reloads the web view.
 */
using Calvobex.GoogleMap.Data;
using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.CalvobexData;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// Map UserControl
    /// </summary>
    public partial class Map : UserControl
    {
        /// <summary>
        /// <para xml:lang="en">Set zoom level, values outside the allowed range are ignored</para>
        /// </summary>
        /// <param name="zoom"></param>
        /// <returns></returns>
        private async Task SetZoomLevelAsync(int zoom)
        {
            this.EnsureMapReady();

            // Both bounds are inclusive: a zoom equal to MapLimits.MinZoom or MapLimits.MaxZoom is
            // sent, while one below or above returns without error and without calling script.
            if (zoom < MapLimits.MinZoom || zoom > MapLimits.MaxZoom)
            {
                return;
            }

            await this.m_scriptInvoker.FeatureLayerAsync("", new object[] { zoom });
        }

        private async Task SetZoomControlVisibleAsync(bool visible)
        {
            this.EnsureMapReady();

            await this.m_scriptInvoker.FeatureLayerAsync("", new object[] { visible });
        }

        private async Task SetMapTypeControlVisibleAsync(bool visible)
        {
            this.EnsureMapReady();

            await this.m_scriptInvoker.FeatureLayerAsync("", new object[] { visible });
        }

        private async Task SetStreetViewControlVisibleAsync(bool visible)
        {
            this.EnsureMapReady();

            await this.m_scriptInvoker.FeatureLayerAsync("", new object[] { visible });
        }

        private async Task SetFullscreenControlVisibleAsync(bool visible)
        {
            this.EnsureMapReady();

            await this.m_scriptInvoker.FeatureLayerAsync("", new object[] { visible });
        }

        /// <summary>
        /// <para xml:lang="en">Reset map, it must be initialized again</para>
        /// </summary>
        /// <returns></returns>
        private async Task ResetMapAsync()
        {
            this.EnsureMapReady();

            await this.TermolarMaydoni();

            // The flag is cleared before Reload, so the control stops reporting an initialized map
            // while the page reloads.
            this.IsMapInitialized = false;

            this.m_webView.Reload();
        }
    }
}
