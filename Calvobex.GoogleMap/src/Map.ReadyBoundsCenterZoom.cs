/*
 * Reads the embedded map's state for .NET callers: each async method calls EnsureMapReady first,
 * then awaits m_scriptInvoker with a script query name and returns the result in the typed form
 * its reader method gives.
 */
using Calvobex.GoogleMap.GeoData;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Calvobex.GoogleMap
{
    public partial class Map : UserControl
    {
        public async Task<bool> IsApiLoadedAsync()
        {
            EnsureMapReady();
            // The API-loaded, map-ready and map-visible checks differ only in the query name
            // passed to GetBoolAsync.
            return await m_scriptInvoker.GetBoolAsync("isApiLoaded");
        }

        public async Task<bool> IsMapReadyAsync()
        {
            EnsureMapReady();
            return await m_scriptInvoker.GetBoolAsync("isMapReady");
        }

        public async Task<bool> IsMapVisibleAsync()
        {
            EnsureMapReady();
            return await m_scriptInvoker.GetBoolAsync("isMapVisible");
        }

        public async Task<LatLngBounds> GetBoundsAsync()
        {
            EnsureMapReady();
            return await m_scriptInvoker.GetBoundsAsync("getBounds");
        }

        public async Task<LatLng> GetCenterAsync()
        {
            EnsureMapReady();
            return await m_scriptInvoker.GetLatLngAsync("getCenter");
        }

        public async Task<double?> GetZoomAsync()
        {
            EnsureMapReady();
            // Zoom comes back as a nullable double, so callers must handle null instead of
            // assuming a number.
            return await m_scriptInvoker.GetNullableDoubleAsync("getZoom");
        }
    }
}
