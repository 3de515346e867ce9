/*
 * Represents one KML layer belonging to a collection and holds its id, URL, options and status.
 * Reads return the stored id and URL, and a new options object built from the held one. SetUrl and
 * SetOptions ignore null or empty input. Valid changes go to helper classes: the URL change goes
 * through the owning collection, and new options are merged into the held object before the layer
 * is pushed. Metadata loading is handed to a helper and awaited.
 */
using Calvobex.GoogleMap.Kml.Data;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Calvobex.GoogleMap.Kml
{
    public class KmlLayer
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private KmlLayerCollection kmlCollection;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string layerId;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string url;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private KmlLayerOptions options;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private KmlLayerStatusOption status;

        internal KmlLayerCollection Collection
        {
            get { return kmlCollection; }
            private set { kmlCollection = value; }
        }

        internal string LayerId
        {
            get { return layerId; }
            private set { layerId = value; }
        }
        internal string Url
        {
            get { return url; }
            set { url = value; }
        }
        internal KmlLayerOptions Options
        {
            get { return options; }
            private set { options = value; }
        }
        public KmlLayerStatusOption Status
        {
            get { return status; }
            internal set { status = value; }
        }
        internal KmlLayer(KmlLayerCollection kmlCollection, string layerId, string url)
        {
            this.kmlCollection = kmlCollection;
            this.LayerId = layerId;
            this.Url = url;
            // Each layer starts with its own freshly created options object rather than a shared
            // one.
            this.Options = new KmlLayerOptions();
            this.Status = KmlLayerStatusOption.Unknown;

        }
        internal KmlLayer(KmlLayerCollection kmlCollection, string layerId, string url, KmlLayerOptions options)
        {
            // A new options object is built from the argument instead of keeping the caller's
            // instance.
            this.Options = new KmlLayerOptions(options);
            this.kmlCollection = kmlCollection;
            this.LayerId = layerId;
            this.Url = url;
        }
        public string GetLayerId()
        {
            return this.LayerId;
        }
        public string GetUrl()
        {
            return this.Url;
        }
        public void SetUrl(string url)
        {
            if (string.IsNullOrEmpty(url)) return;
            // The change goes through the owning collection, keyed by this layer's id, rather than
            // being written to Url here.
            KmlLayerExtensions.AddUpdateLayerAsync(this.Collection, this.LayerId, url);
        }
        public KmlLayerOptions GetOptions()
        {
            // Callers get a new object built from the held options, not the instance this layer
            // keeps.
            return new KmlLayerOptions(this.Options);
        }
        public void SetOptions(KmlLayerOptions options)
        {
            if (options == null) return;
            // Values are merged into the held options first, so the push that follows sends the
            // updated settings.
            KmlLayerExtensions2.CopyOptionsFrom(this.Options, options);
            KmlLayerExtensions2.PushLayerOptions(this);
        }
        public async Task<KmlLayerMetadata> GetMetadataAsync()
        {
            return await KmlLayerExtensions2.LoadMetadataAsync(this);
        }
    }
}
