/// <summary>
/// Callback taking a data feature, an index, four doubles and a mouse button.
/// </summary>
internal delegate void FeatureMouseHandler(Calvobex.GoogleMap.DataLayers.DataFeature feature, int index, double first, double second, double third, double fourth, Calvobex.GoogleMap.Events.MouseButtonOption button);
