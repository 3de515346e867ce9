/*
 * Screen type and size as strings, both empty by default.
 */
namespace iRedes_dll
{
    public class ScreenInfo
    {
		public string ScreenType = "";
        public string ScreenSize = "";
	}
}
