using System;
using System.Threading.Tasks;
using Calvobex.GoogleMap.Exceptions;

namespace Calvobex.GoogleMap.Elevations
{
    /// <summary>
    /// Wraps the script calls that ask the embedded map for elevations. Results are not returned by
    /// these tasks; they arrive later through the script callback path.
    /// </summary>
    public class ElevationService
    {
        private readonly Action syncScriptHandlingPropertiesWithWebView;
        private readonly Data.Abstract_DataLayerService scriptExecutor;

        internal ElevationService(Action syncScriptHandlingPropertiesWithWebView, Data.Abstract_DataLayerService source)
        {
            this.syncScriptHandlingPropertiesWithWebView = syncScriptHandlingPropertiesWithWebView;
            scriptExecutor = source;
        }

        /// <summary>
        /// Perform elevation requests for individual locations using the Google Maps JavaScript API ElevationService.
        /// <para>Calls back on a provided method with the results of the server query.</para>
        /// </summary>
        /// <param name="request">A locationElevationRequest object defining the request to perform.</param>
        public async Task BeginElevationServiceAsync(LocationElevationRequest request)
        {
            // Script handling settings are pushed to the web view before every call so the reply
            // is handled with the current settings.
            syncScriptHandlingPropertiesWithWebView();
            // The task completes when the script call returns, not when elevation results come
            // back. A null request throws here before any script runs.
            await scriptExecutor.FeatureLayerAsync("functions.getElevationsFromLocations", request.ToJson(0));
        }

        /// <summary>
        /// Perform elevation requests for a path described by a series of latitude/longitude pairs using the Google Maps JavaScript API ElevationService.
        /// <para>Calls back on a provided method with the results of the server query.</para>
        /// </summary>
        /// <param name="request">A pathElevationRequest object defining the request to perform.</param>
        public async Task BeginElevationServiceAsync(PathElevationRequest request)
        {
            // Same ordering as the location request: sync settings first, then start the path
            // lookup.
            syncScriptHandlingPropertiesWithWebView();
            await scriptExecutor.FeatureLayerAsync("functions.getElevationsFromPath", request.ToJson(0));
        }
    }
}
