/*
 * Skips the calculation in high-performance mode; otherwise runs calculateWithoutCrestAndToe.
 */
using System;


namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    /// <summary>
    ///     Class representing blasthole
    /// </summary>
    public partial class Borehole : IDisposable
    {
        public void calculateCB()
        {

            // The flag is read on every call, so skipping follows the current mode.
            if (Main.GetInstance(null).HighPerformance)
            {
                return;
            }

            calculateWithoutCrestAndToe();

        }
    }
}
