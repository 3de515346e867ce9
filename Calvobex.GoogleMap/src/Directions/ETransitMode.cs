/*
 * Names five transit modes: Bus, Rail, Subway, Train and Tram.
 */
namespace Calvobex.GoogleMap.Directions {
    public enum ETransitMode {
        Bus,
        Rail,
        Subway,
        Train,
        Tram
    }
}
