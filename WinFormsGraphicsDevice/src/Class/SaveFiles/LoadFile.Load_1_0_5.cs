/*
 * Loads a saved blast project from Main.SaveFilesOpenFile into the running Main state, replacing
 * its boreholes, connections, charge rules, crest/toe points and cut-and-expand backup geometry.
 * Imported detonators and explosives are merged into the global catalogs; an imported item with no
 * identical match whose name is already taken gets a numbered suffix, and a rename record is kept
 * so that charge rules, boreholes and connections referring to the old name are pointed at the new
 * one before being linked by name. The progress bar moves through fixed bands, one per stage. Any
 * exception ends the load, re-enables drawing and shows an error box; whatever was replaced before
 * the failure stays replaced.
 */
using Calvobex.GoogleMap;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        void load_1_0_5()
        {

            try
            {
                // Drawing stays off while the terrain lists below are swapped out and rebuilt;
                // only the catch sets it back to true here.
                Main.canIBeDrawed = false;

                // The project lists are reset to empty rather than merged, unlike the detonator
                // and explosive catalogs, which keep their existing entries.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // toImport is read throughout and also written to: detonator names in its
                // detonators, boreholes and connections, and explosive names, are rewritten in
                // place as renames are applied.
                saveFiles toImport = Main.SaveFilesOpenFile;
                // Each record maps the name an item had in the file to the name it ended up with
                // in the catalog; when no collision occurred both are the same.
                List<replacedName> replacedName_detonators = new List<replacedName>();
                List<replacedName> replacedName_explosives = new List<replacedName>();


                /*=====================*/
                /*DETONATORES y EXPLOSIVES*/
                for (global::System.Int32 i = 0; i < toImport.Detonators.Count; i++)
                {
                    // Detonators fill the 0 to 20 band; with 10 detonators, i = 5 shows 10. The
                    // loop body only runs when Count is above zero, so the division cannot be by
                    // zero.
                    Main.getProgressBarItem().Value = (int)(20.0 * i / toImport.Detonators.Count);
                    global::WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator det = toImport.Detonators[i];

                    // An imported detonator equal in every compared property to a catalog entry is
                    // not added and gets no rename record; later lookups by name then find the
                    // existing entry.
                    if (!Main.AllDetonators.Any(x =>
                      x.Name == det.Name &&
                      x.Color == det.Color &&
                      x.Length == det.Length &&
                      x.Name == det.Name &&
                      x.Scatter == det.Scatter &&
                      x.TimeInhole == det.TimeInhole &&
                      x.TimeSurface == det.TimeSurface &&
                      x.TypeDetonator == det.TypeDetonator))
                    {
                        bool find = true;
                        int currentNumber = 2;
                        string baseName = det.Name;

                        // Keep appending "(number)" until the name is unique
                        while (find)
                        {
                            // Suffixes count up from 2 until free. With "D" and "D(2)" in the
                            // catalog, "D" becomes "D(2)", which is taken, then "D(3)", which is
                            // kept.
                            if (Main.AllDetonators.Any(x => x.Name == det.Name))
                            {
                                det.Name = baseName + "(" + (currentNumber).ToString() + ")";
                                currentNumber++;
                            }
                            else
                            {
                                find = false;
                            }
                        }
                        // The imported object itself is added to the catalog, so the renamed
                        // instance is the one boreholes and connections later resolve to.
                        replacedName_detonators.Add(new replacedName() { originalName = baseName, replaced = det.Name });
                        Main.AllDetonators.Add(det);
                    }

                }
                for (global::System.Int32 i = 0; i < toImport.Explosives.Count; i++)
                {
                    // Explosives fill the 20 to 40 band.
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / toImport.Explosives.Count);
                    global::WinFormsGraphicsDevice.Class.Elements_Class.Explosives exp = toImport.Explosives[i];

                    // The numeric properties count as equal when they differ by less than 0.001,
                    // so a density of 1.2 matches 1.2004; type and name must match exactly.
                    if (!Main.AllExplosives.Any(x =>
                    Math.Abs(x.Density - exp.Density) < 0.001 && //suficientemente igual

                    Math.Abs(x.Length - exp.Length) < 0.001 &&
                    Math.Abs(x.Weight - exp.Weight) < 0.001 &&
                    Math.Abs(x.Width - exp.Width) < 0.001 &&
                    x.TypeExplosive == exp.TypeExplosive &&
                    x.ExplosiveName == exp.ExplosiveName))
                    {

                        bool find = true;
                        int currentNumber = 2;
                        string baseName = exp.ExplosiveName;

                        // Keep appending "(number)" until the name is unique
                        while (find)
                        {
                            // Same suffixing scheme as for detonators, applied to ExplosiveName.
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.ExplosiveName))
                            {
                                exp.ExplosiveName = baseName + "(" + (currentNumber).ToString() + ")";
                                currentNumber++;
                            }
                            else
                            {
                                find = false;
                            }
                        }

                        replacedName_explosives.Add(new replacedName() { originalName = baseName, replaced = exp.ExplosiveName });

                        Main.AllExplosives.Add(exp);
                    }
                }

                for (global::System.Int32 i = 0; i < toImport.ChargeRules.Count; i++)
                {
                    // Charge rules fill the 40 to 60 band.
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / toImport.ChargeRules.Count);
                    // A rule whose explosive still carries a name that was changed on import is
                    // given the new name, so the rule and the catalog agree on it.
                    if (replacedName_explosives.Any(x => x.originalName == toImport.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        //>replace name explosive
                        Explosives explosive51 = toImport.ChargeRules[i].Explosive;
                        replacedName match = replacedName_explosives.First(x => x.originalName == toImport.ChargeRules[i].Explosive.ExplosiveName);
                        explosive51.ExplosiveName = match.replaced;
                    }

                }




                /*===========================================*/
                Main.AllChargeRules = toImport.ChargeRules; //LOAD ASSOCIATION
                for (global::System.Int32 i = 0; i < toImport.Boreholes.Count; i++)
                {
                    // Boreholes fill the 60 to 80 band.
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / toImport.Boreholes.Count);

                    // Angle, azimuth, diameter, stemming and subdrilling go in through the
                    // constructor's config; the remaining saved fields are copied onto the new
                    // borehole afterwards.
                    Borehole New = new Borehole(new DefaultBoreholeConfig() { Angle = toImport.Boreholes[i].Angle, Azimuth = toImport.Boreholes[i].Azimuth, Diameter = toImport.Boreholes[i].Diameter, Stemming = toImport.Boreholes[i].Stemming, Subdrilling = toImport.Boreholes[i].Subdrilling });
                    New.Label = toImport.Boreholes[i].Label;
                    New.Comment = toImport.Boreholes[i].Comment;
                    New.Position = toImport.Boreholes[i].Position;
                    New.CylindricalChargeList = toImport.Boreholes[i].CylindricalCharge1;
                    New.CylindricalVoidList = toImport.Boreholes[i].CylindricalVoid1;
                    New.FirstBorehole = toImport.Boreholes[i].First;
                    New.Number = toImport.Boreholes[i].Number;
                    New.LineNumber = toImport.Boreholes[i].LineNumber;
                    New.ChargeRuleCode = toImport.Boreholes[i].ChargeRule;
                    New.Type = toImport.Boreholes[i].Type;
                    // The saved boretrack points are converted into new Vector3 values.
                    New.BoretrackMeasure = toImport.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    New.BoretrackNumber = toImport.Boreholes[i].BoretrackNumber;

                    New.WaterColumn = toImport.Boreholes[i].WaterColumn;

                    // Runs after BoretrackMeasure and BoretrackNumber are set, because both are
                    // assigned just before it.
                    New.calculateBoretrackShape();

                    // An empty detonator name means no in-hole detonator is attached, and
                    // InholeDetonator keeps whatever the constructor gave it.
                    if (toImport.Boreholes[i].DetonatorName != "")
                    {
                        // The borehole's name is first mapped through the rename records, so it
                        // resolves to the catalog entry created for this file rather than a
                        // different entry holding the old name.
                        if (replacedName_detonators.Any(x => x.originalName == toImport.Boreholes[i].DetonatorName))
                        {
                            //>replace name detonator
                            toImport.Boreholes[i].DetonatorName = replacedName_detonators.First(x => x.originalName == toImport.Boreholes[i].DetonatorName).replaced;
                        }
                        // If no catalog detonator carries the name, the borehole is still added,
                        // just without an in-hole detonator from the file.
                        if (Main.AllDetonators.Any(x => x.Name == toImport.Boreholes[i].DetonatorName))
                        {
                            New.InholeDetonator = Main.AllDetonators.First(x => x.Name == toImport.Boreholes[i].DetonatorName);


                        }
                    }

                    Main.getTerrain().BoreholesList.Add(New);
                    // The saved length is applied only after the borehole is in the terrain list,
                    // and before the charge cylinder is computed from the rule code.
                    Main.getTerrain().BoreholesList.Last().updateLength(toImport.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);



                }

                for (global::System.Int32 i = 0; i < toImport.Connections.Count; i++)
                {
                    // Connections fill the 80 to 90 band; the remaining steps do not move the bar.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / toImport.Connections.Count);
                    // Connection detonator names are mapped through the renames exactly as for
                    // boreholes.
                    if (replacedName_detonators.Any(x => x.originalName == toImport.Connections[i].DetonatorName))
                    {
                        //>replace name detonator
                        toImport.Connections[i].DetonatorName = replacedName_detonators.First(x => x.originalName == toImport.Connections[i].DetonatorName).replaced;
                    }
                    // Both boreholes are found by Number and the detonator by name using First; a
                    // missing borehole or detonator throws and the load falls into the catch. When
                    // two boreholes share a Number, the first in the list is used.
                    Connection New = new Connection(Main) { Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == toImport.Connections[i].Borehole1), Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == toImport.Connections[i].Borehole2), Main = Main, Detonator = Main.AllDetonators.First(x => x.Name == toImport.Connections[i].DetonatorName) };
                    Main.getTerrain().ListConnections.Add(New);
                    // update is called once the connection sits in the terrain's connection list.
                    Main.getTerrain().ListConnections.Last().update();
                }

                /*==========================================*/

                /*====================*/
                /*CRESTANDTOE*/
                for (global::System.Int32 i = 0; i < toImport.Crest.Count; i++) //add Crest
                {
                    // Each crest point is stored twice, as a 0.1-radius sphere in the crest colour
                    // and as a raw position, so SphereCrest and Crest stay index-aligned; the toe
                    // lists below follow the same rule.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(toImport.Crest[i], (float)0.1, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(toImport.Crest[i]);


                }
                for (global::System.Int32 i = 0; i < toImport.Toe.Count; i++) //add Toe
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(toImport.Toe[i], (float)0.1, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(toImport.Toe[i]);

                }
                // The cut-and-expand backup is rebuilt from scratch; the bench colour comes from
                // the current configuration, not from the file.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = toImport.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = toImport.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = toImport.BackupBench.benchLevel;

                // Points must be loaded before lines, because each line is built by finding its
                // endpoints among these points.
                for (int i = 0; i < toImport.GeometricPoints.Count; i++)
                {
                    // Saved positions are cast to float for XNA, and every point is drawn with a
                    // 0.3 radius and a fixed colour.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3((float)(toImport.GeometricPoints[i].Position.X), (float)(toImport.GeometricPoints[i].Position.Y), (float)(toImport.GeometricPoints[i].Position.Z)), (float)0.3, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = toImport.GeometricPoints[i].CircleRadio;
                    // Points whose saved circle radius is below 0.1 have both circle vertex
                    // buffers set to null before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1F)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();

                }




                for (global::System.Int32 i = 0; i < toImport.GeometricLines.Count; i++)
                {
                    Vector3 pos1 = new Vector3((float)(toImport.GeometricLines[i].Position1.X), (float)(toImport.GeometricLines[i].Position1.Y), (float)(toImport.GeometricLines[i].Position1.Z));
                    Vector3 pos2 = new Vector3((float)(toImport.GeometricLines[i].Position2.X), (float)(toImport.GeometricLines[i].Position2.Y), (float)(toImport.GeometricLines[i].Position2.Z));
                    bool useArrow = toImport.GeometricLines[i].UseArrow;

                    //buil geometricline using the geometricpoint
                    DrawPoint pointStart = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, pos1) < 0.15f);
                    DrawPoint pointEnd = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, pos2) < 0.15f);
                    // The line is built on the existing DrawPoint objects rather than copies of
                    // the positions.
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(pointStart, pointEnd, Main, useArrow));
                }



                /*====================*/

                Main.afterOpenFile();


                // These two are taken from the file only after afterOpenFile has returned.
                Main.RockProperties = toImport.RockProperties;
                Main.BlastInformation = toImport.BlastInformation;



            }
            catch (Exception ex)
            {
                // Lists cleared or partly filled before the exception are not restored; drawing
                // resumes on whatever was rebuilt so far.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }
    }
}
