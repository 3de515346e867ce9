/*
 * Selects which of seven borehole values a heat map displays.
 */
namespace WinFormsGraphicsDevice.Class.Elements_Class
{
    public enum typeHeatMap
    {
        Altitud,
        Depth,
        subdrill,
        WaterLevel,
        Charge,
        Stemming,
        PowderFactor,
    }
}
