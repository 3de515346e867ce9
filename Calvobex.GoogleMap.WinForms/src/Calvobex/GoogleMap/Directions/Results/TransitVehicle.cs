/*
 * Describes a transit vehicle by its name, an optional type, and both an Icon and a LocalIcon
 * string.
 */
namespace Calvobex.GoogleMap.Directions.Results
{
    using Calvobex.GoogleMap.GeoData;
    using System;

    public class TransitVehicle
    {
        public string Name { get; set; }
        public VehicleTypeOption? Type { get; set; }
        public string Icon { get; set; }
        public string LocalIcon { get; set; }
    }
}
