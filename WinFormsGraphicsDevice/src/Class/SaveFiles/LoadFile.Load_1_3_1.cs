/*
 * Rebuilds the open project from the saved file record in Main.SaveFilesOpenFile, one stage at a
 * time, and moves the progress bar through the first five stages. Detonators and explosives from
 * the file are merged into the application-wide libraries, and any name that clashes is renamed.
 * Each rename is recorded so that charge rules, boreholes and connections, which refer to these
 * items by name, can be pointed at the new names. Boreholes come next, then connections, crest and
 * toe points, cut-and-expand backups, offset lines, geometric points, lines and zones, rulers and
 * extra costs. The order matters because later stages find earlier objects by number, name or
 * position.
 */
using System.Collections.Generic;
using System;
using Microsoft.Xna.Framework;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using static WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        private void load_1_3_1()
        {
            try
            {
                // Drawing stays off while the terrain lists below are swapped for empty ones, so
                // no frame is rendered from a half-built scene.
                Main.canIBeDrawed = false;

                // The borehole, connection, charge-rule and crest/toe lists are replaced, so the
                // previous project's contents are dropped. Main.AllDetonators and
                // Main.AllExplosives are not cleared, so the file's items are merged into them.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();

                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Everything below reads from this record, so Main.SaveFilesOpenFile must be
                // filled before this method is called.
                saveFiles saveFile = Main.SaveFilesOpenFile;
                
                //Detonators Part
                List<replacedName> listDetonatorNames = new List<replacedName>();
                // These two lists map each name from the file to the name it was added under.
                // Later stages use them to translate name references. A name is mapped even when
                // it did not change, and a detonator or explosive that already exists with
                // identical properties gets no entry.
                List<replacedName> listExplosiveNames = new List<replacedName>();



                // This stage drives the progress bar from 0 to 20. For example, c = 5 of 10
                // detonators gives 20.0 * 5 / 10 = 10.
                for (int c = 0; c < saveFile.Detonators.Count; c++)
                {
                    Main.getProgressBarItem().Value = (int)(20.0 * c / (saveFile.Detonators.Count));

                    Detonator d = saveFile.Detonators[c];
                    // Non-electronic detonators count as already present only when name, colour,
                    // length, scatter, type and both delay times all match. Electronic ones are
                    // matched on name, length, scatter and type only, because their timing is
                    // taken later from each borehole's DetonatingTime.
                    if (d.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        if (!Main.AllDetonators.Any(x => (x.Name == d.Name
                        && x.Color == d.Color
                        && x.Length == d.Length
                        && x.Name == d.Name
                        && x.Scatter == d.Scatter
                        && x.TimeInhole == d.TimeInhole
                        && x.TimeSurface == d.TimeSurface
                        && x.TypeDetonator == d.TypeDetonator)))
                        {
                            // The first pass checks the unchanged name. If it is taken, suffixes
                            // are tried from 2 upward. For example, if "A" and "A(2)" both exist,
                            // the detonator is added as "A(3)".
                            bool isName = true;
                            int i = 2;
                            string originalName = d.Name;
                            while (isName)
                            {
                                if (Main.AllDetonators.Any(x => (x.Name == d.Name)))
                                {
                                    d.Name = originalName + "(" + i.ToString() + ")";
                                    i++;
                                }
                                else
                                {
                                    isName = false;
                                }
                            }
                            listDetonatorNames.Add(new replacedName() { originalName = originalName, replaced = d.Name });

                            Main.AllDetonators.Add(d);
                        }
                    }
                    else
                    {
                        // The electronic case uses the looser match described above, then applies
                        // the same suffix renaming.
                        if (!Main.AllDetonators.Any(x => (x.Name == d.Name && x.Length == d.Length && x.Scatter == d.Scatter && x.TypeDetonator == d.TypeDetonator)))
                        {
                            bool isName = true;
                            int i = 2;
                            string originalName = d.Name;
                            while (isName)
                            {
                                if (Main.AllDetonators.Any(x => (x.Name == d.Name)))
                                {
                                    d.Name = originalName + "(" + i.ToString() + ")";
                                    i++;
                                }
                                else
                                {
                                    isName = false;
                                }
                            }
                            listDetonatorNames.Add(new replacedName() { originalName = originalName, replaced = d.Name });
                            Main.AllDetonators.Add(d);
                        }
                    }
                }


                //Explosives Part
                
                for (int c = 0; c < saveFile.Explosives.Count; c++)
                {
                    // The explosives stage covers 20 to 40 on the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * c / (saveFile.Explosives.Count));
                    Explosives e = saveFile.Explosives[c];
                    // Density, length, weight and width are compared within 0.001, so float
                    // rounding in the file does not cause a duplicate. Type and name must match
                    // exactly.
                    if (!Main.AllExplosives.Any(x => (Math.Abs(x.Density - e.Density) < 0.001
                    && Math.Abs(x.Length - e.Length) < 0.001
                    && Math.Abs(x.Weight - e.Weight) < 0.001
                    && Math.Abs(x.Width - e.Width) < 0.001
                    && x.TypeExplosive == e.TypeExplosive
                    && x.ExplosiveName == e.ExplosiveName)))
                    {
                        // The renaming works as for detonators. For example, an explosive "E" that
                        // clashes becomes "E(2)", or a higher number if that name is also taken.
                        bool isName = true;
                        int i = 2;
                        string originalName= e.ExplosiveName; 
                        while (isName)
                        {
                            if (Main.AllExplosives.Any(x => (x.ExplosiveName == e.ExplosiveName)))
                            {
                                e.ExplosiveName = originalName + "(" + i.ToString() + ")";
                                i++;
                            }
                            else
                            {
                                isName = false;
                            }
                        }
                        listExplosiveNames.Add(new replacedName() { originalName = originalName, replaced = e.ExplosiveName });

                        Main.AllExplosives.Add(e);
                    }
                }

                //Charge Rules Part
                

                for (int c = 0; c < saveFile.ChargeRules.Count; c++)
                {
                    // The charge-rules stage covers 40 to 60 on the progress bar.
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * c / (saveFile.ChargeRules.Count));

                    // Only rules whose explosive name was recorded during the explosives stage are
                    // renamed. The rule's own Explosive object is renamed in place to the name it
                    // was added under.
                    if (listExplosiveNames.Any(x => x.originalName == saveFile.ChargeRules[c].Explosive.ExplosiveName))
                    {
                        Explosives ruleExplosive = saveFile.ChargeRules[c].Explosive;
                        ruleExplosive.ExplosiveName = listExplosiveNames.First(x => (x.originalName == saveFile.ChargeRules[c].Explosive.ExplosiveName)).replaced;
                    }
                }
                // This replaces the empty list created at the top. It must be done before the
                // borehole stage, because calculateChargeCylinder there reads Main.AllChargeRules.
                Main.AllChargeRules = saveFile.ChargeRules;
                
                //boreholes
                for (int c = 0; c < saveFile.Boreholes.Count; c++)
                {
                    // The boreholes stage covers 60 to 80 on the progress bar.
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * c / (saveFile.Boreholes.Count));
                    // The borehole is built from a default config holding the saved angle,
                    // azimuth, diameter, stemming and subdrilling. The remaining saved properties
                    // are then copied onto it one by one.
                    Borehole h = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = saveFile.Boreholes[c].Angle,
                        Azimuth = saveFile.Boreholes[c].Azimuth,
                        Diameter = saveFile.Boreholes[c].Diameter,
                        Stemming = saveFile.Boreholes[c].Stemming,
                        Subdrilling = saveFile.Boreholes[c].Subdrilling
                    }, true);
                    h.Label = saveFile.Boreholes[c].Label;
                    h.Comment = saveFile.Boreholes[c].Comment;
                    h.Position = saveFile.Boreholes[c].Position;
                    h.CylindricalChargeList = saveFile.Boreholes[c].CylindricalCharge1;
                    h.CylindricalVoidList = saveFile.Boreholes[c].CylindricalVoid1;
                    h.FirstBoreholeLoad = saveFile.Boreholes[c].First;
                    h.Number = saveFile.Boreholes[c].Number;
                    h.LineNumber = saveFile.Boreholes[c].LineNumber;
                    h.ChargeRuleCode = saveFile.Boreholes[c].ChargeRule;
                    h.Type = saveFile.Boreholes[c].Type;
                    // Boretrack points are converted into new Vector3 values.
                    h.BoretrackMeasure = saveFile.Boreholes[c].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    h.BoretrackNumber = saveFile.Boreholes[c].BoretrackNumber;
                    h.BoretrackAzimuth = saveFile.Boreholes[c].BoretrackAzimuth;
                    h.WaterColumn = saveFile.Boreholes[c].WaterColumn;
                    h.PositionBurden = new Vector3(saveFile.Boreholes[c].PositionBurden.X, saveFile.Boreholes[c].PositionBurden.Y, saveFile.Boreholes[c].PositionBurden.Z);
                    h.PositionSpacing = new Vector3(saveFile.Boreholes[c].PositionSpacing.X, saveFile.Boreholes[c].PositionSpacing.Y, saveFile.Boreholes[c].PositionSpacing.Z);
                    h.UseBurdenVectorPosition = saveFile.Boreholes[c].UseBurdenPosition;
                    h.UseSpacingVectorPostion = saveFile.Boreholes[c].UseSpacingPosition;
                    h.Crushing = saveFile.Boreholes[c].Crushing;
                    // Decks, auxiliary decks and extra detonators are taken through getCopy, so
                    // the borehole gets its own items rather than the saved file's list entries.
                    h.Deck = saveFile.Boreholes[c].Deck.Select(x => x.getCopy()).ToList();
                    h.DecksAux = saveFile.Boreholes[c].DeckAux.Select(x => x.getCopy()).ToList();
                    h.ExtraDetonators = saveFile.Boreholes[c].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    h.Drilling = saveFile.Boreholes[c].Drilling;
                    // A drilling with an empty name is replaced by one derived from the borehole
                    // diameter, with price 0. For example, a Diameter of 0.1651 gives 0.1651 *
                    // 1000 = 165.1, which rounds to 165, so the name is "165" and the diameter
                    // 165.
                    if (h.Drilling.Name == "")
                    {
                        h.Drilling = new Drilling()
                        {
                            Name = (Math.Round(h.Diameter * 1000, 0)).ToString("0"),
                            Diameter = (int)Math.Round(h.Diameter * 1000, 0),
                            Price = 0
                        };
                    }
                    // The boretrack shape is calculated after the boretrack measures, number and
                    // azimuth above have been set, because it is built from them.
                    h.calculateBoretrackShape();

                    // An empty detonator name leaves the borehole without an in-hole detonator
                    // being assigned here.
                    if (saveFile.Boreholes[c].DetonatorName != "")
                    {

                        // The lookup below reads the name from the saved record, so the rename is
                        // written there first. This lets it match the name the detonator was added
                        // under.
                        if (listDetonatorNames.Any(x => x.originalName == saveFile.Boreholes[c].DetonatorName))
                        {
                            boreholesFile savedBorehole = saveFile.Boreholes[c];
                            savedBorehole.DetonatorName = listDetonatorNames.First(x => x.originalName == saveFile.Boreholes[c].DetonatorName).replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[c].DetonatorName))
                        {
                            Detonator d = Main.AllDetonators.First(x => (x.Name == saveFile.Boreholes[c].DetonatorName));

                            // A non-electronic detonator is shared with the library entry. An
                            // electronic one gets a new Detonator per borehole, with TimeInhole
                            // set to the borehole's own DetonatingTime and TimeSurface set to 0,
                            // so each hole keeps its own delay.
                            if (d.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                h.InholeDetonator = d;
                            }
                            else
                            {
                                h.InholeDetonator = new Detonator()
                                {
                                    Name = d.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = saveFile.Boreholes[c].DetonatingTime,
                                    Price = d.Price
                                };
                                h.DetonatingTime = saveFile.Boreholes[c].DetonatingTime;
                            }
                        }
                    }

                    // The borehole is added to the list before its length is updated and its
                    // charge is calculated, and both calls work on that newly added entry.
                    Main.getTerrain().BoreholesList.Add(h);
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[c].Lenght);
                    // The charge is recalculated from the borehole's charge rule code against the
                    // rules loaded above.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                //Connections Part
                
                for (int d = 0; d < saveFile.Connections.Count; d++)
                {
                    // The connections stage covers 80 to 90 on the progress bar.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * d / (saveFile.Connections.Count));

                    // A connection's detonator name is translated the same way as a borehole's,
                    // and the translated name is then used in the lookup below.
                    if (listDetonatorNames.Any(x => x.originalName == saveFile.Connections[d].DetonatorName))
                    {
                        connectionFile savedConnection = saveFile.Connections[d];
                        savedConnection.DetonatorName = listDetonatorNames.First(x => x.originalName == saveFile.Connections[d].DetonatorName).replaced;
                    }

                    // The boreholes are found by Number and the detonator by name. First throws if
                    // there is no match, which ends the load through the catch below, so this
                    // stage must follow the borehole and detonator stages.
                    Connection c = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x=>(x.Number==saveFile.Connections[d].Borehole1)),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => (x.Number == saveFile.Connections[d].Borehole2)),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[d].DetonatorName)
                    };

                    Main.getTerrain().ListConnections.Add(c);
                    // update is called on each connection after it has been added to the list.
                    Main.getTerrain().ListConnections.Last().update();
                }

                //Reference Points
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    // Each crest and toe position gets a drawable sphere of radius 0.1 in the
                    // crest or toe colour. The sphere list and the position list grow in step,
                    // index for index.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }

                // The cut-and-expand backups are recreated with empty point and line lists, which
                // the geometric stages below fill.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();

                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                // The bench colour comes from the current configuration, not from the file.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;

                //BoreholesOffSet
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<VectorsAndBoreholesNumber>();
                    // Borehole1, Borehole2, BoreholeStart, BoreholeNumber and BoreholeLineNumber
                    // are read as parallel lists sharing index i.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                            v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X,
                            saveFile.BoreholesOffSetToSave.Borehole1[i].Y,
                            saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                            v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X,
                            saveFile.BoreholesOffSetToSave.Borehole2[i].Y,
                            saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                            vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X,
                            saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y,
                            saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                            boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i],
                        }
                        );
                    }
                    // Each OffSet1/OffSet2 pair at the same index becomes one two-element list of
                    // vectors.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                        {
                            new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X,
                            saveFile.BoreholesOffSetToSave.OffSet1[i].Y,
                            saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                            new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X,
                            saveFile.BoreholesOffSetToSave.OffSet2[i].Y,
                            saveFile.BoreholesOffSetToSave.OffSet2[i].Z)
                        });
                    }
                }

                //GeometricPoints

                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Each saved point becomes a DrawPoint of size 0.3 in a fixed colour, and then
                    // its saved circle radius is applied.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X,
                        saveFile.GeometricPoints[i].Position.Y,
                        saveFile.GeometricPoints[i].Position.Z),
                        0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;

                    // When the radius is below 0.1, both circle vertex buffers are cleared before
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
                    Vector3 v1 = new Vector3(saveFile.GeometricLines[i].Position1.X,
                        saveFile.GeometricLines[i].Position1.Y,
                        saveFile.GeometricLines[i].Position1.Z);

                    Vector3 v2 = new Vector3(saveFile.GeometricLines[i].Position2.X,
                        saveFile.GeometricLines[i].Position2.Y,
                        saveFile.GeometricLines[i].Position2.Z);

                    bool useArrow = saveFile.GeometricLines[i].UseArrow;

                    // Line endpoints are matched to the first geometric point within 0.15 of the
                    // saved position. First throws if no point is that close, which ends the load,
                    // so the points must be loaded before the lines.
                    DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
                }

                // afterOpenFile runs after the geometric points and lines exist, and before the
                // rock properties, blast information, zones, rulers and extra costs are set.
                Main.afterOpenFile();

                //Rock Properties
                Main.RockProperties = saveFile.RockProperties;

                //Blast Information
                Main.BlastInformation = saveFile.BlastInformation;
                // The fragmentation list is taken from the file, and eliminateListFragmentation is
                // set to false.
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;

                //Geometrical Zones
                for (int c = 0; c < saveFile.GeometricalZone.Count; c++)
                {
                    // Each zone vertex is matched against every geometric point within 0.01. A
                    // vertex with no match adds nothing, and one that matches several points adds
                    // all of them, so the zone gets the points in the order they were matched.
                    List<DrawPoint> points = new List<DrawPoint>();
                    for (int d = 0; d < saveFile.GeometricalZone[c].Count; d++)
                    {
                        for (int i = 0; i < Main.backupsForCutAndExpand.geometricalPoints.Count; i++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[i].sphere.Position,
                                new Vector3(saveFile.GeometricalZone[c][d].X, saveFile.GeometricalZone[c][d].Y, saveFile.GeometricalZone[c][d].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[i]);
                            }

                        }
                    }

                    // The zone colour is stored as a vector. X, Y and Z are truncated to ints and
                    // used as the red, green and blue channels.
                    int R = (int)saveFile.GeometricalZoneColor[c].X;
                    int G = (int)saveFile.GeometricalZoneColor[c].Y;
                    int B = (int)saveFile.GeometricalZoneColor[c].Z;
                    // The zone is built from the matched points' sphere positions together with
                    // the points themselves, the saved label and that colour.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(x => x.sphere.Position).ToList(),
                        Main, points, saveFile.GeometricalZoneLabel[c], new Color(R, G, B)));
                }

                //Rules
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);

                //ExtraCosts
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();
            }
            catch (Exception ex)
            {
                // Any failure ends the load at the step that failed and turns drawing back on.
                // Whatever was rebuilt up to that point is kept, and the error is shown to the
                // user.
                Main.canIBeDrawed = true;
                // The message shows only the exception's text. The stage that failed and the
                // objects already rebuilt are not reported.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

    }
}
