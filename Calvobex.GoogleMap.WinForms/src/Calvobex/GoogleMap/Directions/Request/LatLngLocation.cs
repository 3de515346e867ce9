/*
 * Carries a location as latitude and longitude doubles, set by the constructor and changeable
 * afterwards.
 */
namespace Calvobex.GoogleMap.Directions.Request;

public class LatLngLocation : ILocation
{
    public double Lat
    {
        get;
        set;
    }
    public double Lng
    {
        get;
        set;
    }
    public LatLngLocation(double lat, double lng)
    {
        this.Lat = lat;
        this.Lng = lng;
    }
}
