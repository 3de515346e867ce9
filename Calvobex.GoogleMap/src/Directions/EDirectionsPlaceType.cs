/*
 * Picks which of three forms, Location, PlaceId or Query, a directions place uses.
 */
namespace Calvobex.GoogleMap.Directions {
    public enum EDirectionsPlaceType {
        Location,
        PlaceId,
        Query
    }
}
