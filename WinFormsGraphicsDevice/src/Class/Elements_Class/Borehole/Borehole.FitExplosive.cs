/*
 * Fits a borehole's explosive charge rules to the column length, builds text summaries of its
 * detonators and boosters, and finds which holes are selected on the terrain. fitExplosive reads
 * the global rule list held by the Main singleton. It copies the group whose code matches this
 * hole, scales each layer so the stack fits the first cylindrical charge, and gives any leftover
 * length to the rule flagged IsFit. It then stores the copies under a new code and points the hole
 * at them. selectListChargeRule trims a list of rules to the loadable length below the stemming.
 * The text methods group items by name, and GetSelectedHoles uses either an arrow polygon or each
 * hole's Selected flag.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.CylindricalCharge;
using static WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;
using System.Security.Cryptography;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule;
using System.Runtime.InteropServices;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;

namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
{
    /// <summary>
    /// Class that defines a borehole object, the basic structure that forms the terrain
    /// </summary>
    public partial class Borehole : IDisposable
    {
        /// <summary>
        /// Result of looking for a point on a projection plane along the hole track: a found flag
        /// plus the point, which is only meaningful when founded is true.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct projectionPlaneInBoretrack
        {
            /// <summary>
            /// Is true if the point is found in the projection  plane
            /// </summary>
            public Boolean founded { get; set; }

            /// <summary>
            /// This is the point found in the projection
            /// </summary>
            public Vector3 p { get; set; }
        }

        /// <summary>
        /// Groups two points, the distance between them and a flag saying whether the pair may be
        /// drawn.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct offSet
        {
            public Vector3 p1 { get; set; }
            public Vector3 p2 { get; set; }
            public float distance { get; set; }
            public bool canDraw { get; set; }
        }

        #region Methods


        //select a list of charges with quantity properly adapted
        List<ChargeRule> selectListChargeRule(List<ChargeRule> list)
        {
            try
            {
                // If stemming is at least Length, fill is zero or negative, every test below fails
                // and an empty list is returned.
                double fill = this.Length - this.stemming;


                // Four running tops are kept: the overall top, the bulk top, the deck top and the
                // cartridge top. Each case advances its own counter and pulls the others along so
                // later layers start above it.
                double currentTotalLong = 0;//the inital long to cut the list
                double currentTotalLongSlac = 0;//the inital long to cut the list
                double currentTotalLongDeck = 0;//the inital long to cut the list
                double currentTotalLongCart = 0;//the inital long to cut the list

                double typeLong = 0;

                List<ChargeRule> returnList = new List<ChargeRule>();
                for (int i = 0; i < list.Count; i++)
                {
                    Explosives.typeOfExplosive explosiveType = list[i].Explosive.TypeExplosive;
                    switch (explosiveType)
                    {
                        // Boosters are whole units: the length is unit length times Qty.
                        case Explosives.typeOfExplosive.booster:
                            typeLong = list[i].Explosive.Length;
                            if (currentTotalLong + typeLong * list[i].Qty < fill)
                            {
                                currentTotalLong += typeLong * list[i].Qty;
                                currentTotalLongCart = currentTotalLong;
                                currentTotalLongDeck = currentTotalLong;
                                returnList.Add(list[i]);
                            }
                            else
                            {
                                // Only whole boosters are kept. With fill 10, no load yet, length
                                // 0.5 and Qty 30 (15 m), slack = floor(10 / 0.5) = 20, so Qty
                                // becomes 20. A slack under one unit skips the rule.
                                double slack = Math.Floor((fill - currentTotalLong) / typeLong);

                                if (!(slack >= 1))
                                {
                                    continue;
                                }
                                else
                                {
                                    list[i].Qty = slack;
                                    returnList.Add(list[i]);
                                    currentTotalLong = fill;
                                    currentTotalLongCart = fill;
                                    currentTotalLongDeck = fill;
                                    // This break leaves the switch, not the loop. The following
                                    // rules still run but find no room.
                                    break;
                                }
                            }
                            break;

                        case Explosives.typeOfExplosive.bulk:
                            double area;
                            // A rule named DECK is measured from the deck counter. An ordinary
                            // bulk rule is measured from the bulk counter.
                            if (list[i].Explosive.ExplosiveName == "DECK")
                            {
                                // Metric quantities are lengths. Otherwise Qty is a percentage of
                                // fill, so Qty 40 with fill 10 gives 4.
                                typeLong = list[i].Metric ? list[i].Qty : (list[i].Qty / 100) * fill;
                                if (currentTotalLongDeck + typeLong < fill)
                                {
                                    currentTotalLongDeck += typeLong;
                                    currentTotalLong = currentTotalLongDeck > currentTotalLong ? currentTotalLongDeck : currentTotalLong;
                                    currentTotalLongCart = currentTotalLongDeck > currentTotalLongCart ? currentTotalLongDeck : currentTotalLongCart;
                                    // The bulk counter is moved to the deck top so the next bulk
                                    // rule starts above the deck.
                                    currentTotalLongSlac = currentTotalLongDeck;

                                    returnList.Add(list[i]);
                                }
                                else
                                {
                                    // Overflow is cut to the space left. It is kept only if more
                                    // than 0.01 remains. With fill 10, deck top 8 and Qty 40
                                    // percent, area is 2 and Qty becomes round(2 / 10 * 100) = 20.
                                    area = fill - currentTotalLongDeck;
                                    if (area > 0.01)
                                    {
                                        if (list[i].Metric)
                                        {
                                            list[i].Qty = area;
                                        }
                                        else
                                        {
                                            list[i].Qty = Math.Round((area / fill) * 100);
                                        }
                                        currentTotalLongDeck = fill;
                                        currentTotalLong = fill;
                                        currentTotalLongSlac = fill;
                                        currentTotalLongCart = fill;
                                        returnList.Add(list[i]);
                                    }
                                }
                            }
                            else
                            {
                                typeLong = list[i].Metric ? list[i].Qty : (list[i].Qty / 100) * fill;
                                if (currentTotalLongSlac + typeLong < fill)
                                {
                                    currentTotalLongSlac += typeLong;
                                    // The deck counter follows the bulk top so a later DECK starts
                                    // above this bulk layer.
                                    currentTotalLongDeck = currentTotalLongSlac;
                                    currentTotalLong = currentTotalLongSlac > currentTotalLong ? currentTotalLongSlac : currentTotalLong;
                                    currentTotalLongCart = currentTotalLongSlac > currentTotalLongCart ? currentTotalLongSlac : currentTotalLongCart;

                                    returnList.Add(list[i]);
                                }
                                else
                                {
                                    area = fill - currentTotalLongSlac;
                                    if (area > 0.01)
                                    {
                                        if (list[i].Metric)
                                        {
                                            list[i].Qty = area;
                                        }
                                        else
                                        {
                                            list[i].Qty = Math.Round((area / fill) * 100);
                                        }
                                        currentTotalLongSlac = fill;
                                        currentTotalLongDeck = fill;
                                        currentTotalLong = fill;
                                        currentTotalLongCart = fill;
                                        returnList.Add(list[i]);
                                    }
                                }
                            }
                            break;

                        case Explosives.typeOfExplosive.cartridge:
                            // Metric cartridges are counted in units of Explosive.Length.
                            // Non-metric ones use a percentage of fill, like bulk.
                            typeLong = list[i].Metric ? list[i].Explosive.Length : (list[i].Qty / 100) * fill;

                            if (list[i].Metric)
                            {
                                if (currentTotalLongCart + typeLong * list[i].Qty < fill)
                                {
                                    currentTotalLongCart += typeLong * list[i].Qty;
                                    currentTotalLong = currentTotalLongCart;
                                    currentTotalLongDeck = currentTotalLongCart;
                                    returnList.Add(list[i]);
                                }
                                else
                                {
                                    // Unlike boosters, cartridge counts are rounded to one decimal
                                    // and may be fractional. A leftover under 0.1 of a cartridge
                                    // drops the rule.
                                    double slack = Math.Round((fill - currentTotalLongCart) / typeLong, 1);
                                    if (slack >= 0.1)
                                    {
                                        list[i].Qty = slack;
                                        returnList.Add(list[i]);
                                        currentTotalLongCart = fill;
                                        currentTotalLong = fill;
                                        currentTotalLongDeck = fill;
                                    }
                                }
                            }
                            else
                            {
                                if (currentTotalLongCart + typeLong < fill)
                                {
                                    currentTotalLongCart += typeLong;
                                    currentTotalLong = currentTotalLongCart;
                                    currentTotalLongDeck = currentTotalLongCart;
                                    returnList.Add(list[i]);
                                }
                                else
                                {
                                    area = fill - currentTotalLongCart;
                                    if (area > 0.01)
                                    {
                                        if (list[i].Metric)
                                        {
                                            list[i].Qty = area;
                                        }
                                        else
                                        {
                                            list[i].Qty = Math.Round((area / fill) * 100);
                                        }
                                        returnList.Add(list[i]);
                                        currentTotalLongCart = fill;
                                        currentTotalLong = fill;
                                        currentTotalLongDeck = fill;
                                    }
                                }
                            }
                            break;
                    }
                }
                return returnList;
            }
            catch
            {
                // On any exception the input list is returned, including any Qty values already
                // changed above.
                return list;
            }
        }

        /// <summary>
        /// Builds a fitted copy of this hole's charge-rule group and registers it under a fresh
        /// code. Nothing is added if the hole has no rule code, no matching rules exist, no rule
        /// has IsFit set, or an exception occurs, because AddRange is the last step.
        /// </summary>
        public void fitExplosive()
        {
            try
            {
                // A negative code means no rule group is assigned to this hole.
                if (ChargeRuleCode < 0 || Main.GetInstance().AllChargeRules.Count == 0)
                {
                    return;
                }
                // The edits below are made on the objects returned by getCopy, not on the rules
                // stored in the global list.
                List<ChargeRule> copyChargeRule = Main.GetInstance().AllChargeRules
                .Where(x => x.Code == ChargeRuleCode).ToList().Select(x => x.getCopy()).ToList();

                if (copyChargeRule.Count == 0)
                {
                    return;
                }



                // The new group code is one above the highest existing code: codes up to 7 give 8.
                // Every call therefore adds a new group and leaves the old one in the list.
                int maxCode = Main.GetInstance().AllChargeRules.Max(x => x.Code) + 1;

                copyChargeRule.ForEach(x => x.Code = maxCode);

                // Only the first rule with IsFit set gets the leftover length at the end.
                int indexFit = -1;
                for (int i = 0; i < copyChargeRule.Count; i++)
                {
                    if (copyChargeRule[i].IsFit)
                    {
                        indexFit = i;
                        break;
                    }
                }
                if (indexFit < 0)
                {
                    return;
                }

                // The leftover is later divided by the unit length, so boosters and cartridges
                // with a near-zero length are refused.
                if (copyChargeRule[indexFit].Explosive.TypeExplosive == Explosives.typeOfExplosive.booster ||
                    copyChargeRule[indexFit].Explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge)
                {
                    if (copyChargeRule[indexFit].Explosive.Length < 0.01)
                    {
                        return;
                    }
                }

                // totalLong is the overall top of the load, totalLongLoad the top of the bulk
                // layers and cartLong the top used to test boosters. All are measured against the
                // first cylindrical charge's length. An empty charge list throws, and the
                // exception is swallowed.
                double totalLong = 0;
                double totalLongLoad = 0;
                double cartLong = 0;
                double totalLongWithFixed = CylindricalChargeList[0].Length;
                for (int j = 0; j < copyChargeRule.Count; j++)
                {
                    double typeLongLoad = 0;
                    switch (copyChargeRule[j].Explosive.TypeExplosive)
                    {
                        case Explosives.typeOfExplosive.bulk:
                            typeLongLoad = 0;
                            // A DECK starts at the current overall top, so it sits above
                            // everything loaded so far. Plain bulk continues from the bulk top.
                            if (copyChargeRule[j].Explosive.ExplosiveName == "DECK")
                            {
                                totalLongLoad = totalLong;
                            }
                            //so is bulk
                            if (totalLongLoad >= totalLongWithFixed)
                            {
                                // When the column is already full, the rule stays in the group
                                // with a quantity of zero.
                                copyChargeRule[j].Qty = 0;
                                break;
                            }

                            if (copyChargeRule[j].Metric)
                            {
                                typeLongLoad = copyChargeRule[j].Qty;
                            }
                            else
                            {
                                // A percentage is taken of the target length: Qty 25 of 8 gives 2.
                                typeLongLoad = (copyChargeRule[j].Qty / 100) * totalLongWithFixed;
                            }

                            if (totalLongLoad + typeLongLoad <= totalLongWithFixed)
                            {
                                totalLongLoad += typeLongLoad;

                                if (totalLongLoad > totalLong)
                                {
                                    totalLong = totalLongLoad;
                                }

                                if (totalLongLoad > cartLong)
                                {
                                    cartLong = totalLongLoad;
                                }
                            }
                            else
                            {
                                // Overflow is cut to what remains. With target 8, bulk top 7 and
                                // metric Qty 2, Qty becomes 1. A percentage rule would become (1 /
                                // 8) * 100 = 12.5.
                                typeLongLoad = totalLongWithFixed - totalLongLoad;
                                totalLongLoad = totalLongWithFixed;
                                totalLong = totalLongWithFixed;
                                cartLong = totalLongWithFixed;

                                if (copyChargeRule[j].Metric)
                                {
                                    copyChargeRule[j].Qty = typeLongLoad;
                                }
                                else
                                {
                                    copyChargeRule[j].Qty = (typeLongLoad / totalLongWithFixed) * 100;
                                }
                            }
                            break;

                        case Explosives.typeOfExplosive.cartridge:
                            typeLongLoad = 0;
                            //so is cartridge
                            if (totalLong >= totalLongWithFixed)
                            {
                                copyChargeRule[j].Qty = 0;
                                break;
                            }

                            if (copyChargeRule[j].Metric)
                            {
                                // Metric cartridge length is count times unit length, reduced by
                                // the Crushing percentage to account for compaction.
                                typeLongLoad = copyChargeRule[j].Qty * copyChargeRule[j].Explosive.Length * (1 - (Crushing / 100));
                            }
                            else
                            {
                                typeLongLoad = (copyChargeRule[j].Qty / 100) * totalLongWithFixed;
                            }

                            if (totalLong + typeLongLoad <= totalLongWithFixed)
                            {
                                totalLong += typeLongLoad;
                                cartLong += typeLongLoad;
                            }
                            else
                            {
                                typeLongLoad = totalLongWithFixed - totalLong;
                                totalLong = totalLongWithFixed;
                                cartLong = totalLongWithFixed;

                                if (copyChargeRule[j].Metric)
                                {
                                    // The remaining length is turned back into a cartridge count
                                    // using the same crushed unit length. The count is not
                                    // rounded, so it can be fractional.
                                    copyChargeRule[j].Qty = typeLongLoad / (copyChargeRule[j].Explosive.Length * (1 - (Crushing / 100)));
                                }
                                else
                                {
                                    copyChargeRule[j].Qty = (typeLongLoad / totalLongWithFixed) * 100;
                                }
                            }
                            break;

                        case Explosives.typeOfExplosive.booster:
                            typeLongLoad = 0;
                            // Boosters test cartLong, which bulk, cartridge and booster layers all
                            // raise.
                            if (cartLong >= totalLongWithFixed)
                            {
                                copyChargeRule[j].Qty = 0;
                                break;
                            }
                            else
                            {
                                typeLongLoad = copyChargeRule[j].Qty * copyChargeRule[j].Explosive.Length;

                                if (totalLong + typeLongLoad <= totalLongWithFixed)
                                {
                                    totalLong += typeLongLoad;
                                    cartLong += typeLongLoad;
                                }
                                else
                                {
                                    typeLongLoad = totalLongWithFixed - totalLong;
                                    totalLong = totalLongWithFixed;
                                    cartLong = totalLongWithFixed;
                                    // Only whole boosters are kept: with 1.3 remaining and length
                                    // 0.5, Qty becomes floor(2.6) = 2.
                                    copyChargeRule[j].Qty = Math.Floor(typeLongLoad / copyChargeRule[j].Explosive.Length);
                                }
                            }
                            break;
                    }
                }
                // Leftover space is the gap between the target and the highest of the three tops.
                // With target 8 and the highest top at 6.5, slack is 1.5.
                double slack = Math.Abs(totalLongWithFixed - new List<double>() { cartLong, totalLong, totalLongLoad }.Max());
                if (slack > 0.01)
                {
                    // The slack goes to the IsFit rule in that rule's own unit. With slack 1.5, a
                    // booster of length 0.5 gains floor(3) = 3 units. A metric bulk rule gains
                    // 1.5. A percentage rule gains 1.5 * 100 / 8 = 18.75.
                    switch (copyChargeRule[indexFit].Explosive.TypeExplosive)
                    {
                        case Explosives.typeOfExplosive.booster:
                            if (copyChargeRule[indexFit].Explosive.Length > 0)
                            {
                                int charges = (int)Math.Floor(slack / copyChargeRule[indexFit].Explosive.Length);
                                copyChargeRule[indexFit].Qty += charges;
                            }
                            break;

                        case Explosives.typeOfExplosive.bulk:
                            if (copyChargeRule[indexFit].Metric)
                            {
                                copyChargeRule[indexFit].Qty += slack;
                            }
                            else
                            {
                                copyChargeRule[indexFit].Qty += (slack * 100) / totalLongWithFixed;
                            }
                            break;

                        case Explosives.typeOfExplosive.cartridge:
                            if (copyChargeRule[indexFit].Metric)
                            {
                                // Metric cartridges gain only whole units of crushed length, so
                                // any part of a unit is left unused.
                                int charges = (int)Math.Floor(slack / (copyChargeRule[indexFit].Explosive.Length * (1 - (Crushing / 100))));
                                copyChargeRule[indexFit].Qty += charges;
                            }
                            else
                            {
                                copyChargeRule[indexFit].Qty += (slack * 100) / totalLongWithFixed;
                            }
                            break;
                    }
                }
                // The hole now refers to the new code, and the fitted copies are appended to the
                // global rule list for it to use.
                chargeRuleCode = maxCode;
                Main.GetInstance().AllChargeRules.AddRange(copyChargeRule);
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Lists the hole's detonators as "name:count ud(s)" entries sorted by name and joined by "
        /// / ". Each in-hole, deck and extra detonator counts as one unit. If an exception occurs,
        /// the text built so far is returned.
        /// </summary>
        public string getDetonatorsText()
        {
            string returnString = "";
            try
            {
                List<Tuple<int, string>> listDetonator = new List<Tuple<int, string>>();
                if (inholeDetonator != null)
                {
                    listDetonator.Add(new Tuple<int, string>(1, inholeDetonator.Name));
                }
                for (int i = 0; i < Deck.Count; i++)
                {
                    if (Deck[i].Detonator != null)
                    {
                        listDetonator.Add(new Tuple<int, string>(1, Deck[i].Detonator.Name));
                    }
                }
                for (int i = 0; i < ExtraDetonators.Count; i++)
                {
                    listDetonator.Add(new Tuple<int, string>(1, ExtraDetonators[i].detonator.Name));
                }

                List<string> uniqueDets = listDetonator.Select(x => x.Item2).Distinct().OrderBy(x => x).ToList();
                for (int i = 0; i < uniqueDets.Count; i++)
                {
                    // The count is how many entries share the name, because each tuple carries 1.
                    // Two decks with the same detonator give ":2 uds".
                    int qty = listDetonator.Where(x => x.Item2 == uniqueDets[i]).Sum(x => x.Item1);
                    returnString += uniqueDets[i] + ":" + qty.ToString() + (qty > 1 ? " uds" : " ud");
                    if (i < uniqueDets.Count - 1)
                    {
                        returnString += " / ";
                    }
                }
            }
            catch
            {
            }
            return returnString;
        }

        /// <summary>
        /// Same format as the detonator text, but each explosive name's count is the sum of
        /// totalExplosive over BoosterPerDeck.
        /// </summary>
        public string getBoosterText()
        {
            string returnString = "";
            try
            {
                List<Tuple<int, string>> listBoosters = new List<Tuple<int, string>>();
                for (int i = 0; i < BoosterPerDeck.Count; i++)
                {
                    // The cast to int truncates, so a total of 2.7 counts as 2. A sum of 0 or 1 is
                    // written with " ud".
                    listBoosters.Add(new Tuple<int, string>((int)BoosterPerDeck[i].totalExplosive, BoosterPerDeck[i].explosive.ExplosiveName));
                }

                List<string> uniqueDets = listBoosters.Select(x => x.Item2).Distinct().OrderBy(x => x).ToList();
                for (int i = 0; i < uniqueDets.Count; i++)
                {
                    int qty = listBoosters.Where(x => x.Item2 == uniqueDets[i]).Sum(x => x.Item1);
                    returnString += uniqueDets[i] + ":" + qty.ToString() + (qty > 1 ? " uds" : " ud");
                    if (i < uniqueDets.Count - 1)
                    {
                        returnString += " / ";
                    }
                }
            }
            catch
            {
            }
            return returnString;
        }

        /// <summary>
        /// Returns the holes inside the polygon formed by the terrain arrows when there are more
        /// than two arrows. Otherwise it returns the holes whose Selected flag is set. Each result
        /// is a new list, which is empty when nothing matches.
        /// </summary>
        public static List<Borehole> GetSelectedHoles()
        {
            Main instance = Main.GetInstance();
            if (instance.getTerrain().ArrowList.Count > 2 && instance.getTerrain().BoreholesList.Count > 0)
            {
                // The polygon vertices are the arrow spheres' positions, in arrow order. Each hole
                // is tested by its Position.
                List<Vector3> polygonPoints = instance.getTerrain().ArrowList.Select(p => p.sphere.Position).ToList();
                if (instance.getTerrain().BoreholesList.Any(x => MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(polygonPoints, x.Position)))
                {
                    return instance.getTerrain().BoreholesList.Where(x => MathematicalAndLogicalClass.Mathes.VerifyIfPointIsInsidePolygon(polygonPoints, x.Position)).ToList();
                }
                return new List<Borehole>();
            }
            else
            {
                // With two arrows or fewer, the arrows are ignored and the Selected flags decide.
                if (instance.getTerrain().BoreholesList.Any(x => x.Selected == true))
                {
                    return instance.getTerrain().BoreholesList.Where(x => x.Selected == true).ToList();
                }
                return new List<Borehole>();
            }
        }

        #endregion Methods

        /// <summary>
        /// Disposing releases nothing here. It only suppresses finalization of this object.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
