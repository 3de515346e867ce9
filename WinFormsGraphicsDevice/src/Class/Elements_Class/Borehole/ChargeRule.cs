  /*
   * Turns an ordered list of charge rules into the explosive load of a borehole's charge column.
   * calculateChargeCylinder stacks the rules that share one code from the bottom of the column
   * upward: bulk on one height cursor, cartridges and boosters on a second. It then turns each
   * stacked span into kilograms, taking cartridge volume out of any bulk or accessory span it
   * overlaps. The results are written onto the Borehole's deck, booster, per-deck and summary
   * lists and its first cylindrical charge. getCopy and compareTwoChargeRules deep-copy and
   * compare single rules, and the nested structs carry the intermediate and output rows.
   */
  using System;
  using System.Linq;
  using System.Collections.Generic;
  using Microsoft.Xna.Framework;

  namespace WinFormsGraphicsDevice.Class.Elements_Class.Borehole
  {
      /// <summary>
      /// One charge rule. Rules that share a Code make up one charge design, and their order in the
      /// list is the order in which they are stacked from the bottom of the column.
      /// </summary>
      [Serializable]
      public class ChargeRule
      {
          /// <summary>
          /// Key that calculateChargeCylinder uses to select the rules of one design.
          /// </summary>
          private int code;
          /// <summary>
          /// Its TypeExplosive sets how the rule is placed (bulk, cartridge or booster). A bulk
          /// explosive named "DECK" splits the column into decks.
          /// </summary>
          private Explosives explosive;
          private int deckNumber;
          /// <summary>
          /// Metric bulk: a length taken through Qty2. Metric cartridge or booster: a count of
          /// cartridges. Non-metric bulk or cartridge: a percentage of the column length.
          /// </summary>
          private double qty;
          /// <summary>
          /// Selects whether Qty is read as an absolute amount or as a percentage of the column.
          /// </summary>
          private bool metric;
          private string ruleName;
          /// <summary>
          /// Copied and compared here but never set by the charge calculation.
          /// </summary>
          private double totalKilosExplosive;
          /// <summary>
          /// Copied by getCopy but left out of compareTwoChargeRules.
          /// </summary>
          private bool isFit;
          /// <summary>
          /// When set, the bulk span of this rule is reported as an accessory row and not as a
          /// plain explosive.
          /// </summary>
          private WinFormsGraphicsDevice.Class.GalrevelAccessories.GalrevelAccessories galrevelAccessories;
          public int Code { get => code; set => code = value; }
          public Explosives Explosive { get => explosive; set => explosive = value; }
          public int DeckNumber { get => deckNumber; set => deckNumber = value; }
          public double Qty { get => qty; set => qty = value; }
          /// <summary>
          /// Quantity used for metric bulk placement. It is 0 when an accessory with NullVolume is
          /// attached, so that accessory takes no column length; otherwise it equals Qty.
          /// </summary>
          public double Qty2
          {
              get
              {
                  if (galrevelAccessories == null)
                  {
                      return Qty;
                  }

                  if (galrevelAccessories.NullVolume)
                  {
                      return 0;
                  }

                  return Qty;
              }
          }
          public bool Metric { get => metric; set => metric = value; }
          public string RuleName { get => ruleName; set => ruleName = value; }
          public double TotalKilosExplosive { get => totalKilosExplosive; set => totalKilosExplosive = value; }
          public bool IsFit { get => isFit; set => isFit = value; }
          public WinFormsGraphicsDevice.Class.GalrevelAccessories.GalrevelAccessories GalrevelAccessories { get => galrevelAccessories; set => galrevelAccessories = value; }

          /// <summary>
          /// Fills b's charge lists from the rules whose code matches. b.CylindricalChargeList must
          /// have at least one element, because its first entry supplies the column length and
          /// receives the totals. Heights run upward from the bottom of the column: pos2 is the
          /// bottom of a span and pos1 its top. The first loop places spans, the second turns spans
          /// into kilograms and closes decks, and the last part builds the description rows and
          /// per-explosive sums.
          /// </summary>
          public static void calculateChargeCylinder(int code, Borehole b, List<ChargeRule> chargeRule)
          {
              //filter charge rules
              List<ChargeRule> tempListChargeRule = chargeRule.Where(x => (x.code == code)).ToList();

              // Every output list is rebuilt on each call, so earlier results never carry over
              // into this one.
              b.ExplosivesAndQuantities1 = new List<explosiveAndQuantity>();
              b.ExplosivesAndQuantitiesPerDeck = new List<explosiveAndQuantity>();
              b.DecksAux = new List<deckAux>();
              b.BoosterPerDeck = new List<explosiveAndQuantity>();
              b.PrimePosition = null;
              // With no matching rules the column is reported as empty: zero charge, zero column
              // height and no description rows.
              if (tempListChargeRule.Count == 0)
              {
                  b.CylindricalChargeList[0].Charge = 0;
                  b.CylindricalChargeList[0].ChargeBulk = 0;
                  b.CylindricalChargeList[0].ChargeCartridge = 0;
                  b.ChargeColumn = 0;
                  b.CompleteChargeDescription = new List<completeChargeDescription>();
                  return;
              }

              // totalPosition is the bulk cursor and totalPosition2 is the cartridge/booster
              // cursor. Cartridges therefore sit inside the height range of the bulk, which is why
              // their volume is later subtracted from the bulk volume.
              double totalPosition = 0; //working with m position
              double totalPosition2 = 0;
              // Every placed span is capped at this height, and non-metric quantities are
              // percentages of it.
              double bottomColumnPosition = System.Linq.Enumerable.First(b.CylindricalChargeList).Length; // Dato clave para calcular la cantidad de explosivo y la posicion del primer deck
              double chargeColumn = 0;
              List<explosiveAndPosition> tempListExplosiveAndPosition = new List<explosiveAndPosition>();
              // Deck label for the lowest segment: one more than the number of plain DECK rules.
              // The second loop lowers it at each deck, so with 2 decks the segments are labelled
              // 3, 2, 1 from the bottom up.
              int contDeck2 = 1;

              if (tempListChargeRule.Any(x => x.explosive.ExplosiveName == "DECK" && x.galrevelAccessories == null))
              {
                  contDeck2 += tempListChargeRule.Where(x => x.explosive.ExplosiveName == "DECK" && x.galrevelAccessories == null).Count();
              }

              // Top edge, measured from the top of the hole, of the last deck placed; it starts at
              // b.Length, the bottom of the hole.
              double from_top_to_not_explosive = b.Length;
              int contDeck = 0;
              for (int i = 0; i < tempListChargeRule.Count; i++)
              {
                  switch (tempListChargeRule[i].Explosive.TypeExplosive)
                  {
                      case Explosives.typeOfExplosive.bulk:
                          double bulkQuantity = 0;
                          // A plain DECK restarts the bulk cursor at the highest height reached by
                          // any cursor, so the deck sits above every cartridge and booster placed
                          // before it.
                          if (tempListChargeRule[i].Explosive.ExplosiveName == "DECK" && tempListChargeRule[i].galrevelAccessories == null)
                          {
                              totalPosition = totalPosition2;
                              contDeck++;
                          }

                          if (tempListChargeRule[i].Metric)
                          {
                              bulkQuantity = tempListChargeRule[i].Qty2;
                          }
                          else
                          {
                              // Percentage of the column: Qty 25 with an 8 m column gives 2 m.
                              bulkQuantity = tempListChargeRule[i].Qty / 100 * bottomColumnPosition;
                          }

                          // Once the bulk cursor is already past the column top, the column height
                          // is pinned to the column length.
                          if (totalPosition > bottomColumnPosition)
                          {
                              chargeColumn = bottomColumnPosition;
                          }

                          // Trims the span so that it ends at the column top: cursor 7, quantity
                          // 2, column 8 gives 1.
                          if (totalPosition + bulkQuantity > bottomColumnPosition)
                          {
                              bulkQuantity = bottomColumnPosition - totalPosition;
                          }
                          if (tempListChargeRule[i].Explosive.ExplosiveName == "DECK" && tempListChargeRule[i].galrevelAccessories == null)
                          {
                              // position and lengthCharge are measured down from the top of the
                              // hole. With b.Length 10, cursor 3 and deck length 1, position is 6,
                              // length is 1, and lengthCharge is 10 - 6 - 1 = 3, the charge below
                              // the deck. A next deck at cursor 5 gives position 4 and
                              // lengthCharge 6 - 4 - 1 = 1.
                              b.DecksAux.Add(new deckAux()
                              {
                                  position = b.Length - totalPosition - bulkQuantity,
                                  length = bulkQuantity,
                                  lengthCharge = from_top_to_not_explosive - (b.Length - totalPosition - bulkQuantity) - bulkQuantity
                              });
                              from_top_to_not_explosive = b.DecksAux.Last().position;
                          }

                          // accessoryQuantity keeps the raw qty, not Qty2, so a NullVolume
                          // accessory still reports its count even though it takes no length.
                          tempListExplosiveAndPosition.Add(new explosiveAndPosition()
                          {
                              explosive = tempListChargeRule[i].Explosive,
                              pos1 = totalPosition + bulkQuantity,
                              pos2 = totalPosition,
                              galrevelAccessory = tempListChargeRule[i].galrevelAccessories,
                              accessoryQuantity = tempListChargeRule[i].qty
                          });
                          // The cartridge cursor and the column height are raised to the bulk top
                          // but never lowered by it.
                          totalPosition += bulkQuantity;
                          if (totalPosition > totalPosition2)
                          {
                              totalPosition2 = totalPosition;
                          }
                          if (totalPosition > chargeColumn)
                          {
                              chargeColumn = totalPosition;
                          }
                          break;
                      case Explosives.typeOfExplosive.cartridge:
                          double cartridgeQuantity = 0;
                          if (tempListChargeRule[i].Metric)
                          {
                              // Cartridge count times cartridge length, shortened by the crushing
                              // percentage: 3 cartridges of 0.5 m at Crushing 20 take 3 × 0.5 ×
                              // 0.8 = 1.2 m.
                              cartridgeQuantity = ((tempListChargeRule[i].Qty * tempListChargeRule[i].Explosive.Length) * (1 - (b.Crushing / 100)));
                          }
                          else
                          {
                              cartridgeQuantity = (tempListChargeRule[i].Qty / 100) * bottomColumnPosition;
                          }

                          // Pins the cartridge cursor to the column length and then trims the span
                          // at the column top, the same way the bulk case does.
                          if (totalPosition2 > bottomColumnPosition)
                          {
                              totalPosition2 = bottomColumnPosition;
                          }

                          if (totalPosition2 + cartridgeQuantity > bottomColumnPosition)
                          {
                              cartridgeQuantity = bottomColumnPosition - totalPosition2;
                          }

                          tempListExplosiveAndPosition.Add(new explosiveAndPosition()
                          {
                              explosive = tempListChargeRule[i].Explosive,
                              pos1 = totalPosition2 + cartridgeQuantity,
                              pos2 = totalPosition2
                          });
                          // Only the cartridge cursor advances, so later bulk still starts at the
                          // bulk cursor and may overlap these cartridges.
                          totalPosition2 += cartridgeQuantity;
                          chargeColumn += cartridgeQuantity;
                          break;
                      case Explosives.typeOfExplosive.booster:
                          // deckPosition records how many plain DECK rules came before this
                          // booster; it is reversed after the loop.
                          b.BoosterPerDeck.Add(new explosiveAndQuantity { explosive = tempListChargeRule[i].Explosive, totalExplosive = tempListChargeRule[i].Qty, deckPosition = contDeck });
                          double primeQuantity = 0;
                          // The booster takes Qty × Length of column height, but it gets no span,
                          // so it adds no kilograms to the charge totals.
                          primeQuantity = tempListChargeRule[i].Qty * tempListChargeRule[i].Explosive.Length;
                          b.PrimePosition = new Vector3();
                          // The prime height is the column height just below the booster, taken
                          // before the booster's own length is added.
                          b.PrimePositionAltitud = (float)chargeColumn;
                          totalPosition2 = totalPosition2 + primeQuantity;
                          chargeColumn = chargeColumn + primeQuantity;
                          // This row carries the booster count (Qty), not kilograms, and deck -1.
                          // It is later summed with any other rows for the same explosive.
                          b.ExplosivesAndQuantities1.Add(new explosiveAndQuantity { explosive = tempListChargeRule[i].Explosive, totalExplosive = tempListChargeRule[i].Qty, deckPosition = -1 });

                          break;
                  }
              }

              //Modification on Booster Per Deck

              int maxDecks = contDeck;

              // Flips the deck count into a count from the top: with 2 decks, a booster placed
              // before any deck becomes 2 and one placed after both becomes 0.
              for (int i = 0; i < b.BoosterPerDeck.Count; i++)
              {
                  b.BoosterPerDeck[i] = new explosiveAndQuantity { deckPosition = maxDecks - b.BoosterPerDeck[i].deckPosition, totalExplosive = b.BoosterPerDeck[i].totalExplosive, explosive = b.BoosterPerDeck[i].explosive };
              }

              // Folds boosters with the same name and deck into the first such entry and zeroes
              // the later ones.
              for (int i = 0; i < b.BoosterPerDeck.Count - 1; i++)
              {
                  for (int j = i + 1; j < b.BoosterPerDeck.Count; j++)
                  {
                      if (b.BoosterPerDeck[i].explosive.ExplosiveName == b.BoosterPerDeck[j].explosive.ExplosiveName)
                      {
                          if (b.BoosterPerDeck[i].deckPosition == b.BoosterPerDeck[j].deckPosition)
                          {
                              b.BoosterPerDeck[i] = new explosiveAndQuantity { deckPosition = b.BoosterPerDeck[i].deckPosition, totalExplosive = b.BoosterPerDeck[i].totalExplosive + b.BoosterPerDeck[j].totalExplosive, explosive = b.BoosterPerDeck[i].explosive };
                              b.BoosterPerDeck[j] = new explosiveAndQuantity { deckPosition = b.BoosterPerDeck[j].deckPosition, totalExplosive = 0, explosive = b.BoosterPerDeck[j].explosive };
                          }
                      }
                  }
              }
              // Drops the zeroed duplicates, and also any booster whose Qty was not positive.
              b.BoosterPerDeck = b.BoosterPerDeck.Where(x => x.totalExplosive > 0).ToList();

              b.ChargeColumn = chargeColumn;

              //Calculating Charge
              double res = 0;
              // res, resBulk and resCartridge are running kilogram totals. deckPosition indexes
              // DecksAux in the order the decks were placed, which matches the order of DECK spans
              // here.
              double resBulk = 0;
              double resCartridge = 0;
              int deckPosition = 0;

              //auxiliary
              double auxStore = 0;
              // Totals at the last closed deck, so each deck can be given the charge placed since
              // the previous deck.
              double auxStoreBulk = 0;
              double auxStoreCartridge = 0;

              for (int i = 0; i < tempListExplosiveAndPosition.Count; i++)
              {
                  // Has galrevelAccessory
                  if (tempListExplosiveAndPosition[i].galrevelAccessory != null)
                  {
                      // Bulk volume of the hole cylinder over the span: a diameter of 0.1 and a
                      // span of 2 give π × 0.01 / 4 × 2 ≈ 0.0157.
                      double cylinderChargeToDiscount = Math.PI * b.Diameter * b.Diameter / 4 * Math.Abs(tempListExplosiveAndPosition[i].pos1 - tempListExplosiveAndPosition[i].pos2);

                      for (int j = 0; j < tempListExplosiveAndPosition.Count; j++)
                      {
                          if (tempListExplosiveAndPosition[j].explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge)
                          {
                              // Cartridges with a span of zero length, for example ones trimmed
                              // away at the column top, take no volume.
                              if (Math.Abs(tempListExplosiveAndPosition[j].pos2 - tempListExplosiveAndPosition[j].pos1) <= 0.0001)
                                  continue;
                              // Cartridge wholly below the span: no overlap.
                              if (tempListExplosiveAndPosition[j].pos1 <= Math.Min(tempListExplosiveAndPosition[i].pos2, tempListExplosiveAndPosition[i].pos1) && tempListExplosiveAndPosition[j].pos2 <= Math.Min(tempListExplosiveAndPosition[i].pos2, tempListExplosiveAndPosition[i].pos1))
                              {
                                  continue;
                              }

                              // Cartridge wholly above the span: no overlap.
                              if (tempListExplosiveAndPosition[j].pos1 >= Math.Max(tempListExplosiveAndPosition[i].pos2, tempListExplosiveAndPosition[i].pos1)
                                  && tempListExplosiveAndPosition[j].pos2 >= Math.Max(tempListExplosiveAndPosition[i].pos2, tempListExplosiveAndPosition[i].pos1))
                              {
                                  continue;
                              }

                              // cont
                              if (Math.Max(tempListExplosiveAndPosition[j].pos1, tempListExplosiveAndPosition[j].pos2) <= Math.Max(tempListExplosiveAndPosition[i].pos1, tempListExplosiveAndPosition[i].pos2))
                              {

                                  // Cartridge inside the span: subtract volume() scaled by the
                                  // cartridge span over Length, that is, per cartridge length
                                  // inside the span.
                                  if (Math.Min(tempListExplosiveAndPosition[j].pos1, tempListExplosiveAndPosition[j].pos2) >= Math.Min(tempListExplosiveAndPosition[i].pos1, tempListExplosiveAndPosition[i].pos2))
                                  {
                                      //subtract cartridge volume replacing accessory
                                      cylinderChargeToDiscount = cylinderChargeToDiscount - (tempListExplosiveAndPosition[j].explosive.volume() * Math.Abs(tempListExplosiveAndPosition[j].pos1 - tempListExplosiveAndPosition[j].pos2)) / tempListExplosiveAndPosition[j].explosive.Length;
                                      continue;
                                  }

                              }

                              // Cartridge covering the whole span: subtract the cartridge
                              // cross-section (from Width) times the span length.
                              if (Math.Max(tempListExplosiveAndPosition[j].pos1, tempListExplosiveAndPosition[j].pos2) >= Math.Max(tempListExplosiveAndPosition[i].pos1, tempListExplosiveAndPosition[i].pos2))
                              {
                                  if (Math.Min(tempListExplosiveAndPosition[j].pos1, tempListExplosiveAndPosition[j].pos2) <= Math.Min(tempListExplosiveAndPosition[i].pos1, tempListExplosiveAndPosition[i].pos2))
                                  {
                                      //now subtracting the cylinder that is covered by the cartridge
                                      cylinderChargeToDiscount = cylinderChargeToDiscount - (Math.PI * Math.Pow(tempListExplosiveAndPosition[j].explosive.Width, 2) / 4) * Math.Abs(tempListExplosiveAndPosition[i].pos1 - tempListExplosiveAndPosition[i].pos2);
                                      continue;
                                  }
                              }

                              // other intersections

                              if (Math.Max(tempListExplosiveAndPosition[j].pos1, tempListExplosiveAndPosition[j].pos2) >= Math.Max(tempListExplosiveAndPosition[i].pos1, tempListExplosiveAndPosition[i].pos2))
                              {
                                  // a more complex calculation is needed

                                  cylinderChargeToDiscount = cylinderChargeToDiscount - (tempListExplosiveAndPosition[j].explosive.volume()
                                           * (Math.Max(tempListExplosiveAndPosition[i].pos1, tempListExplosiveAndPosition[i].pos2) - Math.Min(tempListExplosiveAndPosition[j].pos1, tempListExplosiveAndPosition[j].pos2))) / tempListExplosiveAndPosition[j].explosive.Length;
                              }
                              else if (Math.Min(tempListExplosiveAndPosition[j].pos1, tempListExplosiveAndPosition[j].pos2) <= Math.Min(tempListExplosiveAndPosition[i].pos1, tempListExplosiveAndPosition[i].pos2))
                              {
                                  // Partial overlap: the first branch handles a cartridge crossing
                                  // the span's top and counts only the length from the cartridge
                                  // bottom to the span top. This branch handles a cartridge
                                  // crossing the span's bottom and counts the length from the span
                                  // bottom to the cartridge top.
                                  cylinderChargeToDiscount = cylinderChargeToDiscount - (tempListExplosiveAndPosition[j].explosive.volume()
                                          * (Math.Max(tempListExplosiveAndPosition[j].pos1, tempListExplosiveAndPosition[j].pos2) - Math.Min(tempListExplosiveAndPosition[i].pos1, tempListExplosiveAndPosition[i].pos2))) / tempListExplosiveAndPosition[j].explosive.Length;
                              }
                              continue;
                          } // if explosive is a cartridge
                      }

                      // Overlaps can take away more than the cylinder holds, so the volume is
                      // floored at zero.
                      cylinderChargeToDiscount = cylinderChargeToDiscount < 0 ? 0 : cylinderChargeToDiscount;
                      // Mass is volume × Density × 1000, so 0.0157 at Density 0.8 gives about
                      // 12.57 kg. Accessory spans count as bulk.
                      res += cylinderChargeToDiscount * tempListExplosiveAndPosition[i].explosive.Density * 1000;
                      resBulk += cylinderChargeToDiscount * tempListExplosiveAndPosition[i].explosive.Density * 1000;
                      // The row keeps the accessory and its raw quantity; these are used to build
                      // the "accessory" description row.
                      b.ExplosivesAndQuantities1.Add(new explosiveAndQuantity
                      {
                          explosive = tempListExplosiveAndPosition[i].explosive,
                          totalExplosive = cylinderChargeToDiscount * tempListExplosiveAndPosition[i].explosive.Density * 1000,
                          deckPosition = contDeck2,
                          accessories = tempListExplosiveAndPosition[i].galrevelAccessory,
                          accessoryQuantity = tempListExplosiveAndPosition[i].accessoryQuantity
                      });

                      b.ExplosivesAndQuantitiesPerDeck.Add(new explosiveAndQuantity
                      {
                          explosive = tempListExplosiveAndPosition[i].explosive,
                          totalExplosive = cylinderChargeToDiscount * tempListExplosiveAndPosition[i].explosive.Density * 1000,
                          deckPosition = contDeck2,
                          accessories = tempListExplosiveAndPosition[i].galrevelAccessory,
                          accessoryQuantity = tempListExplosiveAndPosition[i].accessoryQuantity
                      });

                      // Accessory spans skip the switch below, so a DECK rule that has an
                      // accessory never closes a deck.
                      continue;
                  }

                  // Do not has galrevelAccessory
                  switch (tempListExplosiveAndPosition[i].explosive.TypeExplosive)
                  {
                      case Explosives.typeOfExplosive.bulk:
                          // A plain DECK closes the current deck: the deck gets the charge placed
                          // since the previous deck, the snapshot is updated, and the label moves
                          // one deck up. Spans after the last DECK are counted only in the overall
                          // totals.
                          if (tempListExplosiveAndPosition[i].explosive.ExplosiveName == "DECK")
                          {
                              if (tempListExplosiveAndPosition[i].galrevelAccessory == null)
                              {
                                  b.DecksAux[deckPosition].charge = res - auxStore;
                                  b.DecksAux[deckPosition].chargeCartridge = resCartridge - auxStoreCartridge;
                                  b.DecksAux[deckPosition].chargeBulk = resBulk - auxStoreBulk;


                                  auxStore = res;
                                  auxStoreCartridge = resCartridge;
                                  auxStoreBulk = resBulk;
                                  deckPosition++;
                                  // The lowered label also applies to the DECK span itself, which
                                  // is then weighed like any other bulk below.
                                  contDeck2 = contDeck2 - 1;
                              }

                          }

                          // Same cylinder volume and cartridge overlap rules as in the accessory
                          // branch, applied to a plain bulk span.
                          double cylinderBulkChargeToDiscount = Math.PI * b.Diameter * b.Diameter / 4 * Math.Abs(tempListExplosiveAndPosition[i].pos1 - tempListExplosiveAndPosition[i].pos2);

                          for (int j = 0; j < tempListExplosiveAndPosition.Count; j++)
                          {
                              if (tempListExplosiveAndPosition[j].explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge)
                              {
                                  if(Math.Abs(tempListExplosiveAndPosition[j].pos2-tempListExplosiveAndPosition[j].pos1) <= 0.0001)
                                  {
                                      continue;
                                  }

                                  if(tempListExplosiveAndPosition[j].pos1 <= Math.Min(tempListExplosiveAndPosition[i].pos2,tempListExplosiveAndPosition[i].pos1) && tempListExplosiveAndPosition[j].pos2 <= Math.Min(tempListExplosiveAndPosition[i].pos2,tempListExplosiveAndPosition[i].pos1))
                                  {
                                      continue;
                                  }

                                  if(tempListExplosiveAndPosition[j].pos1 >= Math.Max(tempListExplosiveAndPosition[i].pos2, tempListExplosiveAndPosition[i].pos1)
                                      && tempListExplosiveAndPosition[j].pos2 >= Math.Max(tempListExplosiveAndPosition[i].pos2, tempListExplosiveAndPosition[i].pos1))
                                  {
                                      continue;
                                  }

                                  // cont
                                  if(Math.Max(tempListExplosiveAndPosition[j].pos1, tempListExplosiveAndPosition[j].pos2) <= Math.Max(tempListExplosiveAndPosition[i].pos1, tempListExplosiveAndPosition[i].pos2))
                                  {
                                      
                                      if(Math.Min(tempListExplosiveAndPosition[j].pos1,tempListExplosiveAndPosition[j].pos2)>= Math.Min(tempListExplosiveAndPosition[i].pos1,tempListExplosiveAndPosition[i].pos2))
                                      {
                                          //subtract cartridge volume replacing bulk
                                          cylinderBulkChargeToDiscount = cylinderBulkChargeToDiscount - (tempListExplosiveAndPosition[j].explosive.volume() * Math.Abs(tempListExplosiveAndPosition[j].pos1-tempListExplosiveAndPosition[j].pos2))/ tempListExplosiveAndPosition[j].explosive.Length;
                                          continue;
                                      }
                                      
                                  }

                                  if(Math.Max(tempListExplosiveAndPosition[j].pos1,tempListExplosiveAndPosition[j].pos2)>= Math.Max(tempListExplosiveAndPosition[i].pos1,tempListExplosiveAndPosition[i].pos2))
                                  {
                                      if(Math.Min(tempListExplosiveAndPosition[j].pos1,tempListExplosiveAndPosition[j].pos2)<= Math.Min(tempListExplosiveAndPosition[i].pos1,tempListExplosiveAndPosition[i].pos2))
                                      {
                                          //now subtracting the cylinder that is covered by cartridge
                                          cylinderBulkChargeToDiscount = cylinderBulkChargeToDiscount - (Math.PI*Math.Pow(tempListExplosiveAndPosition[j].explosive.Width,2)/4)* Math.Abs(tempListExplosiveAndPosition[i].pos1-tempListExplosiveAndPosition[i].pos2);
                                          continue;
                                      }
                                  }

                                  // other intersections

                                  if(Math.Max(tempListExplosiveAndPosition[j].pos1,tempListExplosiveAndPosition[j].pos2)>= Math.Max(tempListExplosiveAndPosition[i].pos1,tempListExplosiveAndPosition[i].pos2))
                                  {
                                      // a more complex calculation is needed

                                      cylinderBulkChargeToDiscount = cylinderBulkChargeToDiscount - (tempListExplosiveAndPosition[j].explosive.volume()
                                          * (Math.Max(tempListExplosiveAndPosition[i].pos1, tempListExplosiveAndPosition[i].pos2) - Math.Min(tempListExplosiveAndPosition[j].pos1, tempListExplosiveAndPosition[j].pos2))) / tempListExplosiveAndPosition[j].explosive.Length;
                                  }
                                  else if(Math.Min(tempListExplosiveAndPosition[j].pos1,tempListExplosiveAndPosition[j].pos2)<= Math.Min(tempListExplosiveAndPosition[i].pos1,tempListExplosiveAndPosition[i].pos2))
                                  {
                                      cylinderBulkChargeToDiscount = cylinderBulkChargeToDiscount - (tempListExplosiveAndPosition[j].explosive.volume()
                                              * (Math.Max(tempListExplosiveAndPosition[j].pos1, tempListExplosiveAndPosition[j].pos2) - Math.Min(tempListExplosiveAndPosition[i].pos1, tempListExplosiveAndPosition[i].pos2))) / tempListExplosiveAndPosition[j].explosive.Length;
                                  }

                              }
                          }
                          // Floored at zero before it is converted to kilograms with Density ×
                          // 1000.
                          cylinderBulkChargeToDiscount = cylinderBulkChargeToDiscount < 0 ? 0 : cylinderBulkChargeToDiscount;
                          res += cylinderBulkChargeToDiscount * tempListExplosiveAndPosition[i].explosive.Density * 1000;
                          resBulk += cylinderBulkChargeToDiscount * tempListExplosiveAndPosition[i].explosive.Density * 1000;
                          b.ExplosivesAndQuantities1.Add(new explosiveAndQuantity { explosive = tempListExplosiveAndPosition[i].explosive, totalExplosive = cylinderBulkChargeToDiscount * tempListExplosiveAndPosition[i].explosive.Density * 1000, deckPosition = contDeck2 });
                          b.ExplosivesAndQuantitiesPerDeck.Add(new explosiveAndQuantity { explosive = tempListExplosiveAndPosition[i].explosive, totalExplosive = cylinderBulkChargeToDiscount * tempListExplosiveAndPosition[i].explosive.Density * 1000, deckPosition = contDeck2 });
                          break;
                      case Explosives.typeOfExplosive.cartridge:
                          // Cartridge kilograms: the span divided by the crushed cartridge length
                          // gives the count, times Weight. A span of 1.2 with Length 0.5 and
                          // Crushing 20 gives 1.2 / 0.4 = 3 cartridges; at Weight 2.5 that is 7.5
                          // kg.
                          resCartridge += Math.Abs(tempListExplosiveAndPosition[i].pos1 - tempListExplosiveAndPosition[i].pos2) / (tempListExplosiveAndPosition[i].explosive.Length * (1 - (b.Crushing / 100))) * tempListExplosiveAndPosition[i].explosive.Weight;
                          res += Math.Abs(tempListExplosiveAndPosition[i].pos1 - tempListExplosiveAndPosition[i].pos2) / (tempListExplosiveAndPosition[i].explosive.Length * (1 - (b.Crushing / 100))) * tempListExplosiveAndPosition[i].explosive.Weight;
                          b.ExplosivesAndQuantities1.Add(new explosiveAndQuantity { explosive = tempListExplosiveAndPosition[i].explosive, totalExplosive = Math.Abs(tempListExplosiveAndPosition[i].pos1 - tempListExplosiveAndPosition[i].pos2) / (tempListExplosiveAndPosition[i].explosive.Length * (1 - (b.Crushing / 100))) * tempListExplosiveAndPosition[i].explosive.Weight, deckPosition = contDeck2 });
                          b.ExplosivesAndQuantitiesPerDeck.Add(new explosiveAndQuantity { explosive = tempListExplosiveAndPosition[i].explosive, totalExplosive = Math.Abs(tempListExplosiveAndPosition[i].pos1 - tempListExplosiveAndPosition[i].pos2) / (tempListExplosiveAndPosition[i].explosive.Length * (1 - (b.Crushing / 100))) * tempListExplosiveAndPosition[i].explosive.Weight, deckPosition = contDeck2 });
                          break;
                  }
              }
              // Taken before the rows are summed, so every explosive seen, boosters included, gets
              // one summed row later.
              List<Explosives> tempListExplosives = b.ExplosivesAndQuantities1.Select(x => x.explosive).Distinct().ToList();
              b.CompleteChargeDescription = new List<completeChargeDescription>();
              int indexCount = 0;
              // One description row per entry, in insertion order: booster rows from the placement
              // loop first, then span rows. index is the row count at the time the row is added.
              b.ExplosivesAndQuantities1.ForEach(x =>
              {
                  if (x.accessories == null)
                  {
                      // DECK bulk is typed "deck" and other entries use the enum name.
                      // kilosPerCartridge is the cartridge Weight for cartridges and 1 otherwise.
                      b.CompleteChargeDescription.Add(new completeChargeDescription
                      {
                          explosiveName = x.explosive.ExplosiveName,
                          index = b.CompleteChargeDescription.Count,
                          kilos = Math.Round(x.totalExplosive, 3),
                          type = (x.explosive.TypeExplosive == Explosives.typeOfExplosive.bulk && x.explosive.ExplosiveName == "DECK") ? "deck" : x.explosive.TypeExplosive.ToString(),
                          kilosPerCartridge = (x.explosive.TypeExplosive == Explosives.typeOfExplosive.cartridge) ? x.explosive.Weight : 1
                      });
                  }
                  else
                  {
                      // Accessory rows carry no kilograms. quantity is the rule qty divided by the
                      // accessory length, so 3 over a length of 1.5 gives 2.
                      b.CompleteChargeDescription.Add(new completeChargeDescription
                      {
                          explosiveName = "",
                          index = b.CompleteChargeDescription.Count,
                          kilos = 0,
                          type = "accessory",
                          kilosPerCartridge = 1,
                          accessories = x.accessories,
                          quantity = Math.Round(x.accessoryQuantity / x.accessories.Length, 2)
                      });
                  }

                  indexCount++;
              });

              // The per-deck list keeps explosive rows only; DECK rows are removed.
              b.ExplosivesAndQuantitiesPerDeck = b.ExplosivesAndQuantitiesPerDeck.Where(x=>x.explosive.ExplosiveName != "DECK").ToList();

              //Calculating explosivesAndQuantities

              List<explosiveAndQuantity> sumExplosiveAndQuantities = new List<explosiveAndQuantity>();
              for (int i = 0; i < tempListExplosives.Count; i++)
              {
                  // Rows are matched to the explosive by reference, so the sum only takes rows
                  // that point to that same Explosives instance. The summed rows keep deck 0 and
                  // no accessory.
                  sumExplosiveAndQuantities.Add(new explosiveAndQuantity { explosive = tempListExplosives[i], totalExplosive = b.ExplosivesAndQuantities1.Where(x => ReferenceEquals(x.explosive, tempListExplosives[i])).Sum(x => x.totalExplosive) });
              }

              // The per-row list is replaced in place by one summed row per explosive.
              b.ExplosivesAndQuantities1.Clear();
              b.ExplosivesAndQuantities1.AddRange(sumExplosiveAndQuantities);

              // The totals go on the first cylindrical charge only, the same entry whose Length
              // capped the column.
              b.CylindricalChargeList[0].Charge = res;
              b.CylindricalChargeList[0].ChargeBulk = resBulk;
              b.CylindricalChargeList[0].ChargeCartridge = resCartridge;

              // b.update() is called only when the summed rows include a DECK bulk explosive.
              if(b.ExplosivesAndQuantities1.Any(x=>x.explosive.TypeExplosive == Explosives.typeOfExplosive.bulk && x.explosive.ExplosiveName == "DECK"))
              {
                  b.update();
              }

          }

          /// <summary>
          /// Deep copy: the explosive and the accessory are copied through their own copy methods,
          /// and a null accessory stays null. Explosive must be non-null because it is copied
          /// without a null check.
          /// </summary>
          public ChargeRule getCopy()
          {
              ChargeRule chg = new ChargeRule()
              {
                  Code = code,
                  DeckNumber = deckNumber,
                  Explosive = explosive.getCopy(),
                  Metric = metric,
                  Qty = qty,
                  RuleName = RuleName,
                  TotalKilosExplosive = totalKilosExplosive,
                  IsFit = isFit,
                  galrevelAccessories = galrevelAccessories?.GetCopy()
              };

              return chg;
          }

          /// <summary>
          /// Compares ChargueRules.
          /// </summary>
          /// <param name="c1">First Charge Rule.</param>
          /// <param name="c2">Second Charge Rule.</param>
          /// <returns>Returns true if They are identical.</returns>
          public static bool compareTwoChargeRules(ChargeRule c1, ChargeRule c2)
          {
              // Null rule names are turned into "" on both arguments before comparing, which
              // changes the arguments themselves. Code and IsFit take no part in the comparison,
              // and both arguments must be non-null.
              c1.ruleName = c1.ruleName ?? "";
              c2.ruleName = c2.ruleName ?? "";

              if (c1.deckNumber != c2.deckNumber)
              {
                  return false;
              }

              if (c1.metric != c2.metric)
              {
                  return false;
              }

              if (c1.ruleName != c2.ruleName)
              {
                  return false;
              }

              // Quantities and kilograms count as equal within 0.001.
              if (Math.Abs(c1.qty - c2.qty) > 0.001)
              {
                  return false;
              }

              if (Math.Abs(c1.totalKilosExplosive - c2.totalKilosExplosive) > 0.001)
              {
                  return false;
              }

              // Explosives and accessories are compared by their own static comparers, so null
              // handling there is up to those methods.
              if (!Explosives.compareTwoExplosives(c1.explosive, c2.explosive))
              {
                  return false;
              }

              if (!WinFormsGraphicsDevice.Class.GalrevelAccessories.GalrevelAccessories.compareTwoAccessories(c1.galrevelAccessories, c2.galrevelAccessories))
              {
                  return false;
              }

              return true;
          }

          /// <summary>
          /// A placed span: pos2 is its bottom height and pos1 its top, both measured upward from
          /// the bottom of the column. Only bulk spans carry an accessory and an accessory
          /// quantity.
          /// </summary>
          public struct explosiveAndPosition
          {
              public Explosives explosive { get; set; }
              public double pos1 { get; set; }
              public double pos2 { get; set; }
              public WinFormsGraphicsDevice.Class.GalrevelAccessories.GalrevelAccessories galrevelAccessory { get; set; }
              public double accessoryQuantity { get; set; }
          }

          /// <summary>
          /// A result row. totalExplosive holds kilograms for spans but the count for boosters.
          /// deckPosition uses the top-counted labels, -1 for booster rows, and the default 0 in
          /// the summed rows.
          /// </summary>
          public struct explosiveAndQuantity
          {
              public Explosives explosive { get; set; }
              public double totalExplosive { get; set; }
              public int deckPosition { get; set; }

              public WinFormsGraphicsDevice.Class.GalrevelAccessories.GalrevelAccessories accessories { get; set; }
              public double accessoryQuantity { get; set; }

              /// <summary>
              /// Copies the row and deep-copies the explosive and accessory when they are present;
              /// null references stay null.
              /// </summary>
              public explosiveAndQuantity getCopy()
              {
                  explosiveAndQuantity e = new explosiveAndQuantity()
                  {
                      deckPosition = deckPosition,
                      explosive = explosive == null ? null : explosive.getCopy(),
                      totalExplosive = totalExplosive,
                      accessories = accessories == null ? null : accessories.GetCopy(),
                      accessoryQuantity = accessoryQuantity
                  };

                  return e;
              }
          }

          /// <summary>
          /// One display row of the charge. For "accessory" rows, quantity holds the accessory
          /// count and kilos is 0.
          /// </summary>
          public struct completeChargeDescription
          {
              public int index { get; set; }
              public string explosiveName { get; set; }
              public string type { get; set; }
              public double kilos { get; set; }
              public double kilosPerCartridge { get; set; }
              public WinFormsGraphicsDevice.Class.GalrevelAccessories.GalrevelAccessories accessories { get; set; }
              public double quantity { get; set; }
          }
      }
  }
