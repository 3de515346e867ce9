/*
 * Turns event data reported by the map webpage into feature-layer events on the map's
 * FeatureLayerCollection. Each method copies six fields out of a dynamic payload into typed locals
 * and passes them, in the same order, to a raise method on that collection.
 */
using System.Windows.Forms;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Calvobex.GoogleMap.FeatureLayers.Collections;

namespace Calvobex.GoogleMap
{
    public partial class WebpageCallback
    {
        /// <summary>
        /// Consumes webpage callback event data.
        /// </summary>
        private void ReportLayerBounds(dynamic data)
        {
            FeatureLayerCollection flc = map.FeatureLayerCollection;
            // Each assignment from the dynamic payload is converted at runtime, so a field of the
            // wrong kind fails here, not at compile time.
            string type = data.type;
            int featureId = data.featureId;
            double clickLat = data.clickLat;
            double clickLng = data.clickLng;
            double centerLat = data.centerLat;
            double centerLng = data.centerLng;
            // This passes the click position first, then the center.
            flc.RaiseFeatureMouseUp(type, featureId, clickLat, clickLng, centerLat, centerLng);
        }

        /// <summary>
        /// Consumes webpage callback event data.
        /// </summary>
        private void ReportLayerCenter(dynamic data)
        {
            FeatureLayerCollection flc = map.FeatureLayerCollection;
            string type = data.type;
            int featureId = data.featureId;
            double clickLat = data.clickLat;
            double clickLng = data.clickLng;
            double centerLat = data.centerLat;
            double centerLng = data.centerLng;
            // This uses the same payload fields as ReportLayerBounds but raises the mouse-move
            // event instead of mouse-up.
            flc.RaiseFeatureMouseMove(type, featureId, clickLat, clickLng, centerLat, centerLng);
        }
    }
}
