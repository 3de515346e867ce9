/*
 * Rebuilds the open blast project from a design held in a PHPMainClass, where most nested data
 * arrives as JSON text inside string fields. The work runs in a fixed order that later steps
 * depend on. Detonators and explosives are merged into the program's catalogues by name, and any
 * recorded renames are pushed into the incoming rule, hole and connection names. Charge rules are
 * then built from the catalogue, followed by boreholes that use those rules. Connections, rulers
 * and line updates come last because they look up the loaded boreholes. A progress bar is advanced
 * stage by stage, and the single outer catch turns any failure into a message box.
 */
using Microsoft.Win32;
using Microsoft.Xna.Framework;
using NGenerics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Replaces the open project's boreholes, connections, charge rules and crest/toe lines
        /// with the design in MainPHP. Every step runs inside one try whose catch turns drawing back
        /// on and shows the error to the user. A failure partway through therefore leaves the
        /// project holding whatever had already been loaded.
        /// </summary>
        private void load_1_5_79(PHPMainClass MainPHP)
        {
            try
            {
                // Drawing is switched off before the terrain lists are swapped for empty ones, so
                // no frame renders a half-built project while the lists fill up again.
                Main.canIBeDrawed = false;
                // Fresh lists are assigned rather than cleared, so any other object still holding
                // the old lists keeps the old contents.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Each replacedName pairs a name as received with the name stored in the
                // catalogue; hole, rule and connection names are passed through these lists before
                // they are looked up.
                List<replacedName> replacedDetonators = new List<replacedName>();
                List<replacedName> replacedExplosives = new List<replacedName>();
                // The design string holds dash-separated values in a fixed order: burden, spacing,
                // bench height, a "1"/other flag for using the typed-in volume, then that volume.
                // For example, "5-6-10-1-1200" sets burden 5, spacing 6, bench height 10, turns
                // the flag on and sets the volume to 1200.
                List<string> designSplit = MainPHP.design.Split('-').ToList();
                // With fewer than three parts, none of the theoretical values is touched and the
                // project keeps its previous ones. With three or four parts, only burden, spacing
                // and bench height are set.
                if (designSplit.Count >= 3)
                {
                    Main.TheoreticalBurden = NumberComaDotChoose.DotComaSelection(designSplit[0]); ;
                    Main.TheoreticalSpacing = NumberComaDotChoose.DotComaSelection(designSplit[1]); ;
                    Main.TheoreticalBenchHigh = NumberComaDotChoose.DotComaSelection(designSplit[2]); ;
                    if (designSplit.Count >= 5)
                    {
                        // Only the exact text "1" turns the flag on; anything else, including
                        // "true", turns it off.
                        Main.getConfiguration().UseVolumeTheoreticalyInputed = designSplit[3] == "1" ? true : false;
                        Main.getConfiguration().VolumeTheoreticalyInputed = NumberComaDotChoose.DotComaSelection(designSplit[4]); ;
                    }
                }
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // Detonators fill the bar from 0 to 20. For example, with 50 detonators, i =
                    // 25 gives (int)(20.0 * 25 / 50) = 10. The loop body only runs when Count > 0,
                    // so the division never has a zero divisor.
                    Main.getProgressBarItem().Value = (int)(20.0 * i / MainPHP.detonators.Count);
                    PHPDetonator d = MainPHP.detonators[i];
      
                    // A detonator is added only when no detonator of that name exists yet. Its
                    // original and stored names are recorded in replacedDetonators, which later lookups for
                    // hole and connection detonator names use.
                    if (!Main.AllDetonators.Any(x => x.Name == d.Name))
                    {
                        bool searching = true;
                        int count = 2;
                        string name = d.Name;
                        while (searching)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == d.Name))
                            {
                                d.Name = name + "(" + count.ToString() + ")";
                                count += 1;

                            }
                            else
                            {
                                searching = false;
                            }
                        }
                        replacedDetonators.Add(new replacedName { originalName = name, replaced = d.Name });
                        // Type text maps case-sensitively: "DualDelay" → 0, "SurfaceConnector" →
                        // 1, "InHoleDelay" → 2, "Electronic" → 3, and any other text → 4. An
                        // incoming detonator whose name is already in the catalogue is skipped
                        // whole, so later name lookups find the existing catalogue entry with its
                        // own colour, times and price.
                        Main.AllDetonators.Add(new Detonator()
                        {
                            Color = generalFunctions.stringToColorXNA(d.Color),
                            Length = d.Length,
                            Name = d.Name,
                            Price = d.Price,
                            Scatter = d.Scatter,
                            TimeInhole = d.TimeInhole,
                            TimeSurface = d.TimerSurface,
                            TypeDetonator = (Detonator.typeOfDetonator)(d.Type == "DualDelay" ? 0 : d.Type == "SurfaceConnector" ? 1 : d.Type == "InHoleDelay" ? 2 : d.Type == "Electronic" ? 3 : 4),
                            Gramature = d.gramature
                        });
                    }

                }
                // New explosives are collected here and only appended after the loop. As a result,
                // the name check inside the loop compares against the catalogue as it was before
                // this load, not against earlier entries of the same batch.
                List<Explosives> newExplosives = new List<Explosives>();
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // Explosives move the bar from 20 to 40, charge rules from 30 to 50, the two
                    // borehole passes from 40 to 60 and from 60 to 80, and connections from 80 to
                    // 90.
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / MainPHP.explosives.Count);
                    PHPExplosive e = MainPHP.explosives[i];
                    // The original and stored names are recorded in replacedExplosives so that charge
                    // rules and borehole ICE values are remapped before anything is built from
                    // them.
                    if (!Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                    {
                        bool searching = true;
                        int count = 2;
                        string name = e.Name;
                        while (searching)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                            {
                                e.Name = name + "(" + count.ToString() + ")";
                                count += 1;

                            }
                            else
                            {
                                searching = false;
                            }
                        }
                        replacedExplosives.Add(new replacedName { originalName = name, replaced = e.Name });
                        newExplosives.Add(new Explosives()
                        {
                            Density = e.Density,
                            ExplosiveName = e.Name,
                            Length = e.Length,
                            Price = e.Price,
                            Rws = e.Rws,
                            TypeExplosive = (Explosives.typeOfExplosive)(e.Type == "bulk" ? 0 : e.Type == "cartridge" ? 1 : 2),
                            Weight = e.Weight,
                            Width = e.Width
                            ,Crushing = e.Crushing
                            , EffectiveEnergy = e.EfEnergy
                            ,VoD = e.VoD
                        });
                    }
                }
                // The catalogue must hold the new explosives before the charge rules are built,
                // because each rule looks up its explosive here by name.
                Main.AllExplosives.AddRange(newExplosives);
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 30 + (int)(20.0 * i / MainPHP.chargeRules.Count);

                    // When a rule names an explosive that was recorded as replaced, the rule is
                    // pointed at the stored name before it is built. The first matching record
                    // wins.
                    if (replacedExplosives.Any(xd => xd.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        PHPChargeRule phpChargeRule = MainPHP.chargeRules[i];
                        var replacement = replacedExplosives.First(xd => xd.originalName == MainPHP.chargeRules[i].ExplosiveName);
                        phpChargeRule.ExplosiveName = replacement.replaced;
                    }
                }

                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / MainPHP.boreholes.Count);
                    // This pass only remaps each hole's ICE explosive name; the holes themselves
                    // are built in the next loop.
                    if (replacedExplosives.Any(xd => xd.originalName == MainPHP.boreholes[i].ICE))
                    {
                        PHPBorehole phpBorehole = MainPHP.boreholes[i];
                        var replacement = replacedExplosives.First(xd => xd.originalName == MainPHP.boreholes[i].ICE);
                        phpBorehole.ICE = replacement.replaced;
                    }
                }
                // First throws when a rule names an explosive that is not in the catalogue. That
                // aborts the whole load through the outer catch.
                Main.AllChargeRules = MainPHP.chargeRules.Select(dt => new ChargeRule()
                {
                    Code = dt.Code,
                    DeckNumber = dt.DeckPosition,
                    Explosive = Main.AllExplosives.First(x => x.ExplosiveName == dt.ExplosiveName),
                    Metric = dt.Metric == 1,
                    RuleName = dt.Name,
                    Qty = dt.Qty,
                    GalrevelAccessories = string.IsNullOrEmpty(dt.accessories) ? null : Newtonsoft.Json.JsonConvert.DeserializeObject<GalrevelAccessories.GalrevelAccessories>(dt.accessories)
                }).ToList();

                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / MainPHP.boreholes.Count);
                    // Angle, azimuth, diameter, stemming and subdrilling go in through the
                    // constructor config. Every other field is set afterwards from the short-named
                    // columns of the same PHPBorehole row.
                    var b = new Borehole(config: new DefaultBoreholeConfig
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    });

                    // JSON text "null" deserializes to null, so the list is replaced with an empty
                    // one to let later code iterate it without a check.
                    b.InputedChargeList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<InputedChargeAuxiliar>>(MainPHP.boreholes[i].InCh);
                    if (b.InputedChargeList == null)
                    {
                        b.InputedChargeList = new List<InputedChargeAuxiliar>();
                    }
                    b.Label = MainPHP.boreholes[i].La;
                    b.Label2 = MainPHP.boreholes[i].La2;
                    b.Comment = MainPHP.boreholes[i].Co;
                    b.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Each deck row of this hole (BN) holds the charge at DP and the stemming
                    // above it, in deck order.
                    int holeNumber = MainPHP.boreholes[i].Nu;
                    List<PHPDecks> holeDecks = MainPHP.decks.Where(dt => dt.BN == holeNumber).OrderBy(dt => dt.DP).ToList();
                    // The charge list and the void list are projected from the same ordered rows,
                    // so index k in both lists comes from the k-th deck of this hole.
                    b.CylindricalChargeList = holeDecks.Select(dt => new CylindricalCharge()
                    {
                        Charge = dt.Ch,
                        ChargeBulk = dt.CB,
                        ChargeCartridge = dt.CC,
                        Color = generalFunctions.stringToColorXNA(dt.CCo),
                        Length = dt.CL,
                        IsFirstBorehole = dt.Fi == 1
                    }).ToList();
                    b.CylindricalVoidList = holeDecks.Select(dt => new CylindricalVoid()
                    {
                        Length = dt.St,
                        Detonator = Main.AllDetonators.FirstOrDefault(x => x.Name == dt.DN)
                    }).ToList();
                    // The validity flags are read only from the first deck row, so a hole with no
                    // deck rows keeps whatever list the Borehole constructor set.
                    if (holeDecks.Count > 0)
                    {
                        b.IsValidDetonatorAndCharge = Newtonsoft.Json.JsonConvert.DeserializeObject<List<bool>>(holeDecks[0].DC);
                    }
                    b.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    b.Number = MainPHP.boreholes[i].Nu;
                    b.LineNumber = MainPHP.boreholes[i].RN;
                    b.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The hole type is matched case-insensitively: "production" → 0, "buffer" → 1,
                    // "contour" → 2, and any other text → 3. A null Ty throws and ends the load
                    // through the outer catch.
                    b.Type = (Borehole.typeOfBorehole)((MainPHP.boreholes[i].Ty.ToLower() == "production") ? 0 : (MainPHP.boreholes[i].Ty.ToLower() == "buffer") ? 1 : (MainPHP.boreholes[i].Ty.ToLower() == "contour") ? 2 : 3);
                    var boreTrackMesure = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    // JSON "[]" gives an empty list; each saved point's doubles are narrowed to
                    // floats for the XNA Vector3.
                    b.BoretrackMeasure = boreTrackMesure.Count == 0 ? new List<Vector3>() : boreTrackMesure.Select(l => new Vector3((float)l.X, (float)l.Y, (float)l.Z)).ToList();
                    b.BoretrackNumber = MainPHP.boreholes[i].BN;
                    b.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    b.GlobalId = MainPHP.boreholes[i].GId;
                    b.WaterColumn = MainPHP.boreholes[i].WC;
                    b.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    b.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);

                    b.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    b.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                    // The cast truncates toward zero, so a stored 2.7 becomes 2.
                    b.Crushing = (int)MainPHP.boreholes[i].CF;
                    b.DetonatingTime = MainPHP.boreholes[i].DT;
                    b.CalculateBurden = MainPHP.boreholes[i].CB == 1;
                    // The drilling diameter is Di scaled by 1000 and rounded to a whole number.
                    // For example, Di = 0.1143 gives 114.3, which rounds to 114. When DiN is the
                    // empty string, the name is that number as text ("114"); otherwise DiN is
                    // kept.
                    b.Drilling = new Drilling()
                    {
                        Diameter = (int)Math.Round((MainPHP.boreholes[i].Di * 1000), 0),
                        Name = MainPHP.boreholes[i].DiN == "" ? String.Format("{0:0}", Math.Round((MainPHP.boreholes[i].Di * 1000), 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };
                    b.calculateBoretrackShape();

                    List<PHPHoleDeck> holeDeckData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    b.Deck = new List<deck>();
                    // Enum.Parse matches the member name case-sensitively and throws on unknown
                    // text, which ends the whole load.
                    b.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), MainPHP.boreholes[i].STy);
                    if (holeDeckData.Count > 0)
                    {
                        for (int j = 0; j < holeDeckData.Count; j++)
                        {
                            // Each deck resolves its connector and detonator by name against the
                            // catalogue. An unknown name leaves that slot null instead of
                            // throwing.
                            b.Deck.Add(new deck
                            {
                                Connector = (Main.AllDetonators.Any(t => t.Name == holeDeckData[j].con)) ? Main.AllDetonators.First(t => t.Name == holeDeckData[j].con).getCopy() : null,
                                Detonator = (Main.AllDetonators.Any(t => t.Name == holeDeckData[j].det)) ? Main.AllDetonators.First(t => t.Name == holeDeckData[j].det).getCopy() : null,
                                detonatingTime = holeDeckData[j].dt,
                                Mode = holeDeckData[j].mo,
                                Ordem = holeDeckData[j].or

                            });
                            // The deck's own detonating time is written into its detonator's
                            // in-hole time; decks without a resolved detonator keep only
                            // detonatingTime.
                            if (b.Deck.Last().Detonator != null)
                            {
                                b.Deck.Last().Detonator.TimeInhole = holeDeckData[j].dt;
                            }
                        }
                    }
                    // DecksAux is reset to an empty list first, so a hole with "[]" ends up with
                    // no auxiliary decks.
                    var decksAux = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    b.DecksAux = new List<deckAux>();
                    if (decksAux.Count > 0)
                    {
                        b.DecksAux = decksAux.Select(dD => new deckAux() { position = dD.pos, length = dD.len, charge = dD.cha }).ToList();
                    }
                    var litExtraDetonators = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    if (litExtraDetonators.Count > 0)
                    {
                        // Unlike deck detonators, extra detonators use First, so a name missing
                        // from the catalogue throws and aborts the load. Each copy then takes its
                        // in-hole time from the matching saved entry at the same index. With an
                        // empty list, ExtraDetonators is not assigned here.
                        b.ExtraDetonators = litExtraDetonators.Select(dD => new ExtraDetonator() { detonator = Main.AllDetonators.First(u => u.Name == dD.DetonatorName).getCopy(), positionInsidePercent = dD.positionPercent, position = dD.position }).ToList();
                        for (int j = 0; j < litExtraDetonators.Count; j++)
                        {
                            b.ExtraDetonators[j].detonator.TimeInhole = litExtraDetonators[j].detonatingTime;
                        }
                    }
                    // An empty DN means the hole has no in-hole detonator. The name is first
                    // remapped through replacedDetonators and then looked up in the catalogue.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        if (replacedDetonators.Any(xd => xd.originalName == MainPHP.boreholes[i].DN))
                        {
                            PHPBorehole phpBorehole = MainPHP.boreholes[i];
                            var replacement = replacedDetonators.First(xd => xd.originalName == MainPHP.boreholes[i].DN);
                            phpBorehole.DN = replacement.replaced;
                        }
                        if (Main.AllDetonators.Any(xd => xd.Name == MainPHP.boreholes[i].DN))
                        {
                            var detonator = Main.AllDetonators.First(xd => xd.Name == MainPHP.boreholes[i].DN);
                            // Non-electronic holes use the catalogue detonator as it is.
                            // Electronic holes get their own detonator whose in-hole time is the
                            // hole's DT and whose surface time is 0, so each hole can carry a
                            // different delay.
                            if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                b.InholeDetonator = Main.AllDetonators.First(xd => xd.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                b.InholeDetonator = new Detonator()
                                {
                                    Name = detonator.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0.0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = detonator.Price
                                };
                                b.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }
                    // The nominal time removes the in-hole delay from the hole's firing time. For
                    // example, DT 542 with an in-hole time of 500 gives 42. An electronic hole
                    // gets in-hole time DT, so its nominal time is 0. A hole without a detonator
                    // keeps DT.
                    b.NominalDetonatingTime = b.InholeDetonator != null ? (b.DetonatingTime - b.InholeDetonator.TimeInhole) : b.DetonatingTime;

                    // The hole is added to the terrain before its length is applied and before its
                    // charge is computed from its rule code against the rule list built above, so
                    // the charge rules must exist by this point.
                    Main.getTerrain().BoreholesList.Add(b);
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                    
                }
                // Connections are built only after every borehole exists, because both ends are
                // found by hole Number. First takes the first hole with that number and throws
                // when a number or detonator name is absent, which ends the load.
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / MainPHP.connections.Count);
                    Connection connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(r => r.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(r => r.Number == MainPHP.connections[i].B2),
                        Main = this.Main,
                        Detonator = Main.AllDetonators.First(r => r.Name == MainPHP.connections[i].DN)
                    };
                    // The remapped detonator name is written back to the incoming connection row;
                    // the connection's Detonator was already looked up in the object initializer
                    // above.
                    if (replacedDetonators.Any(xd => xd.originalName == MainPHP.connections[i].DN))
                    {
                        PHPConnection phpConnection = MainPHP.connections[i];
                        var replacement = replacedDetonators.First(xd => xd.originalName == MainPHP.connections[i].DN);
                        phpConnection.DN = replacement.replaced;
                    }
                    Main.getTerrain().ListConnections.Add(connection);
                    // update() runs on the connection once it is in the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }
                // Crest points fill two parallel lists: a 0.1-radius sphere in the crest colour
                // for drawing, and the raw Vector3 at the same index.
                var Crest = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < Crest.Count; i++)
                {
                    var CrestVector3 = new Vector3((float)Crest[i].X, (float)Crest[i].Y, (float)Crest[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(CrestVector3, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(CrestVector3);
                }
                // Toe points are loaded the same way as the crest, using the toe colour.
                var Toe = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < Toe.Count; i++)
                {
                    var ToeVector3 = new Vector3((float)Toe[i].X, (float)Toe[i].Y, (float)Toe[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(ToeVector3, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(ToeVector3);
                }

                // A new backup object is created and its point, line and zone lists are set to
                // empty; the loops below fill them. Bench values come from the incoming general
                // information, except the bench colour, which comes from local configuration.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                Main.backupsForCutAndExpand.ExtraChargeData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Controles.ExtraChargeData>>(MainPHP.extraCharge);
                Main.backupsForCutAndExpand.ExtraInitiationSystemData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Controles.ExtraInitiationSystemData>>(MainPHP.extraInitiationSystem);
                // The layer configuration, index and points are taken from this class's own
                // members as they stand when the load runs.
                Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = layerIndex;
                Main.backupsForCutAndExpand.layerPoints = layerPoints;
                Main.backupsForCutAndExpand.electronicPolyTool = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Class.Elements_Class.DetonatorAndConnections.polyLineAux>>(MainPHP.electronicPolyTool);
                Main.MapInformationAndStructures = Newtonsoft.Json.JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);
                // Any failure while reading the drag connection scheme is swallowed, and Main
                // keeps its previous drag flow lists. A "null" scheme throws on the member access
                // and is swallowed the same way.
                try
                {
                    var dragConnectionScheme = Newtonsoft.Json.JsonConvert.DeserializeObject<AuxDragConnectionScheme>(MainPHP.dragConnectionScheme);
                    Main.ListAuxDragFlow = dragConnectionScheme.ListAuxDragFlow;
                    Main.ListAuxDragFlow2 = dragConnectionScheme.ListAuxDragFlow2;
                    if (Main.DragConnection != null)
                    {
                        Main.DragConnection.ListAuxDragFlow = Main.ListAuxDragFlow;
                    }
                }
                catch (Exception) { };

                // The offset backup is only rebuilt when at least one Borehole1 entry exists. Each
                // index i is read across BoreholeLineNumber, Borehole1, Borehole2, BoreholeStart
                // and BoreholeNumber, so these arrays must have at least as many entries as
                // Borehole1.
                var boreholesOffSet = Newtonsoft.Json.JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                if (boreholesOffSet != null && boreholesOffSet.Borehole1 != null && boreholesOffSet.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    for (int i = 0; i < boreholesOffSet.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = boreholesOffSet.BoreholeLineNumber[i],
                            v1 = new Vector3(boreholesOffSet.Borehole1[i].X, boreholesOffSet.Borehole1[i].Y, boreholesOffSet.Borehole1[i].Z),
                            v2 = new Vector3(boreholesOffSet.Borehole2[i].X, boreholesOffSet.Borehole2[i].Y, boreholesOffSet.Borehole2[i].Z),
                            vStart = new Vector3(boreholesOffSet.BoreholeStart[i].X, boreholesOffSet.BoreholeStart[i].Y, boreholesOffSet.BoreholeStart[i].Z),
                            boreholeNumber = boreholesOffSet.BoreholeNumber[i]
                        });
                    }
                    // OffSet1 and OffSet2 are read at the same index, and each pair becomes one
                    // two-point offset list.
                    for (int i = 0; i < boreholesOffSet.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                        {
                            new Vector3(boreholesOffSet.OffSet1[i].X, boreholesOffSet.OffSet1[i].Y, boreholesOffSet.OffSet1[i].Z),
                            new Vector3(boreholesOffSet.OffSet2[i].X, boreholesOffSet.OffSet2[i].Y, boreholesOffSet.OffSet2[i].Z)
                        });
                    }
                }
                var geometricalPoints = Newtonsoft.Json.JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < geometricalPoints.Count; i++)
                {
                    // Every loaded point is drawn at size 0.3 in one fixed colour, whatever colour
                    // it had when it was saved.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(geometricalPoints[i].Position.X, geometricalPoints[i].Position.Y, geometricalPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricalPoints[i].CircleRadio;
                    // A circle radius below 0.1 clears both circle vertex buffers before
                    // updateCircle runs. For example, a radius of 0.05 is cleared, while 0.1 is
                    // kept.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                // Saved lines keep only end positions, so each end is attached to the first loaded
                // point within 0.1 of it. If no point is that close, First throws and the load
                // stops.
                var geometricalLines = Newtonsoft.Json.JsonConvert.DeserializeObject<List<WinFormsGraphicsDevice.Class.SaveFiles.GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < geometricalLines.Count; i++)
                {
                    var v1 = new Vector3(geometricalLines[i].Position1.X, geometricalLines[i].Position1.Y, geometricalLines[i].Position1.Z);
                    var v2 = new Vector3(geometricalLines[i].Position2.X, geometricalLines[i].Position2.Y, geometricalLines[i].Position2.Z);
                    bool useArrow = geometricalLines[i].UseArrow;
                    var p1 = Main.backupsForCutAndExpand.geometricalPoints.First(j => Vector3.Distance(j.sphere.Position, v1) < 0.1f);
                    var p2 = Main.backupsForCutAndExpand.geometricalPoints.First(j => Vector3.Distance(j.sphere.Position, v2) < 0.1f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Class.Elements_Class.GeometricElements.DrawElements.Line(p1, p2, Main, useArrow));
                }
                // Each saved zone corner is matched against every loaded point within 0.01, which
                // is tighter than the 0.1 used for lines. A corner with no match is dropped, and a
                // corner near two points adds both.
                var geometricalZones = Newtonsoft.Json.JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int i = 0; i < geometricalZones.Count; i++)
                {
                    List<DrawPoint> points = new List<DrawPoint>();
                    for (int j = 0; j < geometricalZones[i].points.Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)geometricalZones[i].points[j].X, (float)geometricalZones[i].points[j].Y, (float)geometricalZones[i].points[j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The zone colour is stored as a vector whose X, Y and Z are cast to ints for
                    // red, green and blue; for example, (255, 128, 0) gives orange.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(u => u.sphere.Position).ToList(), Main, points, geometricalZones[i].label, new Microsoft.Xna.Framework.Color((int)geometricalZones[i].color.X, (int)geometricalZones[i].color.Y, (int)geometricalZones[i].color.Z))
                    {
                        IsBlastVolume = geometricalZones[i].isBlastVolume,
                        IsBlastVolumeExcluded = geometricalZones[i].isBlastVolumeExcluded,
                        BlastVolume = geometricalZones[i].blastVolume,
                        BlastVolumeExcluded = geometricalZones[i].blastVolumeExcluded,
                        IsBlastVolumeToe = geometricalZones[i].isBlastVolumeToe,
                        BlastVolumeToe = geometricalZones[i].blastVolumeToe

                    });
                  
                }
                if (Main.backupsForCutAndExpand != null) {
                    // The electronic connection path is restored into the backup from its JSON
                    // text.
                    Main.backupsForCutAndExpand.connectionPath = Newtonsoft.Json.JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                }
              

                RockProperties rockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // The date text is built as month/day/year followed by the hour and parsed with
                // the invariant culture, so the month-first order holds on any machine locale.
                // Text that does not parse throws and ends the load.
                BlastInformation blastInformation = new BlastInformation
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " "+ MainPHP.blastInformation.hour, CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName,
                    UseBlastingMat = MainPHP.blastInformation.useBlastMat == 1

                };
                List<Fragmentation> listFragmentation = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);
                // Rock properties, blast information and the fragmentation list are assigned to
                // Main only after all three have been built.
                Main.RockProperties = rockProperties;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = listFragmentation;
                Main.eliminateListFragmentation = false;

                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                var rulers = Newtonsoft.Json.JsonConvert.DeserializeObject<List<WinFormsGraphicsDevice.Class.SaveFiles.rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are rebuilt against the loaded borehole list, so this must run after the
                // borehole loop.
                Main.getTerrain().RulerList = WinFormsGraphicsDevice.Class.SaveFiles.rulerToSave.toBeLoaded(rulers, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = Newtonsoft.Json.JsonConvert.DeserializeObject<List<WinFormsGraphicsDevice.Class.General_Class.ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                // The blast centre is dropped unless both coordinates are above 0.1, and centre
                // calculation for vibration is switched off. For example, (0, 1500) clears it. A
                // NaN coordinate also fails the > test and clears it.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1) || !(Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                // Borehole lines are refreshed for Main once every hole, connection and ruler is
                // in place.
                Class.Elements_Class.LinesOfBoreholes.LineBorehole.updateAll(Main);
                this.Main.CanTryFindTimes = false;
                this.Main.getConfiguration().JalberenBlastId = MainPHP.jalberenId; ;
            }
            catch (Exception ex)
            {
                // Drawing is turned back on before the message appears, so the project shows
                // whatever was loaded before the failure.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
