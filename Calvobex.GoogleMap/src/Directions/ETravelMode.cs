/*
 * Names four travel modes, with Driving as value zero and so the default.
 */
namespace Calvobex.GoogleMap.Directions {
    public enum ETravelMode {
        Driving,
        Bicycling,
        Transit,
        Walking
    }
}
