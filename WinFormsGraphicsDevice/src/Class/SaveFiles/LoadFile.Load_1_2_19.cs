/*
 * Rebuilds the current project from the save-file object held in Main.SaveFilesOpenFile, for files
 * of format 1.2.19 and later. The method first empties the terrain's boreholes, connections,
 * charge rules and crest/toe lists, then merges the file's detonators and explosives into the
 * existing catalogues, renaming clashing ones and recording each rename. Charge rules, boreholes
 * and connections are then rebuilt, and the recorded renames are applied so their name references
 * still resolve. Crest and toe points, the bench backup, offset lines and geometric points, lines
 * and zones follow. The order matters because later steps look up objects created by earlier ones
 * by name, number or position.
 */
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Load saved file large version 1.2.19 and above.
        /// </summary>
        private void load_1_2_19()
        {
            // Any exception from the steps below stops the load at that point. Everything already
            // replaced or added up to then stays in Main.
            try
            {
                // Drawing is switched off before the project lists are swapped out, so nothing is
                // rendered from half-built data.
                Main.canIBeDrawed = false; //before loading anything, the file cannot be drawn
                //first of all we must clear any project in order to load the file
                Main.getTerrain().BoreholesList = new List<Elements_Class.Borehole.Borehole>();
                // Connections refer to boreholes, so both lists are reset together.
                Main.getTerrain().ListConnections = new List<Elements_Class.DetonatorAndConnections.Connection>();
                // This empty list is later replaced outright by the file's charge-rule list.
                Main.AllChargeRules = new List<Elements_Class.Borehole.ChargeRule>();
                // Crest and toe each have a point list and a matching sphere list, and both lists
                // of each pair are cleared here and refilled together below.
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Microsoft.Xna.Framework.Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Microsoft.Xna.Framework.Vector3>();

                //getting from file
                saveFiles saveFile = Main.SaveFilesOpenFile;

                //getting detonators -above 1.2.19 (from file)
                List<replacedName> replacedDetonatorsNames = new List<replacedName>(); //variable needed due to problems (above 1.2.19)
                // Detonators fill the first 20 percent of the progress bar. For example, with 4
                // detonators, i = 2 gives (int)(20 * 2 / 4.0) = 10.
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(20 * i / (double)saveFile.Detonators.Count);
                    // This is the file's own instance. A rename below changes it directly, and
                    // that same object is then added to the global list.
                    Elements_Class.DetonatorAndConnections.Detonator detonatorLoaded = saveFile.Detonators[i];
                    //first, we must check if this detonator has already loaded (we load to check if its the same)
                    if (!Main.AllDetonators.Any(x => x.Name == detonatorLoaded.Name
                            && x.Color == detonatorLoaded.Color
                            && x.Length == detonatorLoaded.Length
                            && x.Name == detonatorLoaded.Name
                            && x.Scatter == detonatorLoaded.Scatter
                            && x.TimeInhole == detonatorLoaded.TimeInhole
                            && x.TimeSurface == detonatorLoaded.TimeSurface
                            && x.TypeDetonator == detonatorLoaded.TypeDetonator))
                    {
                        // A file detonator reaches this point only when no existing detonator
                        // matches it on all the compared fields, so a same-named entry with
                        // different data is possible.
                        bool saveDetonatorName = true;
                        int index = 2;
                        string nameTemporary = detonatorLoaded.Name;
                        while (saveDetonatorName)
                        {
                            // The first pass tests the unchanged name. Later passes test the
                            // candidate built in the previous pass, so the suffix keeps growing
                            // until the name is free. For example, with "D" and "D(2)" present,
                            // the result is "D(3)".
                            if (Main.AllDetonators.Any(x => x.Name == detonatorLoaded.Name))
                            {
                                // The suffix is always built from the original name, not from the
                                // last candidate, so the result is "D(3)" and never "D(2)(3)".
                                detonatorLoaded.Name = nameTemporary + "(" + index.ToString() + ")";
                                index++;
                            }
                            else
                            {
                                // An entry is recorded even when no rename was needed. In that
                                // case originalName equals replaced, so the later lookups simply
                                // map the name to itself.
                                saveDetonatorName = false;
                            }
                        }
                        //save the old name in this list
                        replacedDetonatorsNames.Add(new replacedName() { originalName = nameTemporary, replaced = detonatorLoaded.Name });
                        //add the detonator
                        Main.AllDetonators.Add(detonatorLoaded);
                    }
                }

                //getting explosives -above 1.2.19 (from file)
                List<replacedName> replacedExplosivesNames = new List<replacedName>(); //variable needed due to problems (above 1.2.19)
                // Explosives use the 20–40 percent band of the progress bar.
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = 20 + (int)(20 * i / (double)saveFile.Explosives.Count);
                    // The numeric fields are compared with a 0.001 tolerance, so tiny
                    // floating-point differences still count as the same explosive. The type and
                    // name must match exactly.
                    Elements_Class.Explosives explosive = saveFile.Explosives[i];
                    //first, we must check if this explosive has already loaded (we load to check if its the same)
                    if (!Main.AllExplosives.Any(x => System.Math.Abs(x.Density - explosive.Density) < 0.001
                            && System.Math.Abs(x.Length - explosive.Length) < 0.001
                            && System.Math.Abs(x.Weight - explosive.Weight) < 0.001
                            && System.Math.Abs(x.Width - explosive.Width) < 0.001
                            && x.TypeExplosive == explosive.TypeExplosive
                            && x.ExplosiveName == explosive.ExplosiveName))
                    {
                        // This works like the detonator renaming above, but is keyed on
                        // ExplosiveName.
                        bool saveExplosiveName = true;
                        int index = 2;
                        string nameTemporary = explosive.ExplosiveName;
                        while (saveExplosiveName)
                        {
                            // The first pass checks the file's own name. Each later pass checks
                            // the latest "(n)" candidate, starting at "(2)".
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == explosive.ExplosiveName))
                            {
                                explosive.ExplosiveName = nameTemporary + "(" + index.ToString() + ")";
                                index++;
                            }
                            else
                            {
                                // As with detonators, a new explosive whose name is free still
                                // gets a mapping, here from its name to itself.
                                saveExplosiveName = false;
                            }
                        }
                        //save the old name in this list
                        replacedExplosivesNames.Add(new replacedName() { originalName = nameTemporary, replaced = explosive.ExplosiveName });
                        //add the explosive
                        Main.AllExplosives.Add(explosive);
                    }
                }
                
                //getting charge rules -above 1.2.19 (from file)
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    // Charge rules use the 40–60 percent band of the progress bar.
                    Main.getProgressBarItem().Value = 40 + (int)(20 * i / (double)saveFile.ChargeRules.Count);
                    // Only explosives that were added in this load have a mapping. A rule whose
                    // explosive matched an existing catalogue entry keeps its name, which already
                    // equals that entry's name.
                    if (replacedExplosivesNames.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        var explosiveWeCanChange = saveFile.ChargeRules[i].Explosive;
                        var replaceName = replacedExplosivesNames.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        // This writes the new name onto the explosive object held by the rule, not
                        // onto the catalogue entry, so the rule's name reference points at the
                        // renamed explosive.
                        explosiveWeCanChange.ExplosiveName = replaceName.replaced; //that way we make sure that they will have the same explosive name instance in all project
                    }
                }
                // The file's list becomes the project's charge-rule list as it is, after its
                // explosive names have been adjusted. Boreholes below need it to calculate their
                // charges.
                Main.AllChargeRules = saveFile.ChargeRules;

                //getting all boreholes (from file)
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    // Boreholes use the 60–80 percent band of the progress bar. For example, with
                    // 10 boreholes, i = 5 gives 60 + (int)(20 * 5 / 10.0) = 70.
                    Main.getProgressBarItem().Value = 60 + (int)(20 * i / (double)saveFile.Boreholes.Count);
                    // The angle, azimuth, diameter, stemming and subdrilling go through the
                    // constructor's config object. All other saved fields are assigned one by one
                    // afterwards.
                    Elements_Class.Borehole.Borehole borehole = new Elements_Class.Borehole.Borehole(new Elements_Class.Borehole.DefaultBoreholeConfig
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    }, true);
                    // Label, position, charge and void lists, numbering and charge-rule code are
                    // copied straight from the saved record.
                    borehole.Label = saveFile.Boreholes[i].Label;
                    borehole.Comment = saveFile.Boreholes[i].Comment;
                    borehole.Position = saveFile.Boreholes[i].Position;
                    borehole.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    borehole.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    borehole.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    borehole.Number = saveFile.Boreholes[i].Number;
                    borehole.LineNumber = saveFile.Boreholes[i].LineNumber;
                    borehole.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    borehole.Type = saveFile.Boreholes[i].Type;
                    // The boretrack points are converted into new Vector3 values, giving the
                    // borehole its own list.
                    borehole.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Microsoft.Xna.Framework.Vector3(x.X, x.Y, x.Z)).ToList();
                    borehole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    borehole.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    borehole.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    // The saved burden and spacing positions are copied component by component
                    // into Vector3 values.
                    borehole.PositionBurden = new Microsoft.Xna.Framework.Vector3(saveFile.Boreholes[i].PositionBurden.X,
                                                                                  saveFile.Boreholes[i].PositionBurden.Y,
                                                                                  saveFile.Boreholes[i].PositionBurden.Z);
                    borehole.PositionSpacing = new Microsoft.Xna.Framework.Vector3(saveFile.Boreholes[i].PositionSpacing.X,
                                                                                  saveFile.Boreholes[i].PositionSpacing.Y,
                                                                                  saveFile.Boreholes[i].PositionSpacing.Z);
                    borehole.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    borehole.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    borehole.Crushing = saveFile.Boreholes[i].Crushing;
                    // The boretrack shape is calculated only after all the boretrack fields above
                    // have been set.
                    borehole.calculateBoretrackShape();

                    //load detonator name
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // A saved detonator name that was renamed during merging is mapped to its
                        // new name on the saved record, so the catalogue lookup below finds the
                        // renamed detonator.
                        if (replacedDetonatorsNames.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            var sample = saveFile.Boreholes[i];
                            var replaceName = replacedDetonatorsNames.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            sample.DetonatorName = replaceName.replaced; //that way we make sure that they will have the same detonators name instance in all project
                        }
                        // A name with no catalogue match leaves the borehole with no in-hole
                        // detonator assigned here.
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            Elements_Class.DetonatorAndConnections.Detonator detonatorWeUsed = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // A non-electronic detonator is shared by reference, so every borehole
                            // using it points at the same catalogue object.
                            if (detonatorWeUsed.TypeDetonator != Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                            {
                                // Because the object is shared, changing this detonator through
                                // one borehole affects every borehole using it.
                                borehole.InholeDetonator = detonatorWeUsed;
                            }
                            else
                            {
                                //we need to copy the detonator, because the same instance growns error (we are not sure that error...)
                                borehole.InholeDetonator = new Elements_Class.DetonatorAndConnections.Detonator
                                {
                                    Name = detonatorWeUsed.Name,
                                    TypeDetonator = Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = detonatorWeUsed.Price
                                };
                                // An electronic detonator gets its own instance per borehole. Its
                                // in-hole time is the borehole's saved DetonatingTime, its surface
                                // time is 0, and only the name and price come from the catalogue
                                // entry.
                                borehole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }

                    // The borehole is added first, and the next two calls then work on it through
                    // BoreholesList.Last().
                    Main.getTerrain().BoreholesList.Add(borehole);
                    // The length is applied only after the config, boretrack and detonator are
                    // set. The charge cylinder is calculated afterwards so that it uses this
                    // length and the charge-rule list loaded above.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    //we need calculate the cylinder charge list
                    Elements_Class.Borehole.ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                
                //getting all connections (from file) - after boreholes accomplished
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections use the 80–90 percent band, so the bar stops at 90 percent in
                    // this method.
                    Main.getProgressBarItem().Value = 80 + (int)(10 * i / (double)saveFile.Connections.Count);
                    // As with boreholes, a renamed detonator name is mapped to its new name on the
                    // saved connection record before the lookup.
                    if (replacedDetonatorsNames.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var sample = saveFile.Connections[i];
                        var replaceName = replacedDetonatorsNames.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        sample.DetonatorName = replaceName.replaced; //that way we make sure that they will have the same detonators name instance in all project
                    }
                    // Each First call throws if no borehole has that number or no detonator has
                    // that name. The catch block below then ends the load, so every referenced
                    // borehole and detonator must already exist.
                    Elements_Class.DetonatorAndConnections.Connection connection = new Elements_Class.DetonatorAndConnections.Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };
                    // The connection is added to the terrain list before update() is called on it.
                    Main.getTerrain().ListConnections.Add(connection);
                    // update() is called right after the connection is added, once both boreholes
                    // and the detonator are set.
                    Main.getTerrain().ListConnections.Last().update();
                }

                //getting all Crest and Toe (from file)
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    // Each crest point is drawn as a sphere in the terrain's crest colour. The
                    // sphere is created with the size argument 0.1f.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(
                        saveFile.Crest[i],
                        0.1f,
                        Main.getXNA(),
                        Main.getTerrain().CrestAndToe.CrestColor
                    ));
                    // The raw point is added next to its sphere, so Crest and SphereCrest keep the
                    // same length and order.
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                // The toe points are handled the same way, using ToeColor.
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    // Each toe point gets a sphere in the toe colour, created with the same 0.1f
                    // size argument as the crest spheres.
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(
                        saveFile.Toe[i],
                        0.1f,
                        Main.getXNA(),
                        Main.getTerrain().CrestAndToe.ToeColor
                    ));
                    // Toe and SphereToe stay aligned by index, in the same way as the crest lists.
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }

                //getting the backup bench level and options
                Main.backupsForCutAndExpand = new General_Class.backupsForCutAndExpand();
                // Fresh point and line lists are created for the bench backup, and the geometric
                // loops further down fill them.
                Main.backupsForCutAndExpand.geometricalLines = new System.Collections.Generic.List<Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new System.Collections.Generic.List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                // Azimuth, inclination and level come from the file. The bench colour comes from
                // the current configuration instead.
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                // This colour is read from the current configuration, so it is not taken from the
                // saved file.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;

                //getting offSet lines
                if (saveFile.BoreholesOffSetToSave != null &&
                   saveFile.BoreholesOffSetToSave.Borehole1 != null &&
                   saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    // The offset backup is rebuilt only when the file has at least one Borehole1
                    // entry. Otherwise the existing Main.LineBoreholesOffSetBackup is kept.
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // Borehole1, Borehole2, BoreholeStart, BoreholeNumber and BoreholeLineNumber
                    // are read as parallel lists at the same index i, so they must be at least as
                    // long as Borehole1.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        // Each entry stores the line number, both end vectors, the start vector
                        // and the borehole number taken from index i.
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                        {
                            boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                            v1 = new Microsoft.Xna.Framework.Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X,
                                                                  saveFile.BoreholesOffSetToSave.Borehole1[i].Y,
                                                                  saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                            v2 = new Microsoft.Xna.Framework.Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X,
                                                                  saveFile.BoreholesOffSetToSave.Borehole2[i].Y,
                                                                  saveFile.BoreholesOffSetToSave.Borehole2[i].Z),

                            vStart = new Microsoft.Xna.Framework.Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X,
                                                                  saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y,
                                                                  saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                            boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i]
                        });
                    }
                    // OffSet1 and OffSet2 are read in pairs. Each pair becomes a two-point list
                    // appended to offSets.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        // This appends to whatever offSets already holds on the new
                        // LineBoreholesOffSet instance.
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Microsoft.Xna.Framework.Vector3>()
                        {
                            new Microsoft.Xna.Framework.Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X,
                                                                saveFile.BoreholesOffSetToSave.OffSet1[i].Y,
                                                                saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                            new Microsoft.Xna.Framework.Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X,
                                                                saveFile.BoreholesOffSetToSave.OffSet2[i].Y,
                                                                saveFile.BoreholesOffSetToSave.OffSet2[i].Z)
                        });
                    }
                }
                
                //getting geometric points of the backups (for cut,expand)
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Each saved point becomes a DrawPoint with the size argument 0.3f and a fixed
                    // colour, whatever colour was used when it was saved.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(
                        new Elements_Class.GeometricElements.DrawElements.DrawPoint(new Microsoft.Xna.Framework.Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0))
                        );
                    // The saved circle radius is set after construction, and the circle geometry
                    // is then rebuilt from it.
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // A radius below 0.1 clears both circle vertex buffers before updateCircle is
                    // called.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    // updateCircle runs for every point, including those whose buffers were just
                    // cleared.
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                //getting geometric lines of the backups (for cut,expand)
                for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                {
                    // The line endpoints are stored as coordinates, not as references, so each one
                    // is matched back to a loaded point by position.
                    Microsoft.Xna.Framework.Vector3 v1 = new Microsoft.Xna.Framework.Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                    Microsoft.Xna.Framework.Vector3 v2 = new Microsoft.Xna.Framework.Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                    bool useArrow = saveFile.GeometricLines[i].UseArrow;
                    // The first point within 0.15 of each endpoint is used, so the points must be
                    // loaded first. First throws if nothing is that close.
                    Elements_Class.GeometricElements.DrawElements.DrawPoint dp1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    Elements_Class.GeometricElements.DrawElements.DrawPoint dp2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    // Each Line is built on the matched DrawPoint objects, so the line shares
                    // those point objects.
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Elements_Class.GeometricElements.DrawElements.Line(dp1, dp2, Main, useArrow));
                }

                //Update the UI
                Main.afterOpenFile();

                //getting rock properties
                Main.RockProperties = saveFile.RockProperties;
                // The blast information and fragmentation list are assigned straight from the file
                // objects.
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                // The loaded fragmentation list is flagged not to be eliminated.
                Main.eliminateListFragmentation = false;

                //get center of the blast
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;

                //getting the geometricalZone
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    // Each zone's vertices are matched to the loaded geometric points within 0.01.
                    var points = new System.Collections.Generic.List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        // Every point within that distance is added, so a vertex close to two
                        // points adds both, and a vertex with no match adds none.
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Microsoft.Xna.Framework.Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position,
                                                                         new Microsoft.Xna.Framework.Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The zone colour is stored as a vector. Each component is truncated to an
                    // int, so 178.9 becomes 178.
                    var colorZone = saveFile.GeometricalZoneColor[i];
                    int R = (int)colorZone.X;
                    int G = (int)colorZone.Y;
                    int B = (int)colorZone.Z;
                    // The outline positions come from the matched points, not from the saved
                    // coordinates, and the matched points are passed in as well.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new Elements_Class.GeometricElements.DrawElements.GeometricalZone(
                                                                     points.Select(x => x.sphere.Position).ToList<Microsoft.Xna.Framework.Vector3>(),
                                                                     Main,
                                                                     points,
                                                                     saveFile.GeometricalZoneLabel[i],
                                                                     new Microsoft.Xna.Framework.Color(R, G, B)));
                        
                }
            }
            catch (System.Exception ex)
            {
                // Drawing is switched back on only in this failure path, and the message shows the
                // exception text.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }


}
}
