/*
 * Public fields only, with no logic; Compressive and Young are integers while the other strength
 * values are doubles.
 */
using System;
using System.Collections.Generic;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// The blast's rock properties.
    /// </summary>
    public class PHPRockProperties
    {
        public int BlastPlanId;
        public int Id;
        public int Compressive;
        public int Young;
        public double density;
        public double RockFator;
        public double CompressiveStrength;
        public double Confined;
        public double Poisson;
        public double Tensile;
        public string RockName;
    }
}
