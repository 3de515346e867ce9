namespace Calvobex.GoogleMap.Kml {
    using Calvobex.GoogleMap.Data;
}
