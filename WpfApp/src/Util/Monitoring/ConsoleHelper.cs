/*
 * Opens a console window for this process through the Win32 AllocConsole call; its return value is
 * ignored.
 */
namespace WpfApp.Util.Monitoring
{
    using System.Runtime.InteropServices;

    public class ConsoleHelper
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool AllocConsole();

        public static void CreateConsole()
        {
            AllocConsole();
        }
    }
}
