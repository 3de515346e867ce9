/*
 * Sends direction and auto-display-route commands to a data-layer executor while keeping a local
 * list of DirectionsResult objects. Every async method first invokes the handler given at
 * construction, then awaits a named command on the executor. The removal methods await their
 * command before clearing and dropping local entries.
 */
using Calvobex.GoogleMap.Data;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.Directions
{
    public sealed class DirectionsService
    {
        private readonly System.Action _handler;
        private readonly Data.Abstract_DataLayerService _executor;
        private List<DirectionsResult> _items;
        internal List<DirectionsResult> Items { get { return _items; } private set { _items = value; } }
        internal DirectionsService(System.Action handler,Data.Abstract_DataLayerService executor)
        {
            this._handler = handler;
            this._executor = executor;
            Items = new List<DirectionsResult>();
        }
        public async Task BeginDirectionsServiceAsync(DirectionsRequest request)
        {
            _handler.Invoke();
            var dat = request.ToJson(0);
            await _executor.FeatureLayerAsync("Calc", dat);
        }
        public async Task<bool> GetAutoDisplayRoutesEnableAsync()
        {
            _handler.Invoke();
            return await _executor.GetBoolAsync("AutoDisplayRoutes");
        }

        public async Task SetAutoDisplayRoutesEnableAsync(bool enable)
        {
            _handler.Invoke();
            await _executor.FeatureLayerAsync("EnableAutoDisplayRoutes", enable);
        }

        /// <summary>
        /// This reads only the local list; it neither invokes the handler nor queries the executor.
        /// </summary>
        public int GetAutoDisplayRoutesCount()
        {
            return Items.Count;
        }

        /// <summary>
        /// An index outside 0 to Count minus 1 makes the List indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public DirectionsResult GetAutoDisplayRoutesDirectionsResult(int index)
        {
            return Items[index];
        }

        public async Task RemoveAutoDisplayRouteAsync(int index)
        {
            _handler.Invoke();
            await _executor.FeatureLayerAsync("removeAutoDisplayRoute", index);
            // An invalid index throws here, after the remove command has already been sent.
            Items[index].Clear();
            Items.RemoveAt(index);
        }

        public async Task RemoveAllAutoDisplayRoutesAsync()
        {
            _handler.Invoke();
            await _executor.FeatureLayerAsync("removeAllAutoDisplayRoutes");
            // Each result is cleared before the list itself is emptied.
            foreach(var item in Items)
            {
                item.Clear();
            }
            Items.Clear();
        }
    }
}
