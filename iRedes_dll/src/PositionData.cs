/*
 * Coordinate system, a referenced plan id and a bearing, with the bearing defaulting to zero.
 */
namespace iRedes_dll
{
    public class PositionData
    {
        public Coordsystem Coordsystem;
        public string PlanIdRef = "";
        public string Bearing = "0";
    }
}
