using System;

namespace WinFormsGraphicsDevice
{
    /// <summary>
    /// Distance/pressure calculation of a larger edition, called only by Main's structure check
    /// for CircleStructure and PolyLineStructure, which nothing in this edition creates.
    /// </summary>
    public static class Reports
    {
        public static double calculatingDistance(string value, double p1, double p2, double p3, double p4, double p5, double p6, double p7, double pressure, int lawIndex, bool inverse)
        {
            throw new NotSupportedException("The structure distance calculation is not part of this edition.");
        }
    }
}
