/*
 * Pairs an explosive and a quantity, or an accessory, as one charge input entry. getQuantity
 * reports Quantity only for bulk or cartridge explosives, and returns 0 when an accessory is set
 * or for any other explosive type.
 */
using System;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.GalrevelAccessories;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    [Serializable()]
    public class InputedChargeAuxiliar
    {
        public Explosives Explosive { get; set; }
        public double Quantity { get; set; }
        public double getQuantity()
        {
            // The accessory check runs before Explosive is read, so Explosive can be null on
            // accessory entries.
            if (GalrevelAccessory != null)
                return 0;

            switch (Explosive.TypeExplosive)
            {
                case Explosives.typeOfExplosive.bulk:
                case Explosives.typeOfExplosive.cartridge:
                    return Quantity;
            }

            return 0;
        }
        public GalrevelAccessories.GalrevelAccessories GalrevelAccessory { get; set; }
    }


}
