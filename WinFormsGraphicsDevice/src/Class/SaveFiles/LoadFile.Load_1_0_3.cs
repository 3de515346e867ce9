/*
 * Loads a project saved in the 1.0.3 format from Main.SaveFilesOpenFile into the running program.
 * It works in a fixed order: detonators, then explosives, charge rules, boreholes, connections,
 * crest and toe points, and cut-and-expand geometry. Detonators and explosives from the file are
 * merged into the global catalogues, and any renames are recorded. Those recorded names are then
 * used to fix the references in charge rules, boreholes and connections. A progress bar advances
 * through fixed bands for each stage, and any exception stops the load and shows an error box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Replaces the terrain's boreholes, connections, charge rules and crest/toe lists with the
        /// saved data. Detonator and explosive catalogues are only added to, never cleared.
        /// </summary>
        private void load_1_0_3()
        {
            try
            {
                // Drawing is turned off while the lists are rebuilt. Only the failure path below
                // turns it back on within this method.
                Main.canIBeDrawed = false;
                // New lists are created first, so the stages below fill empty collections instead
                // of adding to the previous project's data.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Microsoft.Xna.Framework.Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Microsoft.Xna.Framework.Vector3>();


                saveFiles Data = Main.SaveFilesOpenFile;
                // Each entry pairs a name as saved in the file with the name it received in the
                // global catalogue. Later stages use these pairs to fix references to renamed
                // items.
                var detonatorNames = new List<replacedName>();
                var explosiveName = new List<replacedName>();
                for (int i = 0; i < Data.Detonators.Count; i++)
                {
                    // The progress bar moves from 0 to 20 in this loop. The cast to double avoids
                    // integer division, and an empty list never enters the loop, so it never
                    // divides by zero.
                    Main.getProgressBarItem().Value = (int)(20*(double)i / Data.Detonators.Count);
                    Detonator codeData = Data.Detonators[i];
                    // A saved detonator whose properties all equal an existing catalogue entry is
                    // not added and gets no rename record. References to it by name then find the
                    // existing entry.
                    if (!Main.AllDetonators.Any(x => x.Name == codeData.Name &&
                                                     x.Color == codeData.Color &&
                                                     x.Length == codeData.Length &&
                                                     x.Name == codeData.Name &&
                                                     x.Scatter == codeData.Scatter &&
                                                     x.TimeInhole == codeData.TimeInhole &&
                                                     x.TimeSurface == codeData.TimeSurface &&
                                                     x.TypeDetonator == codeData.TypeDetonator))
                    {
                        bool save = true;
                        int iteration = 2;
                        string replace = codeData.Name;
                        // Each candidate name is built from the unchanged saved name, so names
                        // never stack. Example: if "D" and "D(2)" already exist, the first pass
                        // gives "D(2)" and the second gives "D(3)", which is free.
                        while (save)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == codeData.Name))
                            {
                                codeData.Name = replace + "(" + iteration.ToString() +")" ;
                                iteration++;
                            }
                            else
                            {
                                save = false;
                            }
                        }
                        // A record is added even when the name did not clash. In that case the
                        // original and replaced names are equal.
                        detonatorNames.Add(new replacedName()
                        {
                            originalName = replace,
                            replaced = codeData.Name
                        });
                        Main.AllDetonators.Add(codeData);
                    }
                }
                for (int y = 0; y < Data.Explosives.Count; y++)
                {
                    // This stage covers the 20 to 40 band of the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)(20 * (double)y / Data.Explosives.Count);
                    Explosives codeData = Data.Explosives[y];
                    // Numeric fields count as equal when they differ by less than 0.001, so tiny
                    // floating-point differences do not create duplicate entries.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - codeData.Density) < 0.001 &&
                                                     Math.Abs(x.Length - codeData.Length) < 0.001 &&
                                                     Math.Abs(x.Weight - codeData.Weight) < 0.001 &&
                                                     Math.Abs(x.Width - codeData.Width) < 0.001 &&
                                                     x.TypeExplosive == codeData.TypeExplosive &&
                                                     x.ExplosiveName == codeData.ExplosiveName))
                    {
                        bool save = true;
                        int iteration = 2;
                        string replace = codeData.ExplosiveName;
                        // Uses the same numbered-suffix scheme as the detonators, but based on the
                        // explosive name.
                        while (save)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == codeData.ExplosiveName))
                            {
                                codeData.ExplosiveName = replace + "(" + iteration.ToString() +")" ;
                                iteration++;
                            }
                            else
                            {
                                save = false;
                            }
                        }
                        explosiveName.Add(new replacedName()
                        {
                            originalName = replace,
                            replaced = codeData.ExplosiveName
                        });
                        Main.AllExplosives.Add(codeData);
                    }
                }

                // This loop covers 40 to 60 on the progress bar. Each rule whose explosive name
                // was renamed gets the catalogue's new name set on its explosive.
                for (int i = 0; i < Data.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20 * (double)i / Data.ChargeRules.Count);
                    if (explosiveName.Any(x => x.originalName == Data.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Explosives value = Data.ChargeRules[i].Explosive;
                        var temp = explosiveName.First(x => x.originalName == Data.ChargeRules[i].Explosive.ExplosiveName);
                        value.ExplosiveName = temp.replaced;
                    }
                }
                // The rules must be assigned before the borehole stage, because
                // calculateChargeCylinder reads Main.AllChargeRules.
                Main.AllChargeRules = Data.ChargeRules;

                for (int i = 0; i < Data.Boreholes.Count; i++)
                {
                    // For example, borehole 5 of 10 sets the bar to 60 + 10 = 70.
                    Main.getProgressBarItem().Value = 60 + (int)(20 * (double)i / Data.Boreholes.Count);
                    // Angle, azimuth, diameter, stemming and subdrilling come through the
                    // constructor config. The other fields are copied one by one below.
                    DefaultBoreholeConfig config = new DefaultBoreholeConfig()
                    {
                        Angle = Data.Boreholes[i].Angle,
                        Azimuth = Data.Boreholes[i].Azimuth,
                        Diameter = Data.Boreholes[i].Diameter,
                        Stemming = Data.Boreholes[i].Stemming,
                        Subdrilling = Data.Boreholes[i].Subdrilling,
                    };
                    Borehole borehole = new Borehole(config);

                    borehole.Label = Data.Boreholes[i].Label;
                    borehole.Comment = Data.Boreholes[i].Comment;
                    borehole.Position = Data.Boreholes[i].Position;
                  
                    borehole.CylindricalChargeList = Data.Boreholes[i].CylindricalCharge1;
                    borehole.CylindricalVoidList = Data.Boreholes[i].CylindricalVoid1;

                    borehole.FirstBorehole = Data.Boreholes[i].First;
                    borehole.Number = Data.Boreholes[i].Number;
                    borehole.LineNumber = Data.Boreholes[i].LineNumber;
                    borehole.ChargeRuleCode = Data.Boreholes[i].ChargeRule;
                    borehole.Type = Data.Boreholes[i].Type;
                    // The saved boretrack points are turned into new XNA vectors.
                    // calculateBoretrackShape runs only after both the measures and
                    // BoretrackNumber have been set.
                    borehole.BoretrackMeasure = Data.Boreholes[i].Boretrack.Select(x => new Microsoft.Xna.Framework.Vector3(x.X, x.Y, x.Z)).ToList();
                    borehole.BoretrackNumber = Data.Boreholes[i].BoretrackNumber;
                    borehole.calculateBoretrackShape();

                    // An empty detonator name means the borehole has no in-hole detonator. In that
                    // case InholeDetonator is not set here.
                    if (Data.Boreholes[i].DetonatorName != "")
                    {
                        // Renames the borehole's detonator reference if that detonator was renamed
                        // during the merge.
                        if (detonatorNames.Any(x => x.originalName == Data.Boreholes[i].DetonatorName))
                        {
                            var borehulez = Data.Boreholes[i];
                            var temp = detonatorNames.First(x => x.originalName == Data.Boreholes[i].DetonatorName);
                            borehulez.DetonatorName = temp.replaced;
                        }

                        // If no catalogue entry has the name, the borehole is still loaded, just
                        // without a detonator.
                        if (Main.AllDetonators.Any(x => x.Name == Data.Boreholes[i].DetonatorName))
                        {
                            borehole.InholeDetonator = Main.AllDetonators
                                .First(x => x.Name == Data.Boreholes[i].DetonatorName);
                        }
                    }
                    
                    Main.getTerrain().BoreholesList.Add(borehole);
                    // The length is applied after the borehole is in the terrain list. The charge
                    // cylinder is then worked out from the borehole's charge rule code against the
                    // rules loaded above.
                    Main.getTerrain().BoreholesList.Last().updateLength(Data.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                for (int i = 0; i < Data.Connections.Count; i++)
                {
                    // Connections take only the 80 to 90 band of the progress bar.
                    Main.getProgressBarItem().Value = 80 + (int)(10 * (double)i / Data.Connections.Count);
                    // Both boreholes are found by Number, taking the first match. The detonator is
                    // looked up by its renamed name when a rename exists, and otherwise by its
                    // saved name. If any of these lookups finds nothing, First throws, and the
                    // catch below ends the load.
                    Connection connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == Data.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == Data.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == (detonatorNames.Any(d => d.originalName == Data.Connections[i].DetonatorName)
                            ? detonatorNames.First(d => d.originalName == Data.Connections[i].DetonatorName).replaced
                            : Data.Connections[i].DetonatorName)),
                    };
                    // The detonator above has already been looked up with the renamed name, so this
                    // rename changes only the saved record.
                    if (detonatorNames.Any(x => x.originalName == Data.Connections[i].DetonatorName))
                    {
                        var temporal = Data.Connections[i];
                        var temp = detonatorNames.First(x => x.originalName == Data.Connections[i].DetonatorName);
                        temporal.DetonatorName = temp.replaced;
                    }
                    // update is called on the connection only after it has been added to the
                    // terrain's list.
                    Main.getTerrain().ListConnections.Add(connection);

                    Main.getTerrain().ListConnections.Last().update();
                }
                
                

                // Each crest point gets a sphere of radius 0.1 in the crest colour. The sphere
                // list and the point list are filled in the same order.
                for (int i = 0; i < Data.Crest.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(Data.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(Data.Crest[i]);
                }
                
                

                // Toe points are handled the same way as crest points, using the toe colour.
                for (int i = 0; i < Data.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(Data.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(Data.Toe[i]);
                }
               

                
                // A fresh backup object is created, so no geometry from an earlier project carries
                // over. The bench colour comes from the current configuration, not from the file.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = Data.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = Data.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = Data.BackupBench.benchLevel;

                
                // Points must be loaded before lines, because each line finds its end points in
                // this list.
                for (int i = 0; i < Data.GeometricPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Microsoft.Xna.Framework.Vector3(Data.GeometricPoints[i].Position.X, Data.GeometricPoints[i].Position.Y, Data.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = Data.GeometricPoints[i].CircleRadio;
                    // For points whose circle radius is below 0.1, both circle vertex buffers are
                    // cleared before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                        

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                for (int i = 0; i < Data.GeometricLines.Count; i++)
                {
                    var position1 = new Microsoft.Xna.Framework.Vector3(Data.GeometricLines[i].Position1.X, Data.GeometricLines[i].Position1.Y, Data.GeometricLines[i].Position1.Z);
                    var position2 = new Microsoft.Xna.Framework.Vector3(Data.GeometricLines[i].Position2.X, Data.GeometricLines[i].Position2.Y, Data.GeometricLines[i].Position2.Z);
                    bool UseArrow = Data.GeometricLines[i].UseArrow;

                    // A line end is matched to the first point whose sphere lies within 0.15 of
                    // the saved position. If no point is that close, First throws and the load
                    // stops in the catch.
                    DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, position1) < 0.15);
                    DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, position2) < 0.15);

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, UseArrow));
                }

                // Rock properties and blast information are assigned only after afterOpenFile has
                // returned.
                Main.afterOpenFile();

                Main.RockProperties = Data.RockProperties;
                Main.BlastInformation = Data.BlastInformation;
            }
            catch (Exception ex)
            {
                // Collections filled before the failure keep their partial contents. Detonators
                // and explosives already added to the catalogues also stay there.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
