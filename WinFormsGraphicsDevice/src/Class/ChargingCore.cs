/*
 * Round-trips a borehole's charge rules through the ChargingHole.Core distribution calculator.
 * Each rule is first turned into a library ChargeRuleRow, and the row at the selected index is
 * flagged for fitting. Then a dynamic borehole description carrying the diameter, stemming, collar
 * and toe is built. The calculated rows are mapped back into application ChargeRule objects by
 * matching explosive name and type against the application's explosive list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using System.Linq;
using ChargingHole.Core.ChargeRule;
using ChargingHole.Core.Explosives;
using ChargingHole.Core.Products;
using SharpDX;
using ChargingHole.Core.Deck;
using System.Dynamic;
using ChargeRule = WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule;

namespace WinFormsGraphicsDevice.Class
{
    public class ChargingCore
    {
        /// <summary>
        /// indexSelected counts positions in chargeRules, and the same index is used for the rows
        /// being built. Any exception anywhere in the conversion or the calculation yields an empty
        /// list, so callers cannot tell a failure from an empty result.
        /// </summary>
        public static List<ChargeRule> CalculateChargeDistribution(Borehole b, List<ChargeRule> chargeRules, int indexSelected)
        {
            try
            {
                var input = new ChargingHole.Core.ChargeRule.ChargeRule();
                for (int i = 0; i < chargeRules.Count; i++)
                {
                    var c = chargeRules[i];
                    var e = c.Explosive;

                    // Width, Length, Weight and Density below 0.001 are raised to 0.001 before
                    // being passed on, so a value of 0 becomes 0.001.
                    e.Width = e.Width >= 0.001 ? e.Width : 0.001;
                    e.Length = e.Length >= 0.001 ? e.Length : 0.001;
                    e.Weight = e.Weight >= 0.001 ? e.Weight : 0.001;
                    e.Density = e.Density >= 0.001 ? e.Density : 0.001;

                    switch (e.TypeExplosive)
                    {
                        case Explosives.typeOfExplosive.booster:
                            // Booster quantities go through unchanged, tagged with the kg unit.
                            input.ChargeRuleList.Add(new ChargeRuleRow(new Booster(e.Width, e.Length, e.Weight, e.ExplosiveName,e.Price), c.Qty, ChargeRuleRow.Measurement_unit.kg, new System.Drawing.Color()));
                            break;
                        case Explosives.typeOfExplosive.bulk:
                            // A bulk entry named exactly "DECK" becomes a library Deck rather than
                            // a Bulk product. A non-metric quantity is a percentage sent as a
                            // fraction, so 25 becomes 0.25.
                            if( e.ExplosiveName == "DECK")
                                input.ChargeRuleList.Add(new ChargeRuleRow(new Deck() , c.Qty / (c.Metric ? 1 : 100) , c.Metric ? ChargeRuleRow.Measurement_unit.m : ChargeRuleRow.Measurement_unit.percentage, new System.Drawing.Color()));
                            else
                                input.ChargeRuleList.Add(new ChargeRuleRow(new Bulk(e.Density, e.Rws, e.VoD, e.ExplosiveName, e.Price), c.Qty / (c.Metric ? 1 : 100), c.Metric ? ChargeRuleRow.Measurement_unit.m : ChargeRuleRow.Measurement_unit.percentage, new System.Drawing.Color()));
                            break;
                        case Explosives.typeOfExplosive.cartridge:
                            // A metric cartridge quantity is a count, sent as its weight in kg;
                            // otherwise it is a percentage of the column, as for bulk and decks
                            // (metres when Metric is set).
                            input.ChargeRuleList.Add(new ChargeRuleRow(new Cartridge(e.Density, e.Rws, e.VoD, e.Width, e.Length, e.Weight, e.ExplosiveName, e.Price, ChargingHole.Core.Explosives.Explosive.priceDefinition.perKilo), c.Metric ? c.Qty * e.Weight : c.Qty / 100, c.Metric ? ChargeRuleRow.Measurement_unit.kg : ChargeRuleRow.Measurement_unit.percentage, new System.Drawing.Color()));
                            break;
                    }

                    // Last() is the row the switch has just added for this rule.
                    if(i == indexSelected)
                    {
                        input.ChargeRuleList.Last().UsedForFit = true;
                        // A zero quantity on the fitted row is raised to 0.01 before the
                        // calculation.
                        if (input.ChargeRuleList.Last().Quantity == 0)
                        {
                            input.ChargeRuleList.Last().Quantity = 0.01;
                        }
                    }
                }

                // The calculator receives the borehole as an ExpandoObject whose members are read
                // dynamically. The member names Driller, Diameter, Stemming, PositionCollar and
                // PositionToe must therefore stay as written.
                dynamic borehole = new ExpandoObject();
                dynamic driller = new ExpandoObject();
                // The drilling diameter is divided by 1000 here, so 115 becomes 0.115.
                driller.Diameter = b.Drilling.Diameter / 1000;
                borehole.Driller = driller;
                borehole.Stemming = b.Stemming;
                borehole.PositionCollar = new SharpDX.Vector3(b.Position.X, b.Position.Y, b.Position.Z);
                var toePosition = b.getToePosition();
                borehole.PositionToe = new SharpDX.Vector3(toePosition.X, toePosition.Y, toePosition.Z);

                var output = ChargingHole.Core.ChargeRule.ChargeRule.CalculateDistribution(borehole, input);
                var listOutputData = new List<dynamic>();
                // If output.data is not a List<dynamic>, this cast throws and the method returns
                // an empty list.
                listOutputData = (List<dynamic>)output.data;

                var newChargeRules = new List<ChargeRule>();
                // First() throws when no explosive matches a returned product's name and type,
                // which also ends in an empty list.
                var allExplosives = Main.GetInstance().AllExplosives.ToList();
                // One rule is produced per output row, in the order the calculator returns them.
                // Every rule gets Code 0, DeckNumber 1 and an empty RuleName.
                for (int i = 0; i < listOutputData.Count; i++)
                {
                    dynamic row = listOutputData[i];

                    if (row.product is ChargingHole.Core.Deck.Deck)
                    {
                        var chargeRuleDeck = new ChargeRule();
                        chargeRuleDeck.Code = 0;
                        chargeRuleDeck.DeckNumber = 1;
                        chargeRuleDeck.Explosive = allExplosives.First(x => x.ExplosiveName == "DECK" && x.TypeExplosive == Explosives.typeOfExplosive.bulk);
                        // Metric is recovered from the unit the library returns: m for decks and
                        // bulk, kg for cartridges; a percentage comes back as a 0-1 fraction.
                        chargeRuleDeck.Metric = (ChargingHole.Core.ChargeRule.ChargeRuleRow.Measurement_unit)row.measurement_unit == ChargeRuleRow.Measurement_unit.m;
                        // A percentage fraction is scaled back by 100, so 0.25 returns as 25.
                        chargeRuleDeck.Qty = (double)row.quantity * (chargeRuleDeck.Metric ? 1 : 100);
                        chargeRuleDeck.RuleName = "";
                        newChargeRules.Add(chargeRuleDeck);
                    }
                    else if (row.product is Booster)
                    {
                        var chargeRuleBooster = new ChargeRule();
                        chargeRuleBooster.Code = 0;
                        chargeRuleBooster.DeckNumber = 1;
                        chargeRuleBooster.Explosive = allExplosives.First(x => x.ExplosiveName == ((Booster)row.product).Name && x.TypeExplosive == Explosives.typeOfExplosive.booster);
                        // Booster rows always come back non-metric, with the returned quantity
                        // copied as is.
                        chargeRuleBooster.Metric = false;
                        chargeRuleBooster.Qty = (double)row.quantity;
                        chargeRuleBooster.RuleName = "";
                        newChargeRules.Add(chargeRuleBooster);
                    }
                    else if (row.product is Cartridge)
                    {
                        var chargeRuleCartridge = new ChargeRule();
                        chargeRuleCartridge.Code = 0;
                        chargeRuleCartridge.DeckNumber = 1;
                        chargeRuleCartridge.Explosive = allExplosives.First(x => x.ExplosiveName == ((Cartridge)row.product).Name && x.TypeExplosive == Explosives.typeOfExplosive.cartridge);
                        chargeRuleCartridge.Metric = (ChargingHole.Core.ChargeRule.ChargeRuleRow.Measurement_unit)row.measurement_unit == ChargeRuleRow.Measurement_unit.kg;
                        // A kg quantity is divided by the cartridge weight to give a count: 2.5 kg
                        // of 0.5 kg cartridges gives 5. A percentage fraction is multiplied by
                        // 100.
                        chargeRuleCartridge.Qty = chargeRuleCartridge.Metric ? (double)row.quantity / chargeRuleCartridge.Explosive.Weight : (double)row.quantity * 100;
                        chargeRuleCartridge.RuleName = "";
                        newChargeRules.Add(chargeRuleCartridge);
                    }
                    else
                    {
                        // Any row that is not a Deck, Booster or Cartridge is cast to Bulk. A
                        // product of any other type makes the cast throw.
                        var chargeRuleBulk = new ChargeRule();
                        chargeRuleBulk.Code = 0;
                        chargeRuleBulk.DeckNumber = 1;
                        chargeRuleBulk.Explosive = allExplosives.First(x => x.ExplosiveName == ((Bulk)row.product).Name && x.TypeExplosive == Explosives.typeOfExplosive.bulk);
                        chargeRuleBulk.Metric = (ChargingHole.Core.ChargeRule.ChargeRuleRow.Measurement_unit)row.measurement_unit == ChargeRuleRow.Measurement_unit.m;
                        chargeRuleBulk.Qty = (double)row.quantity * (chargeRuleBulk.Metric ? 1 : 100);
                        chargeRuleBulk.RuleName = "";
                        newChargeRules.Add(chargeRuleBulk);
                    }
                }

                return newChargeRules;
            }
            catch (Exception)
            {
                return new List<ChargeRule>();
            }
        }
    }
}
