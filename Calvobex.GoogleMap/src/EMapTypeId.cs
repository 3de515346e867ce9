/*
 * Four base map types; Roadmap is value zero and so the default.
 */
namespace Calvobex.GoogleMap {
    public enum EMapTypeId {
        Roadmap,
        Satellite,
        Hybrid,
        Terrain
    }
}
