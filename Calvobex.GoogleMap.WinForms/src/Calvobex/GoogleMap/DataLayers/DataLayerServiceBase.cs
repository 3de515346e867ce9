/*
 * Keeps on/off flags for the map's traffic, transit and bicycling layers, each cached in its own
 * field and kept in step through the script bridge. The getters refresh the cache from the bridge
 * only when the host is initialized, so before that they return the last value set, or false. The
 * setters require an initialized host, update the cache and then push the value to the bridge.
 */
using System;
using System.Threading.Tasks;
 
namespace Calvobex.GoogleMap.DataLayers
{
    public abstract class DataLayerServiceBase
    {
        private readonly ScriptBridge _client;
 
        internal DataLayerServiceBase(ScriptBridge client, DataFeatureEventRaiser callbacks)
        {
            _client = client;
        }
 
 
        private bool _isTrafficLayerEnable;
 
        public async Task<bool> GetTrafficLayerEnableAsync()
        {
            if (_client.Host.IsInitialized)
                _isTrafficLayerEnable = await _client.GetBoundsAsync();
            return _isTrafficLayerEnable;
        }
 
        public void SetTrafficLayerEnable(bool enable)
        {
            // This runs before the field is written, so if the check fails, the cached flag keeps
            // its previous value.
            _client.Host.EnsureInitialized();
            _isTrafficLayerEnable = enable;
            _client.SetBounds(_isTrafficLayerEnable);
        }
 
 
        private bool _isTransitLayerEnable;
 
        public async Task<bool> GetTransitLayerEnableAsync()
        {
            if (_client.Host.IsInitialized)
                _isTransitLayerEnable = await _client.GetInteractiveAsync();
            return _isTransitLayerEnable;
        }
 
        public void SetTransitLayerEnable(bool enable)
        {
            _client.Host.EnsureInitialized();
            _isTransitLayerEnable = enable;
            _client.SetInteractive(_isTransitLayerEnable);
        }
 
        private bool _isBicyclingLayerEnable;
 
        public async Task<bool> GetBicyclingLayerEnableAsync()
        {
            if (_client.Host.IsInitialized)
                _isBicyclingLayerEnable = await _client.GetEnabledAsync();
            return _isBicyclingLayerEnable;
        }
 
        public void SetBicyclingLayerEnable(bool enable)
        {
            _client.Host.EnsureInitialized();
            _isBicyclingLayerEnable = enable;
            _client.SetEnabled(_isBicyclingLayerEnable);
        }
    }
}
