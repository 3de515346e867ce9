/*
 * Loads a saved blast design into the shared Main state and rebuilds its objects from the file
 * held in Main.SaveFilesOpenFile. Detonators and explosives from the file are merged into the
 * libraries Main already holds, and any clash of names is resolved by renaming. Those renames are
 * then applied to charge rules, boreholes and connections before they are built. Boreholes are
 * built first because the connections, rulers and charge cylinders look them up. Crest and toe
 * points, cut-and-expand backups, geometric points, lines and zones follow, and any exception
 * stops the load and shows a message.
 */
using Microsoft.Xna.Framework;
using System;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule;
using Newtonsoft.Json;
using System.Linq;
using System.Collections.Generic;
using static WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;
using static WinFormsGraphicsDevice.Class.SaveFiles.boreholesFile;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {

        /// <summary>
        /// Steps run in a fixed order because later steps look up what earlier ones built: library
        /// entries by name, boreholes by Number, and geometric points by position. The progress bar
        /// is advanced in bands of 0–20, 20–40, 40–60, 60–80 and 80–90 across the first five loops.
        /// </summary>
        private void load_1_2_42()
        {
            try
            {
                // Drawing is switched off before the terrain lists are replaced. Only the catch
                // block in this method switches it back on.
                Main.canIBeDrawed = false;
                // Boreholes, connections, charge rules and crest/toe data are replaced with new
                // empty lists, not merged. The detonator and explosive libraries are kept so the
                // file's entries can be merged into them.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                saveFiles saveFile = Main.SaveFilesOpenFile;

                // These lists record each name the file used and the name it got in the library.
                // Later steps read them to redirect references by name.
                List<replacedName> replacements = new List<replacedName>();
                List<replacedName> replacementsExplosive = new List<replacedName>();
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // Scales to 0–20 across the detonators. With an empty list the loop body never
                    // runs, so the division by Count is never reached.
                    Main.getProgressBarItem().Value = (int)(20.0 * i / saveFile.Detonators.Count);
                    var item = saveFile.Detonators[i];
                    // Electronic detonators are matched on fewer fields than the others, because
                    // their inhole time is kept on each borehole and not on the library entry.
                    if (item.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        // The file's entry is added only when no library entry matches on all
                        // compared fields. If an identical entry already exists, nothing is added
                        // and no rename is recorded, so references by that name resolve to the
                        // existing entry.
                        if (!Main.AllDetonators.Any(x => x.Name == item.Name && x.Color == item.Color && x.Length == item.Length && x.Name == item.Name && x.Scatter == item.Scatter && x.TimeInhole == item.TimeInhole && x.TimeSurface == item.TimeSurface && x.TypeDetonator == item.TypeDetonator))
                        {
                            bool search = true;
                            int count = 2;
                            string oldName = item.Name;
                            // Appends "(n)" with n counting up from 2 until the name is free.
                            // Example: the library has "A" and "A(2)", and an incoming "A" differs
                            // from both. The name becomes "A(2)", which is taken, then "A(3)",
                            // which is free, so A→A(3) is recorded.
                            while (search)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == item.Name))
                                {
                                    item.Name = oldName + "(" + count + ")";
                                    count++;
                                }
                                else
                                {
                                    search = false;
                                }
                            }
                            // When the original name was already free, the loop exits at once and
                            // the recorded pair maps the name to itself.
                            replacements.Add(new replacedName { originalName = oldName, replaced = item.Name });
                            Main.AllDetonators.Add(item);
                        }
                    }
                    else
                    {
                        // Timing and colour are not compared here. Two electronic detonators that
                        // differ only in those fields count as the same entry.
                        if (!Main.AllDetonators.Any(x => x.Name == item.Name && x.Length == item.Length && x.Scatter == item.Scatter && x.TypeDetonator == item.TypeDetonator))
                        {
                            bool search = true;
                            int count = 2;
                            string oldName = item.Name;
                            while (search)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == item.Name))
                                {
                                    item.Name = oldName + "(" + count + ")";
                                    count++;
                                }
                                else
                                {
                                    search = false;
                                }
                            }
                            replacements.Add(new replacedName { originalName = oldName, replaced = item.Name });
                            Main.AllDetonators.Add(item);
                        }
                    }
                }
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    // Explosives fill the 20–40 band of the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / saveFile.Explosives.Count);
                    var item = saveFile.Explosives[i];
                    // Density, length, weight and width are compared with a tolerance of 0.001.
                    // Type and name must be exactly equal.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - item.Density) < 0.001 && Math.Abs(x.Length - item.Length) < 0.001 && Math.Abs(x.Weight - item.Weight) < 0.001 && Math.Abs(x.Width - item.Width) < 0.001 && x.TypeExplosive == item.TypeExplosive && x.ExplosiveName == item.ExplosiveName))
                    {
                        // Uses the same "(n)" renaming scheme as the detonators, applied to
                        // ExplosiveName.
                        bool search = true;
                        int count = 2;
                        string oldName = item.ExplosiveName;
                        while (search)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == item.ExplosiveName))
                            {
                                item.ExplosiveName = oldName + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                search = false;
                            }
                        }
                        replacementsExplosive.Add(new replacedName { originalName = oldName, replaced = item.ExplosiveName });
                        Main.AllExplosives.Add(item);
                    }
                }

                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / saveFile.ChargeRules.Count);
                    // Only the explosive object inside each charge rule is renamed, so the rule
                    // points at the library name its explosive now has. When several renames share
                    // an original name, First takes the earliest one.
                    if (replacementsExplosive.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        var item = saveFile.ChargeRules[i].Explosive;
                        replacedName replacement = replacementsExplosive.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        item.ExplosiveName = replacement.replaced;
                    }
                }
                // This list replaces the empty one created above. It must be set before the
                // borehole loop, because calculateChargeCylinder reads Main.AllChargeRules.
                Main.AllChargeRules = saveFile.ChargeRules;

                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / saveFile.Boreholes.Count);

                    // Only angle, azimuth, diameter, stemming and subdrilling go through the
                    // config. Every other saved field is copied onto the new object below.
                    Borehole item = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    }, true);

                    item.Label = saveFile.Boreholes[i].Label;
                    item.Comment = saveFile.Boreholes[i].Comment;

                    item.Position = saveFile.Boreholes[i].Position;
                    item.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    item.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    item.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    item.Number = saveFile.Boreholes[i].Number;
                    item.LineNumber = saveFile.Boreholes[i].LineNumber;

                    item.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    item.Type = saveFile.Boreholes[i].Type;

                    // Saved boretrack points are converted into XNA Vector3 values.
                    item.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    item.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    item.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    item.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    item.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    item.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    item.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    item.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    item.Crushing = saveFile.Boreholes[i].Crushing;
                    // Decks, auxiliary decks and extra detonators are copied with getCopy. The new
                    // borehole therefore does not share these entries with the saved file object.
                    item.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    item.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    item.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    // Runs after all boretrack fields have been assigned, because the shape is
                    // computed from them.
                    item.calculateBoretrackShape();

                    // An empty name means the borehole has no inhole detonator, and the
                    // constructor's value is kept.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        if (replacements.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            // The renamed value is written back onto the saved entry. The lookup
                            // below reads the name from saveFile.Boreholes[i] again, so it relies
                            // on this assignment reaching that stored entry.
                            var var = saveFile.Boreholes[i];
                            replacedName replacement = replacements.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            var.DetonatorName = replacement.replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            var myDetonator = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // Non-electronic boreholes share the library instance. An electronic
                            // borehole gets its own Detonator whose inhole time is this borehole's
                            // DetonatingTime and whose surface time is 0. This lets each hole keep
                            // a different delay.
                            if (myDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                item.InholeDetonator = myDetonator;
                            }
                            else
                            {
                                item.InholeDetonator = new Detonator()
                                {
                                    Name = myDetonator.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0.0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = myDetonator.Price
                                };
                                item.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }

                        }
                    }

                    Main.getTerrain().BoreholesList.Add(item);
                    // The saved length is applied only after the borehole is in the terrain list.
                    // The charge cylinder is then rebuilt from the rule code and the charge rules
                    // loaded above.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections fill only 80–90 of the progress bar, and no later step moves it
                    // further in this method.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / saveFile.Connections.Count);

                    if (replacements.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var var = saveFile.Connections[i];
                        replacedName replacement = replacements.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        var.DetonatorName = replacement.replaced;
                    }

                    // Both boreholes are found by Number and the detonator by its name after any
                    // rename. If there is no match, First throws, and the catch block abandons the
                    // rest of the load.
                    Connection item = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };

                    Main.getTerrain().ListConnections.Add(item);
                    // update is called after the connection has been added to the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }

                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    // Each crest point is stored twice: as a 0.1-radius sphere in the crest colour
                    // for drawing, and as the raw point.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    // Toe points are handled the same way as the crest points, using the toe
                    // colour.
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }

                // A fresh backup object is created, so backups from a previous design are not
                // carried over.
                Main.backupsForCutAndExpand = new General_Class.backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                // The bench colour comes from the current configuration, not from the file.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
                // The offset backup is rebuilt only when the file has at least one Borehole1
                // entry. Otherwise Main.LineBoreholesOffSetBackup keeps its previous value.
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // BoreholeLineNumber, Borehole1, Borehole2, BoreholeStart and BoreholeNumber
                    // are parallel lists read at the same index, so they must be at least as long
                    // as Borehole1.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber
                        {
                            boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                            v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                            v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                            vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                            boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i]
                        });
                    }

                    // OffSet1 and OffSet2 are read in pairs at the same index, and each pair
                    // becomes one two-point list.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() { new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                            new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z)});
                    }
                }

                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Points are rebuilt with radius 0.3 and a fixed colour. Lines and zones below
                    // find these points by position, so this loop must run before theirs.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // A circle radius below 0.1 clears both circle vertex buffers before
                    // updateCircle runs.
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
                    // Each line end is matched to the first loaded point within 0.15 units. If no
                    // point is that close, First throws and the load stops.
                    DrawPoint dp = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    DrawPoint dt = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(dp, dt, Main, useArrow));
                }

                // afterOpenFile runs before rock properties, blast information, fragmentation, the
                // centre of blast and zones are assigned.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;

                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;

                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> listPoints = new List<DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            // Every loaded point within 0.01 units of a saved zone vertex is
                            // added. A vertex with no close point is skipped, and one close to
                            // several points adds each of them.
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position,
                                new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                listPoints.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The zone colour is stored as a vector whose components are truncated to
                    // integers. For example, (200.7, 10, 0) gives a colour of (200, 10, 0).
                    int R = (int)saveFile.GeometricalZoneColor[i].X;
                    int G = (int)saveFile.GeometricalZoneColor[i].Y;
                    int B = (int)saveFile.GeometricalZoneColor[i].Z;
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(listPoints.Select(x => x.sphere.Position).ToList(), Main, listPoints,
                        saveFile.GeometricalZoneLabel[i], new Color(R, G, B)));
                }

                // Rulers are restored against the borehole list built above, so this must run
                // after the borehole loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);

            }
            catch (Exception ex)
            {
                // Whatever was already assigned before the exception stays in place. Drawing is
                // re-enabled and the exception message is shown to the user.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
