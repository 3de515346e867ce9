using Calvobex.GoogleMap.Events;

/// <summary>
/// Raises the data layer feature events coming from the map and hands the
/// matching data feature to the registered handlers.
/// </summary>
internal partial class DataFeatureEventRaiser
{
    /// <summary>
    /// Raises the data layer remove feature event.
    /// </summary>
    /// <param name="extendedGeometry">The extended geometry of the removed feature.</param>
    /// <param name="id">The data feature <c>id</c> that is removed.</param>
    /// <param name="properties">The data feature properties.</param>
    internal void RaiseDataLayerRemoveFeatureEvent
    (
        dynamic extendedGeometry,
        string id,
        dynamic properties
    )
    {
        dynamic feature = ResolveFeature(extendedGeometry, id, properties);
        if (feature != null)
        {
            FeatureEvents(feature);
        }
    }

    /// <summary>
    /// Raises a data layer feature mouse button event for the first data feature
    /// that matches the event's feature.
    /// </summary>
    /// <param name="extendedGeometry">The extended geometry of the feature.</param>
    /// <param name="id">The data feature id associated with the event.</param>
    /// <param name="properties">The data feature properties.</param>
    /// <param name="x">The X screen position of the event.</param>
    /// <param name="y">The Y screen position of the event.</param>
    /// <param name="lat">The latitude position of the event.</param>
    /// <param name="lng">The longitude position of the event.</param>
    /// <param name="button">The <see cref="MouseButtonOption"/> of the event.</param>
    internal void RaiseDataLayerFeatureMouseButtonEvent
    (
        dynamic extendedGeometry,
        string id,
        dynamic properties,
        double x,
        double y,
        double lat,
        double lng,
        MouseButtonOption button
    )
    {
        dynamic feature = ResolveFeature(extendedGeometry, id, properties);
        if (feature != null)
        {
            for (int i = 0; i < DataFeatures.Count; i++)
            {
                if (DataFeatures[i].Matches(feature))
                {
                    LayerOptions.Invoke(DataFeatures[i], i, x, y, lat, lng, button);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Raises the data layer feature mouse double click event for the first data feature
    /// that matches the event's feature.
    /// </summary>
    /// <param name="extendedGeometry">The extended geometry of the feature.</param>
    /// <param name="id">The data feature id associated with the event.</param>
    /// <param name="properties">The data feature properties.</param>
    /// <param name="x">The X screen position of the event.</param>
    /// <param name="y">The Y screen position of the event.</param>
    /// <param name="lat">The latitude position of the event.</param>
    /// <param name="lng">The longitude position of the event.</param>
    internal void RaiseDataLayerFeatureMouseDoubleClickEvent
    (
        dynamic extendedGeometry,
        string id,
        dynamic properties,
        double x,
        double y,
        double lat,
        double lng
    )
    {
        dynamic feature = ResolveFeature(extendedGeometry, id, properties);
        if (feature != null)
        {
            for (int i = 0; i < DataFeatures.Count; i++)
            {
                if (DataFeatures[i].Matches(feature))
                {
                    LayerState.Invoke(DataFeatures[i], i, x, y, lat, lng);
                    break;
                }
            }
        }
    }
}
