using System;
using System.Threading.Tasks;
using System.Windows.Forms;

using Calvobex.GoogleMap.Styles;

namespace Calvobex.GoogleMap
{
    public partial class Map : UserControl, IMapControl
    {
        /// <summary>
        /// Before the map is initialized, this returns the last cached mapTypeId. Afterwards it
        /// asks boundsController each time and stores the answer in mapTypeId.
        /// </summary>
        public async Task<MapTypeIdOption> GetMapTypeAsync()
        {
            if (IsMapInitialized)
                mapTypeId = await boundsController.acj();
            return mapTypeId;
        }

        /// <summary>
        /// This caches the zoom the same way in pendingZoom, so calls made before initialization
        /// return whatever value was last stored.
        /// </summary>
        public async Task<int> GetZoomAsync()
        {
            if (IsMapInitialized)
                pendingZoom = await boundsController.ack();
            return pendingZoom;
        }

        /// <summary>
        /// The dragging state comes from centerTracker and is cached in clickEnabled, which is
        /// returned unchanged while the map is uninitialized.
        /// </summary>
        public async Task<bool> GetDraggingAsync()
        {
            if (IsMapInitialized)
                clickEnabled = await centerTracker.wz();
            return clickEnabled;
        }

        /// <summary>
        /// Proxy settings are saved before the WebView2 core is awaited. Because this handler is
        /// async void, an exception from the await does not reach the code that raised Load.
        /// </summary>
        private async void MapLoad(object sender, EventArgs e)
        {
            ProxySettings.SaveProxySettings();
            await webView.EnsureCoreWebView2Async(CoreWebView2Environment);
        }
    }
}

internal class ProductInfo
{
    internal static readonly DataRecord ProductData;
    internal const string CompanyName = "Northwind Mapping Systems";
    internal const int LicenseDays = 30;
    internal const string ProductGuid = "F0283FB3-D155-450B-99F0-16A07D13541C";
    internal const string InstallGuid = "4871A96F-5D5B-485A-BEEB-9CD1D271EF73";

    /// <summary>
    /// The static constructor runs once, before ProductData is first used.
    /// </summary>
    static ProductInfo()
    {
        DataRecord record = new DataRecord
        {
            Kind = (byte)NumericHelper.hyp(1),
            Level = (short)NumericHelper.hyp(29),
            Label = StringLookup2.hyx(".610D95E7343855F760766EBE2259338D*?[{NB>%", 751),
            Detail = StringLookup2.hyx("7DB01CB7-93E5-4AE8-BFFE-7DBC534C0DB0", 482),
            Stamp = new DateTime(NumericHelper.hyp(30), NumericHelper.hyp(29), NumericHelper.hyp(31), NumericHelper.hyp(10), NumericHelper.hyp(26), NumericHelper.hyp(10), NumericHelper.hyp(1))
        };
        // ProductData is assigned only after the initializer has filled in every field of record.
        ProductData = record;
    }
}
