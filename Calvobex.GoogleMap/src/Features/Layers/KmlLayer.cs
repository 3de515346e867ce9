namespace Calvobex.GoogleMap.Features.Layers {
    using Calvobex.GoogleMap.Kml;
    using Calvobex.GoogleMap.Geocodings;

    using Calvobex.GoogleMap.Events;
    using Calvobex.GoogleMap.FeatureLayers;
}
