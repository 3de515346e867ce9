/*
 * Loads a save file already opened into Main.SaveFilesOpenFile and rebuilds the scene from it.
 * First it clears the terrain's boreholes, connections, charge rules and crest and toe lists. It
 * then merges the file's detonators and explosives into the global catalogs, renaming any that
 * clash. Charge rules, boreholes and connections are rebuilt next, and they look up detonators and
 * explosives by the renamed names. Last come crest and toe markers, cut-and-expand backups,
 * geometric points, lines and zones, while the progress bar advances from 0 to 90.
 */
using System;
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class;
using Microsoft.Xna.Framework;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        private void load_1_2_34() {
            try
            {
                // Do not draw anything until it is completely rendered
                Main.canIBeDrawed = false;
                
                // Terrain collections are replaced rather than merged, but Main.AllDetonators and
                // Main.AllExplosives are not cleared, so file entries are added to the existing
                // catalogs.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();

                // Cleared here and then replaced by the file's own list once the explosive names
                // have been remapped.
                Main.AllChargeRules = new List<ChargeRule>();

                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                saveFiles saveFile = Main.SaveFilesOpenFile;

                // Records originalName to replaced for every detonator added from the file, even
                // when the name did not change; borehole and connection names are remapped through
                // it later.
                List<replacedName> replacedNamesDetonators = new List<replacedName>();
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // Detonators fill the progress range 0 to 20; for example, i = 5 of 10 gives
                    // 10.
                    Main.getProgressBarItem().Value = (int)(20 * (double)i / saveFile.Detonators.Count);
                    Class.Elements_Class.DetonatorAndConnections.Detonator det = saveFile.Detonators[i];
                    // A file detonator whose properties all match an existing catalog entry is
                    // skipped and not recorded, so references to it resolve to that catalog entry
                    // by name.
                    if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Color == det.Color && x.Length == det.Length && x.Name == det.Name && x.Scatter == det.Scatter && x.TimeInhole == det.TimeInhole && x.TimeSurface == det.TimeSurface && x.TypeDetonator == det.TypeDetonator))
                    {

                        // Appends "(2)", "(3)" and so on until the name is free; for example, with
                        // "A" and "A(2)" already in the catalog, a differing "A" becomes "A(3)".
                        bool changeName = true;
                        int suffix = 2;
                        string detNameOriginal = det.Name;
                        while (changeName)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == det.Name))
                            {
                                // The suffix is always applied to the original name, so suffixes
                                // never pile up as "A(2)(3)".
                                det.Name = detNameOriginal + "(" + suffix + ")";
                                suffix += 1;
                            }
                            else
                            {
                                changeName = false;
                            }
                        }


                        // This is added after the loop, so replaced holds the first free name.
                        replacedNamesDetonators.Add(new replacedName() { originalName = detNameOriginal, replaced = det.Name });

                        Main.AllDetonators.Add(det);
                    }
                }

                // Holds the same mapping as for detonators, but for explosive names, and it is
                // used only to fix up the charge rules.
                List<replacedName> replacedNamesExplosives = new List<replacedName>();
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    // Explosives fill the progress range 20 to 40.
                    Main.getProgressBarItem().Value = (int)(20 + 20 * (double)i / saveFile.Explosives.Count);
                    Class.Elements_Class.Explosives exp = saveFile.Explosives[i];
                    // Numeric fields match within 0.001, and the type and name must match exactly;
                    // an equal explosive is not added and keeps its name.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - exp.Density) < 0.001 && Math.Abs(x.Length - exp.Length) < 0.001 && Math.Abs(x.Weight - exp.Weight) < 0.001 && Math.Abs(x.Width - exp.Width) < 0.001 && x.TypeExplosive == exp.TypeExplosive && x.ExplosiveName == exp.ExplosiveName))
                    {
                        bool changeName = true;
                        int suffix = 2;
                        string expNameOriginal = exp.ExplosiveName;
                        while (changeName)
                        {
                            // Renaming compares names only, so an explosive that differs just in
                            // weight still gets a new name when its name is taken.
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.ExplosiveName))
                            {
                                exp.ExplosiveName = expNameOriginal + "(" + suffix + ")";
                                suffix += 1;
                            }
                            else
                            {
                                changeName = false;
                            }
                        }


                        replacedNamesExplosives.Add(new replacedName() { originalName = expNameOriginal, replaced = exp.ExplosiveName });

                        Main.AllExplosives.Add(exp);
                    }
                }

                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    // Charge rules fill the progress range 40 to 60.
                    Main.getProgressBarItem().Value = (int)(40 + 20 * (double)i / saveFile.ChargeRules.Count);
                    // Only rules whose explosive was added from this file get renamed; the rule's
                    // Explosive object is changed in place.
                    if (replacedNamesExplosives.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Class.Elements_Class.Explosives exp = saveFile.ChargeRules[i].Explosive;
                        // First returns the earliest mapping, and the list can hold only one entry
                        // per original name when the file names are unique.
                        replacedName rep = replacedNamesExplosives.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        exp.ExplosiveName = rep.replaced;
                    }
                }
                // The global rule list becomes the file's list object itself, not a copy.
                Main.AllChargeRules = saveFile.ChargeRules;

                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    // Boreholes fill the progress range 60 to 80.
                    Main.getProgressBarItem().Value = (int)(60 + 20 * (double)i / saveFile.Boreholes.Count);
                    // Angle, azimuth, diameter, stemming and subdrilling go through the
                    // constructor config; every other field is assigned afterwards.
                    Borehole empty = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    }, true);
                    empty.Label = saveFile.Boreholes[i].Label;
                    empty.Comment = saveFile.Boreholes[i].Comment;
                    empty.Position = saveFile.Boreholes[i].Position;
                    empty.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    empty.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    empty.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    empty.Number = saveFile.Boreholes[i].Number;
                    empty.LineNumber = saveFile.Boreholes[i].LineNumber;
                    empty.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    empty.Type = saveFile.Boreholes[i].Type;
                    // Boretrack points are rebuilt as Vector3 before calculateBoretrackShape runs,
                    // since that call comes after all track fields are set.
                    empty.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    empty.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    empty.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    empty.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    empty.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    empty.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    empty.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    empty.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    empty.Crushing = saveFile.Boreholes[i].Crushing;
                    // Decks, auxiliary decks and extra detonators are copied with getCopy, so the
                    // borehole does not hold the file's objects.
                    empty.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    empty.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    empty.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    empty.calculateBoretrackShape();

                    // An empty name means no in-hole detonator; the borehole then keeps whatever
                    // its constructor gave it.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {

                        // Maps the file name to the name used in the catalog; for example, a
                        // detonator renamed to "A(2)" on import is found under that name.
                        if (replacedNamesDetonators.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            boreholesFile bh = saveFile.Boreholes[i];
                            replacedName rep = replacedNamesDetonators.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            bh.DetonatorName = rep.replaced;
                        }

                        // No detonator is assigned if the name is not found in the catalog.
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            Class.Elements_Class.DetonatorAndConnections.Detonator det = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // Non-electronic detonators share the catalog instance across every
                            // borehole that uses them.
                            if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic) { empty.InholeDetonator = det; }
                            else
                            {
                                // Electronic detonators get a private instance per borehole with
                                // TimeSurface 0 and TimeInhole taken from this hole's saved firing
                                // time, so each hole keeps its own delay.
                                empty.InholeDetonator = new Detonator()
                                {
                                    Name = det.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = det.Price
                                };
                                empty.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }
                    Main.getTerrain().BoreholesList.Add(empty);
                    // The length update runs after the borehole is in the list and before the
                    // charge is calculated, so the charge is built against the saved length.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    // The charge cylinder comes from the borehole's ChargeRuleCode, which is
                    // looked up in the charge rules loaded above.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections fill the progress range 80 to 90; nothing later moves the bar.
                    Main.getProgressBarItem().Value = (int)(80 + 10 * (double)i / saveFile.Connections.Count);

                    // The detonator name is remapped the same way as for boreholes before the
                    // lookup at construction.
                    if (replacedNamesDetonators.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        connectionFile bgw = saveFile.Connections[i];
                        replacedName rep = replacedNamesDetonators.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        bgw.DetonatorName = rep.replaced;
                    }

                    // Boreholes are matched by Number, not list position; First throws if a number
                    // or detonator name is missing, and the catch block then stops the load.
                    Connection con = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };

                    Main.getTerrain().ListConnections.Add(con);
                    // update is called only after the connection holds both boreholes and its
                    // detonator.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // SphereCrest and Crest grow in step, so index i refers to the same crest point in
                // both lists.
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    // Marker spheres use a fixed radius of 0.1 and the crest colour already set on
                    // CrestAndToe.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }

                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    // Toe markers mirror the crest handling, but they use ToeColor.
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }

                // A fresh backup object replaces the previous one, so no earlier geometry
                // survives.
                Main.backupsForCutAndExpand = new Class.General_Class.backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                // The bench colour comes from the current configuration, not from the file.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;

                // The offset backup is rebuilt only when the section exists and has at least one
                // entry; otherwise Main.LineBoreholesOffSetBackup is left as it was.
                if (saveFile.BoreholesOffSetToSave != null)
                {
                    if (saveFile.BoreholesOffSetToSave.Borehole1 != null)
                    {
                        if (saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                        {
                            Main.LineBoreholesOffSetBackup = new WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                            // Borehole1 sets the count, and BoreholeLineNumber, Borehole2,
                            // BoreholeStart and BoreholeNumber are read at the same index as
                            // parallel lists.
                            for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                            {
                                Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber()
                                {
                                    boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                                    v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                                    v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                                    vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                                    boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i]
                                });
                            }
                            // Each offset entry pairs OffSet1[i] with OffSet2[i] as a two-point
                            // list.
                            for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                            {
                                Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() {
                                    new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X,saveFile.BoreholesOffSetToSave.OffSet1[i].Y,saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                                    new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X,saveFile.BoreholesOffSetToSave.OffSet2[i].Y,saveFile.BoreholesOffSetToSave.OffSet2[i].Z)
                                });
                            }
                        }
                    }
                }


                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Points get a fixed radius of 0.3 and a fixed colour, no matter what was
                    // saved.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(
                        new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0))
                        );
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // A circle radius below 0.1 counts as no circle, so the point's circle vertex
                    // buffers are cleared before updateCircle.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                {
                    Vector3 start = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                    Vector3 end = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                    bool useArrow = saveFile.GeometricLines[i].UseArrow;
                    // Line ends are matched to existing points within 0.15 units, and First takes
                    // the earliest match; a missing point throws and ends the load.
                    DrawPoint pt1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, start) < 0.15f);
                    DrawPoint pt2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, end) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(pt1, pt2, Main, useArrow));
                }

                // Runs after points and lines are rebuilt and before rock properties, blast
                // information and fragmentation are assigned.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                // Keeps the fragmentation list that was just loaded.
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;

                // GeometricalZone, GeometricalZoneColor and GeometricalZoneLabel are parallel
                // lists read at the same index.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> pointsToCreateZone = new List<DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        // Each saved vertex collects every point within 0.01 units, so a vertex
                        // can add zero points or several, in vertex order and then point-list
                        // order.
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                pointsToCreateZone.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // Colour components are stored as a Vector3 and truncated to int; for example,
                    // 178.9 becomes 178.
                    int r = (int)saveFile.GeometricalZoneColor[i].X;
                    int g = (int)saveFile.GeometricalZoneColor[i].Y;
                    int b = (int)saveFile.GeometricalZoneColor[i].Z;
                    // The zone receives both the matched points and their positions, taken from
                    // the same list.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(pointsToCreateZone.Select(x => x.sphere.Position).ToList(), Main, pointsToCreateZone, saveFile.GeometricalZoneLabel[i], new Color(r, g, b)));
                }
            }
            catch (Exception ex)
            {
                // Whatever was loaded before the failure stays in place; drawing is turned back on
                // so that partial state is shown.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
