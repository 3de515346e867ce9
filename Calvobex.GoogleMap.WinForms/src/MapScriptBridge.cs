/*
 * Connects the renderer base to the map's WebView2 control. Readiness is taken from the map's
 * initialization flag. Boolean and numeric answers are parsed from the text that ReadStringAsync
 * returns, and FetchStateAsync returns the current view as a bitmap.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using Calvobex.GoogleMap;
using Microsoft.Web.WebView2.Core;
using Newtonsoft.Json;

internal partial class MapScriptBridge : Calvobex.GoogleMap.MapRenderer {
    private readonly Calvobex.GoogleMap.Map map;

    internal MapScriptBridge(Calvobex.GoogleMap.Map map, DataRecord record) {
        this.map = map;
    }

    internal override bool IsConnected {
        get {
            bool isInitialized = default;
            isInitialized = map.IsMapInitialized;
            return isInitialized;
        }
    }

    internal override async Task<bool> EvaluateBoolAsync(string script, object[] args = null) {
        string result = await ReadStringAsync(script, args);
        // bool.Parse throws when ReadStringAsync returns null, which happens for a page answer of
        // null, or any text other than true or false.
        return bool.Parse(result);
    }

    internal override async Task<double> EvaluateDoubleAsync(string script, object[] args = null) {
        string result = await ReadStringAsync(script, args);
        return double.Parse(result);
    }

    internal override async Task<object> FetchStateAsync() {
        MemoryStream stream = new MemoryStream();
        // The capture is written into the stream as PNG, and the position is rewound to 0 so that
        // decoding starts at the first byte.
        await map.WebView.CoreWebView2.CapturePreviewAsync(CoreWebView2CapturePreviewImageFormat.Png, stream);
        stream.Position = 0;
        Image image;
        // The decoded image is copied into a new Bitmap before it is disposed. A GDI+ image loaded
        // from a stream needs that stream kept open, and the copy does not.
        using (Image decoded = Image.FromStream(stream))
            image = new Bitmap(decoded);
        stream.Dispose();
        return image;
    }
}
