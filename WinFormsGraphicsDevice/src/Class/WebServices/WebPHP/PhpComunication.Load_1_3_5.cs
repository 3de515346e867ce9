/*
 * Rebuilds the whole blast scene from one parsed server payload and writes it into the shared Main
 * state, reporting progress as it goes. Detonators and explosives are added to the catalogs first,
 * then charge rules and boreholes, which look those catalog entries up by name, then connections,
 * which look up boreholes by number. Crest and toe points, geometric points, lines and zones, rock
 * and blast data, rulers and costs follow. Rulers are resolved against the boreholes loaded before
 * them. Any exception stops the load at that point and shows an error box.
 */
using System;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using static WinFormsGraphicsDevice.Class.WebServices.WebPHP.PHPMessageClass;
using Calvobex.GoogleMap.WinForms;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        private void load_1_3_5(PHPMainClass MainPHP)
        {
            // One try covers the whole load, so the first failing lookup or parse skips every
            // later step. The collections reset below stay replaced, so a partial scene remains.
            try
            {
                // Turns drawing off for the load. Within this method it is set back to true only
                // in the catch block.
                Main.canIBeDrawed = false;
                // These scene collections get fresh lists so the load replaces the scene instead
                // of appending to it. AllDetonators and AllExplosives are not reset, so they keep
                // entries from earlier loads.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                /*
                    Object used to prevent to different object Detonator and Detonator with the same value.
                */
                List<replacedName> replacedDetonatorNames = new List<replacedName>();
                // Each entry pairs a payload name with the name it was stored under. Charge rules,
                // boreholes and connections use these entries to translate names.
                List<replacedName> replacedExplosiveNames = new List<replacedName>();
                /*
                    Explosives and detonator section of load
                */
                for (var index = 0; index < MainPHP.detonators.Count; index++)
                {
                    // The progress bar fills in bands: detonators 0–20, explosives 20–40, charge
                    // rules 40–60, boreholes 60–80, connections 80–90. For example, index 5 of 10
                    // detonators gives 20·5/10 = 10. An empty list skips its loop, so there is no
                    // division by zero.
                    Main.getProgressBarItem().Value = (int)(20d * index / MainPHP.detonators.Count);
                    var detonator = MainPHP.detonators[index];
                    // A payload detonator whose name is already in the catalog is not added. Later
                    // name lookups then resolve to the existing catalog entry.
                    if (!Main.AllDetonators.Any(x => x.Name == detonator.Name))
                    {
                        bool alreadyExists = true;
                        int count = 2;
                        var originalName = detonator.Name;
                        while (alreadyExists)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                            {
                                detonator.Name = originalName + "(" + count.ToString() + ")";
                                count += 1;
                            }
                            else
                            {
                                alreadyExists = false;
                            }
                        }
                        // Records the pair for this newly added detonator. Only names added in
                        // this load get an entry.
                        replacedDetonatorNames.Add(new replacedName() { originalName = originalName, replaced = detonator.Name });
                        // The type string is matched case-sensitively. DualDelay gives 0,
                        // SurfaceConnector 1, InHoleDelay 2, Electronic 3, and any other value
                        // gives 4 before the cast.
                        Main.AllDetonators.Add(new Detonator()
                        {
                            Color = generalFunctions.stringToColorXNA(detonator.Color),
                            Length = detonator.Length,
                            Name = detonator.Name,
                            Price = detonator.Price,
                            Scatter = detonator.Scatter,
                            TimeInhole = detonator.TimeInhole,
                            TimeSurface = detonator.TimerSurface,
                            TypeDetonator = (Detonator.typeOfDetonator)(detonator.Type == "DualDelay" ? 0 : detonator.Type == "SurfaceConnector" ? 1 :
                                (detonator.Type == "InHoleDelay" ? 2 : detonator.Type == "Electronic" ? 3 : 4)),
                            Gramature = detonator.gramature
                        });
                    }
                }
                for (var index = 0; index < MainPHP.explosives.Count; index++)
                {
                    // Uses the second progress band, 20 to 40. For example, index 3 of 6
                    // explosives gives 20 + 10 = 30.
                    Main.getProgressBarItem().Value = 20 + (int)(20d * index / MainPHP.explosives.Count);
                    var explosive = MainPHP.explosives[index];
                    // As with detonators, an explosive whose name is already in the catalog is
                    // skipped, and lookups by that name reach the existing entry.
                    if (!Main.AllExplosives.Any(x => x.ExplosiveName == explosive.Name))
                    {
                        bool alreadyExists = true;
                        int count = 2;
                        var originalName = explosive.Name;
                        while (alreadyExists)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == explosive.Name))
                            {
                                explosive.Name = originalName + "(" + count.ToString() + ")";
                                count += 1;
                            }
                            else
                            {
                                alreadyExists = false;
                            }
                        }
                        // Charge rules use this list below to translate their explosive names.
                        replacedExplosiveNames.Add(new replacedName() { originalName = originalName, replaced = explosive.Name });
                        // The explosive type maps "bulk" to 0 and "cartridge" to 1. Any other
                        // string, including a different letter case, maps to 2.
                        Main.AllExplosives.Add(new Explosives()
                        {
                            Density = explosive.Density,
                            ExplosiveName = explosive.Name,
                            Length = explosive.Length,
                            Price = explosive.Price,
                            Rws = explosive.Rws,
                            TypeExplosive = (Explosives.typeOfExplosive)(explosive.Type == "bulk" ? 0 : explosive.Type == "cartridge" ? 1 : 2),
                            Weight = explosive.Weight,
                            Width = explosive.Width,
                            Crushing = explosive.Crushing

                        });
                    }
                }
                /*
                ChargeRule and Boreholes Section of load
                */
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    // Charge rules fill the 40 to 60 band.
                    Main.getProgressBarItem().Value = 40 + (int)(20d * i / MainPHP.chargeRules.Count);
                    // Only rules whose explosive name has an entry in the mapping are touched.
                    // Others keep their payload name.
                    if (replacedExplosiveNames.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        // The rule is taken out so its explosive name can be assigned the stored
                        // replacement. This happens before conversion on the next step.
                        var phpChargeRule = MainPHP.chargeRules[i];
                        phpChargeRule.ExplosiveName = replacedExplosiveNames.First(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                    }

                }
                // The catalog of charge rules is replaced as a whole by the converted payload
                // rules, in payload order.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // Boreholes fill the 60 to 80 band.
                    Main.getProgressBarItem().Value = 60 + (int)(20d * i / MainPHP.boreholes.Count);
                    // Angle, azimuth, diameter, stemming and subdrilling go through the
                    // constructor config. The remaining fields are set by the initializer after
                    // the constructor runs.
                    var borehole = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    })
                    {
                        // Charge and void lists both come from the payload decks whose BN equals
                        // this borehole's Nu, ordered by DP. So every matching deck yields one
                        // charge entry and one void entry. The type string is lowercased before
                        // matching: production gives 0, buffer 1, contour 2, anything else 3. A
                        // null type string throws and aborts the load. BD is deserialized twice;
                        // an empty array gives a fresh empty list. The drilling diameter is Di
                        // times 1000, rounded. For example, Di 0.089 gives 89, and the name "89"
                        // is used when DiN is empty.
                        Label = MainPHP.boreholes[i].La,
                        Comment = MainPHP.boreholes[i].Co,
                        Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ),
                        CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList(),
                        CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList(),
                        FirstBorehole = MainPHP.boreholes[i].Fi == 1,
                        Number = MainPHP.boreholes[i].Nu,
                        LineNumber = MainPHP.boreholes[i].RN,
                        ChargeRuleCode = MainPHP.boreholes[i].CR,
                        Type = (Borehole.typeOfBorehole)(MainPHP.boreholes[i].Ty.ToLower() == "production" ? 0 : (MainPHP.boreholes[i].Ty.ToLower() == "buffer") ? 1 :
                        (MainPHP.boreholes[i].Ty.ToLower() == "contour" ? 2 : 3)),
                        BoretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD).Count == 0 ? new List<Vector3>() : JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD).Select(x => x.toVector3()).ToList(),
                        BoretrackNumber = MainPHP.boreholes[i].BN,
                        BoretrackAzimuth = MainPHP.boreholes[i].BA,
                        GlobalId = MainPHP.boreholes[i].GId,
                        WaterColumn = MainPHP.boreholes[i].WC,
                        PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ),
                        PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ),
                        UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1,
                        UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1,
                        Crushing = MainPHP.boreholes[i].CF,
                        DetonatingTime = MainPHP.boreholes[i].DT,
                        Drilling = new Drilling()
                        { Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000, 0), Name = MainPHP.boreholes[i].DiN == "" ? string.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)) : MainPHP.boreholes[i].DiN, Price = MainPHP.boreholes[i].DiP }
                    };
                    // Runs only after the initializer has set the position and boretrack fields it
                    // reads.
                    borehole.calculateBoretrackShape();
                    /*
                        Deck Section
                    */
                    var HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    // The deck list is always reset, so a borehole with no deck JSON entries ends
                    // with an empty list rather than keeping a default.
                    borehole.Deck = new List<deck>();
                    if (HoleDeckData.Count > 0)
                    {
                        for (var j = 0; j < HoleDeckData.Count; j++)
                        {
                            // The connector and detonator are looked up by name in the catalog and
                            // stored as getCopy() results. The per-deck time change below then
                            // does not alter the catalog entry. A name with no match leaves that
                            // slot null.
                            borehole.Deck.Add(new deck()
                            {
                                Connector = (Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].con) ? Main.AllDetonators.First(x => x.Name == HoleDeckData[j].con).getCopy() : null),
                                Detonator = (Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].det) ? Main.AllDetonators.First(x => x.Name == HoleDeckData[j].det).getCopy() : null),
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem = HoleDeckData[j].or
                            });
                            // This overwrites the copied detonator's in-hole time with the deck's
                            // own time. If the deck's detonator name matched nothing, Detonator is
                            // null and the time is kept only in the deck's detonatingTime.
                            if (borehole.Deck.Last().Detonator != null)
                                borehole.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                        }
                    }
                    // Auxiliary decks are always reset to an empty list, then replaced when the
                    // JSON holds any entries.
                    var decksAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    borehole.DecksAux = new List<deckAux>();
                    if (decksAux.Count > 0)
                    {
                        borehole.DecksAux = decksAux.Select(dk => dk.toDeckAux()).ToList();
                    }
                    // Extra detonators are assigned only when the JSON list is non-empty.
                    // Otherwise the property keeps whatever the Borehole constructor gave it.
                    var allExtradetonators = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    if (allExtradetonators.Count > 0)
                    {
                        borehole.ExtraDetonators = allExtradetonators.Select(dk => dk.toExtraDetonator()).ToList();
                    }
                    // An empty DN means the borehole has no in-hole detonator, and InholeDetonator
                    // is left unset.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // Translates the payload name through the mapping before the catalog
                        // lookup on the next test.
                        if (replacedDetonatorNames.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            var phpBorehole = MainPHP.boreholes[i];
                            phpBorehole.DN = replacedDetonatorNames.First(x => x.originalName == MainPHP.boreholes[i].DN).replaced;
                        }
                        // If the name matches nothing in the catalog, InholeDetonator stays as
                        // constructed.
                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            Detonator det = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // A non-electronic detonator is assigned as the catalog object itself,
                            // not as a getCopy() result as the decks use.
                            if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                                borehole.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            else
                            {
                                // An electronic detonator gets its own object whose in-hole time
                                // is this borehole's DT and whose surface time is 0. Only name,
                                // type, times and price are carried over from the catalog entry.
                                borehole.InholeDetonator = new Detonator()
                                {
                                    Name = det.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = det.Price
                                };
                                // Sets DetonatingTime to DT again, so for electronic holes it
                                // equals the in-hole time used just above.
                                borehole.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }
                    // The nominal time is the detonating time minus the in-hole delay. For
                    // example, DT 500 with a non-electronic in-hole time of 400 gives 100. For an
                    // electronic hole both are DT, giving 0. Without an in-hole detonator it is DT
                    // unchanged.
                    borehole.NominalDetonatingTime = borehole.InholeDetonator != null ? borehole.DetonatingTime -
                                                     borehole.InholeDetonator.TimeInhole : borehole.DetonatingTime;
                    // The borehole is added to the terrain before its length and charge are set.
                    // The next two calls work on it through Last().
                    Main.getTerrain().BoreholesList.Add(borehole);

                    // The payload length is applied before the charge rule is calculated, so the
                    // charge calculation runs on the final length.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);

                    // Uses the charge rule catalog replaced above, so rule codes resolve against
                    // this load's rules.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode,
                        Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                /*
                  Connections.
                */
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // Connections use the 80 to 90 band. Nothing in this method raises the bar
                    // further.
                    Main.getProgressBarItem().Value = 80 + (int)(10d * i / MainPHP.connections.Count);
                    // Each First() throws when no borehole has the number or no detonator has the
                    // name. That exception ends the whole load through the catch.
                    Connection connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                    };
                    // The mapped name is assigned on the payload connection entry. The Detonator
                    // used above was already looked up.
                    if (replacedDetonatorNames.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        var pc = MainPHP.connections[i];
                        pc.DN = replacedDetonatorNames.First(x => x.originalName == MainPHP.connections[i].DN).replaced;
                    }
                    // update() runs on each connection right after it is added, once both
                    // boreholes are set.
                    Main.getTerrain().ListConnections.Add(connection);
                    Main.getTerrain().ListConnections.Last().update();
                }
                /*
                    Crest and Toe
                */
                var crests = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                // Each crest point is stored twice: as a 0.1-radius sphere in the crest colour and
                // as a plain position. The two lists stay index-aligned.
                for (int i = 0; i < crests.Count; i++)
                {
                    var crest = new Vector3((float)crests[i].X, (float)crests[i].Y, (float)crests[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(crest, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(crest);
                }
                // Toe points follow the same pattern as crest points, with their own colour and
                // lists.
                var toes = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < toes.Count; i++)
                {
                    var toe = new Vector3((float)toes[i].X, (float)toes[i].Y, (float)toes[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(toe, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(toe);
                }
                /*
                 GeometricalZone loading section.
                */
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                // Fresh lists are created so the geometric points, lines and zones below are added
                // to an empty backup.
                Main.backupsForCutAndExpand.geometricalLines = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                // A null result, or a null Borehole1 list, leaves LineBoreholesOffSetBackup as it
                // was before the load.
                var offSets = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                if (offSets != null)
                {
                    if (offSets.Borehole1 != null)
                    {
                        if (offSets.Borehole1.Count > 0)
                        {
                            // The loop runs over Borehole1's count and indexes BoreholeLineNumber,
                            // Borehole2, BoreholeStart and BoreholeNumber in parallel. Each of
                            // those must be at least as long, or indexing throws.
                            Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                            for (int i = 0; i < offSets.Borehole1.Count; i++)
                            {
                                Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                                {
                                    boreholeLineNumber = offSets.BoreholeLineNumber[i],
                                    v1 = new Vector3(offSets.Borehole1[i].X, offSets.Borehole1[i].Y, offSets.Borehole1[i].Z),
                                    v2 = new Vector3(offSets.Borehole2[i].X, offSets.Borehole2[i].Y, offSets.Borehole2[i].Z),
                                    vStart = new Vector3(offSets.BoreholeStart[i].X, offSets.BoreholeStart[i].Y, offSets.BoreholeStart[i].Z),
                                    boreholeNumber = offSets.BoreholeNumber[i]
                                });
                            }
                            // Each OffSet1/OffSet2 pair becomes one two-point list. OffSet2 must
                            // be at least as long as OffSet1.
                            for (int i = 0; i < offSets.OffSet1.Count; i++)
                            {
                                Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() { new Vector3(offSets.OffSet1[i].X, offSets.OffSet1[i].Y, offSets.OffSet1[i].Z),
                                new Vector3(offSets.OffSet2[i].X, offSets.OffSet2[i].Y, offSets.OffSet2[i].Z) });
                            }
                        }
                    }

                }
                // Every point is drawn with radius 0.3 and one fixed colour. The saved circle
                // radius is applied afterwards.
                var points = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < points.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(points[i].Position.X, points[i].Position.Y, points[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = points[i].CircleRadio;
                    // A circle radius below 0.1 counts as having no circle. Both vertex buffers
                    // are cleared before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                // Lines are rebuilt from the point objects loaded just above, so points must be
                // loaded first.
                var lines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < lines.Count; i++)
                {
                    Vector3 v1 = new Vector3(lines[i].Position1.X, lines[i].Position1.Y, lines[i].Position1.Z);
                    Vector3 v2 = new Vector3(lines[i].Position2.X, lines[i].Position2.Y, lines[i].Position2.Z);
                    bool useArrow = lines[i].UseArrow;
                    // Endpoints are matched by exact Vector3 equality with a loaded point's
                    // position. Without an exact match, First() throws and the load stops.
                    DrawPoint point1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v1);
                    DrawPoint point2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v2);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line(point1, point2, Main, useArrow));
                }
                // Zones match their corners by distance instead of exact equality. Any loaded
                // point within 0.01 of a saved corner is taken.
                var zoneLoaded = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int i = 0; i < zoneLoaded.Count; i++)
                {
                    List<DrawPoint> zonePoints = new List<DrawPoint>();
                    // Zone points keep the saved corner order. A corner near two loaded points
                    // adds both, and a corner near none adds nothing.
                    for (int j = 0; j < zoneLoaded[i].points.Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)zoneLoaded[i].points[j].X,
                                (float)zoneLoaded[i].points[j].Y, (float)zoneLoaded[i].points[j].Z)) < 0.01f)
                            {
                                zonePoints.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The zone colour comes from the X, Y and Z of the saved colour vector,
                    // truncated to int as red, green and blue.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(zonePoints.Select(x => x.sphere.Position).ToList(),
                        Main, zonePoints, zoneLoaded[i].label, new Color((int)zoneLoaded[i].color.X, (int)zoneLoaded[i].color.Y, (int)zoneLoaded[i].color.Z)));
                }

                // The rock and blast objects are built fully before being assigned to Main below.
                // A failure while building them leaves the previous values in Main.
                RockProperties newRockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // The date text is put together in month/day/year order followed by the hour, and
                // parsed with the invariant culture. That culture reads the first field as the
                // month.
                BlastInformation newBlastInformation = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/"
                     + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName
                };
                // Fragmentation results are deserialized and assigned together with the rock and
                // blast data.
                var fragmentations = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);
                Main.RockProperties = newRockProperties;
                Main.BlastInformation = newBlastInformation;
                Main.ListFragmentation = fragmentations;
                // Clears this flag so the fragmentation list just loaded is kept.
                Main.eliminateListFragmentation = false;
                // The centre is stored as an X, Y pair. The test below can discard it.
                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
                var rulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are resolved against the boreholes loaded above, so this must run after
                // the borehole loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(rulers, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);
                // The centre is kept only if both coordinates exceed 0.1. For example, (0, 0) or
                // (250, 0.05) clears it and turns off automatic centre calculation in the
                // vibration options.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1 && Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                // Runs once every borehole and connection is in place, since it works from the
                // whole Main state.
                WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes.LineBorehole.updateAll(Main);
                // Clears this flag as the last step of a successful load.
                Main.CanTryFindTimes = false;

            }
            catch (Exception ex)
            {
                // Drawing is re-enabled even though everything loaded before the exception stays
                // in Main.
                Main.canIBeDrawed = true;
                // Shows the exception message in an error dialog. The exception is not rethrown,
                // so the caller gets no failure signal from this method.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
