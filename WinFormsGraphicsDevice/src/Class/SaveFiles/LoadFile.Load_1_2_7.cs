/*
 * Rebuilds the open blast design from the save file held in Main.SaveFilesOpenFile, replacing the
 * terrain's boreholes, connections, crest and toe and the charge rules. Detonators and explosives
 * from the file are merged into the existing catalogues, and any renamed entry is recorded so
 * charge rules, boreholes and connections can be pointed at the new name. Stages run in a fixed
 * order because each depends on the one before: catalogues, then charge rules, boreholes,
 * connections, crest and toe, backup geometry, and finally the zones, which refer to the backup
 * points. The progress bar moves through 0–90 across the first five stages.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Rebuilds the open design from Main.SaveFilesOpenFile. Any exception re-enables drawing
        /// and is shown to the user; state already replaced stays partly loaded.
        /// </summary>
        private void load_1_2_7()
        {
            try
            {
                // Drawing is switched off while the collections below are replaced and refilled;
                // the catch block switches it back on.
                Main.canIBeDrawed = false;
                // Boreholes, connections, charge rules and crest/toe lists start empty, but
                // AllDetonators and AllExplosives are not cleared, so file entries are merged into
                // them.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                saveFiles saveFile = Main.SaveFilesOpenFile;
                // Each entry maps a name as stored in the file to the name it was given when added
                // to the catalogue; later stages use these lists to rewrite references.
                List<replacedName> replacedDetonatorNames = new List<replacedName>();
                List<replacedName> replacedExplosiveNames = new List<replacedName>();
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // Detonators fill 0–20 of the bar; with 5 detonators, i = 3 gives 20*3/5 = 12.
                    Main.getProgressBarItem().Value = (int)((20.0 * i) / saveFile.Detonators.Count);
                    Detonator det = saveFile.Detonators[i];
                    // A file detonator counts as already present only if every compared field
                    // matches an existing one; Price is not compared, and a match adds nothing and
                    // records no mapping.
                    if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Color == det.Color && x.Length == det.Length && x.Name == det.Name && x.Scatter == det.Scatter && x.TimeInhole == det.TimeInhole && x.TimeSurface == det.TimeSurface && x.TypeDetonator == det.TypeDetonator))
                    {
                        bool NameAlreadyUsed = true;
                        int increment = 2;
                        string origName = det.Name;
                        // Appends "(2)", "(3)", … until the name is free: if "D" and "D(2)" exist,
                        // the new one becomes "D(3)".
                        while (NameAlreadyUsed)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == det.Name))
                            {
                                det.Name = origName + "(" + increment.ToString() + ")";
                                increment++;
                            }
                            else
                            {
                                NameAlreadyUsed = false;
                            }
                        }
                        // A mapping is recorded for every added detonator, even when the name was
                        // free and original and replaced are equal.
                        replacedDetonatorNames.Add(new replacedName() { originalName = origName, replaced = det.Name });
                        Main.AllDetonators.Add(det);
                    }
                }
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    // Explosives fill 20–40 of the bar.
                    Main.getProgressBarItem().Value = 20 + (int)((20.0 * i) / saveFile.Explosives.Count);
                    Explosives exp = saveFile.Explosives[i];
                    // Numeric fields match within 0.001, so a saved density of 1.2005 equals an
                    // existing 1.2; type and name must be equal exactly.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - exp.Density) < 0.001 && Math.Abs(x.Length - exp.Length) < 0.001 && Math.Abs(x.Weight - exp.Weight) < 0.001 && Math.Abs(x.Width - exp.Width) < 0.001 && x.TypeExplosive == exp.TypeExplosive && x.ExplosiveName == exp.ExplosiveName))
                    {
                        bool NameAlreadyUsed = true;
                        int increment = 2;
                        string origName = exp.ExplosiveName;
                        while (NameAlreadyUsed)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.ExplosiveName))
                            {
                                exp.ExplosiveName = origName + "(" + increment.ToString() + ")";
                                increment++;
                            }
                            else
                            {
                                NameAlreadyUsed = false;
                            }
                        }
                        // As with detonators, every added explosive gets a mapping, renamed or
                        // not.
                        replacedExplosiveNames.Add(new replacedName() { originalName = origName, replaced = exp.ExplosiveName });
                        Main.AllExplosives.Add(exp);
                    }
                }
                // Charge rules fill 40–60 of the bar.
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)((20.0 * i) / saveFile.ChargeRules.Count);
                    // Rewrites the rule's explosive name to the catalogue name; if two mappings
                    // share an original name, First picks the earlier one.
                    if (replacedExplosiveNames.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Explosives exp = saveFile.ChargeRules[i].Explosive;
                        replacedName item = replacedExplosiveNames.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        exp.ExplosiveName = item.replaced;
                    }
                }
                // The file's list becomes the live rule list; it must be set here because
                // calculateChargeCylinder below reads Main.AllChargeRules.
                Main.AllChargeRules = saveFile.ChargeRules;

                // Read once and given to every electronic detonator created in the borehole loop.
                double electronicPrice = DatabaseExtraction.getElectronicPrice();

                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    // Boreholes fill 60–80 of the bar.
                    Main.getProgressBarItem().Value = 60 + (int)((20.0 * i) / saveFile.Boreholes.Count);
                    // The geometry fields passed to the constructor come from the saved borehole;
                    // the remaining saved fields are copied after construction.
                    Borehole brhole = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    });
                    brhole.Label = saveFile.Boreholes[i].Label;
                    brhole.Comment = saveFile.Boreholes[i].Comment;
                    brhole.Position = saveFile.Boreholes[i].Position;
                    brhole.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    brhole.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    brhole.FirstBorehole = saveFile.Boreholes[i].First;
                    brhole.Number = saveFile.Boreholes[i].Number;
                    brhole.LineNumber = saveFile.Boreholes[i].LineNumber;
                    brhole.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    brhole.Type = saveFile.Boreholes[i].Type;
                    // Saved boretrack points are converted to Vector3 before
                    // calculateBoretrackShape uses them below.
                    brhole.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    brhole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    brhole.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    brhole.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    brhole.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    brhole.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    brhole.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    brhole.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    // Runs after every boretrack and position field is set.
                    brhole.calculateBoretrackShape();

                    // An empty name leaves the borehole without an in-hole detonator.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // Electronic detonators are not looked up in the catalogue; each borehole
                        // gets its own instance carrying its saved detonating time.
                        if (saveFile.Boreholes[i].DetonatorName != "Electronic Detonator")
                        {
                            if (replacedDetonatorNames.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                            {
                                // Takes the name the detonator was given when added above and
                                // writes it to the saved entry's DetonatorName.
                                boreholesFile brholefile = saveFile.Boreholes[i];
                                replacedName item = replacedDetonatorNames.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                                brholefile.DetonatorName = item.replaced;
                            }
                            // When no catalogue detonator has this name, InholeDetonator is left
                            // as the constructor set it and loading goes on.
                            if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                            {
                                brhole.InholeDetonator = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            }
                        }
                        else
                        {
                            // TimeInhole and DetonatingTime both take the saved detonating time,
                            // with the surface time at 0.
                            brhole.InholeDetonator = new Detonator()
                            {
                                Name = "Electronic Detonator",
                                TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                TimeSurface = 0,
                                TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                Price = electronicPrice
                            };
                            brhole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                        }
                    }
                    Main.getTerrain().BoreholesList.Add(brhole);
                    // The saved length is applied after the borehole is in the list, and the
                    // charge cylinder is computed from its rule code against the rules loaded
                    // above.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                // Connections are rebuilt after all boreholes exist because they find their ends
                // by borehole number; they fill 80–90 of the bar.
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)((10.0 * i) / saveFile.Connections.Count);
                    // Same renaming as for boreholes, so the catalogue lookup below finds a
                    // detonator added under a new name.
                    if (replacedDetonatorNames.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        connectionFile connfil = saveFile.Connections[i];
                        replacedName item = replacedDetonatorNames.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        connfil.DetonatorName = item.replaced;
                    }
                    // Each First throws InvalidOperationException if no borehole has the saved
                    // number or no detonator has the name; the catch then stops the load with the
                    // later stages not run.
                    Connection connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };
                    Main.getTerrain().ListConnections.Add(connection);
                    // Called once the connection is in the list, after both boreholes and the
                    // detonator are assigned.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Each crest and toe point is stored twice: as a 0.1-radius sphere in the stage's
                // colour and as the raw Vector3.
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
                // The cut-and-expand backup is replaced; bench values come from the file, while
                // its colour comes from the current configuration.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
                // The offset backup is rebuilt only when the file holds at least one entry;
                // otherwise Main.LineBoreholesOffSetBackup keeps its current value.
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // The saved lists are parallel: index i of Borehole1 is read together with
                    // index i of Borehole2, BoreholeStart, BoreholeNumber and BoreholeLineNumber,
                    // so a shorter list throws and ends the load.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                            v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                            v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                            vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                            boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i]
                        });
                    }
                    // OffSet1[i] and OffSet2[i] form one pair each.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                        {
                        new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                        new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z),
                        });
                    }
                }

                // Points are loaded before lines and zones, which find their points by position.
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // A saved radius of 0.05 takes this branch and has both circle buffers cleared
                    // before updateCircle; 0.1 or more keeps them.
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
                    // Line ends snap to the first point within 0.15 of the saved position; if none
                    // lies that close, First throws and the load ends here.
                    DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
                }
                // Called before rock properties, blast information, fragmentation and the blast
                // centre are assigned from the file.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
                // Zones come last because they reference the backup points loaded above.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> points = new List<DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        // Each saved vertex collects every point within 0.01, so one vertex can
                        // add several points or, when none is that close, none.
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // Colour components are truncated to int, so a saved (200.7, 10, 0) gives r =
                    // 200, g = 10, b = 0.
                    int r = (int)saveFile.GeometricalZoneColor[i].X;
                    int g = (int)saveFile.GeometricalZoneColor[i].Y;
                    int b = (int)saveFile.GeometricalZoneColor[i].Z;
                    // The zone gets both the matched positions and the point objects, and takes
                    // its label from the same index i in GeometricalZoneLabel.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, points, saveFile.GeometricalZoneLabel[i], new Color(r, g, b)));
                }
            }
            catch (Exception ex)
            {
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
