using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using Microsoft.Xna.Framework;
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
        /// Rebuilds the scene from Main.SaveFilesOpenFile. Progress runs 0-20 detonators, 20-40
        /// explosives, 40-60 charge rules, 60-80 boreholes, 80-90 connections. Any exception stops
        /// the load where it is, sets canIBeDrawed back to true and shows the error to the user;
        /// anything already replaced stays replaced.
        /// </summary>
        private void load_1_1_12()
        {
            try
            {
                // Drawing is turned off while the lists are swapped. In the shown code it is set
                // back to true only in the catch block, not after a successful load.
                Main.canIBeDrawed = false;
                //Backup Terrain
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                var ok = Main.SaveFilesOpenFile;
                var replacedNameDetonator = new List<replacedName>();
                var replacedExplosives = new List<replacedName>();
                for (int i = 0; i < ok.Detonators.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(20.0 * i / ok.Detonators.Count);
                    Detonator obj = ok.Detonators[i];
                    // A detonator is merged only when no library entry matches on every listed
                    // field. A full match is skipped and gets no rename entry, so references to it
                    // resolve by name to the existing entry.
                    if (!Main.AllDetonators.Any(x => x.Name == obj.Name && x.Color == obj.Color && x.Length == obj.Length && x.Scatter == obj.Scatter && x.TimeInhole == obj.TimeInhole && x.TimeSurface == obj.TimeSurface && x.TypeDetonator == obj.TypeDetonator))
                    {
                        var ok2 = true;
                        var ok3 = 2;
                        string namesplit = obj.Name;
                        // A clash on name alone gets a suffix counting up from 2. If "Det" and
                        // "Det(2)" are both taken, the loop gives "Det(3)".
                        while (ok2)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == obj.Name))
                            {
                                obj.Name = namesplit + "(" + ok3.ToString() + ")";
                                ok3++;
                            }
                            else
                            {
                                ok2 = false;
                            }
                        }
                        // Every added detonator is recorded, including ones kept under their own
                        // name. The boreholes and connections below map saved names through this
                        // list.
                        replacedNameDetonator.Add(new replacedName { originalName = namesplit, replaced = obj.Name });
                        Main.AllDetonators.Add(obj);
                    }
                }
                for (int i = 0; i < ok.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / ok.Explosives.Count);
                    Explosives obj = ok.Explosives[i];
                    // Numeric fields count as equal within 0.001, so float round-trip noise in the
                    // file does not produce a duplicate explosive.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - obj.Density) < 0.001 && Math.Abs(x.Length - obj.Length) < 0.001 && Math.Abs(x.Weight - obj.Weight) < 0.001 && Math.Abs(x.Width - obj.Width) < 0.001 && x.TypeExplosive == obj.TypeExplosive && x.ExplosiveName == obj.ExplosiveName))
                    {
                        var ok2 = true;
                        var ok3 = 2;
                        string namesplit = obj.ExplosiveName;
                        while (ok2)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == obj.ExplosiveName))
                            {
                                obj.ExplosiveName = namesplit + "(" + ok3.ToString() + ")";
                                ok3++;
                            }
                            else
                            {
                                ok2 = false;
                            }
                        }
                        replacedExplosives.Add(new replacedName { originalName = namesplit, replaced = obj.ExplosiveName });
                        Main.AllExplosives.Add(obj);
                    }
                }
                for (int i = 0; i < ok.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / ok.ChargeRules.Count);
                    // The rename list is built above, before this loop runs. A rule whose
                    // explosive was renamed is pointed at the new name, keeping rules and the
                    // explosive library in step.
                    if (replacedExplosives.Any(x => x.originalName == ok.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        var ok2 = ok.ChargeRules[i].Explosive;
                        var ok3 = replacedExplosives.First(x => x.originalName == ok.ChargeRules[i].Explosive.ExplosiveName);
                        ok2.ExplosiveName = ok3.replaced;
                    }
                }
                // The file's rules replace the library's rules outright; they are not merged the
                // way detonators and explosives are.
                Main.AllChargeRules = ok.ChargeRules;
                // Read once and used as the price of each electronic detonator built below.
                double detonatorPrice = DatabaseExtraction.getElectronicPrice();
                //Boreholes
                for (int i = 0; i < ok.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / ok.Boreholes.Count);
                    var ok2 = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = ok.Boreholes[i].Angle,
                        Azimuth = ok.Boreholes[i].Azimuth,
                        Diameter = ok.Boreholes[i].Diameter,
                        Stemming = ok.Boreholes[i].Stemming,
                        Subdrilling = ok.Boreholes[i].Subdrilling
                    });
                    ok2.Label = ok.Boreholes[i].Label;
                    ok2.Comment = ok.Boreholes[i].Comment;
                    ok2.Position = ok.Boreholes[i].Position;
                    ok2.CylindricalChargeList = ok.Boreholes[i].CylindricalCharge1;
                    ok2.CylindricalVoidList = ok.Boreholes[i].CylindricalVoid1;
                    ok2.FirstBorehole = ok.Boreholes[i].First;
                    ok2.Number = ok.Boreholes[i].Number;
                    ok2.LineNumber = ok.Boreholes[i].LineNumber;
                    ok2.ChargeRuleCode = ok.Boreholes[i].ChargeRule;
                    ok2.Type = ok.Boreholes[i].Type;
                    ok2.BoretrackMeasure = ok.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    ok2.BoretrackNumber = ok.Boreholes[i].BoretrackNumber;
                    ok2.WaterColumn = ok.Boreholes[i].WaterColumn;
                    ok2.PositionBurden = new Vector3(ok.Boreholes[i].PositionBurden.X, ok.Boreholes[i].PositionBurden.Y, ok.Boreholes[i].PositionBurden.Z);
                    ok2.PositionSpacing = new Vector3(ok.Boreholes[i].PositionSpacing.X, ok.Boreholes[i].PositionSpacing.Y, ok.Boreholes[i].PositionSpacing.Z);
                    ok2.UseBurdenVectorPosition = ok.Boreholes[i].UseBurdenPosition;
                    ok2.UseSpacingVectorPostion = ok.Boreholes[i].UseSpacingPosition;
                    // The boretrack measures must be assigned before this call.
                    ok2.calculateBoretrackShape();
                    // An empty name means the borehole has no in-hole detonator.
                    if (ok.Boreholes[i].DetonatorName != "")
                    {
                        // "Electronic Detonator" is not looked up in the library. Each borehole
                        // gets its own instance carrying its own in-hole time.
                        if (ok.Boreholes[i].DetonatorName != "Electronic Detonator")
                        {
                            if (replacedNameDetonator.Any(x => x.originalName == ok.Boreholes[i].DetonatorName))
                            {
                                var ok3 = ok.Boreholes[i];
                                var ok4 = replacedNameDetonator.First(x => x.originalName == ok.Boreholes[i].DetonatorName);
                                ok3.DetonatorName = ok4.replaced;
                            }
                            // If no library entry has this name, InholeDetonator is left unset
                            // rather than throwing.
                            if (Main.AllDetonators.Any(x => x.Name == ok.Boreholes[i].DetonatorName))
                            {
                                ok2.InholeDetonator = Main.AllDetonators.First(x => x.Name == ok.Boreholes[i].DetonatorName);
                            }
                        }
                        else
                        {
                            ok2.InholeDetonator = new Detonator
                            {
                                Name = "Electronic Detonator",
                                TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                TimeSurface = 0,
                                TimeInhole = ok.Boreholes[i].DetonatingTime,
                                Price = detonatorPrice
                            };
                            ok2.DetonatingTime = ok.Boreholes[i].DetonatingTime;
                        }
                    }
                    Main.getTerrain().BoreholesList.Add(ok2);
                    // The length and then the charge are applied after the borehole is added. The
                    // charge step depends on the charge rule list assigned above.
                    Main.getTerrain().BoreholesList.Last().updateLength(ok.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                //Connections
                for (int i = 0; i < ok.Connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / ok.Connections.Count);
                    // Same rename mapping as for boreholes, applied before the detonator is looked
                    // up by name.
                    if (replacedNameDetonator.Any(x => x.originalName == ok.Connections[i].DetonatorName))
                    {
                        var ok3 = ok.Connections[i];
                        var ok4 = replacedNameDetonator.First(x => x.originalName == ok.Connections[i].DetonatorName);
                        ok3.DetonatorName = ok4.replaced;
                    }
                    // First() throws when a borehole number or detonator name is missing. That
                    // aborts the rest of the load through the catch block.
                    var ok2 = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == ok.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == ok.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == ok.Connections[i].DetonatorName)
                    };
                    Main.getTerrain().ListConnections.Add(ok2);
                    Main.getTerrain().ListConnections.Last().update();
                }

                for (int i = 0; i < ok.Crest.Count; i++)
                {
                    // Each crest point is kept twice, once as a drawable sphere and once as a raw
                    // vector; the two lists stay index-aligned. Toe points are handled the same
                    // way below.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(
                        new Sphere(ok.Crest[i], 0.1f, Main.getXNA(),
                        Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(ok.Crest[i]);
                }

                for (int i = 0; i < ok.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(
                        new Sphere(ok.Toe[i], 0.1f, Main.getXNA(),
                        Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(ok.Toe[i]);
                }
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = ok.BackupBench.benchAzimuth;
                // The bench color comes from the current configuration, not from the file.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = ok.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = ok.BackupBench.benchLevel;
                //Borehole Offset
                if (ok.BoreholesOffSetToSave != null)
                {
                    // The offset backup is rebuilt only when the file has offset data. The
                    // parallel arrays BoreholeLineNumber, Borehole2, BoreholeStart and
                    // BoreholeNumber must each be at least as long as Borehole1.
                    if (ok.BoreholesOffSetToSave.Borehole1 != null && ok.BoreholesOffSetToSave.Borehole1.Count > 0)
                    {
                        Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                        for (int i = 0; i < ok.BoreholesOffSetToSave.Borehole1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                            {
                                boreholeLineNumber = ok.BoreholesOffSetToSave.BoreholeLineNumber[i],
                                v1 = new Vector3(ok.BoreholesOffSetToSave.Borehole1[i].X, ok.BoreholesOffSetToSave.Borehole1[i].Y, ok.BoreholesOffSetToSave.Borehole1[i].Z),
                                v2 = new Vector3(ok.BoreholesOffSetToSave.Borehole2[i].X, ok.BoreholesOffSetToSave.Borehole2[i].Y, ok.BoreholesOffSetToSave.Borehole2[i].Z),
                                vStart = new Vector3(ok.BoreholesOffSetToSave.BoreholeStart[i].X, ok.BoreholesOffSetToSave.BoreholeStart[i].Y, ok.BoreholesOffSetToSave.BoreholeStart[i].Z),
                                boreholeNumber = ok.BoreholesOffSetToSave.BoreholeNumber[i]
                            });

                        }

                        for (int i = 0; i < ok.BoreholesOffSetToSave.OffSet1.Count; i++)
                        {
                            // offSets is not reset here, so this relies on the list that a new
                            // LineBoreholesOffSet provides. OffSet2 must be at least as long as
                            // OffSet1.
                            Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> { 
                            new Vector3(ok.BoreholesOffSetToSave.OffSet1[i].X, ok.BoreholesOffSetToSave.OffSet1[i].Y, ok.BoreholesOffSetToSave.OffSet1[i].Z), 
                            new Vector3(ok.BoreholesOffSetToSave.OffSet2[i].X, ok.BoreholesOffSetToSave.OffSet2[i].Y, ok.BoreholesOffSetToSave.OffSet2[i].Z)});
                        }
                    }
                }
                

                for (int i = 0; i < ok.GeometricPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(
                        new DrawPoint(new Vector3(ok.GeometricPoints[i].Position.X, ok.GeometricPoints[i].Position.Y, ok.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(),
                        new Microsoft.Xna.Framework.Color(178, 58, 0))
                        );
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = ok.GeometricPoints[i].CircleRadio;
                    // A radius under 0.1 means the point has no circle. Its buffers are cleared
                    // before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                for (int i = 0; i < ok.GeometricLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(ok.GeometricLines[i].Position1.X, ok.GeometricLines[i].Position1.Y, ok.GeometricLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(ok.GeometricLines[i].Position2.X, ok.GeometricLines[i].Position2.Y, ok.GeometricLines[i].Position2.Z);
                    bool useArrow = ok.GeometricLines[i].UseArrow;
                    // Line ends are matched to points already loaded, within 0.15. Points must
                    // therefore load before lines, and an end with no nearby point throws.
                    DrawPoint d1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    DrawPoint d2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(d1, d2, Main, useArrow));
                }

                // Called before rock, blast and fragmentation data are assigned, and before
                // CenterOfBlast and the zones are set.
                Main.afterOpenFile();

                Main.RockProperties = ok.RockProperties;
                Main.BlastInformation = ok.BlastInformation;
                Main.ListFragmentation = ok.ListFragmentation;
                // Cleared so the fragmentation list that was just loaded is kept.
                Main.eliminateListFragmentation = false;

                Main.getTerrain().CenterOfBlast = ok.CenterBlast;

                for (int i = 0; i < ok.GeometricalZone.Count; i++)
                {
                    var listPoints = new List<DrawPoint>();
                    for (int j = 0; j < ok.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            // Zone vertices use a tighter 0.01 match. Every point within range is
                            // added, so points that nearly overlap can add more than one vertex,
                            // and a vertex with no match is dropped silently.
                            if(Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(ok.GeometricalZone[i][j].X, ok.GeometricalZone[i][j].Y, ok.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                listPoints.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(listPoints.Select(x => x.sphere.Position).ToList(), Main, listPoints));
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
