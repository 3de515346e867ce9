/*
 * Rebuilds a whole blasting project from the saved-file object held by Main, writing everything
 * into Main's shared state and its terrain. Detonators and explosives from the file are merged
 * into the global catalogues. When a new entry's name clashes with an existing one it is renamed,
 * and each rename is recorded. Those records then remap name references in charge rules, boreholes
 * and connections before they are resolved. The steps must run in this order: charge rules are set
 * before boreholes compute their charges, boreholes exist before connections and rulers look them
 * up, and geometric points exist before the lines and zones that attach to them. The progress bar
 * moves through fixed bands: 0–20, 20–40, 40–60, 60–80 and 80–90.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Loads a project saved in the older format held in Main.SaveFilesOpenFile. Detonators and
        /// explosives from the file are merged into the current catalogues, and the boreholes and
        /// the rest of the project are rebuilt from them. Any exception re-enables drawing in the
        /// catch and is shown to the user, as a failed load can leave a partly rebuilt project.
        /// </summary>
        private void load_1_3_5()
        {
            try
            {
                // Drawing is suspended while the terrain lists are swapped out. On the success
                // path this method does not turn it back on; only the catch block does.
                Main.canIBeDrawed = false;
                // These assignments discard whatever boreholes, connections, charge rules and
                // crest/toe points the project held, so the load replaces the project rather than
                // adding to it.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                saveFiles saveFile = Main.SaveFilesOpenFile;

                // Each record pairs a name as written in the file with the name it ended up with
                // in the catalogue. One is added for every catalogue entry taken from the file,
                // even when the name did not change. Detonator and explosive records are kept
                // separate because later lookups match names only within one kind.
                List<replacedName> replacedAllDE = new List<replacedName>();
                List<replacedName> replacedAllExp = new List<replacedName>();

                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // The detonator pass fills the first 20% of the bar; for example, with 5
                    // detonators and i = 3 the value is 20*3/5 = 12.
                    Main.getProgressBarItem().Value = (int)(20d * i / saveFile.Detonators.Count);
                    Detonator det = saveFile.Detonators[i];


                    // Non-electronic detonators count as already present only if name, colour,
                    // length, scatter, both times and type all match. Electronic ones are compared
                    // on name, length, scatter and type only, because their in-hole time is set
                    // per borehole further down.
                    if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        if (!(Main.AllDetonators.Any(x => x.Name == det.Name && x.Color == det.Color && x.Length == det.Length && x.Name == det.Name && x.Scatter == det.Scatter && x.TimeInhole == det.TimeInhole && x.TimeSurface == det.TimeSurface && x.TypeDetonator == det.TypeDetonator)))
                        {

                            // Renaming loop: if "X" is taken, the detonator becomes "X(2)", then
                            // "X(3)" and so on until no catalogue entry has that name. The saved
                            // object itself is renamed and then added to the catalogue.
                            var shouldRun = true;
                            var suffix = 2;
                            string name = det.Name;
                            while (shouldRun)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == det.Name))
                                {

                                    det.Name = $"{name}({suffix})";
                                    suffix++;

                                }
                                else
                                    shouldRun = false;
                            }
                            // When a fully identical detonator already exists, nothing is added
                            // and no record is made. File references by name then resolve directly
                            // to the existing catalogue entry.
                            replacedAllDE.Add(new replacedName { originalName = name, replaced = det.Name });
                            Main.AllDetonators.Add(det);

                        }
                    }
                    else
                    {
                        // Same merge-and-rename steps as the non-electronic branch, using the
                        // shorter set of fields to decide whether the detonator is already
                        // present.
                        if (!(Main.AllDetonators.Any(x => x.Name == det.Name && x.Length == det.Length && x.Scatter == det.Scatter && x.TypeDetonator == det.TypeDetonator)))
                        {

                            var shouldRun = true;
                            var suffix = 2;
                            string name = det.Name;
                            while (shouldRun)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == det.Name))
                                {

                                    det.Name = $"{name}({suffix})";
                                    suffix++;

                                }
                                else
                                    shouldRun = false;
                            }
                            replacedAllDE.Add(new replacedName { originalName = name, replaced = det.Name });
                            Main.AllDetonators.Add(det);

                        }

                    }
                }
                // The explosives pass fills the 20–40 band of the progress bar.
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = 20 + (int)(20d * i / saveFile.Explosives.Count);
                    Explosives explosive = saveFile.Explosives[i];
                    // The floating-point properties count as equal within 0.001, so values such as
                    // 1.2000 and 1.2004 match. Type and name must match exactly.
                    if (!(Main.AllExplosives.Any(x => Math.Abs(x.Density - explosive.Density) < 0.001 && Math.Abs(x.Length - explosive.Length) < 0.001 && Math.Abs(x.Weight - explosive.Weight) < 0.001 && Math.Abs(x.Width - explosive.Width) < 0.001 && x.TypeExplosive == explosive.TypeExplosive && x.ExplosiveName == explosive.ExplosiveName)))
                    {
                        var shouldRun = true;
                        var suffix = 2;
                        string name = explosive.ExplosiveName;
                        while (shouldRun)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == explosive.ExplosiveName))
                            {
                                // Same suffix scheme as for detonators, so an explosive whose name
                                // is taken but whose properties differ becomes, for example,
                                // "ANFO(2)".
                                explosive.ExplosiveName = name + "(" + suffix + ")";
                                suffix += 1;
                            }
                            else
                                shouldRun = false;
                        }
                        replacedAllExp.Add(new replacedName { originalName = name, replaced = explosive.ExplosiveName });
                        Main.AllExplosives.Add(explosive);
                    }
                }


                // Charge rules refer to explosives by name, so each rule's explosive is renamed to
                // follow any rename made above. This must run before the rules are installed and
                // used by the boreholes.
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20d * i / saveFile.ChargeRules.Count);
                    if (replacedAllExp.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        // The variable holds the rule's explosive object, not the rule. Changing
                        // its name changes the object that the rule refers to.
                        var chargeRule = saveFile.ChargeRules[i].Explosive;
                        var replaced = replacedAllExp.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        chargeRule.ExplosiveName = replaced.replaced;
                    }
                }



                // Replaces the empty list created at the start. The borehole loop below needs this
                // list for its charge calculation.
                Main.AllChargeRules = saveFile.ChargeRules;
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20d * i / saveFile.Boreholes.Count);
                    // Each borehole is built from its saved angle, azimuth, diameter, stemming and
                    // subdrilling. The remaining saved fields are then copied onto it. Decks,
                    // auxiliary decks and extra detonators each get a getCopy entry, and boretrack
                    // points become Vector3 values.
                    Borehole temp = new Borehole(new DefaultBoreholeConfig { Angle = saveFile.Boreholes[i].Angle, Azimuth = saveFile.Boreholes[i].Azimuth, Diameter = saveFile.Boreholes[i].Diameter, Stemming = saveFile.Boreholes[i].Stemming, Subdrilling = saveFile.Boreholes[i].Subdrilling },true);
                    temp.Label = saveFile.Boreholes[i].Label;
                    temp.Comment = saveFile.Boreholes[i].Comment;
                    temp.Position = saveFile.Boreholes[i].Position;
                    temp.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    temp.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    temp.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    temp.Number = saveFile.Boreholes[i].Number;
                    temp.LineNumber = saveFile.Boreholes[i].LineNumber;
                    temp.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    temp.Type = saveFile.Boreholes[i].Type;
                    temp.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    temp.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    temp.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    temp.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    temp.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    temp.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    temp.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    temp.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    temp.Crushing = saveFile.Boreholes[i].Crushing;
                    temp.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    temp.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    temp.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    temp.GlobalId =   saveFile.Boreholes[i].GlobalId;
                    temp.Drilling = saveFile.Boreholes[i].Drilling;

                    // A saved drilling with an empty name is replaced by one derived from the
                    // borehole diameter scaled by 1000 and rounded, with price 0. For example, a
                    // diameter of 0.089 gives the name "89" and a diameter of 89.
                    if (temp.Drilling.Name == "")
                    {
                        temp.Drilling = new Drilling()
                        {
                            Name = string.Format("{0:0}", Math.Round(temp.Diameter * 1000f, 0)),
                            Diameter = (int)Math.Round(temp.Diameter * 1000f, 0),
                            Price = 0,
                        };
                    }
                    // Called after all boretrack fields (measures, number, azimuth) have been
                    // assigned, since the shape is worked out from them.
                    temp.calculateBoretrackShape();
                    // An empty detonator name leaves the in-hole detonator as the constructor set
                    // it. The same happens when no catalogue entry has the remapped name.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // The saved borehole's detonator name is rewritten to the catalogue name
                        // before the catalogue lookup below.
                        if (replacedAllDE.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            var boreh = saveFile.Boreholes[i];
                            var replaced = replacedAllDE.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            boreh.DetonatorName = replaced.replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {

                            var det = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // Non-electronic boreholes share the catalogue detonator instance.
                            if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                                temp.InholeDetonator = det;
                            else
                            {
                                // Electronic boreholes each get their own detonator carrying this
                                // borehole's saved firing time as the in-hole time, with surface
                                // time 0. Name and price are taken from the catalogue entry.
                                temp.InholeDetonator = new Detonator() { Name = det.Name, TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = saveFile.Boreholes[i].DetonatingTime, Price = det.Price };
                                temp.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }


                    Main.getTerrain().BoreholesList.Add(temp);
                    // The saved length is applied after the borehole joins the terrain list. The
                    // charge cylinder is then recalculated from the borehole's rule code against
                    // the rules installed above.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }


                // The connections pass fills the 80–90 band of the progress bar.
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)(10d * i / saveFile.Connections.Count);
                    // The connection's detonator name is remapped the same way as for boreholes,
                    // so the catalogue lookup below finds renamed detonators.
                    if (replacedAllDE.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var det = saveFile.Connections[i];
                        var replaced = replacedAllDE.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        det.DetonatorName = replaced.replaced;
                    }
                    // Boreholes are matched by Number, and the detonator by exact name. If a
                    // number or name has no match, First throws, and the load stops in the catch
                    // with a message.
                    Connection relation = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };

                    Main.getTerrain().ListConnections.Add(relation);
                    // update runs only after the connection is in the terrain list, with both
                    // boreholes and its detonator already set.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Crest and toe points are stored twice in parallel lists: as drawable spheres of
                // radius 0.1 in the terrain's crest or toe colour, and as plain positions.
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {

                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }
                // The cut-and-expand backup is rebuilt from scratch. Bench azimuth, inclination
                // and level come from the file. The bench colour is taken from the current
                // configuration instead of the file.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;

                // The borehole offset backup is restored only when the file holds at least one
                // entry. Otherwise Main's previous LineBoreholesOffSetBackup is left as it was.
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // Entry i is assembled from index i of five parallel saved lists.
                    // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber must each be
                    // at least as long as Borehole1.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                            v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                            v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                            vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                            boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i],
                        });

                    }
                    // Each offset is restored as a two-point list built from index i of OffSet1
                    // and OffSet2.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() { new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z), new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z) });

                    }

                }
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Points are rebuilt with a fixed size of 0.3 and a fixed colour. The saved
                    // circle radius is applied afterwards.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // A radius below 0.1 (for example 0.05) clears both circle vertex buffers
                    // before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                    bool useArrow = saveFile.GeometricLines[i].UseArrow;

                    // Lines refer to points by position. Each end attaches to the first restored
                    // point within 0.15 of the saved coordinate. If there is no such point, First
                    // throws and the load stops in the catch. When several points lie within that
                    // distance, the one restored earliest is chosen.
                    var p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    var p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
                }

                // Called after the terrain, connections and geometry are rebuilt. Rock properties,
                // blast information and fragmentation are assigned only after it returns.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;

                // The blast centre is copied directly from the file.
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
                // Zones refer to points by position with a 0.01 tolerance. Every point within that
                // distance of a saved vertex is added, so a vertex can add several points or none.
                // The order follows the saved vertices.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> newList = new List<DrawPoint>();

                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                newList.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The zone colour is stored as a vector. Each component is truncated to int,
                    // so 200.9 becomes 200. Colour and label are read at the same index as the
                    // zone.
                    int r = (int)saveFile.GeometricalZoneColor[i].X;
                    int g = (int)saveFile.GeometricalZoneColor[i].Y;
                    int b = (int)saveFile.GeometricalZoneColor[i].Z;
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(newList.Select(x => x.sphere.Position).ToList(), Main, newList, saveFile.GeometricalZoneLabel[i], new Color(r, g, b)));
                }
                // Rulers are rebuilt against the borehole list loaded above.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
                // Extra costs are copied entry by entry with getCopy.
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();
            }
            catch (Exception ex)
            {
                // Objects restored before the failure stay in place. Drawing is re-enabled here,
                // and the message shows the exception text.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }
    }
}
