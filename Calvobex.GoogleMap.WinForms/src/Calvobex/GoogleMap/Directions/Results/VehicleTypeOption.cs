/*
 * Transit vehicle kinds reported in directions results; Rail is zero and Other, the last of
 * seventeen members, is sixteen.
 */
namespace Calvobex.GoogleMap.Directions.Results
{
    public enum VehicleTypeOption
    {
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
