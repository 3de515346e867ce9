/*
 * Seventeen vehicle kinds from Rail through Funicular, ending with Other; Rail is value zero, so
 * an unset field reads as Rail.
 */
namespace Calvobex.GoogleMap.Directions {
    public enum EVehicleType {
        Rail,
        MetroRail,
        Subway,
        Tram,
        Monorail,
        HeavyRail,
        CommuterTrain,
        HighSpeedTrain,
        Bus,
        IntercityBus,
        Trolleybus,
        ShareTaxi,
        Ferry,
        CableCar,
        GondolaLift,
        Funicular,
        Other
    }
}
