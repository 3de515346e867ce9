/*
 * Rebuilds the open blast project in Main from a design object received through the web service.
 * Received detonators and explosives are merged into the global catalogs, and each name is paired
 * with the name it was finally stored under; that mapping rewrites later references in charge
 * rules, boreholes and connections. Boreholes are then built and resolved against the catalogs and
 * charge rules, and connections find them by number. Crest, toe, drawn geometry, zones, rock and
 * blast details follow, while the progress bar advances through fixed bands. Any exception ends
 * the load with a message box.
 */
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using Borehole = WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using DetonatorAndConnections = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using Detonator = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Rebuilds the open project from a design received through the web service. Steps run in a
        /// fixed order: detonators and explosives first, then charge rules, boreholes, connections,
        /// geometry and blast details. Later steps look items up by name, number or position among
        /// those already loaded.
        /// </summary>
        private void load_1_5_37(PHPMainClass MainPHP)
        {
            try
            {
                // Drawing is turned off while the terrain is half-built, and the catch below turns
                // it back on.
                Main.canIBeDrawed = false;

                // These lists are replaced rather than cleared, so the loaded design does not
                // merge with the previous terrain. AllDetonators and AllExplosives are kept, and
                // received items are appended to them.
                Main.getTerrain().BoreholesList = new List<Borehole.Borehole>();
                Main.getTerrain().ListConnections = new List<DetonatorAndConnections.Connection>();
                Main.AllChargeRules = new List<Borehole.ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Microsoft.Xna.Framework.Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Microsoft.Xna.Framework.Vector3>();

                // Each entry pairs a received name with the name it was finally stored under, so
                // later references can be rewritten.
                List<replacedName> replaceDetonatorsName = new List<replacedName>();
                List<replacedName> replaceExplosivesName = new List<replacedName>();

                // The design text holds dash-separated fields: burden, spacing, bench height, then
                // optionally a volume flag and a volume. For example, "5-6-10" sets the three
                // theoretical values only, and "5-6-10-1-2500" also sets the flag true and the
                // volume to 2500.
                List<string> designList = MainPHP.design.Split(new Char[] { '-' }).ToList();

                if (designList.Count >= 3)
                {
                    Main.TheoreticalBurden = NumberComaDotChoose.DotComaSelection(designList[0]);
                    Main.TheoreticalSpacing = NumberComaDotChoose.DotComaSelection(designList[1]);
                    Main.TheoreticalBenchHigh = NumberComaDotChoose.DotComaSelection(designList[2]);
                    if (designList.Count >= 5)
                    {
                        // Only the exact text "1" turns the flag on; any other text turns it off.
                        Main.getConfiguration().UseVolumeTheoreticalyInputed = designList[3] == "1" ? true : false;
                        Main.getConfiguration().VolumeTheoreticalyInputed = NumberComaDotChoose.DotComaSelection(designList[4]);
                    }
                }

                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // Detonators fill the 0–20 band of the progress bar. For example, i = 5 of 10
                    // gives 10.
                    Main.getProgressBarItem().Value = (int)((20.0 * i) / MainPHP.detonators.Count);
                    var d = MainPHP.detonators[i];
                    // A detonator whose name is already in the catalog is skipped. Later lookups
                    // by that name then find the existing entry.
                    if (!(Main.AllDetonators.Any(x => x.Name == d.Name)))
                    {
                        bool repeated = true;
                        int countRep = 2;

                        string originalName = d.Name;

                        // While the name is taken, a counter starting at 2 is appended to the
                        // original name, giving "A(2)", then "A(3)", and so on, until no catalog
                        // entry matches.
                        while (repeated)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == d.Name))
                            {
                                d.Name = originalName + "(" + countRep.ToString() + ")";
                                countRep++;
                            }
                            else
                            {
                                repeated = false;
                            }
                        }

                        replaceDetonatorsName.Add(new replacedName()
                        {
                            originalName = originalName,
                            replaced = d.Name
                        });

                        // The type text is matched exactly. Any unrecognised value, including a
                        // different letter case, becomes Cord.
                        Main.AllDetonators.Add(new Detonator()
                        {
                            Color = generalFunctions.stringToColorXNA(d.Color),
                            Length = d.Length,
                            Name = d.Name,
                            Price = d.Price,
                            Scatter = d.Scatter,
                            TimeInhole = d.TimeInhole,
                            TimeSurface = d.TimerSurface,
                            TypeDetonator = d.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay :
                                d.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector :
                                d.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay :
                                d.Type == "Electronic" ? Detonator.typeOfDetonator.Electronic :
                                Detonator.typeOfDetonator.Cord,
                            Gramature = d.gramature
                        });

                    }
                }
                //Add explosives
                List<Explosives> explosiveslist = new List<Explosives>();

                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // Explosives fill the 20–40 band of the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)((20.0 * i) / MainPHP.explosives.Count);
                    var e = MainPHP.explosives[i];
                    if (!(Main.AllExplosives.Any(x => x.ExplosiveName == e.Name)))
                    {

                        bool repeated = true;
                        int countRep = 2;

                        string originalName = e.Name;

                        while (repeated)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                            {
                                e.Name = originalName + "(" + countRep.ToString() + ")";
                                countRep++;
                            }
                            else
                            {
                                repeated = false;
                            }
                        }

                        replaceExplosivesName.Add(new replacedName()
                        {
                            originalName = originalName,
                            replaced = e.Name
                        });

                        // New explosives are collected here and added to the catalog in one step
                        // after the loop. The name checks inside the loop therefore see only the
                        // catalog as it was before this design. An unrecognised type text becomes
                        // booster.
                        explosiveslist.Add(new Explosives()
                        {
                            Density = e.Density,
                            ExplosiveName = e.Name,
                            Length = e.Length,
                            Price = e.Price,
                            Rws = e.Rws,
                            TypeExplosive = e.Type == "bulk" ?
                            Explosives.typeOfExplosive.bulk :
                            e.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge :
                            Explosives.typeOfExplosive.booster,
                            Weight = e.Weight,
                            Width = e.Width,
                            Crushing = e.Crushing,
                            EffectiveEnergy = e.EfEnergy,
                            VoD = e.VoD
                        });
                    }
                }

                Main.AllExplosives.AddRange(explosiveslist);

                //Update explosive names in charge rules
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    // Charge rules map into the 30–50 band. The names must be rewritten before the
                    // rules are converted below, so the converted rules carry the stored explosive
                    // names.
                    Main.getProgressBarItem().Value = 30 + (int)((20.0 * i) / MainPHP.chargeRules.Count);

                    if (replaceExplosivesName.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        MainPHP.chargeRules[i].ExplosiveName = replaceExplosivesName.First(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                    }
                }


                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)((20.0 * i) / MainPHP.boreholes.Count);
                    // The inputted-charge explosive name of each hole is rewritten in a pass of
                    // its own. The build loop below then finds it in the catalog by its final
                    // name.
                    if (replaceExplosivesName.Any(x => x.originalName == MainPHP.boreholes[i].ICE))
                    {
                        MainPHP.boreholes[i].ICE = replaceExplosivesName.First(x => x.originalName == MainPHP.boreholes[i].ICE).replaced;
                    }
                }

                // The rules must exist before the borehole loop, because calculateChargeCylinder
                // is called with this list for every hole.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                //Add boreholes
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // Building boreholes fills the 60–80 band of the progress bar.
                    Main.getProgressBarItem().Value = 60 + (int)((20.0 * i) / MainPHP.boreholes.Count);

                    var b = new Borehole.Borehole(new Borehole.DefaultBoreholeConfig()
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd,
                    });

                    // When the named explosive is missing, the first booster in the catalog is
                    // used. If the catalog has no booster, First throws and the outer catch
                    // reports it.
                    b.InputedChargeExplosive = Main.AllExplosives.Any(y => y.ExplosiveName == MainPHP.boreholes[i].ICE) ?
                          Main.AllExplosives.First(y => y.ExplosiveName == MainPHP.boreholes[i].ICE) :
                          Main.AllExplosives.First(x => x.TypeExplosive == Explosives.typeOfExplosive.booster);

                    b.InputedCharge = MainPHP.boreholes[i].IC;
                    b.Label = MainPHP.boreholes[i].La;
                    b.Comment = MainPHP.boreholes[i].Co;

                    b.Position = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PX,
                                                                        MainPHP.boreholes[i].PY,
                                                                        MainPHP.boreholes[i].PZ);

                    // The deck rows of this hole (BN) give its charges and the voids above them.
                    b.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();

                    // Voids come from the same deck rows in the same DP order as the charges. The
                    // two lists therefore correspond index by index.
                    b.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();

                    b.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    b.Number = MainPHP.boreholes[i].Nu;
                    b.LineNumber = MainPHP.boreholes[i].RN;
                    b.ChargeRuleCode = MainPHP.boreholes[i].CR;

                    // Matching ignores case, and any other value gives Ghost. For example,
                    // "Buffer" and "BUFFER" both map to Buffer.
                    b.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.Borehole.typeOfBorehole.Production :
                             MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.Borehole.typeOfBorehole.Buffer :
                             MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.Borehole.typeOfBorehole.Contour : Borehole.Borehole.typeOfBorehole.Ghost;

                    // BD is a JSON array of points. An empty array leaves the hole with an empty
                    // boretrack list.
                    List<PHPVector3> boretrackMeasures = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);

                    b.BoretrackMeasure = boretrackMeasures.Count == 0 ? new List<Microsoft.Xna.Framework.Vector3>() : boretrackMeasures.Select(xPhp => new Microsoft.Xna.Framework.Vector3((float)xPhp.X, (float)xPhp.Y, (float)xPhp.Z)).ToList();
                    b.BoretrackNumber = MainPHP.boreholes[i].BN;
                    b.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    b.GlobalId = MainPHP.boreholes[i].GId;
                    b.WaterColumn = MainPHP.boreholes[i].WC;

                    b.PositionBurden = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    b.PositionSpacing = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    b.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    b.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                    b.Crushing = MainPHP.boreholes[i].CF;
                    b.DetonatingTime = MainPHP.boreholes[i].DT;
                    b.CalculateBurden = MainPHP.boreholes[i].CB == 1;
                    // The diameter is Di times 1000, rounded. For example, Di 0.115 gives 115.
                    // When DiN is empty, the name becomes that number as text, "115".
                    b.Drilling = new Drilling()
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000,0),
                        Name = MainPHP.boreholes[i].DiN == "" ?
                        $"{Math.Round(MainPHP.boreholes[i].Di * 1000, 0):0}" : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };
                    // Called only after the boretrack measures, number and azimuth above have been
                    // assigned.
                    b.calculateBoretrackShape();

                    var HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    b.Deck = new List<Borehole.deck>();
                    // Enum.Parse needs STy to be a name of stemmingType. Any other text throws and
                    // ends the whole load.
                    b.StemType = (Borehole.stemmingType)Enum.Parse(typeof(Borehole.stemmingType), MainPHP.boreholes[i].STy);

                    if (HoleDeckData.Count > 0)
                    {
                        for (int j = 0; j < HoleDeckData.Count; j++)
                        {
                            // Connector and detonator are looked up by name. A name with no match
                            // leaves that slot null; otherwise the deck holds what getCopy returns
                            // for the catalog entry.
                            b.Deck.Add(new Borehole.deck()
                            {
                                Connector = Main.AllDetonators.Any(xMain => xMain.Name == HoleDeckData[j].con) ? Main.AllDetonators.First(x => x.Name == HoleDeckData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(xMain => xMain.Name == HoleDeckData[j].det) ? Main.AllDetonators.First(x => x.Name == HoleDeckData[j].det).getCopy() : null,
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem = HoleDeckData[j].or

                            });

                            // The deck's own delay dt becomes the detonator's in-hole time, so
                            // holes using the same detonator can carry different deck delays.
                            if (b.Deck.Last().Detonator != null)
                                b.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                        }
                    }

                    // The auxiliary decks start as an empty list and are replaced only when the
                    // JSON array has entries.
                    var HoleDeckDataAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    b.DecksAux = new List<Borehole.deckAux>();

                    if (HoleDeckDataAux.Count > 0)
                    {
                        b.DecksAux = HoleDeckDataAux.Select(dk => dk.toDeckAux()).ToList();
                    }

                    var listExtraDetonator = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);

                    // ExtraDetonators is assigned only for a non-empty array; otherwise it keeps
                    // whatever the new Borehole holds.
                    if (listExtraDetonator.Count > 0)
                    {
                        b.ExtraDetonators = listExtraDetonator.Select(dk => dk.toExtraDetonator()).ToList();
                    }

                    // An empty DN leaves the hole without an in-hole detonator. The name is passed
                    // through the rename mapping before the lookup.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        if (replaceDetonatorsName.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            MainPHP.boreholes[i].DN = replaceDetonatorsName.First(x => x.originalName == MainPHP.boreholes[i].DN).replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            var detOriginal = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);

                            if (detOriginal.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                // Non-electronic holes reference the catalog instance that First
                                // returns.
                                b.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                // Electronic holes get their own Detonator object, whose in-hole
                                // time equals this hole's DT and whose surface time is zero.
                                b.InholeDetonator = new Detonator()
                                {
                                    Name = detOriginal.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = detOriginal.Price
                                };

                                b.DetonatingTime = MainPHP.boreholes[i].DT;

                            }
                        }
                    }

                    // The nominal time is the total time minus the in-hole delay. For example, DT
                    // 525 with a 500 in-hole delay gives 25. For an electronic hole TimeInhole was
                    // set to DT, so the result is 0.
                    b.NominalDetonatingTime = b.InholeDetonator != null ? (b.DetonatingTime - b.InholeDetonator.TimeInhole) : b.DetonatingTime;

                    Main.getTerrain().BoreholesList.Add(b);

                    // The length is applied after the hole is in the terrain list, and the charge
                    // cylinder is computed after that from the hole's rule code.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);

                    Borehole.ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode,
                               Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // Connections fill the 80–90 band of the progress bar. Both ends are found by
                    // borehole number, and the detonator by name. Any of these with no match makes
                    // First throw.
                    Main.getProgressBarItem().Value = 80 + (int)((10.0 * i) / MainPHP.connections.Count);
                    var cn = new DetonatorAndConnections.Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN),
                    };

                    if (replaceDetonatorsName.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        MainPHP.connections[i].DN = replaceDetonatorsName.First(x => x.originalName == MainPHP.connections[i].DN).replaced;
                    }

                    // Each connection's update runs right after it is added, with all boreholes
                    // already in place.
                    Main.getTerrain().ListConnections.Add(cn);
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Crest and toe each keep two lists filled in step, a marker sphere of radius 0.1
                // and the raw point. Index i in one matches index i in the other.
                var listCrest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);

                for (int i = 0; i < listCrest.Count; i++)
                {
                    var v = new Microsoft.Xna.Framework.Vector3((float)listCrest[i].X, (float)listCrest[i].Y, (float)listCrest[i].Z);

                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(v);
                }

                var listToe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < listToe.Count; i++)
                {
                    var v = new Microsoft.Xna.Framework.Vector3((float)listToe[i].X, (float)listToe[i].Y, (float)listToe[i].Z);

                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                }

                // A fresh backup object receives the bench values and the empty geometry lists
                // that the steps below fill.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();

                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;

                Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);
                // The layer configuration, index and points are taken from this object's own
                // members, not from MainPHP.
                Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = layerIndex;
                Main.backupsForCutAndExpand.layerPoints = layerPoints;
                Main.backupsForCutAndExpand.electronicPolyTool = JsonConvert.DeserializeObject<List<DetonatorAndConnections.polyLineAux>>(MainPHP.electronicPolyTool);
                Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);

                // Any failure while reading the drag connection scheme is swallowed. Both
                // drag-flow lists then keep their previous values, and the load continues.
                try
                {
                    var dragConnectionScheme = JsonConvert.DeserializeObject<AuxDragConnectionScheme>(MainPHP.dragConnectionScheme);
                    Main.ListAuxDragFlow = dragConnectionScheme.ListAuxDragFlow;
                    Main.ListAuxDragFlow2 = dragConnectionScheme.ListAuxDragFlow2;
                }
                catch (Exception)
                {

                }

                var BOffSetLoaded = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);

                // The offset backup is built only when Borehole1 has entries. BoreholeLineNumber,
                // Borehole2, BoreholeStart and BoreholeNumber are read at the same index, so each
                // needs at least as many entries as Borehole1.
                if (BOffSetLoaded != null && BOffSetLoaded.Borehole1 != null && BOffSetLoaded.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();


                    for (int i = 0; i < BOffSetLoaded.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = BOffSetLoaded.BoreholeLineNumber[i],
                            v1 = new Microsoft.Xna.Framework.Vector3(BOffSetLoaded.Borehole1[i].X, BOffSetLoaded.Borehole1[i].Y, BOffSetLoaded.Borehole1[i].Z),
                            v2 = new Microsoft.Xna.Framework.Vector3(BOffSetLoaded.Borehole2[i].X, BOffSetLoaded.Borehole2[i].Y, BOffSetLoaded.Borehole2[i].Z),
                            vStart = new Microsoft.Xna.Framework.Vector3(BOffSetLoaded.BoreholeStart[i].X, BOffSetLoaded.BoreholeStart[i].Y, BOffSetLoaded.BoreholeStart[i].Z),
                            boreholeNumber = BOffSetLoaded.BoreholeNumber[i],
                        });

                    }

                    // Each offset is stored as a two-point list made from OffSet1 and OffSet2 at
                    // the same index.
                    for (int i = 0; i < BOffSetLoaded.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Microsoft.Xna.Framework.Vector3>(){
                                  new Microsoft.Xna.Framework.Vector3(BOffSetLoaded.OffSet1[i].X, BOffSetLoaded.OffSet1[i].Y, BOffSetLoaded.OffSet1[i].Z),
                                  new Microsoft.Xna.Framework.Vector3(BOffSetLoaded.OffSet2[i].X, BOffSetLoaded.OffSet2[i].Y, BOffSetLoaded.OffSet2[i].Z) });
                    }

                }
                var DrawPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);

                for (int i = 0; i < DrawPoints.Count; i++)
                {
                    // Points are drawn with size 0.3 and a fixed colour, and each one takes its
                    // saved circle radius.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Microsoft.Xna.Framework.Vector3(DrawPoints[i].Position.X, DrawPoints[i].Position.Y, DrawPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = DrawPoints[i].CircleRadio;

                    // A circle radius below 0.1 clears both circle vertex buffers before
                    // updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                var DrawLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);

                for (int i = 0; i < DrawLines.Count; i++)
                {
                    var v1 = new Microsoft.Xna.Framework.Vector3(DrawLines[i].Position1.X, DrawLines[i].Position1.Y, DrawLines[i].Position1.Z);
                    var v2 = new Microsoft.Xna.Framework.Vector3(DrawLines[i].Position2.X, DrawLines[i].Position2.Y, DrawLines[i].Position2.Z);

                    var useArrow = DrawLines[i].UseArrow;

                    // Lines link to points by position, so all points must be loaded first. An end
                    // that matches no point makes First throw.
                    var p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v1) < 0.1f);
                    // Matching uses a 0.1 distance tolerance. If two points lie that close
                    // together, the first one in list order wins.
                    var p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v2) < 0.1f);

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
                }

                var loadedGeometricZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);

                for (int i = 0; i < loadedGeometricZones.Count; i++)
                {
                    // Zone vertices are matched to the loaded points with a tighter 0.01
                    // tolerance. A vertex near no point is dropped, and one near several adds each
                    // of them.
                    var points = new List<DrawPoint>();
                    for (int j = 0; j < loadedGeometricZones[i].points.Count; j++)
                    {
                        for (int z = 0; z < Main.backupsForCutAndExpand.geometricalPoints.Count; z++)
                        {
                            if (Microsoft.Xna.Framework.Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[z].sphere.Position,
                                new Microsoft.Xna.Framework.Vector3((float)loadedGeometricZones[i].points[j].X, (float)loadedGeometricZones[i].points[j].Y, (float)loadedGeometricZones[i].points[j].Z)) < 0.01f)
                            {

                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[z]);

                            }
                        }

                    }
                    // The zone colour is built from the X, Y and Z of the saved colour, cast to
                    // integer red, green and blue.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, points, loadedGeometricZones[i].label, new Microsoft.Xna.Framework.Color((int)loadedGeometricZones[i].color.X, (int)loadedGeometricZones[i].color.Y, (int)loadedGeometricZones[i].color.Z))
                    {
                        IsBlastVolume = loadedGeometricZones[i].isBlastVolume,
                        IsBlastVolumeExcluded = loadedGeometricZones[i].isBlastVolumeExcluded,
                        BlastVolume = loadedGeometricZones[i].blastVolume,
                        BlastVolumeExcluded = loadedGeometricZones[i].blastVolumeExcluded,
                        IsBlastVolumeToe = loadedGeometricZones[i].isBlastVolumeToe,
                        BlastVolumeToe = loadedGeometricZones[i].blastVolumeToe,
                    });
                }

                if (Main.backupsForCutAndExpand != null)
                {
                    // The electronic connection path is stored in the backup object created
                    // earlier in this method.
                    Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                }


                // Rock and blast details are only assigned to Main after the fragmentation list
                // has been parsed, so a failure there leaves the previous values in place.
                var rock = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // The date text is built as month/day/year plus the hour. It is parsed with the
                // invariant culture.
                var blastInformation = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime($"{MainPHP.blastInformation.month}/{MainPHP.blastInformation.day}/{MainPHP.blastInformation.year} {MainPHP.blastInformation.hour}", CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName,
                    UseBlastingMat = MainPHP.blastInformation.useBlastMat == 1
                };

                var listFragmentation2 = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                Main.RockProperties = rock;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = listFragmentation2;
                Main.eliminateListFragmentation = false;

                // The centre comes from CenterX and CenterY.
                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                var listRulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // The rulers are resolved against the borehole list, so they must be loaded after
                // every borehole has been added.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(listRulers, Main.getTerrain().BoreholesList);

                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                // The centre is kept only when both coordinates exceed 0.1. For example, (0, 500)
                // clears it and turns off automatic centre calculation for vibration.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1 && Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();

                    Main.MyVibrationOptions.calculateCenter = false;
                }

                // Runs once all boreholes and connections exist.
                LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Drawing is re-enabled and the error text is shown. Every step completed before
                // the exception stays applied, including the lists that were reset at the start.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
