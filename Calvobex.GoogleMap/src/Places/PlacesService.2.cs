namespace Calvobex.GoogleMap.Places {
    using Calvobex.GoogleMap.Data;
}
