using System;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// Result of Histogram.getMic, the maximum instantaneous charge: mic is the largest charge
    /// firing inside one time window and boreholes the holes of that window; maxNumberOfHoles
    /// and boreholesMicByHole describe the window with the most holes; minAndMaxTimeList and
    /// minAndMaxTimeListCharge give the first and last times of those windows.
    /// </summary>
    [Serializable]
    public class MicOptions
    {
        public double mic;
        public List<Borehole> boreholes = new List<Borehole>();
        public int maxNumberOfHoles;
        public List<Borehole> boreholesMicByHole = new List<Borehole>();
        public List<double> minAndMaxTimeList = new List<double>();
        public List<double> minAndMaxTimeListCharge = new List<double>();
    }
}
