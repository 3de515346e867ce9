/*
 * Sends a location to the formatter for its concrete type, trying address locations first and then
 * latitude/longitude locations; any other type, or null, leaves the result null.
 */
using Calvobex.GoogleMap.Directions.Request;

internal class LocationFormatter2
{
    internal static string FormatLocation(int index, ILocation location)
    {
        var addr = location as AddressLocation;
        var isnull = addr == null;
        var result = default(string);

        if(!isnull)
        {
            result = AddressLocationFormatter.FormatAddress(addr);
        }
        else
        {
            var posi = location as LatLngLocation;

            if(posi != null)
            {
                // The index is passed on unchanged, because callers already hand in the nested
                // level.
                result = LatLngLocationFormatter.FormatLatLngLocation(index, posi);
            }
        }
        
        return result;
    }
}
