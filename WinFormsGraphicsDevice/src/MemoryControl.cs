using System.Diagnostics;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// The memory the program uses, shown in the ribbon while the memory-usage switch is on.
    /// </summary>
    public static class MemoryControl
    {
        public static long EstimateMemoryUsageInMB()
        {
            using (Process process = Process.GetCurrentProcess())
            {
                return process.WorkingSet64 / (1024 * 1024);
            }
        }
    }
}
