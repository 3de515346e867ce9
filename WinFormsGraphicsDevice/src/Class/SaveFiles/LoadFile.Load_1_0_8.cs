/*
 * Rebuilds the open project from an already-read save file, converting saved records into live
 * terrain, borehole, connection and drawing objects. It first clears the terrain lists, then
 * merges the file's detonators and explosives into the shared libraries, renaming clashing entries
 * and recording each old-to-new name pair. Those pairs are then used to rewrite names in charge
 * rules, boreholes and connections. The sections must run in this order: boreholes need the charge
 * rules and detonators, connections need the boreholes by number, and lines need the geometric
 * points. A progress bar advances through fixed bands per section, and any exception ends the load
 * with a message box.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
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
        //1.0.8
        private void load_1_0_8()
        {
            try
            {
                // Drawing is switched off while the lists below are replaced, so the renderer does
                // not walk half-built collections.
                Main.canIBeDrawed = false;
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Shared scratch variable reused by every section below to hold the rename entry
                // found for a saved name.
                replacedName replaced;

                // The deserialized file is read in place; names inside its records are overwritten
                // below when a library entry was renamed.
                saveFiles saveFile = Main.SaveFilesOpenFile;

                #region load detonators

                //add detonator in all list of detonators
                List<replacedName> replacedDetonator = new List<replacedName>();
                // Holds old-to-new explosive name pairs; the charge rule section below reads it to
                // fix the explosive names stored in each rule.
                List<replacedName> replacedExplosives = new List<replacedName>();
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // Detonators fill 0–20 of the bar: with 5 detonators and i = 2 this gives
                    // (int)(40 / 5.0) = 8. The double divisor avoids integer truncation, and an
                    // empty list never enters the loop, so there is no division by zero.
                    Main.getProgressBarItem().Value = (int)(20 * i / ((double)saveFile.Detonators.Count));
                    var myDetonator = saveFile.Detonators[i];

                    // A saved detonator whose name, colour, length, scatter, in-hole and surface
                    // times and type all equal an existing one is skipped, and references to its
                    // name resolve to that existing entry.
                    if (!(from x in Main.AllDetonators where x.Name == myDetonator.Name && x.Color == myDetonator.Color && x.Length == myDetonator.Length && x.Name == myDetonator.Name && x.Scatter == myDetonator.Scatter && x.TimeInhole == myDetonator.TimeInhole && x.TimeSurface == myDetonator.TimeSurface && x.TypeDetonator == myDetonator.TypeDetonator select x).Any())
                    {
                        bool replaced_ = true;
                        int number = 2;
                        string originalName = myDetonator.Name;
                        // Appends "(2)", "(3)", … until the name is unused. With "A" and "A(2)"
                        // already in the library, "A" becomes "A(2)", which is taken, and then
                        // "A(3)", where the loop stops.
                        while (replaced_)
                        {
                            if ((from x in Main.AllDetonators where x.Name == myDetonator.Name select x).Any())
                            {
                                myDetonator.Name = originalName + "(" + number.ToString() + ")";
                                number++;
                            }
                            else
                            {
                                replaced_ = false;
                            }
                        }
                        // A pair is recorded even when the name did not change, so original equals
                        // replaced in that case.
                        replacedDetonator.Add(new replacedName { originalName = originalName, replaced = myDetonator.Name });
                        // The instance from the file itself goes into the library, carrying its
                        // possibly new name.
                        Main.AllDetonators.Add(myDetonator);
                    }
                }
                #endregion

                #region Load explosives

                //add explosives in all list of explosives
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    // Explosives fill the 20–40 band of the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)(20 * i / ((double)saveFile.Explosives.Count));
                    var myExplosives = saveFile.Explosives[i];

                    // Numeric properties count as equal within 0.001, so a density of 1.2000 and
                    // one of 1.2004 match; type and name must match exactly.
                    if (!(from x in Main.AllExplosives where Math.Abs(x.Density - myExplosives.Density) < 0.001 && Math.Abs(x.Length - myExplosives.Length) < 0.001 && Math.Abs(x.Weight - myExplosives.Weight) < 0.001 && Math.Abs(x.Width - myExplosives.Width) < 0.001 && x.TypeExplosive == myExplosives.TypeExplosive && x.ExplosiveName == myExplosives.ExplosiveName select x).Any())
                    {
                        bool replaced_ = true;
                        int number = 2;
                        string originalName = myExplosives.ExplosiveName;
                        while (replaced_)
                        {
                            if ((from x in Main.AllExplosives where x.ExplosiveName == myExplosives.ExplosiveName select x).Any())
                            {
                                // Same suffix scheme as for detonators, applied to ExplosiveName.
                                myExplosives.ExplosiveName = originalName + "(" + number.ToString() + ")";
                                number++;
                            }
                            else
                            {
                                replaced_ = false;
                            }
                        }
                        replacedExplosives.Add(new replacedName { originalName = originalName, replaced = myExplosives.ExplosiveName });
                        Main.AllExplosives.Add(myExplosives);
                    }
                }

                #endregion

                #region load charge rules

                //replace charge rules explosive if is needed
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    // Charge rules fill the 40–60 band.
                    Main.getProgressBarItem().Value = 40 + (int)(20 * i / ((double)saveFile.ChargeRules.Count));

                    // Only rules whose explosive name appears in the rename pairs are touched; the
                    // first matching pair supplies the new name.
                    if ((from x in replacedExplosives where x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName select x).Any())
                    {
                        var explosive = saveFile.ChargeRules[i].Explosive;
                        replaced = (from x in replacedExplosives where x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName select x).First();
                        explosive.ExplosiveName = replaced.replaced;
                    }
                }

                // The list from the file is assigned by reference, so AllChargeRules and
                // saveFile.ChargeRules are the same list object from here on.
                Main.AllChargeRules = saveFile.ChargeRules;

                #endregion

                #region load boreholes
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    // Boreholes fill the 60–80 band.
                    Main.getProgressBarItem().Value = 60 + (int)(20 * i / ((double)saveFile.Boreholes.Count));

                    // Angle, azimuth, diameter, stemming and subdrilling go through the
                    // constructor's config; every other saved field is copied onto the new object
                    // afterwards.
                    Borehole borehole = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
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

                    // Saved boretrack points are converted into a new Vector3 list rather than
                    // stored as they are.
                    borehole.BoretrackMeasure = (from x in saveFile.Boreholes[i].Boretrack select new Vector3(x.X, x.Y, x.Z)).ToList();
                    borehole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;

                    borehole.WaterColumn = saveFile.Boreholes[i].WaterColumn;

                    borehole.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    borehole.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    borehole.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    borehole.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;

                    


                    // Runs after the position and boretrack measure points have been assigned.
                    borehole.calculateBoretrackShape();
                    
                    //if charge has name and charge not in detonators
                    //replace detonator name if name do be replaced
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // Looks up the rename recorded for this detonator name and writes the new
                        // name into the saved borehole record, ahead of the library lookup below.
                        if ((from x in replacedDetonator where x.originalName == saveFile.Boreholes[i].DetonatorName select x).Any())
                        {
                            var borehole_ = saveFile.Boreholes[i];
                            replaced = (from x in replacedDetonator where x.originalName == saveFile.Boreholes[i].DetonatorName select x).First();
                            borehole_.DetonatorName = replaced.replaced;
                        }

                        // If no library detonator has this name, InholeDetonator keeps whatever
                        // value the constructor gave it.
                        if ((from x in Main.AllDetonators where x.Name == saveFile.Boreholes[i].DetonatorName select x).Any())
                        {
                            borehole.InholeDetonator = (from x in Main.AllDetonators where x.Name == saveFile.Boreholes[i].DetonatorName select x).First();
                        }
                    }

                    Main.getTerrain().BoreholesList.Add(borehole);
                    //update length and calculate charge with actual borehole
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(
                            Main.getTerrain().BoreholesList.Last().ChargeRuleCode,
                            Main.getTerrain().BoreholesList.Last(),
                            Main.AllChargeRules
                    );
                }
                #endregion

                #region load connections
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections fill the 80–90 band.
                    Main.getProgressBarItem().Value = 80 + (int)(10 * i / ((double)saveFile.Connections.Count));

                    //replace detonator name if need
                    if ((from x in replacedDetonator where x.originalName == saveFile.Connections[i].DetonatorName select x).Any())
                    {
                        var connection = saveFile.Connections[i];
                        replaced = (from x in replacedDetonator where x.originalName == saveFile.Connections[i].DetonatorName select x).First();
                        connection.DetonatorName = replaced.replaced;
                    }

                    // Both boreholes are found by Number and the detonator by name with First().
                    // If any of them is missing, an exception is thrown and control goes to the
                    // catch, leaving the boreholes and the connections loaded so far in place.
                    // With duplicate numbers, the earliest added borehole wins.
                    Connection conn = new Connection(Main)
                    {
                        Borehole1 = (from x in Main.getTerrain().BoreholesList where x.Number == saveFile.Connections[i].Borehole1 select x).First(),
                        Borehole2 = (from x in Main.getTerrain().BoreholesList where x.Number == saveFile.Connections[i].Borehole2 select x).First(),
                        Main = Main,
                        Detonator = (from x in Main.AllDetonators where x.Name == saveFile.Connections[i].DetonatorName select x).First()
                    };

                    Main.getTerrain().ListConnections.Add(conn);
                    // The connection is updated only after it is in the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }
                #endregion

                // Each crest point gets a sphere of size 0.1f in the crest colour, so
                // SphereCrest[i] and Crest[i] stay index-aligned; the toe loop below does the
                // same.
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

                //geometric elements
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();

                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                // The bench colour comes from the current configuration rather than from the file;
                // azimuth, inclination and level come from the file.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;

                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Every point is drawn with size 0.3f and a fixed colour, whatever colour it
                    // had when saved.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;

                    //if radio is lower than 0.1f eliminate circle
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                {
                    var position_1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                    var position_2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                    var useArrow = saveFile.GeometricLines[i].UseArrow;
                    // Line endpoints are matched to loaded points by position within 0.15. A saved
                    // endpoint at (1,2,3.1) matches a point at (1,2,3), which is 0.1 away. The
                    // first point in range is used, and none in range throws, so points must be
                    // loaded before lines.
                    var point1 = (from x in Main.backupsForCutAndExpand.geometricalPoints
                                  where Vector3.Distance(x.sphere.Position, position_1) < 0.15f
                                  select x).First();
                    var point2 = (from x in Main.backupsForCutAndExpand.geometricalPoints
                                  where Vector3.Distance(x.sphere.Position, position_2) < 0.15f
                                  select x).First();
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(point1, point2, Main, useArrow));
                }

                // afterOpenFile runs before the properties below are assigned from the file.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                // The centre of blast is taken from the file, and the centre-calculation option is
                // cleared alongside it.
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
                Main.MyVibrationOptions.calculateCenter = false;
            }
            catch (Exception ex)
            {
                // On any failure drawing is turned back on and the error is shown to the
                // user; whatever was loaded before the error stays in place.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
