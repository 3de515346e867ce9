/*
 * Keeps a dictionary of KML layers keyed by layer id and mirrors each change onto a map through a
 * bridge service that calls named script functions. Each async public method first runs the
 * supplied status check and then calls the bridge. Adds and removals change the dictionary only
 * after the bridge call completes, so a failed call leaves it unchanged. Updates look the layer up
 * by id first, so an unknown id throws before anything reaches the bridge.
 */
using Calvobex.GoogleMap.Exceptions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.Kml
{
    public sealed class KmlLayerCollection
    {
        /// <summary>
        /// Keys are layer ids, and the indexer throws KeyNotFoundException for an id that isn't
        /// stored.
        /// </summary>
        internal Dictionary<String, KmlLayer> Layers { get; private set; }
        public KmlLayer this[string layerId]
        {
            get { return Layers[layerId]; }
        }

        readonly Action BridgeCheckStatus;
        readonly Data.Abstract_DataLayerService Bridge;

        internal KmlLayerCollection(Action bridgeCheckStatus, Data.Abstract_DataLayerService bridge)
        {
            BridgeCheckStatus = bridgeCheckStatus;
            Bridge = bridge;
            Layers = new Dictionary<string, KmlLayer>();
        }

        public bool ContainsLayer(string layerId)
        {
            return this.Layers.Keys.Contains(layerId);
        }
        public async Task<KmlLayer> AddLayerAsync(string layerId, string url)
        {
            BridgeCheckStatus();

            // Null and empty strings both raise ArgumentNullException before a layer is built or
            // the bridge is called.
            if (String.IsNullOrEmpty(layerId) || String.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException();
            }

            KmlLayer kmlLayer = new KmlLayer(layerId, url);

            return await AddLayerAsync(kmlLayer);
        }
        public async Task<KmlLayer> AddLayerAsync(string layerId, string url, KmlLayerOptions options)
        {
            BridgeCheckStatus();
            if (String.IsNullOrEmpty(layerId) || String.IsNullOrEmpty(url))
            {
                throw new ArgumentNullException();
            }
            KmlLayer kmlLayer = new KmlLayer(layerId, url, options);
            return await AddLayerAsync(kmlLayer);
        }

        public async Task SetLayerUrlAsync(string layerId, string url)
        {
            BridgeCheckStatus();

            KmlLayer kmlLayer = Layers[layerId];
            // Status is reset to Unknown before the new URL is sent, and nothing here sets it
            // again.
            kmlLayer.Status = EKmlLayerStatus.Unknown;
            kmlLayer.SetUrl(url);

            await Bridge.FeatureLayerAsync("GoogleMapFunctions.setLayerUrl", layerId, url);
        }

        public async Task SetLayerOptionsAsync(string layerId, KmlLayerOptions options)
        {
            BridgeCheckStatus();

            KmlLayer kmlLayer = Layers[layerId];
            kmlLayer.SetOptions(options);

            // The options are read back from the layer after SetOptions, so the map gets whatever
            // the layer now stores rather than the raw argument.
            await Bridge.FeatureLayerAsync("GoogleMapFunctions.setLayerOptions", kmlLayer.LayerId, kmlLayer.GetOptions().Clickable,
                kmlLayer.GetOptions().PreserveViewport, kmlLayer.GetOptions().ScreenOverlays, kmlLayer.GetOptions().ZIndex);
        }

        public async Task<KmlLayerMetadata> GetLayerMetadataAsync(string layerId)
        {
            BridgeCheckStatus();

            // The bridge returns the metadata as a JSON string, and the id is not checked against
            // the dictionary first.
            string json = await Bridge.FeatureLayerAsync("GoogleMapFunctions.getLayerMetadata", layerId);

            return new KmlLayerMetadata(json, 0);
        }

        public async Task RemoveLayerAsync(string layerId)
        {
            BridgeCheckStatus();

            await RemoveLayerInternalAsync(layerId);
        }

        public async Task RemoveAllLayersAsync()
        {
            BridgeCheckStatus();

            // Keys are copied because RemoveLayerInternalAsync removes entries during the loop.
            // Layers go one at a time, so a failing call stops the loop and leaves the remaining
            // layers in place.
            var keys = Layers.Keys.ToList();
            foreach (var layerId in keys)
            {
                await RemoveLayerInternalAsync(layerId);
            }
        }

        private async Task<KmlLayer> AddLayerAsync(KmlLayer kmlLayer)
        {
            await Bridge.FeatureLayerAsync("GoogleMapFunctions.addLayer", kmlLayer.LayerId, kmlLayer.GetUrl(),
                kmlLayer.GetOptions().Clickable, kmlLayer.GetOptions().PreserveViewport, kmlLayer.GetOptions().ScreenOverlays, kmlLayer.GetOptions().ZIndex);

            // The entry is stored only after the bridge call succeeds, and Dictionary.Add throws
            // if the id is already present.
            Layers.Add(kmlLayer.LayerId, kmlLayer);

            return kmlLayer;
        }

        private async Task RemoveLayerInternalAsync(string layerId)
        {
            await Bridge.FeatureLayerAsync("GoogleMapFunctions.removeLayer", layerId);

            // Remove returns false for an absent id instead of throwing, so removing an unknown
            // layer still sends the remove call to the bridge.
            Layers.Remove(layerId);
        }

    }
}
