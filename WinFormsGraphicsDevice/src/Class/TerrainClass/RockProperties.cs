/*
 * Holds a named rock's mechanical values with preset defaults and compares two such sets field by
 * field. The class is marked serializable while the Main reference is excluded. A deserialized
 * instance therefore carries every value but a null Main.
 */
using System;

namespace WinFormsGraphicsDevice.Class.TerrainClass
{
    [Serializable()]
    public class RockProperties
    {

        [NonSerialized()]
        private Main Main;

        private string rockName  = "";public string RockName { get => rockName; set => rockName = value; }
        private double density = 2.7;public double Density { get => density; set => density = value; }
        private int compressive = 150;public int Compressive { get => compressive; set => compressive = value; }
        private int young = 55;public int Young { get => young; set => young = value; }
        private double rockFactor = 10; public double RockFactor { get => rockFactor; set => rockFactor = value; }
        private double dynamicCompresive = 241;public double DynamicCompresive { get => dynamicCompresive; set => dynamicCompresive = value; }
        private double dynamicConfined = 4.2; public double DynamicConfined { get => dynamicConfined; set => dynamicConfined = value; }
        private double dynamicTensile = 39.3;public double DynamicTensile { get => dynamicTensile; set => dynamicTensile = value; }
        private double poissonsRatios = 0.25;public double PoissonsRatios { get => poissonsRatios; set => poissonsRatios = value; }

        public RockProperties(Main Main)
        {
            this.Main = Main;
        }


        /// <summary>
        /// Names match when they are equal ignoring case, and every numeric field must differ by at
        /// most 0.001. The int fields compressive and young therefore have to be exactly equal,
        /// because any integer difference is at least 1. A null argument or a null RockName throws
        /// NullReferenceException.
        /// </summary>
        public static bool areEquals(RockProperties r1, RockProperties r2)
        {
            if (r1.RockName.ToLower() != r2.RockName.ToLower()) return false;
            if (Math.Abs(r1.density - r2.density) > 0.001) return false;
            if (Math.Abs(r1.compressive - r2.compressive) > 0.001) return false;
            if (Math.Abs(r1.young - r2.young) > 0.001) return false;
            if (Math.Abs(r1.rockFactor - r2.rockFactor) > 0.001) return false;
            if (Math.Abs(r1.dynamicCompresive - r2.dynamicCompresive) > 0.001) return false;
            if (Math.Abs(r1.dynamicConfined - r2.dynamicConfined) > 0.001) return false;
            if (Math.Abs(r1.dynamicTensile - r2.dynamicTensile) > 0.001) return false;
            if (Math.Abs(r1.poissonsRatios - r2.poissonsRatios) > 0.001) return false;

            return true;
        }

    }
}
