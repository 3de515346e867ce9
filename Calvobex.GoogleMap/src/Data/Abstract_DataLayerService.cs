/*
 * Turns a method name and argument list into script text, hands it to a subclass's
 * ExecuteScriptAsync, and converts the returned string into typed values. Each typed getter calls
 * FeatureLayerAsync first and then parses its reply. The bool, int and double getters throw on
 * text they cannot parse, while the nullable and OrNull variants return null instead. Double and
 * float arguments are written with invariant culture, and every other argument uses its ToString
 * text. Events is static, so all instances and subclasses share one value.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;
using Calvobex.GoogleMap.WinForms;
using System.Net.Http;
using System.Globalization;
using Calvobex.GoogleMap.Exceptions;
using Calvobex.GoogleMap.GeoData;

namespace Calvobex.GoogleMap.Data
{
    internal abstract partial class Abstract_DataLayerService
    {
        private static DataLayerEvents events;

        internal static DataLayerEvents Events
        {
            get => events;
            // Only code inside this class can replace the shared events object.
            private set => events = value;
        }

        private static readonly string framework;

        /// <summary>
        /// Implementers run the finished script text and return its result as a string, and every
        /// getter here depends on this one call.
        /// </summary>
        protected abstract Task<string> ExecuteScriptAsync(string script);

        internal async Task<bool> GetBoolAsync(string method, params object[] args)
        {
            string result = await FeatureLayerAsync(method, args);
            return bool.Parse(result);
        }

        internal async Task<int> GetIntAsync(string method, params object[] args)
        {
            string result = await FeatureLayerAsync(method, args);
            return int.Parse(result);
        }

        internal async Task<double> GetDoubleAsync(string method, params object[] args)
        {
            string result = await FeatureLayerAsync(method, args);
            // Invariant culture reads a dot as the decimal separator, so a reply such as 3.25
            // parses the same on any machine locale.
            return double.Parse(result, CultureInfo.InvariantCulture);
        }

        internal async Task<double?> GetNullableDoubleAsync(string method, params object[] args)
        {
            string result = await FeatureLayerAsync(method, args);
            // Any parse failure, such as a non-numeric reply, yields null instead of an exception.
            try
            {
                return double.Parse(result, CultureInfo.InvariantCulture);
            }
            catch
            {
                return null;
            }
        }

        internal async Task<LatLng> GetLatLngAsync(string method, params object[] args)
        {
            string response = await FeatureLayerAsync(method, args);
            return new LatLng(TrimResult(response));
        }

        internal async Task<LatLng> GetLatLngOrNullAsync(string method, params object[] args)
        {
            string response = TrimResult(await FeatureLayerAsync(method, args));
            // A trimmed reply equal to ScriptResults.ErrorString means there is no position, so
            // null is returned instead of parsing it.
            LatLng result = (response == ScriptResults.ErrorString) ? null : new LatLng(response);
            return result;
        }

        internal async Task<LatLngBounds> GetBoundsAsync(string method, params object[] args)
        {
            string response = await FeatureLayerAsync(method, args);
            return new LatLngBounds(TrimResult(response));
        }

        internal async Task<string> FeatureLayerAsync(string method, params object[] _params)
        {
            string script = method + "(";
            // Arguments are appended in order, with a comma after each one except the last, and
            // the call is closed with ");".
            for (int param = 0; param < _params.Length; param++)
            {
                script += "{0}";
                if (_params[param].GetType() == typeof(double))
                {
                    // Invariant formatting keeps 1.5 as 1.5, whereas a comma-decimal locale would
                    // write 1,5 and split it into two script arguments.
                    double x = (double)_params[param];
                    script += x.ToString(CultureInfo.InvariantCulture);
                }
                else if (_params[param].GetType() == typeof(float))
                {
                    float x = (float)_params[param];
                    script += x.ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    script += _params[param]?.ToString();
                }
                script += "{0}";
                if (param < _params.Length - 1)
                {
                    script += ",";
                }
            }
            script += ");";
            return await ExecuteScriptAsync(script);

        }

    }
}
