using System;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// An explosive added to the blast by hand, outside the holes' charge rules: the product and
    /// its quantity (kg, or units for a booster). Kept in Terrain.ExtraChargeData and saved with
    /// the design.
    /// </summary>
    [Serializable]
    public class ExtraChargeData
    {
        public Explosives explosive;
        public double Quantity;

        public ExtraChargeData getCopy()
        {
            return new ExtraChargeData
            {
                explosive = explosive?.getCopy(),
                Quantity = Quantity
            };
        }
    }
}
