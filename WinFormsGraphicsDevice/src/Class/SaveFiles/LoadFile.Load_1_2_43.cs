/*
 * Rebuilds the blast scene from the open save file, replacing the terrain's boreholes,
 * connections, charge rules, crest and toe points, and the cut-and-expand backups. Detonators and
 * explosives are merged into the global catalogs instead of replacing them; a saved item that
 * differs from every catalog entry is added under a name made unique with a "(n)" suffix. The
 * old-to-new name pairs recorded during the merge are then used to rewrite the names stored in
 * charge rules, boreholes and connections before those names are looked up. Boreholes must be
 * loaded before connections, geometric lines, zones and rulers, because those steps find boreholes
 * or points by number or position. Any exception stops the rest of the load, re-enables drawing
 * and shows an error box, keeping whatever was built up to that point.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.TerrainClass;
using static WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        private void load_1_2_43()
        {
            try
            {
                // Drawing is switched off while the scene lists are swapped and half-filled; only
                // the failure path below switches it back on.
                Main.canIBeDrawed = false;
                // Fresh lists make the file's content replace the current scene rather than append
                // to it. The detonator and explosive catalogs are deliberately not cleared here,
                // because they are merged further down.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // Entries of this save-file object are modified in place during the load, since
                // renamed detonator and explosive names are written back into them.
                var saveFile = Main.SaveFilesOpenFile;
                // Each pair maps a saved name to the name under which the item was actually added
                // to the catalog. A pair is recorded for every added item, even when no suffix was
                // needed, in which case both names are equal.
                List<replacedName> detonatorsReplaced = new List<replacedName>();
                List<replacedName> explosivesReplaced = new List<replacedName>();
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // The detonator pass fills the progress bar from 0 to 20. With 10 detonators
                    // and i = 5, this is 20*5/10.0 = 10.
                    Main.getProgressBarItem().Value = (int)(20 * i / (double)saveFile.Detonators.Count);
                    var detonator = saveFile.Detonators[i];
                    // Non-electronic detonators count as already known only when their name,
                    // colour, length, scatter, both delay times and type all match a catalog
                    // entry. Electronic detonators, in the else branch, are compared only by name,
                    // length, scatter and type.
                    if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)//Si no es un detonador electronico
                    {
                        // When a full match exists, nothing is added and no pair is recorded.
                        // References to this name then resolve to the existing catalog entry with
                        // the same name.
                        if (!Main.AllDetonators.Any(x => x.Name == detonator.Name && x.Color == detonator.Color && x.Length == detonator.Length && x.Name == detonator.Name && x.Scatter == detonator.Scatter && x.TimeInhole == detonator.TimeInhole && x.TimeSurface == detonator.TimeSurface && x.TypeDetonator == detonator.TypeDetonator))
                        {
                            bool stop = true;
                            int i2 = 2;
                            string name = detonator.Name;
                            // Tries name, then name(2), name(3) and so on until no catalog entry
                            // uses it. For example, if "Fuse" and "Fuse(2)" both exist, the saved
                            // detonator is added as "Fuse(3)".
                            while (stop)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                                {
                                    detonator.Name = name + "(" + i2.ToString() + ")";
                                    i2 = i2 + 1;
                                }
                                else
                                {
                                    stop = false;
                                }
                            }
                            detonatorsReplaced.Add(new replacedName() { originalName = name, replaced = detonator.Name });
                            // The save-file object itself goes into the catalog, now carrying its
                            // possibly changed name.
                            Main.AllDetonators.Add(detonator);
                        }
                    }
                    else
                    {//Si es electronico
                        // Timing and colour are left out of this match, so electronic detonators
                        // with different programmed times still merge into one catalog entry.
                        // Per-borehole times are restored later from DetonatingTime.
                        if (!Main.AllDetonators.Any(x => x.Name == detonator.Name && x.Length == detonator.Length && x.Scatter == detonator.Scatter && x.TypeDetonator == detonator.TypeDetonator))
                        {
                            bool stop = true;
                            int i2 = 2;
                            string name = detonator.Name;
                            while (stop)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                                {
                                    detonator.Name = name + "(" + i2.ToString() + ")";
                                    i2 = i2 + 1;
                                }
                                else
                                {
                                    stop = false;
                                }
                            }
                            detonatorsReplaced.Add(new replacedName() { originalName = name, replaced = detonator.Name });
                            Main.AllDetonators.Add(detonator);
                        }
                    }
                }

                // The explosive pass fills the progress bar from 20 to 40.
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(20 + 20 * i / (double)saveFile.Explosives.Count);
                    var expl = saveFile.Explosives[i];
                    // The numeric fields are compared with a tolerance of 0.001, so a saved
                    // density of 1.2004 matches a catalog density of 1.2. Name and type must match
                    // exactly.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - expl.Density) < 0.001 && Math.Abs(x.Length - expl.Length) < 0.001 && Math.Abs(x.Weight - expl.Weight) < 0.001 && Math.Abs(x.Width - expl.Width) < 0.001 && x.TypeExplosive == expl.TypeExplosive && x.ExplosiveName == expl.ExplosiveName))
                    {
                        bool stop = true;
                        int i2 = 2;
                        string name = expl.ExplosiveName;
                        // Uses the same suffix scheme as the detonators, applied to ExplosiveName.
                        while (stop)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == expl.ExplosiveName))
                            {
                                expl.ExplosiveName = name + "(" + i2.ToString() + ")";
                                i2 = i2 + 1;
                            }
                            else
                            {
                                stop = false;
                            }
                        }
                        explosivesReplaced.Add(new replacedName() { originalName = name, replaced = expl.ExplosiveName });
                        Main.AllExplosives.Add(expl);
                    }
                }
                // The charge-rule pass fills the progress bar from 40 to 60. It renames each
                // rule's explosive to the name the explosive was given in the catalog.
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(40 + 20 * i / (double)saveFile.ChargeRules.Count);
                    if (explosivesReplaced.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        var ruleExplosive = saveFile.ChargeRules[i].Explosive;
                        // If several pairs share the original name, the first one recorded wins.
                        var re = explosivesReplaced.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        ruleExplosive.ExplosiveName = re.replaced;
                    }
                }
                // The rule list is taken over whole from the file. It has to be in place before
                // the borehole loop, which calculates each cylindrical charge against
                // Main.AllChargeRules.
                Main.AllChargeRules = saveFile.ChargeRules;
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    // The borehole pass fills the progress bar from 60 to 80.
                    Main.getProgressBarItem().Value = (int)(60 + 20 * i / (double)saveFile.Boreholes.Count);
                    // Geometry that the constructor needs is passed through a
                    // DefaultBoreholeConfig built from the saved values. Everything else is copied
                    // onto the new borehole afterwards.
                    Borehole b = new Borehole(new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.DefaultBoreholeConfig()
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling,
                    }, true);
                    b.Label = saveFile.Boreholes[i].Label;
                    b.Comment = saveFile.Boreholes[i].Comment;
                    b.Position = saveFile.Boreholes[i].Position;
                    b.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    b.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    b.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    b.Number = saveFile.Boreholes[i].Number;
                    b.LineNumber = saveFile.Boreholes[i].LineNumber;
                    b.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    b.Type = saveFile.Boreholes[i].Type;
                    // Boretrack points are copied into new Vector3 values. They must be set,
                    // together with BoretrackNumber and BoretrackAzimuth, before
                    // calculateBoretrackShape runs below.
                    b.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    b.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    b.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    b.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    b.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    b.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    b.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    b.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    b.Crushing = saveFile.Boreholes[i].Crushing;
                    // Decks, auxiliary decks and extra detonators are copied item by item with
                    // getCopy.
                    b.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    b.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    b.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    b.Drilling = saveFile.Boreholes[i].Drilling;
                    // A drilling with an empty name gets a default derived from the borehole
                    // diameter. With Diameter 0.165, both the name "165" and the integer diameter
                    // 165 come from Math.Round(0.165*1000), and the price is 0.
                    if(b.Drilling.Name == "")
                    {
                        b.Drilling = new Drilling()
                        {
                            Name = String.Format("{0:0}", Math.Round(b.Diameter * 1000, 0)),
                            Diameter = (int)Math.Round(b.Diameter * 1000, 0),
                            Price = 0
                        };
                    }
                    b.calculateBoretrackShape();

                    // An empty detonator name leaves InholeDetonator as the constructor set it.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // The saved borehole entry is rewritten to the catalog name before the
                        // lookup, so the lookup finds the renamed detonator.
                        if (detonatorsReplaced.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            var bb = saveFile.Boreholes[i];
                            var re = detonatorsReplaced.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            bb.DetonatorName = re.replaced;
                        }
                        // If no catalog detonator has the name, the borehole keeps its constructor
                        // detonator and no error is raised.
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            var de = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // Non-electronic boreholes share the catalog instance. Electronic ones
                            // get their own Detonator whose in-hole time is the borehole's saved
                            // DetonatingTime, so two holes using the same electronic type can fire
                            // at different times.
                            if (de.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                b.InholeDetonator = de;
                            }
                            else
                            {
                                b.InholeDetonator = new Detonator()
                                {
                                    Name = de.Name,
                                    TypeDetonator = typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = de.Price,
                                };
                                b.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }
                    Main.getTerrain().BoreholesList.Add(b);
                    // The saved length is applied after the borehole is added, and before the
                    // charge calculation below, which works on this same borehole.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);

                    //Calcula la carga cilindrica
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                // The connection pass fills the progress bar from 80 to 90.
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(80 + 10 * i / (double)saveFile.Connections.Count);
                    // The saved detonator name is remapped first, because the lookup below uses
                    // First and would throw on a name that exists only under its new suffix.
                    if (detonatorsReplaced.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var det = saveFile.Connections[i];
                        var re = detonatorsReplaced.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        det.DetonatorName = re.replaced;
                    }
                    // Both ends are found by borehole Number. If either number or the detonator
                    // name has no match, First throws and the catch block ends the whole load.
                    Connection c = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName),
                    };
                    Main.getTerrain().ListConnections.Add(c);
                    // update runs only after the connection is in the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Each crest point is stored twice: once as a 0.1 sphere in the crest colour for
                // drawing, and once as a raw point, keeping the two lists the same length and
                // order.
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                // Toe points follow the same scheme, using the toe colour.
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }
                // A new backup object replaces any previous one. The bench colour is taken from
                // the current configuration, not from the file.
                Main.backupsForCutAndExpand = new WinFormsGraphicsDevice.Class.General_Class.backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;

                if (saveFile.BoreholesOffSetToSave != null)
                {
                    // The offset backup is rebuilt only when the file holds at least one Borehole1
                    // entry. Otherwise Main.LineBoreholesOffSetBackup keeps its previous value.
                    if (saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                    {
                        Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();

                        // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read
                        // at the same index as Borehole1. Each must have at least as many entries
                        // as Borehole1, or the indexing throws.
                        for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                            {
                                boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                                v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                                v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                                vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                                boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i]
                            });
                        }

                        // OffSet1 and OffSet2 are paired by index, and each pair becomes a
                        // two-point list.
                        for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                            {
                                new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                                new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z)
                            });
                        }

                    }
                }


                // Geometric points are rebuilt as 0.3 spheres in a fixed colour. Lines and zones
                // are loaded later because they locate these points by position.
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z),
                                                                                                                                                                    0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // A radius below 0.1 means no circle: both circle vertex buffers are cleared
                    // before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                {
                    var p1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                    var p2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                    var f = saveFile.GeometricLines[i].UseArrow;
                    // Each end of a line is tied to the first loaded point lying within 0.15 of
                    // it. If no point is that close, First throws and the load stops.
                    var d1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, p1) < 0.15);
                    var d2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, p2) < 0.15);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line(d1, d2, Main, f));
                }
                // afterOpenFile is called here, before the rock, blast and fragmentation data and
                // the blast centre are taken from the file.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;

                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;

                // A zone collects every loaded point within 0.01 of each of its saved vertices, in
                // vertex order. A vertex with no nearby point is skipped, and one near two points
                // adds both.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    var d = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01)
                            {
                                d.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The zone colour is stored as a Vector3 whose X, Y and Z components are
                    // truncated to int to give the red, green and blue values.
                    var r = (int)saveFile.GeometricalZoneColor[i].X;
                    var g = (int)saveFile.GeometricalZoneColor[i].Y;
                    var b = (int)saveFile.GeometricalZoneColor[i].Z;
                    // The label and colour lists are read at the zone's index, so they must be at
                    // least as long as GeometricalZone.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone(d.Select(x => x.sphere.Position).ToList(), Main, d, saveFile.GeometricalZoneLabel[i], new Color(r, g, b)));
                }

                // Rulers are built last because toBeLoaded receives the completed borehole list.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
            }
            catch (Exception ex)
            {
                // Any failure above lands here. Lists already replaced at the start stay partly
                // filled, drawing is turned back on, and the exception message is shown.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }
    }
}
