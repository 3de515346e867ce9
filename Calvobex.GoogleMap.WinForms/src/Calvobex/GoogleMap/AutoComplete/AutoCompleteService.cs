/*
 * Exposes autocomplete settings and found-result removal over two bridge objects, and raises
 * AutoCompleteEnd with parsed place results. Each getter queries its bridge only when
 * mapController.Host reports initialized, and caches the answer in a field. Before that, a getter
 * returns the last cached value or the field's initial value. Setters and removal methods call
 * EnsureInitialized first, then update the cache and push the value to the bridge.
 */
using System;
using System.Threading.Tasks;

using Calvobex.GoogleMap.Places;

namespace Calvobex.GoogleMap.AutoComplete
{
    public partial class AutoCompleteService
    {
        private readonly MapBridge markerController;
        private readonly ScriptBridge mapController;

        /// <summary>
        /// Starts true, so GetFindAddressEnableAsync reports enabled until an initialized host
        /// returns its own value.
        /// </summary>
        private bool isFindAddressEnable = true;
        private bool isRouteVisible = true;
        private int found;
        private bool isFindRouteEnable;
        private bool shouldDrawRoute;
        private int foundRouteCount;

        public event EventHandler<AutoCompleteEndEventArgs> AutoCompleteEnd;

        internal AutoCompleteService(
            MapBridge markerController,
            ScriptBridge mapController)
        {
            this.markerController = markerController;
            this.mapController = mapController;
        }

        /// <summary>
        /// Parses the response at index 0 and casts the numeric status to PlacesQueryStatusOption;
        /// with no subscribers, the null-conditional call skips parsing entirely.
        /// </summary>
        internal void RaiseAutoCompleteEnd(
            string response,
            int status)
        {
            AutoCompleteEnd?.Invoke(this,
                new AutoCompleteEndEventArgs
                (PlaceResultParser.ParsePlaceResult(0, response), (PlacesQueryStatusOption)status));
        }

        public async Task<bool> GetFindAddressEnableAsync()
        {
            if (mapController.Host.IsInitialized)
            {
                isFindAddressEnable =
                    await mapController.GetClusteredAsync();
            }

            return isFindAddressEnable;
        }

        public async Task<int> GetFoundAddressCountAsync()
        {
            if (mapController.Host.IsInitialized)
            {
                // The count is overwritten only when initialized; otherwise the previous count,
                // initially zero, is returned.
                found = await markerController.Padding();
            }

            return found;
        }

        public async Task<bool> GetFindRouteEnableAsync()
        {
            if (mapController.Host.IsInitialized)
            {
                isFindRouteEnable = await mapController.GetTileAsync();
            }

            return isFindRouteEnable;
        }

        public void SetFindRouteEnable(bool enable)
        {
            mapController.Host.EnsureInitialized();
            isFindRouteEnable = enable;
            mapController.SetTile(isFindRouteEnable);
        }

        public async Task<bool> GetDrawFoundRouteEnableAsync()
        {
            if (mapController.Host.IsInitialized)
            {
                shouldDrawRoute =
                    await mapController.GetZoomAsync();
            }

            return shouldDrawRoute;
        }

        public void SetDrawFoundRouteEnable(bool enable)
        {
            mapController.Host.EnsureInitialized();
            // Storing the value first keeps the cache equal to what was sent to SetZoom, so later
            // getter calls before initialization return it.
            shouldDrawRoute = enable;
            mapController.SetZoom(shouldDrawRoute);
        }

        public void RemoveAllFoundAddresses()
        {
            // Checks initialization through markerController.Bridge, unlike the getters, which
            // check mapController.Host.
            markerController.Bridge.EnsureInitialized();
            markerController.Refresh();
        }

        public void RemoveFoundAddress(int index)
        {
            markerController.Bridge.EnsureInitialized();
            markerController.Padding(index);
        }

        public void RemoveFoundRoute(int index)
        {
            markerController.Bridge.EnsureInitialized();
            markerController.SetHeading(index);
        }
    }
}
