using Calvobex.GoogleMap.GeoData;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Calvobex.GoogleMap
{
    public partial class Map : UserControl
    {
        public async Task<bool> IsApiLoadedAsync()
        {
            // Every query checks initialization before touching the script bridge, so a call made
            // before the control is ready fails here rather than inside the script invoker.
            EnsureInitialized();
            return await _scriptInvoker.ExecuteBooleanAsync("isApiLoaded");
        }

        public async Task<bool> IsMapReadyAsync()
        {
            EnsureInitialized();
            return await _scriptInvoker.ExecuteBooleanAsync("isMapReady");
        }

        public async Task<bool> IsMapVisibleAsync()
        {
            EnsureInitialized();
            return await _scriptInvoker.ExecuteBooleanAsync("isMapVisible");
        }

        /// <summary>
        /// Bounds and centre come back from script as geographic types.
        /// </summary>
        public async Task<LatLngBounds> GetBoundsAsync()
        {
            EnsureInitialized();
            return await _scriptInvoker.ExecuteLatLngBoundsAsync("getBounds");
        }

        public async Task<LatLng> GetCenterAsync()
        {
            EnsureInitialized();
            return await _scriptInvoker.ExecuteLatLngAsync("getCenter");
        }

        /// <summary>
        /// The zoom is nullable because the script may return no value, for example before the map
        /// exists; callers must handle null.
        /// </summary>
        public async Task<double?> GetZoomAsync()
        {
            EnsureInitialized();
            return await _scriptInvoker.ExecuteNullableDoubleAsync("getZoom");
        }
    }
}
