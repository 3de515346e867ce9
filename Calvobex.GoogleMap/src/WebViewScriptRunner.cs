/*
 * Runs JavaScript in a WinForms WebView2 control for the data-layer service and returns the
 * control's JSON-encoded result string.
 */
using Microsoft.Web.WebView2.WinForms;

using System;
using System.Threading.Tasks;

class WebViewScriptRunner : Calvobex.GoogleMap.Data.Abstract_DataLayerService
{
    internal WebViewScriptRunner(WebView2 wv2)
    {
        webView = wv2;
    }

    protected override async Task<string> ExecuteScriptAsync(string script)
    {
        var result = await webView.ExecuteScriptAsync(script);
        return result;
    }

    private readonly WebView2 webView;
}
