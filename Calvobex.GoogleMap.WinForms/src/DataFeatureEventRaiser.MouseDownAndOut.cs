/*
 * Rebuilds a feature from mouse-down or mouse-out data-layer arguments, finds the first
 * DataFeatures entry that IsSameFeature accepts, and passes it with its index and pixel and
 * lat/lng coordinates to ClickHandler or HoverHandler respectively.
 */
using Calvobex.GoogleMap.DataLayers;

internal partial class DataFeatureEventRaiser
{
	internal void RaiseDataLayerFeatureMouseDownEvent(dynamic extendedGeometry, string id, dynamic properties, double x, double y, double lat, double lng)
	{
		dynamic feature = this.BuildFeature(extendedGeometry, id, properties);
		// When BuildFeature returns null there is nothing to match, so the event is dropped.
		if (feature == null)
		{
			return;
		}
		for (int index = 0; index < this.DataFeatures.Count; index++)
		{
			if (this.DataFeatures[index].IsSameFeature(feature))
			{
				this.ClickHandler(this.DataFeatures[index], index, x, y, lat, lng);
				// Only the first match is reported; any later entries matching the same feature
				// are skipped.
				break;
			}
		}
	}

	internal void RaiseDataLayerFeatureMouseOutEvent(dynamic extendedGeometry, string id, dynamic properties, double x, double y, double lat, double lng)
	{
		dynamic feature = this.BuildFeature(extendedGeometry, id, properties);
		if (feature == null)
		{
			return;
		}
		for (int index = 0; index < this.DataFeatures.Count; index++)
		{
			if (this.DataFeatures[index].IsSameFeature(feature))
			{
				this.HoverHandler(this.DataFeatures[index], index, x, y, lat, lng);
				break;
			}
		}
	}
}
