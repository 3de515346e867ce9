/*
 * Checks the Cartridge volume and price derivations and the range checks in the Bulk and Booster
 * constructors, with their exception messages.
 */
using System;
using ChargingHole.Core.Explosives;
using Xunit;

namespace ChargingHole.Core.Tests
{
    public class ProductTests
    {
        [Fact]
        public void CartridgeVolumeIsItsCylinder()
        {
            var cartridge = new Cartridge(1.25, 108, 4000, 0.032, 0.25, 0.26, "Emulsion 32", 2.6, Explosive.priceDefinition.perKilo);

            // The volume is a cylinder of diameter 0.032 m and length 0.25 m: π × 0.016² × 0.25 ≈
            // 0.000201 m³.
            Assert.Equal(0.000201, cartridge.GetMyVolume(), 6);
        }

        [Fact]
        public void CartridgePricedPerUnitDividesByWeight()
        {
            var perUnit = new Cartridge(1.25, 108, 4000, 0.032, 0.25, 0.26, "Emulsion 32", 2.6, Explosive.priceDefinition.perUnit);
            var perKilo = new Cartridge(1.25, 108, 4000, 0.032, 0.25, 0.26, "Emulsion 32", 2.6, Explosive.priceDefinition.perKilo);

            // A price of 2.6 per unit over a 0.26 kg cartridge gives 10 per kilo; a per-kilo price
            // stays 2.6.
            Assert.Equal(10, perUnit.Price, 9);
            Assert.Equal(2.6, perKilo.Price);
        }

        [Fact]
        public void ValueOutOfRangeIsRefusedWithItsMessage()
        {
            // A density of 5 is outside 0.1 to 3, and a booster weight of 0 is below the range;
            // both constructors throw a plain Exception.
            var bulk = Assert.Throws<Exception>(() => new Bulk(5, 100, 3000, "ANFO", 1));
            var booster = Assert.Throws<Exception>(() => new Booster(0.046, 0.215, 0, "Booster 250", 3));

            Assert.Equal("Explosive density value must be in range from 0.1 to 3 g/cm³", bulk.Message);
            Assert.Equal("Explosive weight value must be in range from 1 to 100000 g", booster.Message);
        }
    }
}
