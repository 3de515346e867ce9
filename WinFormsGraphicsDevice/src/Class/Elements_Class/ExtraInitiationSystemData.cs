using System;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Controles
{
    /// <summary>
    /// An initiation product (detonator, cord...) added to the blast by hand, with its quantity.
    /// Kept in Terrain.ExtraInitiationSystemData and saved with the design.
    /// </summary>
    [Serializable]
    public class ExtraInitiationSystemData
    {
        public Detonator detonator;
        public double Quantity;

        public ExtraInitiationSystemData getCopy()
        {
            return new ExtraInitiationSystemData
            {
                detonator = detonator?.getCopy(),
                Quantity = Quantity
            };
        }
    }
}
