/*
 * Passes a cluster mouse event from the webpage's dynamic payload to the map's feature layer
 * collection, casting each field to its expected type.
 */
using Calvobex.GoogleMap.FeatureLayers.Collections;
using System.Linq;

namespace Calvobex.GoogleMap
{
	public partial class WebpageCallback
	{
		private void ExportLayers(dynamic a)
		{
			FeatureLayerCollection featureLayerCollection = this.map.FeatureLayerCollection;
			// selectionKeys arrives as a JSON string of integers and becomes a list; a missing or
			// mistyped field fails at runtime through the dynamic casts.
			featureLayerCollection.RaiseClusterMouseEvent((int)a.action, (string)a.id, (int)a.layerZIndex, JsonHelper.Deserialize<int[]>((string)a.selectionKeys).ToList<int>(), (double)a.fillOpacity, (double)a.scale, (double)a.strokeOpacity, (double)a.strokeWeight);
		}
	}
}
