/*
 * Groups a coordinate system, bearing and equipment data; PlanIdRef and SetUpType are untyped
 * objects, so any JSON shape fits them.
 */
using Newtonsoft.Json;
using System;

namespace WinFormsGraphicsDevice.MWD_api.Model
{
    public class PositionQuality
    {
        public Coordsystem Coordsystem { get; set; }
        public object PlanIdRef { get; set; }
        public string Bearing { get; set; }
        public EquipmentData EquipmentData { get; set; }
        public Object SetUpType { get; set; }

    }
}
