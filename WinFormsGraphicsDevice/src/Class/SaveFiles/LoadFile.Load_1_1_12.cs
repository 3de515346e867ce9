/*
 * Loads a saved blast design into the live scene held by Main. It works in dependency order:
 * detonators, then explosives, then charge rules, boreholes and connections. A saved detonator or
 * explosive that clashes with a library entry of the same name is renamed, and an
 * originalName-to-replaced map records the change. Later stages rewrite the saved names through
 * that map before they look anything up by name. Crest and toe markers, cut-and-expand backups,
 * borehole offsets and geometric points, lines and zones are rebuilt afterwards, and the
 * surrounding try sends any failure to a single error dialog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Resources;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Rebuilds the scene from Main.SaveFilesOpenFile. Progress runs 0-20 detonators, 20-40
        /// explosives, 40-60 charge rules, 60-80 boreholes, 80-90 connections. Any exception stops
        /// the load where it is, sets canIBeDrawed back to true and shows the error to the user;
        /// anything already replaced stays replaced.
        /// </summary>
        private void load_1_1_12()
        {
            try
            {
                // Drawing is switched off for the whole rebuild. Only the catch block turns it
                // back on, so on success this method leaves it false.
                Main.canIBeDrawed = false;
                //Backup Terrain
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                var saveFile = Main.SaveFilesOpenFile;
                // Each map pairs a saved name with the name the item has after merging. An entry
                // is written for every saved item that gets added, even when the name did not
                // change, and then replaced equals originalName.
                var replacedNameDetonator = new List<replacedName>();
                var replacedExplosives = new List<replacedName>();
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // The loop never runs when Count is 0, so this division cannot be by zero.
                    // With 5 detonators, i = 2 gives 20.0 * 2 / 5 = 8.
                    Main.getProgressBarItem().Value = (int)(20.0 * i / saveFile.Detonators.Count);
                    Detonator detonator = saveFile.Detonators[i];
                    // A saved detonator that equals a library entry on all seven listed fields is
                    // skipped and gets no map entry. References to it by name then resolve to the
                    // existing library detonator with the same name.
                    if (!Main.AllDetonators.Any(x => x.Name == detonator.Name && x.Color == detonator.Color && x.Length == detonator.Length && x.Scatter == detonator.Scatter && x.TimeInhole == detonator.TimeInhole && x.TimeSurface == detonator.TimeSurface && x.TypeDetonator == detonator.TypeDetonator))
                    {
                        var nameRepeat = true;
                        var suffix = 2;
                        string baseName = detonator.Name;
                        // Suffixes grow until the name is free. If "X" and "X(2)" are both taken,
                        // the detonator becomes "X(3)". The saved object is renamed in place, and
                        // that same object is added to the library.
                        while (nameRepeat)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                            {
                                detonator.Name = baseName + "(" + suffix.ToString() + ")";
                                suffix++;
                            }
                            else
                            {
                                nameRepeat = false;
                            }
                        }
                        // Rename lookups later use First, so if two saved detonators share an
                        // original name, every reference maps to the first recorded replacement.
                        replacedNameDetonator.Add(new replacedName { originalName = baseName, replaced = detonator.Name });
                        Main.AllDetonators.Add(detonator);
                    }
                }
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / saveFile.Explosives.Count);
                    Explosives explosive = saveFile.Explosives[i];
                    // Numeric fields count as equal within 0.001 and names must match exactly. A
                    // match means the library explosive is reused and the saved one is dropped.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - explosive.Density) < 0.001 && Math.Abs(x.Length - explosive.Length) < 0.001 && Math.Abs(x.Weight - explosive.Weight) < 0.001 && Math.Abs(x.Width - explosive.Width) < 0.001 && x.TypeExplosive == explosive.TypeExplosive && x.ExplosiveName == explosive.ExplosiveName))
                    {
                        var nameRepeat = true;
                        var suffix = 2;
                        string baseName = explosive.ExplosiveName;
                        // Works like the detonator rename loop: the saved explosive's name gains
                        // "(2)", "(3)" and so on until no library explosive has that name.
                        while (nameRepeat)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == explosive.ExplosiveName))
                            {
                                explosive.ExplosiveName = baseName + "(" + suffix.ToString() + ")";
                                suffix++;
                            }
                            else
                            {
                                nameRepeat = false;
                            }
                        }
                        replacedExplosives.Add(new replacedName { originalName = baseName, replaced = explosive.ExplosiveName });
                        Main.AllExplosives.Add(explosive);
                    }
                }
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / saveFile.ChargeRules.Count);
                    // Only the name of the explosive object held by the rule is rewritten. The
                    // rule keeps its own explosive instance and is not relinked to the object
                    // added to Main.AllExplosives.
                    if (replacedExplosives.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        var ruleExplosive = saveFile.ChargeRules[i].Explosive;
                        var replacement = replacedExplosives.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        ruleExplosive.ExplosiveName = replacement.replaced;
                    }
                }
                // The saved list itself becomes the global rule list, replacing the empty list
                // created above. Borehole charge calculation below reads rules from here, so this
                // assignment must come first.
                Main.AllChargeRules = saveFile.ChargeRules;
                // The price is read once and shared by every electronic detonator created for the
                // boreholes.
                double detonatorPrice = DatabaseExtraction.getElectronicPrice();
                //Boreholes
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / saveFile.Boreholes.Count);
                    // Geometry that the config accepts goes in through the constructor, and the
                    // remaining saved fields are copied onto the new borehole afterwards.
                    var borehole = new Borehole(new DefaultBoreholeConfig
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
                    // Boretrack points are copied into new Vector3 values, so the borehole does
                    // not share the saved point objects.
                    borehole.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    borehole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    borehole.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    borehole.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    borehole.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    borehole.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    borehole.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    // Runs only after all the fields above are set, because the track shape is
                    // derived from the borehole as configured at this point.
                    borehole.calculateBoretrackShape();
                    // An empty name means the borehole has no in-hole detonator to restore. The
                    // constructor's value is left unchanged.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // "Electronic Detonator" is never looked up in the library. Each such
                        // borehole gets its own new detonator whose in-hole time is that
                        // borehole's saved DetonatingTime.
                        if (saveFile.Boreholes[i].DetonatorName != "Electronic Detonator")
                        {
                            // The saved record's name is rewritten first so that the lookup on the
                            // next condition finds a detonator renamed during the merge.
                            if (replacedNameDetonator.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                            {
                                var savedBorehole = saveFile.Boreholes[i];
                                var replacement = replacedNameDetonator.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                                savedBorehole.DetonatorName = replacement.replaced;
                            }
                            // If no library detonator has the name, the borehole keeps the
                            // constructor's detonator and the load continues without an error.
                            if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                            {
                                borehole.InholeDetonator = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            }
                        }
                        else
                        {
                            borehole.InholeDetonator = new Detonator
                            {
                                Name = "Electronic Detonator",
                                TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                TimeSurface = 0,
                                TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                Price = detonatorPrice
                            };
                            borehole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                        }
                    }
                    Main.getTerrain().BoreholesList.Add(borehole);
                    // The saved length is applied after the borehole has its position, track and
                    // detonator. The charge cylinder is then worked out from the rule code against
                    // the merged rule list.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                //Connections
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections take only 80 to 90 of the bar, so with 4 connections, i = 3
                    // gives 80 + (int)(10.0 * 3 / 4) = 87.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / saveFile.Connections.Count);
                    // Connections refer to detonators by saved name, so the merge map is applied
                    // before the detonator lookup below.
                    if (replacedNameDetonator.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var savedConnection = saveFile.Connections[i];
                        var replacement = replacedNameDetonator.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        savedConnection.DetonatorName = replacement.replaced;
                    }
                    // Both boreholes and the detonator are found with First. If a saved borehole
                    // number or detonator name has no match, First throws, and the load stops in
                    // the catch with the boreholes already added.
                    var connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };
                    Main.getTerrain().ListConnections.Add(connection);
                    // Update is called only after the connection is in the terrain list and has
                    // both boreholes and its detonator set.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Each crest point gets a 0.1 sphere in the crest colour. The sphere list and the
                // raw point list grow together, so their indices stay aligned.
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(
                        new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(),
                        Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }

                // Toe points are handled like crest points, with the toe colour.
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(
                        new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(),
                        Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }
                // A fresh backup object replaces any previous one. The bench colour comes from the
                // current configuration, while azimuth, inclination and level come from the file.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
                //Borehole Offset
                if (saveFile.BoreholesOffSetToSave != null)
                {
                    // The offset backup is rebuilt only when the saved Borehole1 list has entries.
                    // Otherwise Main.LineBoreholesOffSetBackup is left as it was.
                    if (saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                    {
                        Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                        // The saved lists are parallel and indexed by Borehole1.
                        // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber must
                        // each be at least as long, or indexing throws and the load stops.
                        for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                            {
                                boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                                v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                                v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                                vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                                boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i]
                            });

                        }

                        // OffSet1[i] and OffSet2[i] form one pair, so OffSet2 must be at least as
                        // long as OffSet1.
                        for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> { 
                            new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z), 
                            new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z)});
                        }
                    }
                }
                

                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Points are rebuilt with a fixed 0.3 size and a fixed colour. Only position
                    // and circle radius come from the file.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(
                        new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(),
                        new Microsoft.Xna.Framework.Color(178, 58, 0))
                        );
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
                    Vector3 v1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                    bool useArrow = saveFile.GeometricLines[i].UseArrow;
                    // Line ends are matched to rebuilt points by position within 0.15, and the
                    // first point in range wins. If a saved end has no point nearby, First throws
                    // and the load stops in the catch.
                    DrawPoint d1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    DrawPoint d2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(d1, d2, Main, useArrow));
                }

                // Rock properties, blast information, fragmentation, blast centre and geometrical
                // zones are assigned only after this call returns.
                Main.afterOpenFile();

                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                // The fragmentation list taken from the file is flagged to be kept.
                Main.eliminateListFragmentation = false;

                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;

                // Each zone vertex is matched against all rebuilt points within 0.01. Every point
                // in range is added, so duplicate points add the same position twice, and a vertex
                // with no match is dropped without an error.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    var listPoints = new List<DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if(Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                listPoints.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The zone is built from the matched points' own positions, not from the saved
                    // coordinates.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(listPoints.Select(x => x.sphere.Position).ToList(), Main, listPoints));
                }
            }
            catch (Exception ex)
            {
                // Drawing is turned back on before the dialog is shown, because the message box
                // waits for the user to close it. Data already replaced is not restored.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        
    }
}
