/*
 * Holds screen information and two reference strings, which are empty by default.
 */
namespace iRedes_dll
{
    public class DRPLrefData
    {
        public ScreenInfo ScreenInfo;
        public string TunLineRef = "";
        public string LaserRef = "";
    }
}
