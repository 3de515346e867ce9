namespace Calvobex.GoogleMap.Elevations {
    using Calvobex.GoogleMap.Data;
}
