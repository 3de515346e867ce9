/*
 * Rebuilds the program's model from the save file already held in Main.SaveFilesOpenFile. It
 * clears the terrain's boreholes, connections, charge rules and crest/toe lists, then merges the
 * saved detonators and explosives into the global catalogs, renaming clashing entries with a "(n)"
 * suffix and recording each rename. Those rename lists then rewrite the names used by charge
 * rules, boreholes and connections, so the catalog loops must run before the loops that use them.
 * Crest, toe, the bench backup and geometric points and lines are rebuilt after that, with lines
 * joined to points by position. Any exception shows a message box and leaves whatever was loaded
 * up to that point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using WinFormsGraphicsDevice.Class.Elements_Class;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        #region Load methods
        
        private void load_1_0_6() 
        {
            try
            {
                // Drawing is turned off while the lists below are replaced; only the catch block
                // turns it back on here.
                Main.canIBeDrawed = false;
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                

                saveFiles saveFile = Main.SaveFilesOpenFile;
                
                // Each entry maps a saved name to the name it got in the global catalog; boreholes
                // and connections look names up through these lists.
                List<replacedName> repladName = new List<replacedName>();
                List<replacedName> repladNameExp = new List<replacedName>();
                for (int f = 0; f < saveFile.Detonators.Count; f++)
                {
                    // The progress bar runs 0–20 for detonators, 20–40 for explosives, 40–60 for
                    // charge rules, 60–80 for boreholes and 80–90 for connections; e.g. detonator
                    // 5 of 10 gives 20*5/10 = 10.
                    Main.getProgressBarItem().Value = (int)((20.0 * f) / saveFile.Detonators.Count);
                    Detonator det = saveFile.Detonators[f];
                    // A saved detonator whose fields all equal an existing catalog entry is not
                    // added and gets no rename entry; later name lookups then find the existing
                    // one.
                    if (Main.AllDetonators.Any(x => x.Name == det.Name && x.Color == det.Color && x.Length == det.Length && x.Name == det.Name && x.Scatter == det.Scatter && x.TimeInhole == det.TimeInhole && x.TimeSurface == det.TimeSurface && x.TypeDetonator == det.TypeDetonator))
                    {
                        
                    }
                    else
                    {
                        //check if there's another element with that name
                        bool changed = true;
                        // Suffixes start at 2 and count up until the name is free; e.g. if "D" and
                        // "D(2)" already exist, the saved detonator becomes "D(3)".
                        var a= 2;
                        var originalname = det.Name;
                        while (changed)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == det.Name))
                            {
                                det.Name = originalname + "(" + a.ToString() + ")";
                                a++;
                            }
                            else
                            {
                                changed = false;
                            }
                        }
                        // An entry is added for every detonator that is added, even when no clash
                        // occurred and originalName equals replaced.
                        repladName.Add(new replacedName(){originalName = originalname,replaced = det.Name });
                        // The saved object itself, with its possibly changed name, goes into the
                        // catalog.
                        Main.AllDetonators.Add(det);
                    }
                }

                for (int i = 0; i < saveFile.Explosives.Count(); i++)
                {
                    Main.getProgressBarItem().Value = 20+(int)((20.0 * i) / saveFile.Explosives.Count);
                    Explosives exp = saveFile.Explosives[i];
                    // Explosives count as the same when name and type are equal and density,
                    // length, weight and width differ by less than 0.001.
                    if (Main.AllExplosives.Any(x => Math.Abs(x.Density - exp.Density) < 0.001 && Math.Abs(x.Length - exp.Length) < 0.001 && Math.Abs(x.Weight - exp.Weight) < 0.001 && Math.Abs(x.Width - exp.Width) < 0.001 && x.TypeExplosive == exp.TypeExplosive && x.ExplosiveName == exp.ExplosiveName))
                    {
                    
                    }
                    else
                    {
                        bool changed = true;
                        var a= 2;
                        var originalName = exp.ExplosiveName;
                        while (changed)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.ExplosiveName))
                            {
                                exp.ExplosiveName = originalName + "(" + a.ToString() + ")";
                                a++;
                            }
                            else
                            {
                                changed = false;
                            }
                        }
                        // Same rename bookkeeping as for detonators, used below to fix the names
                        // in the charge rules.
                        repladNameExp.Add(new replacedName(){originalName = originalName,replaced = exp.ExplosiveName });
                        Main.AllExplosives.Add(exp);
                    }
                }
                

                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)((20.0 * i) / saveFile.ChargeRules.Count);

                    // Renames the explosive carried by a charge rule so its name matches the
                    // renamed catalog entry.
                    if (repladNameExp.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Explosives ex = saveFile.ChargeRules[i].Explosive;
                        var element = repladNameExp.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        ex.ExplosiveName = element.replaced;
                    }
                    
                    
                }
                
                // Unlike detonators and explosives, the saved charge rules replace the global list
                // instead of being merged into it.
                Main.AllChargeRules = saveFile.ChargeRules;
                
                
                for (int i = 0; i < saveFile.Boreholes.Count(); i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)((20.0 * i) / saveFile.Boreholes.Count);
                    // The borehole is built from a config holding the saved geometry; the
                    // remaining saved fields are copied onto it afterwards.
                    Borehole b = new Borehole(new DefaultBoreholeConfig(){Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling});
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
                    // Boretrack points are copied into new Vector3 values before the shape is
                    // calculated from them.
                    b.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    b.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    b.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    b.calculateBoretrackShape();


                    // Only a non-empty saved detonator name is resolved to an inhole detonator.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        

                        // The saved record's name is rewritten in place, so the catalog lookup
                        // below uses the renamed value.
                        if (repladName.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            boreholesFile bor = saveFile.Boreholes[i];
                            
                            var element = repladName.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            bor.DetonatorName = element.replaced;
                        }
                        
                        // If no catalog detonator has that name, InholeDetonator keeps whatever
                        // the constructor gave it.
                        if (Main.AllDetonators.Any(x => x.Name==saveFile.Boreholes[i].DetonatorName))
                        {
                            b.InholeDetonator = Main.AllDetonators.First(x=>x.Name==saveFile.Boreholes[i].DetonatorName);
                        }
                    }

                    Main.getTerrain().BoreholesList.Add(b);
                    // Length is applied after the borehole is in the list, and the charge cylinder
                    // is then calculated against Main.AllChargeRules, which must already hold the
                    // loaded rules.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }


                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)((10.0 * i) / saveFile.Connections.Count);

                    // The connection's detonator name is rewritten the same way as the borehole's.
                    if (repladName.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        connectionFile borcon = saveFile.Connections[i];
                        
                        var element = repladName.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        borcon.DetonatorName = element.replaced;
                    }

                    // Boreholes are matched by Number, taking the first match; First throws when a
                    // borehole number or detonator name is not found, which sends the load to the
                    // catch block with connections only partly built.
                    Connection c = new Connection(Main) { Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1), 
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2), 
                        Main = Main,Detonator = Main.AllDetonators.First(x=>x.Name==saveFile.Connections[i].DetonatorName) 
                    };
                    
                    
                    Main.getTerrain().ListConnections.Add(c);
                    // update is called only after the connection is in the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }



                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    // Each crest point gets a marker sphere of radius 0.1 in the crest color, so
                    // SphereCrest and Crest stay index-aligned; the toe loop below does the same.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }

                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }

                // The bench backup is created fresh each load; its color comes from the current
                // configuration, not from the file.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new  List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new  List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;

                
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Geometric points are drawn with a 0.3 sphere in a fixed color; the saved
                    // circle radius is applied next.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X,saveFile.GeometricPoints[i].Position.Y,saveFile.GeometricPoints[i].Position.Z),0.3f,Main.getXNA(),new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // Circle radii under 0.1 clear both circle vertex buffers before updateCircle
                    // runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                {
                    Vector3 pos1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y,
                        saveFile.GeometricLines[i].Position1.Z);
                    Vector3 pos2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y,
                        saveFile.GeometricLines[i].Position2.Z);
                    bool useArrow = saveFile.GeometricLines[i].UseArrow;
                    
                    // Lines store only end positions, so each end is joined to the first geometric
                    // point within 0.15 units; with no such point, First throws and the load stops
                    // here.
                    DrawPoint dp1 =
                        Main.backupsForCutAndExpand.geometricalPoints.First(x =>
                            Vector3.Distance(x.sphere.Position, pos1) < 0.15f);
                    DrawPoint dp2 =
                        Main.backupsForCutAndExpand.geometricalPoints.First(x =>
                            Vector3.Distance(x.sphere.Position, pos2) < 0.15f);


                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(dp1, dp2, Main, useArrow));
                }
                
                
                // afterOpenFile runs before rock properties, blast information and fragmentation
                // data are assigned from the file.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                // This flag is cleared only after the fragmentation list from the file has been
                // set.
                Main.eliminateListFragmentation = false;
            }
            catch (Exception ex)
            {
                // Drawing is re-enabled even though the model may be only partly loaded, and the
                // exception message is shown to the user.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
