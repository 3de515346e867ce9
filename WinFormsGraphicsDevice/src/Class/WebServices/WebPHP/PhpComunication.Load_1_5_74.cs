/*
 * Rebuilds the whole blast scene held by Main from one PHPMainClass record received from the web
 * service. The steps run in a fixed order because later steps read what earlier ones built. First
 * the terrain collections are cleared and the design parameters are read. Next, detonators and
 * explosives are merged into the global catalogs and charge rules are installed. Boreholes are
 * then built, looking up detonators and charge rules by name, and connections, rulers and line
 * updates look up those boreholes. The progress bar advances through fixed bands along the way,
 * and any exception aborts the rest of the load and reports it in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.SaveFiles;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Replaces the current scene with the contents of MainPHP, reading many of its fields as
        /// JSON strings with Json.NET. A failed conversion or lookup throws, which stops the load
        /// at that point, and whatever was already rebuilt stays in Main.
        /// </summary>
        private void load_1_5_74(PHPMainClass MainPHP)
        {
            try
            {
                // Turns drawing off while the lists are swapped out. Only the catch block below
                // sets it back to true; on a successful load the method returns with it still
                // false.
                Main.canIBeDrawed = false;
                // These scene lists are reset, but AllDetonators and AllExplosives are not:
                // incoming entries are merged into the existing catalogs.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Each pair holds an incoming catalog name and the name it ended up with in the
                // catalog. Charge rules, boreholes and connections look up their referenced
                // detonator or explosive through these pairs.
                List<replacedName> detonatorNameReplaced = new List<replacedName>();
                List<replacedName> explosivesNameReplaced = new List<replacedName>();

                // The design string holds dash-separated fields in this order: burden, spacing,
                // bench height, and optionally a use-volume flag and a volume. For example,
                // "5-6-12-1-300" gives burden 5, spacing 6, bench height 12, flag on and volume
                // 300. With fewer than three fields the theoretical values keep whatever they held
                // before.
                var arrayDesign = MainPHP.design.Split('-').ToList();
                if (arrayDesign.Count >= 3)
                {
                    Main.TheoreticalBurden = NumberComaDotChoose.DotComaSelection(arrayDesign[0]);
                    Main.TheoreticalSpacing = NumberComaDotChoose.DotComaSelection(arrayDesign[1]);
                    Main.TheoreticalBenchHigh = NumberComaDotChoose.DotComaSelection(arrayDesign[2]);
                    if (arrayDesign.Count >= 5)
                    {
                        // Only the exact text "1" turns the flag on; any other text turns it off.
                        Main.getConfiguration().UseVolumeTheoreticalyInputed = arrayDesign[3] == "1" ? true : false;
                        Main.getConfiguration().VolumeTheoreticalyInputed = NumberComaDotChoose.DotComaSelection(arrayDesign[4]);
                    }
                }

                #region detonator
                // Detonator import takes the 0 to 20 band of the progress bar, computed with
                // integer arithmetic. For example, entry 5 of 10 gives 20*5/10 = 10. The division
                // can't hit zero, because the loop body runs only when Count is above zero.
                for (int jj = 0; jj < MainPHP.detonators.Count; jj++)
                {
                    Main.getProgressBarItem().Value = 20 * jj / MainPHP.detonators.Count;
                    var d = MainPHP.detonators[jj];
                    // Only names not yet in the catalog are imported. Each detonator is added
                    // right away, so a later incoming detonator with the same name as an earlier
                    // one is skipped.
                    if (!Main.AllDetonators.Any(d1 => d.Name == d1.Name))
                    {
                        bool searching = true;
                        int count = 2;
                        var originalName = d.Name;
                        // As long as the current name matches a catalog entry, this loop appends a
                        // counter suffix built from the base name, "(2)", then "(3)", and so on.
                        // It stops at the first name that matches no entry.
                        while (searching)
                        {
                            if (Main.AllDetonators.Any(d1 => d.Name == d1.Name))
                            {
                                d.Name = originalName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                searching = false;
                            }
                        }
                        // The pair records where the name ended up, so references that use the
                        // original name can be mapped to it later.
                        detonatorNameReplaced.Add(new replacedName { originalName = originalName, replaced = d.Name });
                        // The Type text maps as follows: "DualDelay", "SurfaceConnector",
                        // "InHoleDelay" and "Electronic" map to their enum values, and any other
                        // text, including a wrong case, becomes Cord. The incoming TimerSurface
                        // feeds TimeSurface.
                        Main.AllDetonators.Add(new Class.Elements_Class.DetonatorAndConnections.Detonator
                        {
                            Color = generalFunctions.stringToColorXNA(d.Color),
                            Length = d.Length,
                            Name = d.Name,
                            Price = d.Price,
                            Scatter = d.Scatter,
                            TimeInhole = d.TimeInhole,
                            TimeSurface = d.TimerSurface,
                            TypeDetonator = d.Type == "DualDelay" ? Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.DualDelay : d.Type == "SurfaceConnector" ? Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.SurfaceConnector : d.Type == "InHoleDelay" ? Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.InHoleDelay : d.Type == "Electronic" ? Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic : Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Cord,
                            Gramature = d.gramature
                        });
                    }
                }
                #endregion

                #region explosive
                // New explosives are collected here and appended only after the loop. Name checks
                // inside the loop therefore see the catalog as it was before this load, and two
                // incoming explosives with the same name are both added.
                List<Class.Elements_Class.Explosives> listOfNewExplosivesToAdd = new List<Class.Elements_Class.Explosives>();
                for (int jj = 0; jj < MainPHP.explosives.Count; jj++)
                {
                    // Explosive import takes the 20 to 40 band of the progress bar.
                    Main.getProgressBarItem().Value = 20 + 20 * jj / MainPHP.explosives.Count;
                    var e = MainPHP.explosives[jj];
                    if (!Main.AllExplosives.Any(e1 => e.Name == e1.ExplosiveName))
                    {
                        bool searching = true;
                        int count = 2;
                        var originalName = e.Name;
                        while (searching)
                        {
                            if (Main.AllExplosives.Any(e1 => e.Name == e1.ExplosiveName))
                            {
                                e.Name = originalName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                searching = false;
                            }
                        }
                        explosivesNameReplaced.Add(new replacedName { originalName = originalName, replaced = e.Name });
                        // The Type text "bulk" or "cartridge" maps to its enum value, and any
                        // other text becomes booster.
                        listOfNewExplosivesToAdd.Add(new Class.Elements_Class.Explosives
                        {
                            Density = e.Density,
                            ExplosiveName = e.Name,
                            Length = e.Length,
                            Price = e.Price,
                            Rws = e.Rws,
                            TypeExplosive = e.Type == "bulk" ? Class.Elements_Class.Explosives.typeOfExplosive.bulk : e.Type == "cartridge" ? Class.Elements_Class.Explosives.typeOfExplosive.cartridge : Class.Elements_Class.Explosives.typeOfExplosive.booster,
                            Weight = e.Weight,
                            Width = e.Width,
                            Crushing = e.Crushing,
                            EffectiveEnergy = e.EfEnergy,
                            VoD = e.VoD
                        });
                    }
                }
                Main.AllExplosives.AddRange(listOfNewExplosivesToAdd);
                #endregion

                #region charge rules
                // Charge rules must point at the catalog name of their explosive before they are
                // converted below. This pass rewrites ExplosiveName on the incoming records using
                // the recorded pairs, and uses the 30 to 50 progress band.
                for (int ii = 0; ii < MainPHP.chargeRules.Count; ii++)
                {
                    Main.getProgressBarItem().Value = 30 + 20 * ii / MainPHP.chargeRules.Count;
                    if (explosivesNameReplaced.Any(e => e.originalName == MainPHP.chargeRules[ii].ExplosiveName))
                    {
                        MainPHP.chargeRules[ii].ExplosiveName = explosivesNameReplaced.First(e => e.originalName == MainPHP.chargeRules[ii].ExplosiveName).replaced;
                    }
                }

                // The same remapping is applied to each borehole's ICE explosive name, before the
                // boreholes are built from these records.
                for (int ii = 0; ii < MainPHP.boreholes.Count; ii++)
                {
                    Main.getProgressBarItem().Value = 40 + 20 * ii / MainPHP.boreholes.Count;
                    if (explosivesNameReplaced.Any(e => e.originalName == MainPHP.boreholes[ii].ICE))
                    {
                        MainPHP.boreholes[ii].ICE = explosivesNameReplaced.First(e => e.originalName == MainPHP.boreholes[ii].ICE).replaced;
                    }
                }

                // Replaces the charge rule list that was cleared at the start. The list has to be
                // filled before the borehole loop, because calculateChargeCylinder reads
                // AllChargeRules.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();
                #endregion

                #region Borehole
                // Borehole construction takes the 60 to 80 progress band. Each record becomes a
                // Borehole, built from a default config holding angle, azimuth, diameter, stemming
                // and subdrilling.
                for (int ii = 0; ii < MainPHP.boreholes.Count; ii++)
                {
                    Main.getProgressBarItem().Value = 60 + 20 * ii / MainPHP.boreholes.Count;
                    var b = new Borehole
                     (
                    new DefaultBoreholeConfig
                    {
                        Angle = MainPHP.boreholes[ii].An,
                        Azimuth = MainPHP.boreholes[ii].Az,
                        Diameter = MainPHP.boreholes[ii].Di,
                        Stemming = MainPHP.boreholes[ii].St,
                        Subdrilling = MainPHP.boreholes[ii].Sd
                    }
                    )
                    {
                        // InCh is a JSON array. If it deserializes to null, it is replaced with an
                        // empty list after construction.
                        InputedChargeList = JsonConvert.DeserializeObject<List<InputedChargeAuxiliar>>(MainPHP.boreholes[ii].InCh),
                        Label = MainPHP.boreholes[ii].La,
                        Label2 = MainPHP.boreholes[ii].La2,
                        Comment = MainPHP.boreholes[ii].Co,
                        Position = new Vector3(MainPHP.boreholes[ii].PX, MainPHP.boreholes[ii].PY, MainPHP.boreholes[ii].PZ),
                        CylindricalChargeList = MainPHP.decks.Where(d => d.BN == MainPHP.boreholes[ii].Nu).OrderBy(d => d.DP).Select(d => d.toCylindricalCharge()).ToList(),
                        CylindricalVoidList = MainPHP.decks.Where(d => d.BN == MainPHP.boreholes[ii].Nu).OrderBy(d => d.DP).Select(d => d.toCylindricalVoid()).ToList(),
                        FirstBorehole = MainPHP.boreholes[ii].Fi == 1 ? true : false,
                        Number = MainPHP.boreholes[ii].Nu,
                        LineNumber = MainPHP.boreholes[ii].RN,
                        ChargeRuleCode = MainPHP.boreholes[ii].CR,
                        Type = MainPHP.boreholes[ii].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : MainPHP.boreholes[ii].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : MainPHP.boreholes[ii].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost,
                        BoretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[ii].BD).Count == 0 ? new List<Vector3>() :
                                    JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[ii].BD).Select(v => v.toVector3()).ToList(),
                        BoretrackNumber = MainPHP.boreholes[ii].BN,
                        BoretrackAzimuth = MainPHP.boreholes[ii].BA,
                        GlobalId = MainPHP.boreholes[ii].GId,
                        WaterColumn = MainPHP.boreholes[ii].WC,
                        PositionBurden = new Vector3(MainPHP.boreholes[ii].PBX, MainPHP.boreholes[ii].PBY, MainPHP.boreholes[ii].PBZ),
                        PositionSpacing = new Vector3(MainPHP.boreholes[ii].PSX, MainPHP.boreholes[ii].PSY, MainPHP.boreholes[ii].PSZ),
                        UseBurdenVectorPosition = MainPHP.boreholes[ii].UBP == 1 ? true : false,
                        UseSpacingVectorPostion = MainPHP.boreholes[ii].USP == 1 ? true : false,
                        Crushing = MainPHP.boreholes[ii].CF,
                        DetonatingTime = MainPHP.boreholes[ii].DT,
                        CalculateBurden = MainPHP.boreholes[ii].CB == 1 ? true : false,
                        Drilling = new Class.TerrainClass.Drilling
                        {
                            Diameter = (int)Math.Round(MainPHP.boreholes[ii].Di * 1000, 0),
                            Name = MainPHP.boreholes[ii].DiN == "" ? string.Format("{0:0}", Math.Round(MainPHP.boreholes[ii].Di * 1000, 0)) : MainPHP.boreholes[ii].DiN,
                            Price = MainPHP.boreholes[ii].DiP
                        }
                    };
                    // Guards against InCh deserializing to null, so the borehole always holds a
                    // list.
                    if (b.InputedChargeList == null)
                    {
                        b.InputedChargeList = new List<InputedChargeAuxiliar>();
                    }
                    // Runs after all properties are set, because the shape depends on the
                    // boretrack data assigned above.
                    b.calculateBoretrackShape();
                    // Deck entries refer to detonators and connectors by name. A name missing from
                    // the catalog leaves that slot null instead of throwing.
                    var holeDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[ii].De);
                    b.Deck = new List<Class.Elements_Class.Borehole.deck>();
                    // Enum.Parse throws when STy is not a stemmingType name, and that ends the
                    // load through the outer catch.
                    b.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), MainPHP.boreholes[ii].STy);
                    if (holeDeckData.Count > 0)
                    {
                        for (int jj = 0; jj < holeDeckData.Count; jj++)
                        {
                            b.Deck.Add(new Class.Elements_Class.Borehole.deck
                            {
                                Connector = Main.AllDetonators.Any(d => d.Name == holeDeckData[jj].con) ? Main.AllDetonators.First(d => d.Name == holeDeckData[jj].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(d => d.Name == holeDeckData[jj].det) ? Main.AllDetonators.First(d => d.Name == holeDeckData[jj].det).getCopy() : null,
                                detonatingTime = holeDeckData[jj].dt,
                                Mode = holeDeckData[jj].mo,
                                Ordem = holeDeckData[jj].or
                            });
                            // The in-hole time of the detonator held by the deck is set to the
                            // deck's own detonating time.
                            if (b.Deck.Last().Detonator != null)
                            {
                                b.Deck.Last().Detonator.TimeInhole = holeDeckData[jj].dt;
                            }
                        }
                    }
                    // DecksAux is reset to an empty list first, so a borehole with no auxiliary
                    // decks ends up with an empty list.
                    var dataAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[ii].DeA);
                    b.DecksAux = new List<Class.Elements_Class.Borehole.deckAux>();
                    if (dataAux.Count > 0)
                    {
                        b.DecksAux = dataAux.Select(da => da.toDeckAux()).ToList();
                    }

                    // ExtraDetonators is assigned only when the array is non-empty; otherwise the
                    // borehole keeps whatever the constructor gave it.
                    var extraDets = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[ii].ED);
                    if (extraDets.Count > 0)
                    {
                        b.ExtraDetonators = extraDets.Select(ed => ed.toExtraDetonator()).ToList();
                    }

                    // An empty DN means no in-hole detonator is set here. Otherwise the name is
                    // first mapped through the recorded pairs and then looked up in the catalog.
                    if (MainPHP.boreholes[ii].DN != "")
                    {
                        if (detonatorNameReplaced.Any(d => d.originalName == MainPHP.boreholes[ii].DN))
                        {
                            MainPHP.boreholes[ii].DN = detonatorNameReplaced.First(d => d.originalName == MainPHP.boreholes[ii].DN).replaced;
                        }
                        if (Main.AllDetonators.Any(d => d.Name == MainPHP.boreholes[ii].DN))
                        {
                            var det = Main.AllDetonators.First(d => d.Name == MainPHP.boreholes[ii].DN);
                            // Non-electronic detonators are taken straight from the catalog entry.
                            // An electronic one is built fresh, with zero surface delay and the
                            // hole's own DT as its in-hole time, and the hole's DetonatingTime is
                            // reset to that same DT.
                            if (det.TypeDetonator != Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                            {
                                b.InholeDetonator = Main.AllDetonators.First(d => d.Name == MainPHP.boreholes[ii].DN);
                            }
                            else
                            {
                                b.InholeDetonator = new Class.Elements_Class.DetonatorAndConnections.Detonator
                                {
                                    Name = det.Name,
                                    TypeDetonator = Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[ii].DT,
                                    Price = det.Price
                                };
                                b.DetonatingTime = MainPHP.boreholes[ii].DT;
                            }
                        }
                    }
                    // The nominal time is the firing time minus the in-hole delay. For example, DT
                    // 500 with a 400 in-hole delay gives 100. For an electronic detonator
                    // TimeInhole equals DT, so the nominal time is 0.
                    b.NominalDetonatingTime = b.InholeDetonator != null ? b.DetonatingTime - b.InholeDetonator.TimeInhole : b.DetonatingTime;
                    Main.getTerrain().BoreholesList.Add(b);
                    // The length is applied after the borehole joins the terrain list. The charge
                    // cylinder is then calculated from its charge rule code against the rules
                    // loaded above.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[ii].Le);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                #endregion

                // Connection import takes the 80 to 90 progress band. First throws when a borehole
                // number or detonator name is not found, and that ends the load.
                for (int ii = 0; ii < MainPHP.connections.Count; ii++)
                {
                    Main.getProgressBarItem().Value = 80 + 10 * ii / MainPHP.connections.Count;
                    Class.Elements_Class.DetonatorAndConnections.Connection c = new Class.Elements_Class.DetonatorAndConnections.Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(b => b.Number == MainPHP.connections[ii].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(b => b.Number == MainPHP.connections[ii].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(d => d.Name == MainPHP.connections[ii].DN)
                    };
                    // The rename runs after the detonator lookup above, so it only rewrites the
                    // stored record and does not change which detonator this connection holds.
                    if (detonatorNameReplaced.Any(d => d.originalName == MainPHP.connections[ii].DN))
                    {
                        MainPHP.connections[ii].DN = detonatorNameReplaced.First(d => d.originalName == MainPHP.connections[ii].DN).replaced;
                    }
                    Main.getTerrain().ListConnections.Add(c);
                    // update runs only once the connection is in the terrain list, after both
                    // boreholes and the detonator have been assigned.
                    Main.getTerrain().ListConnections.Last().update();
                }
                // Each crest point is stored twice: as a raw vector, and as a 0.1-radius sphere
                // drawn in the crest color. The toe loop below does the same with the toe color.
                var ListCrest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int ii = 0; ii < ListCrest.Count; ii++)
                {
                    Vector3 v = new Vector3((float)ListCrest[ii].X, (float)ListCrest[ii].Y, (float)ListCrest[ii].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(v);
                }
                var ListToe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int ii = 0; ii < ListToe.Count; ii++)
                {
                    Vector3 v = new Vector3((float)ListToe[ii].X, (float)ListToe[ii].Y, (float)ListToe[ii].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                }

                // A fresh backup object replaces the previous one, so points, lines and zones from
                // an earlier scene are dropped before the saved ones are rebuilt into these lists.
                this.Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                this.Main.backupsForCutAndExpand.geometricalLines = new List<Class.Elements_Class.GeometricElements.DrawElements.Line>();
                this.Main.backupsForCutAndExpand.geometricalPoints = new List<Class.Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                this.Main.backupsForCutAndExpand.geometricalZones = new List<Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone>();

                this.Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                this.Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
                this.Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                this.Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                this.Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<WinFormsGraphicsDevice.Controles.ExtraChargeData>>(MainPHP.extraCharge);
                this.Main.backupsForCutAndExpand.ExtraInitiationSystemData = JsonConvert.DeserializeObject<List<WinFormsGraphicsDevice.Controles.ExtraInitiationSystemData>>(MainPHP.extraInitiationSystem);
                // The layer data comes from fields of this PhpComunication instance, not from
                // MainPHP.
                this.Main.backupsForCutAndExpand.layerConfiguration = this.LayerConfiguration;
                this.Main.backupsForCutAndExpand.layerIndex = this.layerIndex;
                this.Main.backupsForCutAndExpand.layerPoints = this.layerPoints;
                this.Main.backupsForCutAndExpand.electronicPolyTool = JsonConvert.DeserializeObject<List<Class.Elements_Class.DetonatorAndConnections.polyLineAux>>(MainPHP.electronicPolyTool);
                this.Main.MapInformationAndStructures = JsonConvert.DeserializeObject<Class.Elements_Class.MapInformationAndStructures>(MainPHP.mapAndStructures);

                // The drag connection scheme is optional. A parse failure, or a null result that
                // throws on property access, is swallowed, and the two drag flow lists keep their
                // previous values.
                try
                {
                    var dragAux = JsonConvert.DeserializeObject<AuxDragConnectionScheme>(MainPHP.dragConnectionScheme);
                    Main.ListAuxDragFlow = dragAux.ListAuxDragFlow;
                    Main.ListAuxDragFlow2 = dragAux.ListAuxDragFlow2;
                }
                catch (Exception)
                {

                }

                var boreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);


                // The offset backup is rebuilt only when Borehole1 has entries.
                // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read with
                // the same index, so each needs at least as many entries as Borehole1, or the load
                // ends with an index error.
                if (boreholesOffSet != null && boreholesOffSet.Borehole1 != null && boreholesOffSet.Borehole1.Count > 0)
                {
                    this.Main.LineBoreholesOffSetBackup = new Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                    this.Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    for (int ii = 0; ii < boreholesOffSet.Borehole1.Count; ii++)
                    {
                        this.Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber
                        {
                            boreholeLineNumber = boreholesOffSet.BoreholeLineNumber[ii],
                            v1 = new Vector3(boreholesOffSet.Borehole1[ii].X, boreholesOffSet.Borehole1[ii].Y, boreholesOffSet.Borehole1[ii].Z),
                            v2 = new Vector3(boreholesOffSet.Borehole2[ii].X, boreholesOffSet.Borehole2[ii].Y, boreholesOffSet.Borehole2[ii].Z),
                            vStart = new Vector3(boreholesOffSet.BoreholeStart[ii].X, boreholesOffSet.BoreholeStart[ii].Y, boreholesOffSet.BoreholeStart[ii].Z),
                            boreholeNumber = boreholesOffSet.BoreholeNumber[ii]
                        });
                    }

                    // OffSet1 and OffSet2 are read in pairs at the same index, and each pair
                    // becomes a two-point list.
                    for (int ii = 0; ii < boreholesOffSet.OffSet1.Count; ii++)
                    {
                        this.Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                        {
                            new Vector3(boreholesOffSet.OffSet1[ii].X, boreholesOffSet.OffSet1[ii].Y, boreholesOffSet.OffSet1[ii].Z),
                            new Vector3(boreholesOffSet.OffSet2[ii].X, boreholesOffSet.OffSet2[ii].Y, boreholesOffSet.OffSet2[ii].Z)
                        });
                    }
                }

                // Saved drawing points are recreated with a fixed size of 0.3 and a fixed color,
                // and their circle radius is restored afterwards.
                var auxGeoPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int ii = 0; ii < auxGeoPoints.Count; ii++)
                {
                    this.Main.backupsForCutAndExpand.geometricalPoints.Add(new Class.Elements_Class.GeometricElements.DrawElements.DrawPoint(new Vector3(auxGeoPoints[ii].Position.X, auxGeoPoints[ii].Position.Y, auxGeoPoints[ii].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = auxGeoPoints[ii].CircleRadio;
                    // A radius under 0.1 counts as no circle, so both circle vertex buffers are
                    // dropped before updateCircle runs.
                    if (this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                var auxGeoLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int ii = 0; ii < auxGeoLines.Count; ii++)
                {
                    // Line endpoints are matched to the points rebuilt above by exact vector
                    // equality. A line whose end matches no point makes First throw.
                    Vector3 v1 = new Vector3(auxGeoLines[ii].Position1.X, auxGeoLines[ii].Position1.Y, auxGeoLines[ii].Position1.Z);
                    Vector3 v2 = new Vector3(auxGeoLines[ii].Position2.X, auxGeoLines[ii].Position2.Y, auxGeoLines[ii].Position2.Z);
                    var useArrow = auxGeoLines[ii].UseArrow;
                    var p1 = this.Main.backupsForCutAndExpand.geometricalPoints.First(g => g.sphere.Position == v1);
                    var p2 = this.Main.backupsForCutAndExpand.geometricalPoints.First(g => g.sphere.Position == v2);
                    this.Main.backupsForCutAndExpand.geometricalLines.Add(new Class.Elements_Class.GeometricElements.DrawElements.Line(p1, p2, this.Main, useArrow));
                }

                // Zone vertices are matched to the rebuilt points by distance under 0.01. A vertex
                // close to several points adds all of them, and a vertex close to none is left out
                // of the zone.
                var auxGeoZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int ii = 0; ii < auxGeoZones.Count; ii++)
                {
                    List<Class.Elements_Class.GeometricElements.DrawElements.DrawPoint> points = new List<Class.Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                    for (int jj = 0; jj < auxGeoZones[ii].points.Count; jj++)
                    {
                        for (int kk = 0; kk < this.Main.backupsForCutAndExpand.geometricalPoints.Count; kk++)
                        {
                            if (Vector3.Distance(this.Main.backupsForCutAndExpand.geometricalPoints[kk].sphere.Position, new Vector3((float)auxGeoZones[ii].points[jj].X, (float)auxGeoZones[ii].points[jj].Y, (float)auxGeoZones[ii].points[jj].Z)) < 0.01f)
                            {
                                points.Add(this.Main.backupsForCutAndExpand.geometricalPoints[kk]);
                            }
                        }
                    }
                    // The zone color is stored as a vector whose X, Y and Z hold the red, green
                    // and blue values, truncated to integers.
                    this.Main.backupsForCutAndExpand.geometricalZones.Add(new Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone(points.Select(d => d.sphere.Position).ToList(), Main, points, auxGeoZones[ii].label, new Color((int)auxGeoZones[ii].color.X, (int)auxGeoZones[ii].color.Y, (int)auxGeoZones[ii].color.Z))
                    {
                        IsBlastVolume = auxGeoZones[ii].isBlastVolume,
                        IsBlastVolumeExcluded = auxGeoZones[ii].isBlastVolumeExcluded,
                        BlastVolume = auxGeoZones[ii].blastVolume,
                        BlastVolumeExcluded = auxGeoZones[ii].blastVolumeExcluded,
                        IsBlastVolumeToe = auxGeoZones[ii].isBlastVolumeToe,
                        BlastVolumeToe = auxGeoZones[ii].blastVolumeToe
                    });
                }

                if (this.Main.backupsForCutAndExpand != null)
                {
                    // Restores the saved electronic path edits into the backup object created
                    // above.
                    this.Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                }


                // Note that the rock factor is read from the incoming field spelled RockFator, and
                // density from a lower-case field.
                RockProperties PhpRockProperties = new RockProperties(this.Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // The date text is put together as month/day/year followed by the hour and parsed
                // with the invariant culture, which reads the first number as the month.
                BlastInformation PhpBlastInformation = new BlastInformation
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, System.Globalization.CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName,
                    UseBlastingMat = MainPHP.blastInformation.useBlastMat == 1 ? true : false
                };

                List<Class.TerrainClass.Fragmentation> PhpListFragmentation = JsonConvert.DeserializeObject<List<Class.TerrainClass.Fragmentation>>(MainPHP.fragmentationAnalise.json);




                this.Main.RockProperties = PhpRockProperties;
                this.Main.BlastInformation = PhpBlastInformation;
                this.Main.ListFragmentation = PhpListFragmentation;
                // The fragmentation list has just been loaded, so it is marked as one to keep.
                this.Main.eliminateListFragmentation = false;

                // The blast center holds exactly two values, X then Y.
                this.Main.getTerrain().CenterOfBlast = new List<double>();
                this.Main.getTerrain().CenterOfBlast.Add(MainPHP.blastGeneralInformation.CenterX);
                this.Main.getTerrain().CenterOfBlast.Add(MainPHP.blastGeneralInformation.CenterY);

                // Rulers are rebuilt against the loaded borehole list, so this step must come
                // after the borehole loop.
                var rulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                this.Main.getTerrain().RulerList = rulerToSave.toBeLoaded(rulers, this.Main.getTerrain().BoreholesList);

                this.Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                // Both coordinates must be above 0.1 for the center to be kept. For example,
                // CenterX 0 with CenterY 5000 clears the list and turns off automatic center
                // calculation. The negated comparison also treats NaN as invalid.
                if (!(this.Main.getTerrain().CenterOfBlast[0] > 0.1) || !(this.Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    this.Main.getTerrain().CenterOfBlast.Clear();
                    this.Main.MyVibrationOptions.calculateCenter = false;
                }

                // Runs last, once the boreholes and connections are all in place.
                Class.Elements_Class.LinesOfBoreholes.LineBorehole.updateAll(Main);
                this.Main.CanTryFindTimes = false;
                this.Main.getConfiguration().JalberenBlastId = MainPHP.jalberenId;
            }
            catch (Exception ex)
            {
                // Drawing is turned back on and the error is shown to the user. Data loaded before
                // the failure is not rolled back.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

    }
}
