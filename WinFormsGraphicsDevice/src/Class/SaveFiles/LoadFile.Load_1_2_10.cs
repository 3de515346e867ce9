/*
 * Rebuilds the whole scene from the save data already held in Main.SaveFilesOpenFile, working on
 * shared state reached through Main. First it clears the terrain lists. It then merges the saved
 * detonators and explosives into the application libraries and renames any clashing entries. After
 * that it rebuilds boreholes, connections, crest and toe markers, the cut-and-expand backups and
 * the geometric zones. Order matters: the rename maps built first are read by the charge-rule,
 * borehole and connection steps, boreholes must exist before connections look them up by Number,
 * and geometric points must exist before lines and zones reuse them by position. Any exception
 * ends the load where it stands and shows an error message box.
 */
using DevComponents.DotNetBar.Metro;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Fills the progress bar in bands as it goes: detonators 0–20, explosives 20–40, charge
        /// rules 40–60, boreholes 60–80 and connections 80–90.
        /// </summary>
        private void load_1_2_10()
        {
            try
            {
                // The flag is cleared before the lists are replaced; within this method it is set
                // back to true only in the catch block.
                Main.canIBeDrawed = false;

                // Fresh lists replace the current ones, so loading replaces the previous scene
                // instead of appending to it.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();

                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();

                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                var saveFile = Main.SaveFilesOpenFile;

                // Each entry pairs a name as written in the save file with the name it received
                // when it was added to the library. Later steps use these pairs to redirect
                // references to renamed items.
                var detonatorNames = new List<replacedName>();
                var explosivesNames = new List<replacedName>();

                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // The double cast keeps the fraction from being cut to zero by integer
                    // division; e.g. with 10 detonators and i = 5, the value is (int)(20 * 0.5) =
                    // 10.
                    Main.getProgressBarItem().Value = (int)(20 * (double)i / saveFile.Detonators.Count);
                    Detonator det = saveFile.Detonators[i];

                    // A saved detonator is added only if no library entry matches it on every
                    // listed property. An exact match is reused as it is and gets no entry in
                    // detonatorNames, so references to it keep their name.
                    if (!Main.AllDetonators.Any(x =>
                    x.Name == det.Name &&
                    x.Color == det.Color &&
                    x.Length == det.Length &&
                    x.Name == det.Name &&
                    x.Scatter == det.Scatter &&
                    x.TimeInhole == det.TimeInhole &&
                    x.TimeSurface == det.TimeSurface &&
                    x.TypeDetonator == det.TypeDetonator
                    ))
                    {
                        // Tries the plain name first, then "name(2)", "name(3)" and so on until no
                        // library detonator uses it. E.g. if "A" and "A(2)" already exist with
                        // other properties, the saved one becomes "A(3)".
                        bool found = true;
                        int count = 2;
                        var originalname = det.Name;
                        while (found)
                        {
                            if (Main.AllDetonators.Any(x =>
                             x.Name == det.Name
                            ))
                            {
                                det.Name = originalname + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                found = false;
                            }
                        }
                        // The pair is recorded even when the name did not change, which then maps
                        // the name to itself.
                        detonatorNames.Add(new replacedName { originalName = originalname, replaced = det.Name });
                        // The save-file object itself, now possibly renamed, becomes the library
                        // entry.
                        Main.AllDetonators.Add(det);
                    }
                }

                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(20 +  20 * (double)i / saveFile.Explosives.Count);
                    Explosives ex = saveFile.Explosives[i];

                    // Numeric properties count as equal within 0.001, while type and name must
                    // match exactly. Only explosives with no such match are added.
                    if (!Main.AllExplosives.Any(x =>
                    Math.Abs(x.Density - ex.Density) < 0.001 &&
                    Math.Abs(x.Length - ex.Length) < 0.001 &&
                    Math.Abs(x.Weight - ex.Weight) < 0.001 &&
                    Math.Abs(x.Width - ex.Width) < 0.001 &&
                    x.TypeExplosive == ex.TypeExplosive &&
                    x.ExplosiveName == ex.ExplosiveName
                    ))
                    {
                        // Uses the same suffix scheme as the detonators, starting at "(2)".
                        bool found = true;
                        int count = 2;
                        var originalname = ex.ExplosiveName;
                        while (found)
                        {
                            if (Main.AllExplosives.Any(x =>
                             x.ExplosiveName == ex.ExplosiveName
                            ))
                            {
                                ex.ExplosiveName = originalname + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                found = false;
                            }
                        }
                        explosivesNames.Add(new replacedName { originalName = originalname, replaced = ex.ExplosiveName });
                        Main.AllExplosives.Add(ex);
                    }
                }

                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20 * (double)i / saveFile.ChargeRules.Count);
                    // Only the ExplosiveName on the rule's own explosive object is rewritten, so
                    // the rule then names the renamed library entry.
                    if (explosivesNames.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        var ex1 = saveFile.ChargeRules[i].Explosive;
                        var name = explosivesNames.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName); ex1.ExplosiveName = name.replaced;
                    }
                }

                // Unlike detonators and explosives, which are appended to their libraries, the
                // charge-rule list is replaced outright by the saved list.
                Main.AllChargeRules = saveFile.ChargeRules;

                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20*(double)i / saveFile.Boreholes.Count);
                    // The constructor receives only the geometry held in the config; all other
                    // saved fields are copied onto the borehole afterwards.
                    Borehole borehole = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling,
                    });
                    borehole.Label = saveFile.Boreholes[i].Label;
                    borehole.Comment = saveFile.Boreholes[i].Comment;
                    borehole.Position = saveFile.Boreholes[i].Position;
                    borehole.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    borehole.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    borehole.FirstBorehole = saveFile.Boreholes[i].First;
                    borehole.Number = saveFile.Boreholes[i].Number;
                    borehole.LineNumber = saveFile.Boreholes[i].LineNumber;
                    borehole.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    borehole.Type = saveFile.Boreholes[i].Type;
                    // Saved boretrack points are copied into new Vector3 values component by
                    // component.
                    borehole.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    borehole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    borehole.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    borehole.WaterColumn = saveFile.Boreholes[i].WaterColumn;

                    borehole.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    borehole.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    borehole.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    borehole.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;

                    // Called only after every boretrack field above has been assigned.
                    borehole.calculateBoretrackShape();

                    // An empty saved name means the borehole gets no in-hole detonator from this
                    // step.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // Rewrites the name stored in the save entry so that the library lookup
                        // below finds the renamed detonator.
                        if (detonatorNames.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            var savedBorehole = saveFile.Boreholes[i];
                            var name = detonatorNames.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            savedBorehole.DetonatorName = name.replaced;
                        }

                        // If no library detonator carries the name, the borehole is left without
                        // one and no error is raised.
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            Detonator libraryDetonator = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // A non-electronic detonator is shared by reference with the library.
                            // An electronic one gets a new per-hole object whose in-hole time is
                            // the borehole's saved DetonatingTime and whose surface time is 0, so
                            // each hole keeps its own delay.
                            if (libraryDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                borehole.InholeDetonator = libraryDetonator;
                            }
                            else
                            {
                                borehole.InholeDetonator = new Detonator()
                                {
                                    Name = libraryDetonator.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = libraryDetonator.Price,
                                };

                                borehole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }
                    Main.getTerrain().BoreholesList.Add(borehole);
                    // The length is applied after the borehole is in the list. The charge cylinder
                    // is then computed from ChargeRuleCode against AllChargeRules, which has to be
                    // assigned earlier in this method.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)(10 * (double)i / saveFile.Connections.Count);

                    // Redirects the connection to a renamed detonator in the same way as the
                    // boreholes do.
                    if (detonatorNames.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var con = saveFile.Connections[i];
                        var name = detonatorNames.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        con.DetonatorName = name.replaced;
                    }

                    // First throws when no borehole has the saved Number or no detonator has the
                    // saved name. That exception lands in the catch block and stops the rest of
                    // the load. If Numbers repeat, the earliest borehole in the list is used.
                    Connection conn = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName),
                    };

                    Main.getTerrain().ListConnections.Add(conn);
                    // update runs on the connection only after it has been added to the terrain
                    // list.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Each crest point gets a 0.1-radius sphere in the crest colour, and the raw point
                // is stored alongside it. The two lists grow in step, so their indices stay
                // aligned. The toe loop below does the same.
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

                // The backup object is replaced with a new one. The bench colour comes from the
                // current configuration, while azimuth, inclination and level come from the file.
                Main.backupsForCutAndExpand = new WinFormsGraphicsDevice.Class.General_Class.backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;

                // Offsets are restored only when the saved data exists and holds at least one
                // Borehole1 entry.
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read at
                    // the same index as Borehole1. Any shorter list throws, and the catch block
                    // ends the load.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                        {
                            boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                            v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                            v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                            vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                            boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i],
                        });
                    }

                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        // Each saved pair OffSet1[i]/OffSet2[i] becomes one two-element list, so
                        // OffSet2 must be at least as long as OffSet1.
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> {
                            new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                            new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z),
                        });
                    }
                }

                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Every point is recreated as a 0.3-size marker in one fixed colour, and the
                    // saved circle radius is applied afterwards.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // A radius below 0.1 counts as having no circle: both circle buffers are set
                    // to null before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                {
                    var v1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                    var v2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);

                    var useArrow = saveFile.GeometricLines[i].UseArrow;
                    // Line ends are matched to points by position within 0.15, taking the first
                    // such point in list order. If no point is that close, First throws and the
                    // load stops.
                    var po1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    var po2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(po1, po2, Main, useArrow));
                }

                // afterOpenFile runs before rock properties, blast information, fragmentation data
                // and the centre of blast are assigned, and before geometric zones are rebuilt.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;

                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> drawP = new List<DrawPoint>();

                    for (int x2 = 0; x2 < saveFile.GeometricalZone[i].Count; x2++)
                    {
                        // Each saved zone vertex is compared with every geometric point within
                        // 0.01. Every match is appended, so two coincident points add the vertex
                        // twice, and a vertex with no match is simply dropped.
                        for (int y2 = 0; y2 < Main.backupsForCutAndExpand.geometricalPoints.Count; y2++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[y2].sphere.Position, new Vector3(saveFile.GeometricalZone[i][x2].X, saveFile.GeometricalZone[i][x2].Y, saveFile.GeometricalZone[i][x2].Z)) < 0.01f)
                            {
                                drawP.Add(Main.backupsForCutAndExpand.geometricalPoints[y2]);
                            }
                        }
                    }

                    // Colour components are truncated to int; e.g. a saved (178.9, 58.2, 0) gives
                    // RGB (178, 58, 0).
                    var R = (int)(saveFile.GeometricalZoneColor[i].X);
                    var G = (int)(saveFile.GeometricalZoneColor[i].Y);
                    var B = (int)(saveFile.GeometricalZoneColor[i].Z);
                    // The zone receives its vertex positions, taken from the matched points,
                    // together with the points themselves. Label and colour are read at the same
                    // index i as the zone, so those lists must be at least as long.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(drawP.Select(x=>x.sphere.Position).ToList(), Main, drawP, saveFile.GeometricalZoneLabel[i], new Color(R,G,B)));
                }
            }
            catch (Exception ex)
            {
                // Items loaded before the failure stay in place, so the scene may be only partly
                // rebuilt after this message.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

    }
}
