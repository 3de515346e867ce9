/*
 * Sets up the map's embedded browser. InitializeAsync awaits srfyx.ae() when srfyx.sdygj is false,
 * builds WebView2 environment options from the shared culture and proxy settings, then creates the
 * environment in UserDataFolder and attaches a basic-authentication handler. ApplyConfiguration
 * writes into the same srfyx static fields that InitializeAsync reads. The three flag queries each
 * call EnsureMapReady before asking the script invoker for a boolean.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Calvobex.GoogleMap.Directions;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.GeoData;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System.Runtime.Remoting;

namespace Calvobex.GoogleMap
{
    /// <summary>
    /// Represents a Google Map control
    /// </summary>
    public partial class Map : UserControl
    {
        /// <summary>
        /// Being async void, it returns to its caller at the first await, so the WebView may not be
        /// ready when the caller continues.
        /// </summary>
        async void InitializeAsync()
        {
            if (!srfyx.sdygj)
            {
                await srfyx.ae();
            }
            var options = new CoreWebView2EnvironmentOptions()
            {
                Language = CultureConventions.GetLanguageCode(s_culture.Value)
            };
            // Extra browser arguments are set only when settings exist and IsDefined returns true;
            // otherwise the environment keeps its default arguments.
            if (s_proxySettings != null)
            {
                if (s_proxySettings.IsDefined())
                {
                    // Host and Port are interleaved with three fixed pieces in this order to form
                    // a single argument string.
                    options.AdditionalBrowserArguments = string.Concat(new string[]
                    {
                        rusmq.qsmdf(6562),
                        s_proxySettings.Host,
                        rusmq.qsmdf(6547),
                        s_proxySettings.Port.ToString(),
                        rusmq.qsmdf(6543)
                    });
                }
            }
            try
            {
                var env = await Microsoft.Web.WebView2.Core.CoreWebView2Environment.CreateAsync(null,
                    UserDataFolder, options);
                await m_webView.EnsureCoreWebView2Async(env);
                // The handler is attached only after EnsureCoreWebView2Async has completed,
                // because CoreWebView2 is not available before then.
                if (m_webView.CoreWebView2 != null)
                {
                    m_webView.CoreWebView2.BasicAuthenticationRequested += OnBasicAuthenticationRequested;
                }
            }
            catch
            {
            }
        }

        static async void ApplyConfiguration(ruski configuration)
        {
            srfyx.sdygi = configuration.rwwrn;
            srfyx.sdygj = configuration.rwwro;
            srfyx.sdygk = configuration.rwwrp;
            if (configuration.rwwrn != null)
            {
                srfyx.sdygi = configuration.rwwrn;
            }
            // When the applied sdygj is false, this runs the same wait as InitializeAsync.
            if (!srfyx.sdygj)
            {
                await srfyx.ae();
            }
        }

        async Task<bool> QueryFirstFlagAsync()
        {
            EnsureMapReady();
            return await m_scriptInvoker.GetBoolAsync(rusmq.qsmdf(6668), Array.Empty<object>());
        }

        async Task<bool> QuerySecondFlagAsync()
        {
            EnsureMapReady();
            return await m_scriptInvoker.GetBoolAsync(rusmq.qsmdf(6762), Array.Empty<object>());
        }

        async Task<bool> QueryThirdFlagAsync()
        {
            EnsureMapReady();
            return await m_scriptInvoker.GetBoolAsync(rusmq.qsmdf(6725), Array.Empty<object>());
        }
    }
}
