/// <summary>
/// Callback that receives a single data feature and returns nothing.
/// </summary>
internal delegate void FeatureHandler(Calvobex.GoogleMap.DataLayers.DataFeature feature);
