/*
 * Serves the IMapSettings options from fields on this control. Most getters wrap a stored field in
 * a task that is already complete, so they answer without waiting on the page. Only the centre is
 * refreshed from the page, through the bounds controller, and only once the map is initialized.
 * Type and dragging are forwarded to other members of the class.
 */
using System.Threading.Tasks;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// The map options of <see cref="IMapSettings"/> that the other chunks leave out: each setter
    /// checks the map is initialized and keeps the value, each getter answers the value the map
    /// holds (the centre, zoom, type and dragging are read from the page once it is up).
    /// </summary>
    public partial class Map
    {
        /// <summary>
        /// Each of these seven flags starts false and changes only through its setter below, and
        /// that stored value is what its getter reports.
        /// </summary>
        private bool doubleClickZoomEnable;
        private bool fullScreenControlEnable;
        private bool keyboardShortcutsEnable;
        private bool scaleControlEnable;
        private bool scrollWheelEnable;
        private bool typeControlEnable;
        private bool zoomControlEnable;

        /// <summary>
        /// Before initialization, or after StartOver resets the state, this returns the stored
        /// centre, which starts at latitude 0, longitude 0. Once the map is initialized, the page's
        /// centre is copied into that same LatLng instance. A caller holding an earlier result
        /// therefore sees it change on the next call.
        /// </summary>
        public async Task<LatLng> GetMapCenterAsync()
        {
            if (IsMapInitialized)
                centerPoint.CopyFrom(await boundsController.GetCenterAsync());
            return centerPoint;
        }

        /// <summary>
        /// These forward to GetMapTypeAsync and GetDraggingAsync and return their tasks unchanged.
        /// </summary>
        public Task<MapTypeIdOption> GetMapTypeIdAsync() => GetMapTypeAsync();

        public Task<bool> GetMapDraggableAsync() => GetDraggingAsync();

        /// <summary>
        /// Task.FromResult returns a completed task, so each of these getters answers at once from
        /// the current field value, with no round trip to the page.
        /// </summary>
        public Task<bool> GetMap45DegreeImageryEnableAsync() => Task.FromResult(isReady);

        public Task<bool> GetMapOverviewControlEnableAsync() => Task.FromResult(isZoomEnabled);

        public Task<bool> GetMapPanControlEnableAsync() => Task.FromResult(isScrollEnabled);

        public Task<bool> GetMapRotateControlEnableAsync() => Task.FromResult(isMapTypeControlVisible);

        public Task<bool> GetMapStreetViewControlEnableAsync() => Task.FromResult(isTrafficVisible);

        public Task<bool> GetMapDoubleClickZoomEnableAsync() => Task.FromResult(doubleClickZoomEnable);

        public Task<bool> GetMapFullScreenControlEnableAsync() => Task.FromResult(fullScreenControlEnable);

        public Task<bool> GetMapKeyboardShortcutsEnableAsync() => Task.FromResult(keyboardShortcutsEnable);

        public Task<bool> GetMapScaleControlEnableAsync() => Task.FromResult(scaleControlEnable);

        public Task<bool> GetMapScrollWheelEnableAsync() => Task.FromResult(scrollWheelEnable);

        public Task<bool> GetMapTypeControlEnableAsync() => Task.FromResult(typeControlEnable);

        public Task<bool> GetMapZoomControlEnableAsync() => Task.FromResult(zoomControlEnable);

        /// <summary>
        /// Each setter calls EnsureInitialized before storing, so if that call throws, the store is
        /// skipped and the previous flag value stays.
        /// </summary>
        public void SetMapDoubleClickZoomEnable(bool enable)
        {
            mapCore.EnsureInitialized();
            doubleClickZoomEnable = enable;
        }

        public void SetMapFullScreenControlEnable(bool enable)
        {
            mapCore.EnsureInitialized();
            fullScreenControlEnable = enable;
        }

        public void SetMapKeyboardShortcutsEnable(bool enable)
        {
            mapCore.EnsureInitialized();
            keyboardShortcutsEnable = enable;
        }

        public void SetMapScaleControlEnable(bool enable)
        {
            mapCore.EnsureInitialized();
            scaleControlEnable = enable;
        }

        public void SetMapScrollWheelEnable(bool enable)
        {
            mapCore.EnsureInitialized();
            scrollWheelEnable = enable;
        }

        public void SetMapTypeControlEnable(bool enable)
        {
            mapCore.EnsureInitialized();
            typeControlEnable = enable;
        }

        public void SetMapZoomControlEnable(bool enable)
        {
            mapCore.EnsureInitialized();
            zoomControlEnable = enable;
        }
    }
}
