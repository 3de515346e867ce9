/*
 * Declares Win32 interop for a window's device context and rectangle, a WinInet option setter, and
 * map-type and unit-system enums. The User32 calls work on window handles, and a context taken
 * with GetWindowDC has to be handed back through ReleaseDC with the same window handle.
 */
using System;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace Calvobex.Lib.Shared.GdiPlus
{
    /// <summary>
    /// Sequential layout keeps the four ints in the order the Win32 RECT structure expects: left,
    /// top, right, bottom.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Rect32
    {
        public int Left;
        public int Top;

        public int Right;

        public int Bottom;
    }

    public static class User32
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowDC(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDc);

        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowRect(IntPtr hWnd, ref Rect32 rect);
    }
}

namespace Calvobex.Lib.Shared.Win32
{
    public static class WinInet
    {
        public const int InternetOptionSettingsChanged = 39;
        public const int InternetOptionRefresh = 37;

        /// <summary>
        /// SetLastError lets a caller read the failure code with Marshal.GetLastWin32Error after a
        /// false return.
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true)]
        public static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int dwBufferLength);
    }
}

namespace Calvobex.GoogleMap
{
    public enum MapTypeIdOption
    {
        Roadmap,
        Satellite,
        Hybrid,
        Terrain,
        OpenStreetMap
    }

    public enum UnitSystemOption
    {
        Metric,
        Imperial,
    }
}
