/// <summary>
/// Callback taking a data feature, an index and four double values.
/// </summary>
internal delegate void FeatureBoundsHandler(Calvobex.GoogleMap.DataLayers.DataFeature feature, int index, double first, double second, double third, double fourth);
