/*
 * Rebuilds the scene from the save file object already held in Main.SaveFilesOpenFile. It first
 * empties the terrain's boreholes, connections, charge rules and crest/toe lists. It then merges
 * the file's detonators and explosives into the global catalogues, giving clashing names a "(2)",
 * "(3)" suffix and recording an original/new name pair for each entry it adds. Those pairs are
 * applied to charge rules, borehole detonators and connection detonators before anything is looked
 * up by name, so the catalogue merge must come first. Boreholes are built before connections, and
 * geometric points before lines and zones, because the later stages find earlier objects by
 * number, name or position. Progress runs from 0 to 90, and any exception ends the load part way
 * with a message box.
 */
using System;
using System.Collections.Generic;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Javascript = Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using System.Linq;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using Microsoft.Xna.Framework.Graphics;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Takes no parameters and reads Main.SaveFilesOpenFile, so that property must be assigned
        /// before this is called.
        /// </summary>
        void load_1_1_11()
        {
            try
            {
                // Drawing is switched off while the scene lists are replaced; within this method
                // it is switched back on only in the catch block.
                Main.canIBeDrawed = false;
                // New lists are assigned rather than the old ones being cleared, so existing
                // borehole, connection and rule objects are dropped from the terrain.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                saveFiles save_file = Main.SaveFilesOpenFile;

                // Each pair maps a name as stored in the file to the name it got in the catalogue.
                // A pair is added for every appended entry, even when no suffix was needed and
                // both names are equal.
                List<replacedName> replacedDetonatorsNames = new List<replacedName>();
                List<replacedName> replacedExplosivesNames = new List<replacedName>();
                for (int i = 0; i < save_file.Detonators.Count; i++)
                {
                    // Detonators fill 0–20 of the progress bar using integer division: with 5
                    // detonators and i = 3 this gives 60 / 5 = 12. An empty list skips the loop,
                    // so there is no division by zero.
                    Main.getProgressBarItem().Value = 20 * i / save_file.Detonators.Count;
                    Detonator det = save_file.Detonators[i];
                    // A detonator counts as already present only if every listed property matches.
                    // In that case it is skipped, no name pair is recorded, and later lookups by
                    // name find the existing catalogue entry.
                    if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Color == det.Color && x.Length == det.Length && x.Name == det.Name && x.Scatter == det.Scatter && x.TimeInhole == det.TimeInhole && x.TimeSurface == det.TimeSurface && x.TypeDetonator == det.TypeDetonator))
                    {
                        // The suffix is always built from the original name, not from the previous
                        // attempt. If "A" and "A(2)" both exist, the loop tries "A(2)" and then
                        // settles on "A(3)".
                        bool continueFinding = true;
                        int indexFind = 2;
                        string previus = det.Name;
                        while (continueFinding)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == det.Name))
                            {
                                det.Name = previus + "(" + indexFind.ToString() + ")";
                                indexFind++;
                            }
                            else
                            {
                                continueFinding = false;
                            }
                        }
                        // The object read from the file is renamed in place and added to the
                        // catalogue itself.
                        replacedDetonatorsNames.Add(new replacedName() { originalName = previus, replaced = det.Name });
                        Main.AllDetonators.Add(det);
                    }
                }
                for (int i = 0; i < save_file.Explosives.Count; i++)
                {
                    // Explosives fill 20–40 of the progress bar.
                    Main.getProgressBarItem().Value = 20 + 20 * i / save_file.Explosives.Count;
                    Explosives exp = save_file.Explosives[i];
                    // Density, length, weight and width count as equal within 0.001. Type and name
                    // must match exactly.
                    if (!Main.AllExplosives.Any(x =>
                                    Math.Abs(x.Density - exp.Density) < 0.001 &&
                                    Math.Abs(x.Length - exp.Length) < 0.001 &&
                                    Math.Abs(x.Weight - exp.Weight) < 0.001 &&
                                    Math.Abs(x.Width - exp.Width) < 0.001 &&
                                    x.TypeExplosive == exp.TypeExplosive &&
                                    x.ExplosiveName == exp.ExplosiveName))
                    {
                        // Uses the same suffix search as the detonators, keyed on ExplosiveName.
                        bool continueFinding = true;
                        int indexFind = 2;
                        string previus = exp.ExplosiveName;
                        while (continueFinding)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.ExplosiveName))
                            {
                                exp.ExplosiveName = previus + "(" + indexFind.ToString() + ")";
                                indexFind++;
                            }
                            else
                            {
                                continueFinding = false;
                            }
                        }
                        replacedExplosivesNames.Add(new replacedName() { originalName = previus, replaced = exp.ExplosiveName });
                        Main.AllExplosives.Add(exp);
                    }
                }
                // Charge rules fill 40–60 of the progress bar. Only the name of the explosive
                // inside each rule changes, so that it matches the renamed catalogue entry.
                for (int i = 0; i < save_file.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + 20 * i / save_file.ChargeRules.Count;
                    // Explosives that matched an existing entry exactly have no pair, so their
                    // rules keep a name that already matches the catalogue.
                    if (replacedExplosivesNames.Any(x => x.originalName == save_file.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Explosives exp = save_file.ChargeRules[i].Explosive;
                        replacedName change = replacedExplosivesNames.First(x => x.originalName == save_file.ChargeRules[i].Explosive.ExplosiveName);
                        exp.ExplosiveName = change.replaced;
                    }
                }
                // The file's rule list replaces the global one entirely. The borehole loop below
                // depends on this, because calculateChargeCylinder is given Main.AllChargeRules.
                Main.AllChargeRules = save_file.ChargeRules;
                DatabaseExtraction.getElectronicPrice();
                // Boreholes fill 60–80 of the progress bar.
                for (int i = 0; i < save_file.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + 20 * i / save_file.Boreholes.Count;
                    // Only the five geometry values go through the config. Every other saved field
                    // is assigned afterwards.
                    Borehole bh = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = save_file.Boreholes[i].Angle,
                        Azimuth = save_file.Boreholes[i].Azimuth,
                        Diameter = save_file.Boreholes[i].Diameter,
                        Stemming = save_file.Boreholes[i].Stemming,
                        Subdrilling = save_file.Boreholes[i].Subdrilling
                    });
                    bh.Label = save_file.Boreholes[i].Label;
                    bh.Comment = save_file.Boreholes[i].Comment;
                    bh.Position = save_file.Boreholes[i].Position;
                    bh.CylindricalChargeList = save_file.Boreholes[i].CylindricalCharge1;
                    bh.CylindricalVoidList = save_file.Boreholes[i].CylindricalVoid1;
                    bh.FirstBorehole = save_file.Boreholes[i].First;
                    bh.Number = save_file.Boreholes[i].Number;
                    bh.LineNumber = save_file.Boreholes[i].LineNumber;
                    bh.ChargeRuleCode = save_file.Boreholes[i].ChargeRule;
                    bh.Type = save_file.Boreholes[i].Type;
                    // Boretrack points are copied component by component into new XNA vectors.
                    bh.BoretrackMeasure = save_file.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    bh.BoretrackNumber = save_file.Boreholes[i].BoretrackNumber;
                    bh.WaterColumn = save_file.Boreholes[i].WaterColumn;
                    bh.PositionBurden = new Vector3(save_file.Boreholes[i].PositionBurden.X, save_file.Boreholes[i].PositionBurden.Y, save_file.Boreholes[i].PositionBurden.Z);
                    bh.PositionSpacing = new Vector3(save_file.Boreholes[i].PositionSpacing.X, save_file.Boreholes[i].PositionSpacing.Y, save_file.Boreholes[i].PositionSpacing.Z);
                    bh.UseBurdenVectorPosition = save_file.Boreholes[i].UseBurdenPosition;
                    bh.UseSpacingVectorPostion = save_file.Boreholes[i].UseSpacingPosition;
                    // The boretrack shape is calculated only after position, angles and boretrack
                    // points have been assigned.
                    bh.calculateBoretrackShape();
                    // An empty detonator name leaves InholeDetonator as the constructor set it. A
                    // name not found in the catalogue is also left unset, without an error.
                    if (save_file.Boreholes[i].DetonatorName != "")
                    {
                        // The stored name is replaced with its suffixed catalogue name before the
                        // lookup below.
                        if (replacedDetonatorsNames.Any(x => x.originalName == save_file.Boreholes[i].DetonatorName))
                        {
                            boreholesFile det = save_file.Boreholes[i];
                            replacedName change = replacedDetonatorsNames.First(x => x.originalName == save_file.Boreholes[i].DetonatorName);
                            det.DetonatorName = change.replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == save_file.Boreholes[i].DetonatorName))
                        {
                            bh.InholeDetonator = Main.AllDetonators.First(x => x.Name == save_file.Boreholes[i].DetonatorName);
                        }
                    }
                    Main.getTerrain().BoreholesList.Add(bh);
                    // The saved length is applied after the borehole is in the terrain list. The
                    // charge cylinder is then rebuilt from the borehole's rule code against the
                    // rules loaded above.
                    Main.getTerrain().BoreholesList.Last().updateLength(save_file.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                // Connections fill 80–90 of the progress bar.
                for (int i = 0; i < save_file.Connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + 10 * i / save_file.Connections.Count;
                    if (replacedDetonatorsNames.Any(x => x.originalName == save_file.Connections[i].DetonatorName))
                    {
                        connectionFile det = save_file.Connections[i];
                        replacedName change = replacedDetonatorsNames.First(x => x.originalName == save_file.Connections[i].DetonatorName);
                        det.DetonatorName = change.replaced;
                    }
                    // Both endpoints are found by borehole Number, and the first match wins if
                    // numbers repeat. A missing number or detonator name makes First throw, which
                    // ends the load in the catch block.
                    Connection con = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == save_file.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == save_file.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == save_file.Connections[i].DetonatorName)
                    };
                    Main.getTerrain().ListConnections.Add(con);
                    // update runs only after the connection has been added and its endpoints and
                    // detonator are set.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Crest and toe points are kept twice: as raw vectors and as 0.1-radius spheres in
                // the configured colours. Index i is the same point in both lists.
                for (int i = 0; i < save_file.Crest.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(save_file.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(save_file.Crest[i]);
                }
                for (int i = 0; i < save_file.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(save_file.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(save_file.Toe[i]);
                }

                // The bench colour comes from the current configuration, not from the file.
                // Azimuth, inclination and level are restored from the saved backup.
                Main.backupsForCutAndExpand = new Class.General_Class.backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = save_file.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = save_file.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = save_file.BackupBench.benchLevel;

                // The offset backup is rebuilt only when the file holds at least one Borehole1
                // entry. Otherwise Main.LineBoreholesOffSetBackup keeps its current value.
                if (save_file.BoreholesOffSetToSave != null && save_file.BoreholesOffSetToSave.Borehole1 != null && save_file.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // All the per-borehole lists are read by the same index. BoreholeLineNumber,
                    // Borehole2, BoreholeStart and BoreholeNumber must each be at least as long as
                    // Borehole1, or indexing throws.
                    for (int i = 0; i < save_file.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = save_file.BoreholesOffSetToSave.BoreholeLineNumber[i],
                            v1 = new Vector3(save_file.BoreholesOffSetToSave.Borehole1[i].X, save_file.BoreholesOffSetToSave.Borehole1[i].Y, save_file.BoreholesOffSetToSave.Borehole1[i].Z),
                            v2 = new Vector3(save_file.BoreholesOffSetToSave.Borehole2[i].X, save_file.BoreholesOffSetToSave.Borehole2[i].Y, save_file.BoreholesOffSetToSave.Borehole2[i].Z),
                            vStart = new Vector3(save_file.BoreholesOffSetToSave.BoreholeStart[i].X, save_file.BoreholesOffSetToSave.BoreholeStart[i].Y, save_file.BoreholesOffSetToSave.BoreholeStart[i].Z),
                            boreholeNumber = save_file.BoreholesOffSetToSave.BoreholeNumber[i]
                        });
                    }
                    // OffSet1 and OffSet2 are paired by index, and each pair becomes a two-element
                    // list.
                    for (int i = 0; i < save_file.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                        {
                            new Vector3(save_file.BoreholesOffSetToSave.OffSet1[i].X,save_file.BoreholesOffSetToSave.OffSet1[i].Y, save_file.BoreholesOffSetToSave.OffSet1[i].Z),
                            new Vector3(save_file.BoreholesOffSetToSave.OffSet2[i].X,save_file.BoreholesOffSetToSave.OffSet2[i].Y, save_file.BoreholesOffSetToSave.OffSet2[i].Z)
                        });
                    }
                }

                // Each point is recreated with a 0.3 size and a fixed colour, then given its saved
                // circle radius.
                for (int i = 0; i < save_file.GeometricPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(save_file.GeometricPoints[i].Position.X, save_file.GeometricPoints[i].Position.Y, save_file.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = save_file.GeometricPoints[i].CircleRadio;
                    // A radius below 0.1 is treated as no circle: both circle buffers are cleared
                    // before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                for (int i = 0; i < save_file.GeometricLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(save_file.GeometricLines[i].Position1.X, save_file.GeometricLines[i].Position1.Y, save_file.GeometricLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(save_file.GeometricLines[i].Position2.X, save_file.GeometricLines[i].Position2.Y, save_file.GeometricLines[i].Position2.Z);
                    bool useArrow = save_file.GeometricLines[i].UseArrow;
                    // Lines reconnect to existing points within 0.15 units of each saved end. The
                    // first point in range is used, and if none is found First throws.
                    DrawPoint pt1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    DrawPoint pt2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(pt1, pt2, Main, useArrow));
                }
                // afterOpenFile runs before rock properties, blast information, fragmentation,
                // blast centre and geometric zones are assigned.
                Main.afterOpenFile();
                Main.RockProperties = save_file.RockProperties;
                Main.BlastInformation = save_file.BlastInformation;
                Main.ListFragmentation = save_file.ListFragmentation;
                Main.eliminateListFragmentation = false;

                Main.getTerrain().CenterOfBlast = save_file.CenterBlast;

                // A zone vertex collects every point within 0.01 units of it. A vertex with no
                // nearby point is dropped, and one with two nearby points adds both, in the saved
                // vertex order.
                for (int i = 0; i < save_file.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> pt = new List<DrawPoint>();
                    for (int j = 0; j < save_file.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(save_file.GeometricalZone[i][j].X, save_file.GeometricalZone[i][j].Y, save_file.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                pt.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The zone's outline is taken from the matched points' sphere positions, so it
                    // follows the points' actual coordinates rather than the saved ones.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(pt.Select(x => x.sphere.Position).ToList(), Main, pt));
                }
            }
            catch (Exception ex)
            {
                // Objects loaded before the failure stay in place, so the scene may be partly
                // rebuilt. Drawing is re-enabled and the exception text is shown to the user.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
