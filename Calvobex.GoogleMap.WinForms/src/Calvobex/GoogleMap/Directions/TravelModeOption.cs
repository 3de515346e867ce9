/*
 * Travel modes for directions; Driving is zero, so also the default value.
 */
namespace Calvobex.GoogleMap.Directions
{
    public enum TravelModeOption
    {
        Driving,
        Bicycling,
        Transit,
        Walking,
    }
}
