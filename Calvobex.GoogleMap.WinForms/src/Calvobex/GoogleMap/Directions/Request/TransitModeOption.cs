/*
 * Transit vehicle modes a directions request can name, Bus being zero.
 */
namespace Calvobex.GoogleMap.Directions.Request
{
    public enum TransitModeOption
    {
        Bus,
        Rail,
        Subway,
        Train,
        Tram,
    }
}
