/*
 * Merges the save file held in Main.SaveFilesOpenFile into the running project. Detonators and
 * explosives go first, and every one the save adds is recorded as an old-name-to-new-name pair.
 * Charge rules, boreholes and connections then use those pairs to point at the renamed entries.
 * Connections find their boreholes by Number, and geometric lines find their points by position,
 * so each list must be loaded before the things that refer to it. A single counter drives the
 * shared progress bar through bands of 0–20, 20–40, 40–60, 60–80 and 80–90.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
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
        /// Restores a saved design into the open project, replacing its boreholes, connections,
        /// charge rules, and crest and toe lines. Detonators and explosives are merged, with
        /// clashing names renamed. Any exception is shown to the user, and can leave the
        /// project partly loaded.
        /// </summary>
        private void load_1_0_7()
        {
            try
            {
                // Drawing is switched off while the scene lists are swapped; within this method it
                // is set back to true only in the catch block.
                Main.canIBeDrawed = false;
                // New list objects are assigned rather than clearing the old ones, so any code
                // still holding the previous lists keeps their old contents.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // saveFile is the deserialized object itself, so renaming a detonator, explosive
                // or borehole field below changes that object in place.
                saveFiles saveFile = Main.SaveFilesOpenFile;
                // Each pair maps a saved name to the name it ended up with; detonator pairs are
                // used by boreholes and connections, explosive pairs by charge rules.
                var replacedNames = new List<replacedName>();
                var replacedNamesExplosive = new List<replacedName>();
                int i=0;
                for (i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // Integer division maps the index onto 0–20, e.g. 5 detonators with i = 3
                    // gives 60 / 5 = 12; an empty list never enters the loop, so the divisor is
                    // never zero.
                    Main.getProgressBarItem().Value = (20 * i) / (saveFile.Detonators.Count);
                    var d = saveFile.Detonators[i];
                    // A saved detonator is treated as already present only when every compared
                    // property matches; in that case it is skipped, no pair is recorded, and later
                    // lookups by name bind to the existing detonator.
                    if (Main.AllDetonators.Any(x => (x.Name == d.Name &&
                            x.Color == d.Color &&
                            x.Length == d.Length &&
                            x.Name == d.Name &&
                            x.Scatter == d.Scatter &&
                            x.TimeInhole == d.TimeInhole &&
                            x.TimeSurface == d.TimeSurface &&
                            x.TypeDetonator == d.TypeDetonator)) == false)
                    {
                        // The suffix is always built from the original name in replace, so "Fast"
                        // taken and "Fast(2)" taken yields "Fast(3)", not "Fast(2)(3)". If the
                        // name is free, the loop ends on its first pass and the pair maps the name
                        // to itself.
                        bool esta = true;
                        int number = 2;
                        string replace = d.Name;
                        while (esta)
                        {
                            
                            if (Main.AllDetonators.Any(x => x.Name == d.Name))
                            {
                                d.Name = replace + "(" + number + ")";
                                number++;
                            }
                            else
                            {
                                esta = false;
                            }
                        }
                        replacedNames.Add(new replacedName { originalName = replace, replaced = d.Name });

                        // The saved instance itself joins the project list, carrying its possibly
                        // renamed Name.
                        Main.AllDetonators.Add(d);

                    }

                }

                for (i = 0; i < saveFile.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = 20+ (20 * i) / (saveFile.Explosives.Count);
                    var ex = saveFile.Explosives[i];
                    // Density, length, weight and width count as equal within 0.001; type and name
                    // must match exactly.
                    if (Main.AllExplosives.Any(x => ((Math.Abs(x.Density - ex.Density) < 0.001) &&
                            (Math.Abs(x.Length-ex.Length)<0.001) && 
                            (Math.Abs(x.Weight - ex.Weight) < 0.001) &&
                            (Math.Abs(x.Width - ex.Width) < 0.001) &&
                            x.TypeExplosive == ex.TypeExplosive &&
                            x.ExplosiveName == ex.ExplosiveName)) == false)
                    {
                        
                        bool esta = true;
                        int number = 2;
                        string replace = ex.ExplosiveName;
                        while (esta)
                        {

                            if (Main.AllExplosives.Any(x => x.ExplosiveName == ex.ExplosiveName))
                            {
                                ex.ExplosiveName = replace + "(" + number + ")";
                                number++;
                            }
                            else
                            {
                                esta = false;
                            }
                        }
                        replacedNamesExplosive.Add(new replacedName { originalName = replace, replaced = ex.ExplosiveName });

                        // As with detonators, the saved object is added directly, under its unique
                        // name.
                        Main.AllExplosives.Add(ex);                       

                    }

                }

                for (i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (20 * i) / (saveFile.ChargeRules.Count);
                    // Only explosives recorded as added are renamed. When two pairs share an
                    // original name, First takes the earlier one. The rename changes the Explosive
                    // object held by the rule.
                    if (replacedNamesExplosive.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        var exp = saveFile.ChargeRules[i].Explosive;
                        var replaced = replacedNamesExplosive.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        exp.ExplosiveName = replaced.replaced;
                    }
                }
                // Charge rules must be in place before the borehole loop, because each borehole's
                // charge cylinder is computed against this list.
                Main.AllChargeRules = saveFile.ChargeRules;

                for (i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (20 * i) / (saveFile.Boreholes.Count);
                    // The constructor receives only the drilling geometry; every other saved field
                    // is copied onto the new borehole afterwards.
                    Borehole b = new Borehole(new DefaultBoreholeConfig{
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    });
                    b.Label = saveFile.Boreholes[i].Label;
                    b.Comment = saveFile.Boreholes[i].Comment;
                    b.Position = saveFile.Boreholes[i].Position;
                    b.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    b.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    b.FirstBorehole = saveFile.Boreholes[i].First;
                    b.Number = saveFile.Boreholes[i].Number;
                    b.LineNumber = saveFile.Boreholes[i].LineNumber;
                    b.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    b.Type = saveFile.Boreholes[i].Type;
                    // Saved boretrack points are converted into XNA Vector3 values one by one.
                    b.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    b.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    b.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    b.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    b.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    
                    b.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    b.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    // calculateBoretrackShape is called only after the boretrack, position and
                    // burden/spacing fields above have been assigned.
                    b.calculateBoretrackShape();
                    // An empty name means no inhole detonator. If the (possibly remapped) name
                    // matches no detonator, InholeDetonator is left as the constructor set it.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        if (replacedNames.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            var bo = saveFile.Boreholes[i];
                            var replaced = replacedNames.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            bo.DetonatorName = replaced.replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            b.InholeDetonator = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                        }
                    }

                    Main.getTerrain().BoreholesList.Add(b);
                    // The saved length is applied only after the borehole is in the terrain list,
                    // and it is applied through updateLength rather than set as a field.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    // The charge column is rebuilt from the borehole's rule code and the charge
                    // rules loaded above.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }


                for (i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections fill only the 80–90 band; for example, 4 connections with i = 2
                    // gives 80 + 20 / 4 = 85.
                    Main.getProgressBarItem().Value = 80 + (10 * i) / (saveFile.Connections.Count);
                    if (replacedNames.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var con = saveFile.Connections[i];
                        var replaced = replacedNames.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        con.DetonatorName = replaced.replaced;
                    }
                    // Both boreholes are looked up by Number, and the detonator by name. Any
                    // failed First throws, and the catch reports it, leaving the connections added
                    // so far in place.
                    var c = new Connection(Main){
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };
                    Main.getTerrain().ListConnections.Add(c);
                    Main.getTerrain().ListConnections.Last().update();
                    
                }

                // Each crest point gets a marker sphere at the same index, so the Crest and
                // SphereCrest lists stay parallel.
                for(i=0;i< saveFile.Crest.Count; i++)
                {
                   
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, this.Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                // Toe points follow the same scheme, drawn in the toe colour.
                for (i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f,Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }
                // The cut-and-expand backup is recreated. Bench azimuth, inclination and level
                // come from the file, while the bench colour comes from the current configuration.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints=new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
                for (i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Every geometric point is rebuilt with size argument 0.3f and a fixed colour,
                    // then given its saved circle radius.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178,58,0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // For radii below 0.1 both circle vertex buffers are cleared first;
                    // updateCircle still runs for every point.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1) 
                    { 
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                    
                }
                for (i = 0; i < saveFile.GeometricLines.Count; i++)
                {
                    Vector3 vector1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                    Vector3 vector2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                    bool useArrow = saveFile.GeometricLines[i].UseArrow;
                    // Lines reconnect to existing points by position, not by index. The first
                    // point within 0.15 of each endpoint wins; for example, an endpoint at (10, 5,
                    // 2) matches a point at (10.1, 5, 2), which is 0.1 away. If no point is close
                    // enough, First throws into the catch.
                    DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, vector1) < 0.15f);
                    DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, vector2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(
                        new Line(p1, p2,Main,useArrow)
                        );

                }
                // afterOpenFile runs before the rock properties, blast information and
                // fragmentation list below are assigned from the file.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;

            }
            catch (Exception ex)
            {
                // ex.Message is appended to the dialog text. Everything loaded before the failing
                // step stays in the project.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }



    }
}
