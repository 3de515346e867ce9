/*
 * Rebuilds the open project from the save data already held in Main.SaveFilesOpenFile, replacing
 * the terrain's boreholes, connections, crest and toe, charge rules and cut-and-expand geometry.
 * Detonators and explosives from the file are merged into the existing global catalogues rather
 * than replacing them. An incoming item whose name is taken by a different item is renamed with a
 * numeric suffix, and that rename is carried into every charge rule, borehole and connection that
 * refers to it. The order matters: catalogues come first, then charge rules, then boreholes, then
 * connections and geometry, because each later stage looks up objects built by the earlier ones.
 */
using DevComponents.DotNetBar;
using System;
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using System.Data;
using WinFormsGraphicsDevice.Class.Elements_Class;
using System.Drawing;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using System.Xml.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Progress moves through fixed bands as it works: 0–20 detonators, 20–40 explosives, 40–60
        /// charge rules, 60–80 boreholes and 80–90 connections; the remaining stages do not touch
        /// the bar.
        /// </summary>
        private void load_1_3_2()
        {
            try
            {
                // Drawing is switched off while the lists below are being swapped out and
                // refilled; the catch block switches it back on if loading fails.
                Main.canIBeDrawed = false;

                // The terrain collections and the charge-rule list are reset so the load replaces
                // the scene instead of appending to it; Main.AllDetonators and Main.AllExplosives
                // are not reset, so file entries are merged into them.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                saveFiles saveFile = Main.SaveFilesOpenFile;

                // Each entry maps a name as written in the file to the name it was given in the
                // catalogue, so later stages that still hold the file's name can be pointed at the
                // right catalogue item.
                var ChangeNameDetonator = new List<replacedName>();
                var ChangeNameExplosive = new List<replacedName>();

                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // Scales the index into the 0–20 band; for example i = 5 of 10 detonators
                    // gives (int)(20.0 * 5 / 10) = 10. An empty list never enters the loop, so the
                    // division is never reached with a zero count.
                    Main.getProgressBarItem().Value = (int)(20.0 * i / saveFile.Detonators.Count);

                    Detonator det = saveFile.Detonators[i];
                    // Non-electronic detonators are matched on their full timing data, while
                    // electronic ones are matched only on name, length, scatter and type, because
                    // their timing is stored per borehole (see the DetonatingTime handling further
                    // down).
                    if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        // When an identical detonator already exists the file's copy is dropped
                        // and no rename is recorded, so later name lookups land on the existing
                        // catalogue entry.
                        if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Color == det.Color && x.Length == det.Length && x.Name == det.Name && x.Scatter == det.Scatter && x.TimeInhole == det.TimeInhole && x.TimeSurface == det.TimeSurface && x.TypeDetonator == det.TypeDetonator))
                        {
                            bool founded = true;
                            int j = 2;
                            string prev = det.Name;
                            // Tries suffixes until the name is free. For example, if "A" and
                            // "A(2)" are already taken, the loop tries "A(2)", then "A(3)", and
                            // stops there. If the original name is free, the loop exits on its
                            // first check and the name stays unchanged.
                            while (founded)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == det.Name))
                                {
                                    det.Name = prev + "(" + j.ToString() + ")";
                                    j++;
                                }
                                else
                                {
                                    founded = false;
                                }
                            }
                            // The pair is recorded even when no suffix was needed; in that case
                            // originalName and replaced are equal and the later substitution has
                            // no effect.
                            ChangeNameDetonator.Add(new replacedName { originalName = prev, replaced = det.Name });
                            Main.AllDetonators.Add(det);
                        }
                    }
                    else
                    {
                        if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Length == det.Length && x.Scatter == det.Scatter && x.TypeDetonator == det.TypeDetonator))
                        {
                            bool founded = true;
                            int j = 2;
                            string prev = det.Name;
                            while (founded)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == det.Name))
                                {
                                    det.Name = prev + "(" + j.ToString() + ")";
                                    j++;
                                }
                                else
                                {
                                    founded = false;
                                }
                            }
                            ChangeNameDetonator.Add(new replacedName { originalName = prev, replaced = det.Name });
                            Main.AllDetonators.Add(det);
                        }
                    }
                }


                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    // Uses the 20–40 band; with 4 explosives, i = 2 gives 20 + (int)(20.0 * 2 / 4)
                    // = 30.
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / saveFile.Explosives.Count);

                    Explosives ex = saveFile.Explosives[i];
                    // Numeric fields are compared with a 0.001 tolerance rather than exact
                    // equality, so values that differ only by tiny floating-point drift still
                    // count as the same explosive; the type and the name must match exactly.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - ex.Density) < 0.001 && Math.Abs(x.Length - ex.Length) < 0.001 && Math.Abs(x.Weight - ex.Weight) < 0.001 && Math.Abs(x.Width - ex.Width) < 0.001 && x.TypeExplosive == ex.TypeExplosive && x.ExplosiveName == ex.ExplosiveName))
                    {
                        bool founded = true;
                        int j = 2;
                        string prev = ex.ExplosiveName;
                        // Uses the same suffix scheme as for detonators, but checked against
                        // explosive names only.
                        while (founded)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == ex.ExplosiveName))
                            {
                                ex.ExplosiveName = prev + "(" + j.ToString() + ")";
                                j++;
                            }
                            else
                            {
                                founded = false;
                            }
                        }

                        ChangeNameExplosive.Add(new replacedName { originalName = prev, replaced = ex.ExplosiveName });
                        Main.AllExplosives.Add(ex);
                    }
                }

                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / saveFile.ChargeRules.Count);

                    // The explosive object inside the rule has its name rewritten in place, so the
                    // rule refers to the renamed catalogue entry. Rules whose explosive matched an
                    // existing catalogue item have no map entry and keep their name.
                    if (ChangeNameExplosive.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Explosives e = saveFile.ChargeRules[i].Explosive;
                        replacedName change = ChangeNameExplosive.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        e.ExplosiveName = change.replaced;
                    }
                }

                // The file's rule list becomes the global list; it has to be in place before the
                // borehole loop, because calculateChargeCylinder reads Main.AllChargeRules.
                Main.AllChargeRules = saveFile.ChargeRules;

                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / saveFile.Boreholes.Count);
                   
                    // Geometry that drives the borehole's shape goes through the constructor
                    // config; everything else is assigned field by field below.
                    var newBorehole = new Borehole(new DefaultBoreholeConfig() { Angle = saveFile.Boreholes[i].Angle, Azimuth = saveFile.Boreholes[i].Azimuth, Diameter = saveFile.Boreholes[i].Diameter, Stemming = saveFile.Boreholes[i].Stemming, Subdrilling = saveFile.Boreholes[i].Subdrilling }, true);
                    newBorehole.Label = saveFile.Boreholes[i].Label;
                    newBorehole.Comment = saveFile.Boreholes[i].Comment;
                    newBorehole.Position = saveFile.Boreholes[i].Position;

                    newBorehole.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    newBorehole.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;

                    newBorehole.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    newBorehole.Number = saveFile.Boreholes[i].Number;
                    newBorehole.LineNumber = saveFile.Boreholes[i].LineNumber;
                    newBorehole.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    newBorehole.Type = saveFile.Boreholes[i].Type;
                    // The saved boretrack points are converted into new Vector3 values one by one.
                    newBorehole.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    newBorehole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    newBorehole.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    newBorehole.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    newBorehole.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    newBorehole.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    newBorehole.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    newBorehole.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    newBorehole.Crushing = saveFile.Boreholes[i].Crushing;
                    // Deck, DeckAux and ExtraDetonators entries each pass through getCopy before
                    // being attached to the new borehole.
                    newBorehole.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    newBorehole.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    newBorehole.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();


                    newBorehole.Drilling = saveFile.Boreholes[i].Drilling;

                    // A saved drilling with no name is replaced by one derived from the diameter:
                    // Diameter 0.165 gives Math.Round(165.0) = 165, so Name is "165", Diameter is
                    // 165 and Price is 0.
                    if (newBorehole.Drilling.Name == "")
                    {
                        newBorehole.Drilling = new Drilling
                        {
                            Name = string.Format("{0:0}", Math.Round(newBorehole.Diameter * 1000f, 0)),
                            Diameter = (int)Math.Round(newBorehole.Diameter * 1000f, 0),
                            Price = 0
                        };
                    }

                    // Runs after the boretrack measurements, number and azimuth have been
                    // assigned, because it works from those values.
                    newBorehole.calculateBoretrackShape(); //recalculo el boretrack

                    // Boreholes with no detonator name keep whatever InholeDetonator the
                    // constructor gave them. A name that is not found in the catalogue, even after
                    // renaming, is likewise left unassigned.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // The saved record's DetonatorName is rewritten in place, so the lookup
                        // just below uses the catalogue's name.
                        if (ChangeNameDetonator.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            boreholesFile det = saveFile.Boreholes[i];
                            replacedName change = ChangeNameDetonator.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            det.DetonatorName = change.replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            Detonator d = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);

                            // Non-electronic detonators are shared by reference with the
                            // catalogue. Electronic ones get a fresh instance per borehole whose
                            // TimeInhole is that borehole's saved DetonatingTime and whose
                            // TimeSurface is 0, so each hole keeps its own delay.
                            if (d.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                newBorehole.InholeDetonator = d;
                            }
                            else
                            {
                                newBorehole.InholeDetonator = new Detonator
                                {
                                    Name = d.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = d.Price
                                };
                                newBorehole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }

                    Main.getTerrain().BoreholesList.Add(newBorehole);

                    // The saved length (field Lenght) is applied only after the borehole is in the
                    // terrain list and its boretrack shape has been computed.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);

                    // Fills the borehole's charge from its rule code and the rule list set above,
                    // so this call must come after updateLength.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections use a narrower 80–90 band; for example i = 3 of 6 gives 80 +
                    // (int)(10.0 * 3 / 6) = 85.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / saveFile.Connections.Count);

                    // The saved connection's detonator name is updated in place before the
                    // catalogue lookup below.
                    if (ChangeNameDetonator.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        connectionFile det = saveFile.Connections[i];
                        replacedName change = ChangeNameDetonator.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        det.DetonatorName = change.replaced;
                    }

                    // Both boreholes are found by Number and the detonator by name using First.
                    // Any missing match throws, which ends the load in the catch block, with the
                    // connections added so far left in place.
                    Connection c = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName),
                    };

                    Main.getTerrain().ListConnections.Add(c);

                    // update is called only after the connection has been added to the terrain
                    // list.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Crest and toe each keep two parallel lists: a 0.1-radius marker sphere in the
                // terrain's crest or toe color, and the raw point at the same index.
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

                // A fresh backup object is created. Bench azimuth, inclination and level come from
                // the file, but the bench color is taken from the current configuration.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;

                // The offset backup is rebuilt only when the file holds at least one Borehole1
                // entry; otherwise Main.LineBoreholesOffSetBackup is left as it was.
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();

                    // BoreholeLineNumber, Borehole1, Borehole2, BoreholeStart and BoreholeNumber
                    // are parallel lists read at the same index, with Borehole1's count setting
                    // the length.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                            v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                            v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                            vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                            boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i],
                        });
                    }

                    // OffSet1[i] and OffSet2[i] are paired into one two-point list per entry.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> {
                            new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                            new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z)
                        });
                    }
                }
              
                
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Every point is drawn with a 0.3 radius in the fixed color (178, 58, 0); only
                    // its position and circleRadio come from the file.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0))
                    {
                        circleRadio = saveFile.GeometricPoints[i].CircleRadio,
                    });

                    // When circleRadio is below 0.1, both circle vertex buffers are cleared before
                    // updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                // Lines are rebuilt after all the points exist. Each end is bound to the first
                // point whose sphere lies within 0.15 of the saved position; if no point is that
                // close, First throws and the load stops in the catch block.
                for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);

                    bool useArrow = saveFile.GeometricLines[i].UseArrow;

                    DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2,Main, useArrow));
                }

                // afterOpenFile runs before rock properties, blast information, fragmentation and
                // the blast centre are assigned, so it sees the values those fields held before
                // this assignment.
                Main.afterOpenFile();

                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;

                // Zones are rebuilt from the already-loaded points using a tighter 0.01 tolerance.
                // Every point within range of a saved vertex is added, so two overlapping points
                // would both be added, and a vertex with no match is simply skipped.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> points = new List<DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }


                    // The color is stored as a Vector3 and each component is truncated to an int;
                    // for example (255.0, 128.9, 0.0) gives Color(255, 128, 0).
                    // GeometricalZoneColor and GeometricalZoneLabel are read at the same index as
                    // the zone.
                    int red = (int)saveFile.GeometricalZoneColor[i].X;
                    int green = (int)saveFile.GeometricalZoneColor[i].Y;
                    int blue = (int)saveFile.GeometricalZoneColor[i].Z;
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, points, saveFile.GeometricalZoneLabel[i],
                        new Microsoft.Xna.Framework.Color(red, green, blue)));
                }

                // Rulers are rebuilt against the freshly loaded borehole list, so this must come
                // after the borehole loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
                // Each extra cost passes through getCopy before being stored on the terrain.
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();
            }
            catch (Exception ex)
            {
                // Any exception, including a failed First lookup, ends the load here. Everything
                // built so far stays in place, drawing is turned back on and the error is shown.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

    }
}
