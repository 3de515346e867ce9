/*
 * Tests ChargeRule.CalculateDistribution on one hole read through dynamic members: a 10 m vertical
 * hole whose 2 m of stemming leaves an 8 m column. Each test builds a rule from ChargeRuleRow
 * entries and reads the quantity and unit of each output row. The fit row takes whatever length
 * the other rows leave, a row that runs past the column top is cut, and bad rules and holes throw
 * Exception with a fixed message.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using ChargingHole.Core.ChargeRule;
using ChargingHole.Core.Explosives;
using Xunit;
using Unit = ChargingHole.Core.ChargeRule.ChargeRuleRow.Measurement_unit;

namespace ChargingHole.Core.Tests
{
    public class ChargeDistributionTests
    {
        /// <summary>
        /// Float fields named X, Y and Z, which the calculation reads dynamically from the collar
        /// and toe positions.
        /// </summary>
        private struct Position
        {
            public float X, Y, Z;
        }

        // A vertical 10 m hole of 100 mm with 2 m of stemming: an 8 m charge column.
        private static dynamic Hole(double stemming = 2)
        {
            // ExpandoObject supplies exactly the members the calculation reads: Driller.Diameter,
            // Stemming, PositionCollar and PositionToe. The last test leaves Driller out.
            dynamic driller = new ExpandoObject();
            driller.Diameter = 0.1;
            dynamic borehole = new ExpandoObject();
            borehole.Driller = driller;
            borehole.Stemming = stemming;
            borehole.PositionCollar = new Position { X = 5, Y = 5, Z = 10 };
            borehole.PositionToe = new Position { X = 5, Y = 5, Z = 0 };
            return borehole;
        }

        private static ChargeRuleRow Row(Products.Product product, double quantity, Unit unit, bool fit = false)
        {
            // Colour is irrelevant to the distribution; UsedForFit marks the single row that fills
            // the remaining length.
            return new ChargeRuleRow(product, quantity, unit, System.Drawing.Color.Empty) { UsedForFit = fit };
        }

        /// <summary>
        /// Density 0.8 lies inside the 0.1 to 3 range that the Bulk constructor checks.
        /// </summary>
        private static Bulk Anfo() => new Bulk(0.8, 100, 3000, "ANFO", 1);

        [Fact]
        public void FitRowFillsWhatTheOtherRowsLeave()
        {
            var rule = new ChargeRule.ChargeRule();
            rule.ChargeRuleList.Add(Row(new Booster(0.046, 0.215, 0.25, "Booster 250", 3), 1, Unit.kg));
            // The 0.01 m given here is replaced by the fitted length.
            rule.ChargeRuleList.Add(Row(Anfo(), 0.01, Unit.m, fit: true));
            rule.ChargeRuleList.Add(Row(new Deck.Deck(), 100, Unit.cm));

            List<dynamic> data = ChargeRule.ChargeRule.CalculateDistribution(Hole(), rule).data;

            Assert.Equal(3, data.Count);
            // The booster keeps its quantity, 1 kg.
            Assert.Equal(1.0, (double)data[0].quantity);
            // The column of 8 m, less the booster's 0.215 m and the 1 m deck, leaves 6.785 m for
            // ANFO, kept in metres.
            Assert.Equal(8 - 0.215 - 1, (double)data[1].quantity, 9);
            Assert.Equal(Unit.m, (Unit)data[1].measurement_unit);
            // The 100 cm deck stays in its own unit.
            Assert.Equal(100.0, (double)data[2].quantity);
        }

        [Fact]
        public void PercentageIsOfTheColumnAndKilosFollowTheCartridgeWeight()
        {
            var rule = new ChargeRule.ChargeRule();
            rule.ChargeRuleList.Add(Row(Anfo(), 0.5, Unit.percentage));
            rule.ChargeRuleList.Add(Row(new Cartridge(1.25, 108, 4000, 0.032, 0.25, 0.26, "Emulsion 32", 2.6, Explosive.priceDefinition.perKilo), 1, Unit.kg, fit: true));

            List<dynamic> data = ChargeRule.ChargeRule.CalculateDistribution(Hole(), rule).data;

            // A percentage quantity is kept as the fraction given: 0.5 is half of the 8 m column,
            // so 4 m.
            Assert.Equal(0.5, (double)data[0].quantity);
            // The remaining 4 m holds 4 / 0.25 = 16 cartridges of 0.26 kg each, so 4.16 kg.
            Assert.Equal(4 * 0.26 / 0.25, (double)data[1].quantity, 9);
        }

        [Fact]
        public void RowPastTheTopOfTheColumnIsCut()
        {
            var rule = new ChargeRule.ChargeRule();
            rule.ChargeRuleList.Add(Row(Anfo(), 6, Unit.m));
            rule.ChargeRuleList.Add(Row(new Deck.Deck(), 300, Unit.cm));

            List<dynamic> data = ChargeRule.ChargeRule.CalculateDistribution(Hole(), rule).data;

            Assert.Equal(6.0, (double)data[0].quantity);
            // The 6 m of ANFO leaves 2 m, so the 300 cm deck is cut to 200 cm.
            Assert.Equal(200, (double)data[1].quantity, 9);
        }

        [Fact]
        public void InvalidRulesAndHolesAreRefusedWithTheirMessages()
        {
            var twoFits = new ChargeRule.ChargeRule();
            twoFits.ChargeRuleList.Add(Row(Anfo(), 1, Unit.m, fit: true));
            twoFits.ChargeRuleList.Add(Row(Anfo(), 1, Unit.m, fit: true));
            var cartridgeInMetres = new ChargeRule.ChargeRule();
            cartridgeInMetres.ChargeRuleList.Add(Row(new Cartridge(1.25, 108, 4000, 0.032, 0.25, 0.26, "Emulsion 32", 2.6, Explosive.priceDefinition.perKilo), 1, Unit.m));
            var oneMetre = new ChargeRule.ChargeRule();
            oneMetre.ChargeRuleList.Add(Row(Anfo(), 1, Unit.m));
            dynamic noDriller = new ExpandoObject();
            noDriller.Stemming = 2.0;

            Assert.Equal("Charging rule list can't be void", Assert.Throws<Exception>(() => ChargeRule.ChargeRule.CalculateDistribution(Hole(), new ChargeRule.ChargeRule())).Message);
            Assert.Equal("Only one product can be used for fit", Assert.Throws<Exception>(() => ChargeRule.ChargeRule.CalculateDistribution(Hole(), twoFits)).Message);
            Assert.Equal("Charge rule for cartridge can't be measured in meters", Assert.Throws<Exception>(() => ChargeRule.ChargeRule.CalculateDistribution(Hole(), cartridgeInMetres)).Message);
            // Stemming of 12 m exceeds the 10 m hole.
            Assert.Equal("Value can't be higher than hole length", Assert.Throws<Exception>(() => ChargeRule.ChargeRule.CalculateDistribution(Hole(stemming: 12), oneMetre)).Message);
            // The hole has Stemming but no Driller, so the diameter cannot be read.
            Assert.Equal("Wasn't found driller information", Assert.Throws<Exception>(() => ChargeRule.ChargeRule.CalculateDistribution(noDriller, oneMetre)).Message);
        }
    }
}
