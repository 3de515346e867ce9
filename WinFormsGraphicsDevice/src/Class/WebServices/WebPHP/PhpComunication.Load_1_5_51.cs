/*
 * Rebuilds the open blast from a cloud save held in a PHPMainClass, replacing the terrain's
 * boreholes, connections, charge rules and crest/toe while adding saved detonators and explosives
 * to the catalogues already in memory. Catalogue entries are loaded first and each gets an
 * original-to-final name pair. Those pairs are used to rewrite the names held by charge rules,
 * boreholes and connections before each borehole is built and joined to its detonators,
 * explosives, decks and charge rule. Geometry, rock, blast, ruler and cost data follow, and the
 * progress bar moves through fixed bands along the way. Any exception stops the load part way,
 * re-enables drawing and shows an error box.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.SaveFiles;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;
using WinFormsGraphicsDevice.Controles;


namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Reads a save in the 1.5.51 layout from MainPHP and writes the result into Main and its
        /// terrain. The sections run in a fixed order because later ones look up what earlier ones
        /// built: charge rules and explosive names before boreholes, boreholes before connections
        /// and rulers, and geometric points before lines and zones. Nothing is rolled back on
        /// failure, so a partial load stays in place.
        /// </summary>
        private void load_1_5_51(PHPMainClass MainPHP)
        {

            try
            {
                // Drawing stays disabled while the terrain lists are replaced. Only the catch
                // below turns it back on.
                Main.canIBeDrawed = false;
                // New lists here mean the loaded blast replaces the current one. AllDetonators and
                // AllExplosives are not reset, so saved catalogue items are merged into the
                // existing ones.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();

                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                #region burden, spacing and bench
                //relação entre o nome antigo e o novo de cada detonador (caso o nome já exista nos salvamentos da nuvem)
                List<replacedName> listaReplacedNameDetonators = new List<replacedName>();
                //relação entre o nome antigo e o novo de cada explosivo (caso o nome já exista nos salvamentos da nuvem)
                List<replacedName> listaReplacedNameExplosives = new List<replacedName>();

                // The design field holds dash-separated values. For example "3.5-4-10-1-250" gives
                // burden 3.5, spacing 4, bench height 10, then a volume flag "1" and an inputted
                // volume of 250.
                List<string> dadosDesign = MainPHP.design.Split('-').ToList();
                if (dadosDesign.Count >= 3)
                {
                    // DotComaSelection parses text that may use either a comma or a dot as the
                    // decimal separator.
                    Main.TheoreticalBurden = NumberComaDotChoose.DotComaSelection(dadosDesign[0]);
                    Main.TheoreticalSpacing = NumberComaDotChoose.DotComaSelection(dadosDesign[1]);
                    Main.TheoreticalBenchHigh = NumberComaDotChoose.DotComaSelection(dadosDesign[2]);
                    // The two volume fields are optional. With only three values, the volume
                    // settings in the configuration keep their current state.
                    if (dadosDesign.Count >= 5)
                    {
                        // Only the exact text "1" turns the inputted volume on. Any other value
                        // turns it off.
                        Main.getConfiguration().UseVolumeTheoreticalyInputed = dadosDesign[3] == "1" ? true : false;
                        Main.getConfiguration().VolumeTheoreticalyInputed = NumberComaDotChoose.DotComaSelection(dadosDesign[4]);
                    }
                }
                #endregion

                #region Detonators

                // Detonators fill the 0 to 20 band of the progress bar. For example, with 10
                // detonators, i = 5 sets the value to 10.
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(20.00 * i / MainPHP.detonators.Count);
                    var det = MainPHP.detonators[i];
                    // A saved detonator whose name is already in the catalogue is skipped, and
                    // later lookups by name resolve to the existing entry.
                    if (Main.AllDetonators.Any(x => x.Name == det.Name) == false)
                    {
                        var canTryAgain = true;
                        var counter = 2;
                        var nameTemp = det.Name;
                        while (canTryAgain)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == det.Name))
                            {
                                det.Name = nameTemp + "(" + counter + ")";
                                counter++;
                            }
                            else
                            {
                                canTryAgain = false;
                            }
                        }

                        // Records the original and final names so the hole delays, deck detonators
                        // and connections below can translate the names stored in the save.
                        listaReplacedNameDetonators.Add(new replacedName { originalName = nameTemp, replaced = det.Name });


                        // The type text maps to enum values DualDelay 0, SurfaceConnector 1,
                        // InHoleDelay 2 and Electronic 3. Any other text becomes 4.
                        Main.AllDetonators.Add(new Detonator
                        {
                            Color = generalFunctions.stringToColorXNA(det.Color),
                            Length = det.Length,
                            Name = det.Name,
                            Price = det.Price,
                            Scatter = det.Scatter,
                            TimeInhole = det.TimeInhole,
                            TimeSurface = det.TimerSurface,
                            TypeDetonator = (Detonator.typeOfDetonator)(det.Type == "DualDelay" ? 0 : det.Type == "SurfaceConnector" ? 1 : det.Type == "InHoleDelay" ? 2 : det.Type == "Electronic" ? 3 : 4),
                            Gramature = det.gramature
                        }
                        );
                    }
                }

                #endregion

                #region Explosives

                // New explosives are collected in a separate list and added after the loop, so the
                // name checks inside the loop only see the catalogue as it was before this load.
                List<Explosives> newExplosives = new List<Explosives>();
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // Explosives use the 20 to 40 band of the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)(20.00 * i / MainPHP.explosives.Count);
                    var exp = MainPHP.explosives[i];
                    if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.Name) == false)
                    {
                        var canTryAgain = true;
                        var counter = 2;
                        var nameTemp = exp.Name;
                        while (canTryAgain)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.Name))
                            {
                                exp.Name = nameTemp + "(" + counter + ")";
                                counter++;
                            }
                            else
                            {
                                canTryAgain = false;
                            }
                        }
                        listaReplacedNameExplosives.Add(new replacedName { originalName = nameTemp, replaced = exp.Name });

                        newExplosives.Add(new Explosives
                        {
                            Density = exp.Density,
                            ExplosiveName = exp.Name,
                            Length = exp.Length,
                            Price = exp.Price,
                            Rws = exp.Rws,
                            TypeExplosive = (Explosives.typeOfExplosive)(exp.Type == "bulk" ? 0 : exp.Type == "cartridge" ? 1 : 2),
                            Weight = exp.Weight,
                            Width = exp.Width,
                            Crushing = exp.Crushing,
                            EffectiveEnergy = exp.EfEnergy,
                            VoD = exp.VoD
                        });
                    }
                }

                Main.AllExplosives.AddRange(newExplosives);

                #endregion

                #region chargeRules
                // Holds the pair that matched during each name rewrite below. The same variable is
                // reused by every section.
                replacedName temp3;
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    // The band runs from 30 to 50 and so overlaps the explosive band.
                    Main.getProgressBarItem().Value = 30 + (int)(20.00 * i / MainPHP.chargeRules.Count);
                    if (listaReplacedNameExplosives.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        //pode ocorrer substituição aqui!
                        var phpChargeRule = MainPHP.chargeRules[i];
                        temp3 = listaReplacedNameExplosives.First(x => x.originalName == phpChargeRule.ExplosiveName);
                        phpChargeRule.ExplosiveName = temp3.replaced;
                    }
                }

                #endregion

                #region boreholes

                // Rewrites each hole's inputted-charge explosive name (ICE) ahead of the
                // construction loop, which looks explosives up by that field.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20.00 * i / MainPHP.boreholes.Count);
                    if (listaReplacedNameExplosives.Any(x => x.originalName == MainPHP.boreholes[i].ICE))
                    {
                        //pode ocorrer substituição aqui!
                        var phpBorehole = MainPHP.boreholes[i];
                        temp3 = listaReplacedNameExplosives.First(x => x.originalName == phpBorehole.ICE);
                        phpBorehole.ICE = temp3.replaced;
                    }
                }

                #endregion

                Main.AllChargeRules = MainPHP.chargeRules.Select(a => a.toChargeRule()).ToList();

                #region boreholes

                // The second pass builds each Borehole and moves the progress bar from 60 to 80.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20.00 * i / MainPHP.boreholes.Count);
                    // Angle, azimuth, diameter, stemming and subdrilling go through the
                    // constructor config. Every other property is assigned after construction.
                    Borehole borehole = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    }
                    );
                    borehole.InputedCharge = MainPHP.boreholes[i].IC;
                    // Uses the explosive named by ICE when the catalogue has it. Otherwise it
                    // falls back to the first explosive whose lower-cased name contains "ammon" or
                    // "bulk". If no name matches, First throws and the outer catch ends the load.
                    borehole.InputedChargeExplosive = Main.AllExplosives.Any(x => x.ExplosiveName == MainPHP.boreholes[i].ICE) ?
                        Main.AllExplosives.First(x => x.ExplosiveName == MainPHP.boreholes[i].ICE)
                        :
                        Main.AllExplosives.Where(x => x.ExplosiveName.ToLower().Contains("ammon") || x.ExplosiveName.ToLower().Contains("bulk")).First();
                    borehole.Label = MainPHP.boreholes[i].La;
                    borehole.Label2 = MainPHP.boreholes[i].La2;
                    borehole.Comment = MainPHP.boreholes[i].Co;
                    borehole.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);

                    // Every saved deck of this hole produces a charge cylinder and the void above
                    // it. Decks are matched to holes by the hole number (BN), in deck order.
                    borehole.CylindricalChargeList = MainPHP.decks.Where(a => a.BN == MainPHP.boreholes[i].Nu).OrderBy(a => a.DP).Select(a => a.toCylindricalCharge()).ToList();

                    // Built from the same deck filter and DP ordering as the charge list, so index
                    // k of the void list lines up with index k of the charge list.
                    borehole.CylindricalVoidList = MainPHP.decks.Where(a => a.BN == MainPHP.boreholes[i].Nu).OrderBy(a => a.DP).Select(a => a.toCylindricalVoid()).ToList();

                    // Saved flags are integers, and only the value 1 is read as true. The same
                    // rule applies to UBP, USP and CB below.
                    borehole.FirstBorehole = MainPHP.boreholes[i].Fi == 1 ? true : false;
                    borehole.Number = MainPHP.boreholes[i].Nu;
                    borehole.LineNumber = MainPHP.boreholes[i].RN;
                    borehole.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The type is compared in lower case: production 0, buffer 1, contour 2. Any
                    // other text becomes 3.
                    borehole.Type = (Borehole.typeOfBorehole)(MainPHP.boreholes[i].Ty.ToLower() == "production" ? 0 : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? 1 : MainPHP.boreholes[i].Ty.ToLower() == "contour" ? 2 : 3);
                    var boretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    // BD is a JSON array of points. An empty array gives an empty list, and each
                    // point's doubles are narrowed to float for the XNA vector.
                    borehole.BoretrackMeasure = boretrackMeasure.Count == 0 ? new List<Vector3>() : boretrackMeasure.Select(a => new Vector3((float)a.X, (float)a.Y, (float)a.Z)).ToList();
                    borehole.BoretrackNumber = MainPHP.boreholes[i].BN;
                    borehole.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    borehole.GlobalId = MainPHP.boreholes[i].GId;
                    borehole.WaterColumn = MainPHP.boreholes[i].WC;
                    borehole.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    borehole.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    borehole.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1 ? true : false;
                    borehole.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1 ? true : false;
                    borehole.Crushing = MainPHP.boreholes[i].CF;
                    borehole.DetonatingTime = MainPHP.boreholes[i].DT;
                    borehole.CalculateBurden = MainPHP.boreholes[i].CB == 1 ? true : false;
                    // Di is stored in metres and the drilling diameter in whole millimetres. For
                    // example, Di 0.1143 gives 114.3, which rounds to 114. When DiN is empty, the
                    // drilling name becomes the text "114".
                    borehole.Drilling = new Drilling
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000, 0),
                        Name = MainPHP.boreholes[i].DiN == "" ? string.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };
                    // Runs after BoretrackMeasure, BoretrackNumber and BoretrackAzimuth are
                    // assigned, since it works from the hole's current fields.
                    borehole.calculateBoretrackShape();


                    #region decks

                    // De is a JSON array of deck entries for this hole. Deck is reset so only the
                    // saved entries remain.
                    var listHoleDeck = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    borehole.Deck = new List<deck>();
                    // STy must match a stemmingType member name exactly. Any other text makes
                    // Enum.Parse throw, which ends the load through the outer catch.
                    borehole.StemType = (WinFormsGraphicsDevice.Class.Elements_Class.Borehole.stemmingType)Enum.Parse(typeof(WinFormsGraphicsDevice.Class.Elements_Class.Borehole.stemmingType), MainPHP.boreholes[i].STy);
                    if (listHoleDeck.Count > 0)
                    {
                        for (int j = 0; j < listHoleDeck.Count; j++)
                        {
                            borehole.Deck.Add(new deck
                            {
                                Connector = Main.AllDetonators.Any(x => x.Name == listHoleDeck[j].con) ? Main.AllDetonators.First(x => x.Name == listHoleDeck[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(x => x.Name == listHoleDeck[j].det) ? Main.AllDetonators.First(x => x.Name == listHoleDeck[j].det).getCopy() : null,
                                detonatingTime = listHoleDeck[j].dt,
                                Mode = listHoleDeck[j].mo,
                                Ordem = listHoleDeck[j].or
                            });
                            // The deck's own delay dt overwrites TimeInhole on the object returned
                            // by getCopy, so the deck's detonator carries its saved time.
                            if (borehole.Deck.Last().Detonator != null)
                                borehole.Deck.Last().Detonator.TimeInhole = listHoleDeck[j].dt;
                        }
                    }

                    #endregion
                    #region decks Aux

                    var listHoleAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    borehole.DecksAux = new List<deckAux>();
                    if (listHoleAux.Count > 0)
                    {
                        // DecksAux is reset above, so an empty saved list leaves it empty rather
                        // than keeping the constructor's value.
                        borehole.DecksAux = listHoleAux.Select(a => a.toDeckAux()).ToList();

                    }

                    #endregion
                    #region decks Extra

                    var listExtraDetonatorAux = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    // ExtraDetonators is only assigned when the save holds entries. Otherwise it
                    // keeps whatever the new Borehole started with.
                    if (listExtraDetonatorAux.Count > 0)
                    {
                        borehole.ExtraDetonators = listExtraDetonatorAux.Select(a => a.toExtraDetonator()).ToList();
                    }

                    #endregion

                    #region inhole detonator

                    // An empty DN means the hole has no in-hole detonator, and InholeDetonator is
                    // left as the constructor set it.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // Translates the saved detonator name to its final catalogue name before
                        // the lookup below.
                        if (listaReplacedNameDetonators.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            //pode ocorrer substituição aqui!
                            var phpBorehole = MainPHP.boreholes[i];
                            temp3 = listaReplacedNameDetonators.First(x => x.originalName == phpBorehole.DN);
                            phpBorehole.DN = temp3.replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            var dt = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // Non-electronic holes share the catalogue object itself, because
                            // First returns the stored reference. Electronic holes get their own
                            // Detonator instead, with the hole's DT as the in-hole time, since
                            // each hole has its own programmed delay.
                            if (dt.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                borehole.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                borehole.InholeDetonator = new Detonator
                                {
                                    Name = dt.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = dt.Price
                                };
                                borehole.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }

                    // The nominal time is the firing time minus the in-hole delay. For example, DT
                    // 517 with a 500 in-hole delay gives 17. For an electronic hole both values
                    // equal DT, so the result is 0.
                    borehole.NominalDetonatingTime = borehole.InholeDetonator != null ? borehole.DetonatingTime - borehole.InholeDetonator.TimeInhole : borehole.DetonatingTime;
                    Main.getTerrain().BoreholesList.Add(borehole);

                    // The saved length is applied after the hole is added to the terrain, and
                    // before its charge cylinder is calculated.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);

                    #endregion

                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                #endregion

                #region GeneralConnections

                // Connections fill the 80 to 90 band. Both ends are looked up by hole number and
                // the detonator by name. First throws on a missing number or name, which ends the
                // load through the outer catch.
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)(10.00 * i / MainPHP.connections.Count);
                    Connection connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(a => a.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(a => a.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(a => a.Name == MainPHP.connections[i].DN)
                    }
                    ;
                    if (listaReplacedNameDetonators.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        //pode ocorrer substituição aqui!
                        var phpConnection = MainPHP.connections[i];
                        temp3 = listaReplacedNameDetonators.First(x => x.originalName == phpConnection.DN);
                        phpConnection.DN = temp3.replaced;
                    }

                    Main.getTerrain().ListConnections.Add(connection);
                    // update runs on the stored connection once both boreholes and the detonator
                    // are set.
                    Main.getTerrain().ListConnections.Last().update();
                }

                #endregion

                #region Crest e toe

                // Crest and toe are JSON point arrays. Each point is kept twice: as a vector, and
                // as a 0.1-radius sphere drawn in the crest or toe colour.
                List<PHPVector3> crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < crest.Count; i++)
                {
                    var v = new Vector3((float)crest[i].X,
                        (float)crest[i].Y,
                        (float)crest[i].Z);

                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1F, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(v);
                }
                List<PHPVector3> toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < toe.Count; i++)
                {
                    var v = new Vector3((float)toe[i].X, (float)toe[i].Y, (float)toe[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1F, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                }

                #endregion

                #region Cut and Expand

                // A fresh backup object is created, so points, lines and zones from a previous
                // blast are dropped before the sections below fill these lists.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);
                Main.backupsForCutAndExpand.ExtraInitiationSystemData = JsonConvert.DeserializeObject<List<ExtraInitiationSystemData>>(MainPHP.extraInitiationSystem);
                // The layer configuration, index and points come from this object's own fields
                // rather than from MainPHP.
                Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = layerIndex;
                Main.backupsForCutAndExpand.layerPoints = layerPoints;
                Main.backupsForCutAndExpand.electronicPolyTool = JsonConvert.DeserializeObject<List<polyLineAux>>(MainPHP.electronicPolyTool);
                Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);

                // Any failure to read the drag-connection scheme is ignored. The two drag-flow
                // lists then keep their previous values and the load carries on.
                try
                {
                    var dragConnectionScheme = JsonConvert.DeserializeObject<AuxDragConnectionScheme>(MainPHP.dragConnectionScheme);
                    Main.ListAuxDragFlow = dragConnectionScheme.ListAuxDragFlow;
                    Main.ListAuxDragFlow2 = dragConnectionScheme.ListAuxDragFlow2;
                }
                catch (Exception)
                {

                }

                #endregion

                #region boreholesOffSet

                // The offsets are stored as parallel lists. Borehole1 sets the count, so
                // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber must each have
                // at least as many entries at the same indices.
                boreholesOffSetToSave boreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                // A null result or an empty Borehole1 list leaves LineBoreholesOffSetBackup
                // untouched.
                if (boreholesOffSet != null)
                {
                    if (boreholesOffSet.Borehole1 != null &&
                        boreholesOffSet.Borehole1.Count > 0)
                    {
                        Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                        for (int i = 0; i < boreholesOffSet.Borehole1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                            {
                                boreholeLineNumber = boreholesOffSet.BoreholeLineNumber[i],
                                v1 = new Vector3(boreholesOffSet.Borehole1[i].X, boreholesOffSet.Borehole1[i].Y, boreholesOffSet.Borehole1[i].Z),
                                v2 = new Vector3(boreholesOffSet.Borehole2[i].X, boreholesOffSet.Borehole2[i].Y, boreholesOffSet.Borehole2[i].Z),
                                vStart = new Vector3(boreholesOffSet.BoreholeStart[i].X, boreholesOffSet.BoreholeStart[i].Y, boreholesOffSet.BoreholeStart[i].Z),
                                boreholeNumber = boreholesOffSet.BoreholeNumber[i]
                            });
                        }

                        // OffSet1 and OffSet2 are paired by index, and each pair becomes a
                        // two-point list.
                        for (int i = 0; i < boreholesOffSet.OffSet1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>
                        {
                            new Vector3(boreholesOffSet.OffSet1[i].X,boreholesOffSet.OffSet1[i].Y,boreholesOffSet.OffSet1[i].Z),
                            new Vector3(boreholesOffSet.OffSet2[i].X,boreholesOffSet.OffSet2[i].Y,boreholesOffSet.OffSet2[i].Z),
                        });
                        }
                    }
                }


                #endregion

                #region geometricalDrawPoints

                // Points must be loaded before the lines and zones sections, which find their
                // endpoints and corners in this list.
                List<GeometricDrawsPoints> geometricalPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < geometricalPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(geometricalPoints[i].Position.X, geometricalPoints[i].Position.Y, geometricalPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricalPoints[i].CircleRadio;
                    // A radius below 0.1 clears both circle vertex buffers before updateCircle, so
                    // no circle is kept for small radii.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < .1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                #endregion

                #region geometricalDrawLines

                List<GeometricDrawLines> geometricalLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < geometricalLines.Count; i++)
                {
                    var v1 = new Vector3(geometricalLines[i].Position1.X, geometricalLines[i].Position1.Y, geometricalLines[i].Position1.Z);
                    var v2 = new Vector3(geometricalLines[i].Position2.X, geometricalLines[i].Position2.Y, geometricalLines[i].Position2.Z);
                    var useArrow = geometricalLines[i].UseArrow;
                    // Endpoints are matched by exact Vector3 equality with a point's sphere
                    // position. A line whose end matches no point makes First throw.
                    var p1 = Main.backupsForCutAndExpand.geometricalPoints.First(a => a.sphere.Position == v1);
                    var p2 = Main.backupsForCutAndExpand.geometricalPoints.First(a => a.sphere.Position == v2);

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow)
                    );
                }

                #endregion

                #region geometricalZones

                var geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int i = 0; i < geometricalZones.Count; i++)
                {
                    var points = new List<DrawPoint>();
                    // A zone corner picks up every point within 0.01 of it, in the zone's saved
                    // corner order. One corner can add more than one point, and a corner with no
                    // point nearby adds none.
                    for (int y = 0; y < geometricalZones[i].points.Count; y++)
                    {
                        for (int x = 0; x < Main.backupsForCutAndExpand.geometricalPoints.Count; x++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[x].sphere.Position, new Vector3((float)geometricalZones[i].points[y].X, (float)geometricalZones[i].points[y].Y, (float)geometricalZones[i].points[y].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[x]);
                            }
                        }
                    }

                    // The zone's colour channels are stored as floats and cast to int for the XNA
                    // Color.
                    Main.backupsForCutAndExpand.geometricalZones.Add(
                        new GeometricalZone(
                            points.Select(a => a.sphere.Position).ToList(),
                            Main,
                            points,
                            geometricalZones[i].label,
                            new Color((int)geometricalZones[i].color.X, (int)geometricalZones[i].color.Y, (int)geometricalZones[i].color.Z))
                        {
                            IsBlastVolume = geometricalZones[i].isBlastVolume,
                            IsBlastVolumeExcluded = geometricalZones[i].isBlastVolumeExcluded,
                            BlastVolume = geometricalZones[i].blastVolume,
                            BlastVolumeExcluded = geometricalZones[i].blastVolumeExcluded,
                            IsBlastVolumeToe = geometricalZones[i].isBlastVolumeToe,
                            BlastVolumeToe = geometricalZones[i].blastVolumeToe
                        }
                        );
                }
                if (Main.backupsForCutAndExpand != null)
                {
                    Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                }
                #endregion

                #region RockProperties, BlastInformation and fragmentation

                // Rock data, blast data and fragmentation are built first and only assigned to
                // Main after all three are read.
                RockProperties rockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                BlastInformation blastInformation = new BlastInformation
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName,
                    UseBlastingMat = MainPHP.blastInformation.useBlastMat == 1 ? true : false
                };

                // The fragmentation list is taken as saved. Setting eliminateListFragmentation to
                // false below keeps it.
                List<Fragmentation> listFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);


                Main.RockProperties = rockProperties;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = listFragmentation;
                Main.eliminateListFragmentation = false;

                #endregion

                #region blastGeneralInformation

                Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
                var rulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are resolved against the borehole list loaded above, so this must run
                // after the boreholes section.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(rulers, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);
                // If either centre coordinate is at or below 0.1, the centre is treated as unset.
                // The list is cleared and the vibration options stop calculating the centre.
                if ((Main.getTerrain().CenterOfBlast[0] <= 0.1 || Main.getTerrain().CenterOfBlast[1] <= 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                #endregion
                #region canWeTryfindTime
                // Updates every borehole line once holes and connections exist. CanTryFindTimes is
                // then switched off after the load.
                LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
                #endregion
            }
            catch (Exception ex)
            {
                // Earlier sections are not undone, so whatever loaded before the exception stays
                // in Main and the terrain.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
