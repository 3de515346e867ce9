/*
 * Loads a save file that has already been read into Main.SaveFilesOpenFile and rebuilds the scene
 * from it: boreholes, connections, crest and toe, geometric helpers, rulers and blast data.
 * Detonators and explosives are merged into the catalogs the program already holds, not replaced.
 * A saved entry whose name clashes with a different catalog entry gets a "(n)" suffix, and
 * replacedName records map old names to new ones. Boreholes, charge rules and connections are then
 * rewritten through those maps, so the stages must run in the order shown. The progress bar moves
 * through 0–90 across the stages. Any exception stops the load and is reported in a message box.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using RFID_dll;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Media;
using System.Windows.Forms;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Vector4 = Microsoft.Xna.Framework.Vector4;
using static WinFormsGraphicsDevice.Class.SaveFiles.LoadFile;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        private void load_1_4_49()
        {
            try
            {
                // Drawing is switched off while the scene lists are torn down and refilled. On the
                // success path this method never sets it back; only the catch block turns it on.
                Main.canIBeDrawed = false;
                // These scene collections are replaced with empty lists, so loaded items replace
                // the current ones. AllDetonators and AllExplosives are not cleared; saved entries
                // are merged into them.
                Main.getTerrain().BoreholesList = new List<Elements_Class.Borehole.Borehole>();
                Main.getTerrain().ListConnections = new List<Elements_Class.DetonatorAndConnections.Connection>();
                Main.AllChargeRules = new List<Elements_Class.Borehole.ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // The save file object must already be loaded before this method runs. Several of
                // its lists and names are rewritten in place below.
                var saveFile = Main.SaveFilesOpenFile;
                // Each entry maps a saved name to the name used after merging. When no suffix was
                // needed, the entry maps the name to itself.
                var replacedDetonators = new List<replacedName>();
                var replacedExplosives = new List<replacedName>();
                // Theoretical burden, spacing and bench height come straight from the file.
                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                Main.TheoreticalBenchHigh = saveFile.TheoreticalBenchHigh;
                //allows the feature of new detonators' name to have different detonators in the same save.
                Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();
                Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // Detonators take the 0–20 range of the progress bar. For example, item 5 of
                    // 10 gives (int)(20 * 0.5) = 10.
                    Main.getProgressBarItem().Value = (int)(20 * ((double)i / saveFile.Detonators.Count));
                    var dd = saveFile.Detonators[i];

                    // Non-electronic detonators count as already present only if name, colour,
                    // length, scatter and both times all match. Electronic ones compare only name,
                    // length, scatter and type, because their delay is set per hole further down.
                    if (dd.TypeDetonator != Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                    {
                        if (!Main.AllDetonators.Any(x => x.Name == dd.Name && x.Color == dd.Color && x.Length == dd.Length && x.Name == dd.Name && x.Scatter == dd.Scatter && x.TimeInhole == dd.TimeInhole && x.TimeSurface == dd.TimeSurface && x.TypeDetonator == dd.TypeDetonator))
                        {
                            // No identical detonator exists, so the loop looks for an unused name.
                            // If "Det" is taken, it tries "Det(2)", then "Det(3)", and so on. If
                            // the name is free on the first check, it is kept unchanged.
                            bool go = true;
                            int number = 2;
                            var originalName = dd.Name;
                            while (go)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == dd.Name))
                                {
                                    dd.Name = originalName + "(" + number + ")";
                                    number++;
                                }
                                else
                                {
                                    go = false;
                                }
                            }
                            // The mapping is recorded even when the name did not change. This lets
                            // the borehole and connection stages rename saved references without
                            // checking which case happened.
                            replacedDetonators.Add(new replacedName()
                            {
                                originalName = originalName,
                                replaced = dd.Name
                            });
                            Main.AllDetonators.Add(dd);
                        }
                    }
                    else
                    {
                        // For electronic types, a catalog entry that differs only in times or
                        // colour counts as the same detonator, and the saved one is not added.
                        if (!Main.AllDetonators.Any(x => x.Name == dd.Name && x.Length == dd.Length && x.Scatter == dd.Scatter && x.TypeDetonator == dd.TypeDetonator))
                        {
                            bool go = true;
                            int number = 2;
                            var originalName = dd.Name;
                            while (go)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == dd.Name))
                                {
                                    dd.Name = originalName + "(" + number + ")";
                                    number++;
                                }
                                else
                                {
                                    go = false;
                                }
                            }
                            replacedDetonators.Add(new replacedName()
                            {
                                originalName = originalName,
                                replaced = dd.Name
                            });
                            Main.AllDetonators.Add(dd);
                        }
                    }
                }
                // Candidate explosives are collected here first and filtered before any are added
                // to the catalog. Each candidate gets a replacedExplosives entry at the same
                // moment, so both lists stay index-aligned.
                var explosivesOld = new List<Elements_Class.Explosives>();
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    // Explosives take the 20–40 range of the progress bar.
                    Main.getProgressBarItem().Value = (int)(20 + 20 * ((double)i / saveFile.Explosives.Count));
                    var ex = saveFile.Explosives[i];
                    // Density, length, weight and width match within 0.001; type and name must
                    // match exactly. A saved explosive that passes this test reuses the catalog
                    // entry and adds nothing.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - ex.Density) < 0.001 && Math.Abs(x.Length - ex.Length) < 0.001 && Math.Abs(x.Weight - ex.Weight) < 0.001 && Math.Abs(x.Width - ex.Width) < 0.001 && x.TypeExplosive == ex.TypeExplosive && x.ExplosiveName == ex.ExplosiveName))
                    {
                        // Same suffix search as for detonators. "ANFO" becomes "ANFO(2)" or the
                        // next free number when a different explosive already uses the name.
                        bool go = true;
                        int number = 2;
                        var originalName = ex.ExplosiveName;
                        while (go)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == ex.ExplosiveName))
                            {
                                ex.ExplosiveName = originalName + "(" + number + ")";
                                number++;
                            }
                            else
                            {
                                go = false;
                            }
                        }
                        replacedExplosives.Add(new replacedName()
                        {
                            originalName = originalName,
                            replaced = ex.ExplosiveName
                        });
                        explosivesOld.Add(ex);
                    }
                }
                // Keeps only candidates that a charge rule uses (by new or original name) or that
                // a borehole with InputedCharge > 0 uses by its current name. Index i in
                // replacedExplosives refers to the same candidate because both lists were filled
                // together.
                explosivesOld = explosivesOld.Where((x, i) => saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == replacedExplosives[i].originalName) || saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();
                Main.AllExplosives.AddRange(explosivesOld);
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    // Charge rules take the 40–60 range of the progress bar.
                    Main.getProgressBarItem().Value = (int)(40 + 20 * ((double)i / saveFile.ChargeRules.Count));
                    // Points each charge rule's explosive at its merged name, so the rules match
                    // catalog entries after any rename.
                    if (replacedExplosives.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        saveFile.ChargeRules[i].Explosive.ExplosiveName = replacedExplosives.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName).replaced;
                    }
                }
                // The save file's own rule list becomes the global list. calculateChargeCylinder
                // below reads rules from it.
                Main.AllChargeRules = saveFile.ChargeRules;
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    // Boreholes take the 60–80 range of the progress bar.
                    Main.getProgressBarItem().Value = (int)(60 + 20 * ((double)i / saveFile.Boreholes.Count));
                    // A hole's own explosive is checked against the catalog by name. This is
                    // separate from the earlier merge, which did not rename borehole references.
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else
                        {
                            // The name exists but compareTwoExplosives says the properties differ.
                            // The search starts at "(2)" and stops at the first free suffix, e.g.
                            // "Emulsion(2)" taken gives "Emulsion(3)".
                            if (!Elements_Class.Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                            {
                                string backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                int backupNumber = 2;
                                while (Main.AllExplosives.Any(x => x.ExplosiveName == (backupExpName + "(" + backupNumber + ")")))
                                {
                                    backupNumber++;
                                }
                                string newName = backupExpName + "(" + backupNumber + ")";
                                string oldName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                // This and every later hole in the file that uses the clashing name
                                // is renamed at once. Later holes then find the renamed explosive already
                                // present and skip this branch.
                                for (int j = i; j < saveFile.Boreholes.Count; j++)
                                {
                                    if (saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName == oldName)
                                    {
                                        saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName = newName;
                                    }
                                }
                                // The renamed explosive is added, so the lookup at the
                                // InputedChargeExplosive assignment finds it under its new name.
                                Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                            }
                        }
                    }
                    // The hole starts from a config holding the saved geometry. Every other
                    // property is then copied from the saved record one by one.
                    var bh = new Elements_Class.Borehole.Borehole(new Elements_Class.Borehole.DefaultBoreholeConfig
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    }, true);
                    bh.Label = saveFile.Boreholes[i].Label;
                    bh.Comment = saveFile.Boreholes[i].Comment;
                    bh.Position = saveFile.Boreholes[i].Position;
                    bh.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    bh.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    bh.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    bh.Number = saveFile.Boreholes[i].Number;
                    bh.LineNumber = saveFile.Boreholes[i].LineNumber;
                    bh.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    bh.Type = saveFile.Boreholes[i].Type;
                    // Each saved boretrack point is copied component-wise into an XNA Vector3.
                    bh.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    bh.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    bh.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    bh.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    bh.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    bh.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    bh.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    bh.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    bh.Crushing = saveFile.Boreholes[i].Crushing;
                    // Deck, deck-aux and extra-detonator entries each go through getCopy. The
                    // charge and void lists above are assigned as they are.
                    bh.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    bh.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    bh.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    bh.GlobalId = saveFile.Boreholes[i].GlobalId;
                    bh.InputedCharge = saveFile.Boreholes[i].InputedCharge;
                    // An empty or unknown explosive name falls back to the first catalog explosive
                    // not named "DECK". If no such explosive exists, First throws and the catch
                    // block ends the load.
                    bh.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() : (Main.AllExplosives.Any((x) => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ? Main.AllExplosives.First((x) => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First());
                    bh.Drilling = saveFile.Boreholes[i].Drilling;
                    bh.CalculateBurden = saveFile.Boreholes[i].CalculateBurden;
                    // A hole saved with an unnamed drilling gets one built from its diameter times
                    // 1000, rounded, at price 0. For example, 0.1143 becomes 114 and the name
                    // "114".
                    if (bh.Drilling.Name == "")
                    {
                        bh.Drilling = new TerrainClass.Drilling()
                        {
                            Name = String.Format("{0:0}", Math.Round(bh.Diameter * 1000, 0)),
                            Diameter = (int)Math.Round(bh.Diameter * 1000, 0),
                            Price = 0,
                        };
                    }
                    // Runs after BoretrackMeasure, BoretrackNumber and BoretrackAzimuth are set,
                    // since it is called on the hole with those values.
                    bh.calculateBoretrackShape();
                    // Holes with no detonator name keep whatever detonator the constructor gave
                    // them.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // The saved name is first translated through the detonator map, so a hole
                        // follows a detonator renamed during the merge.
                        if (replacedDetonators.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            saveFile.Boreholes[i].DetonatorName = replacedDetonators.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName).replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            var d = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // Non-electronic holes share the catalog detonator object itself.
                            if (d.TypeDetonator != Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                            {
                                bh.InholeDetonator = d;
                            }
                            else
                            {
                                // Electronic holes each get their own Detonator, with surface time
                                // 0 and in-hole time taken from the hole's saved DetonatingTime,
                                // so every hole keeps its own delay.
                                bh.InholeDetonator = new Elements_Class.DetonatorAndConnections.Detonator()
                                {
                                    Name = d.Name,
                                    TypeDetonator = Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = d.Price,
                                };
                                bh.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }
                    Main.getTerrain().BoreholesList.Add(bh);
                    // The saved length is applied after the hole is in the list, and before the
                    // charge is worked out. calculateChargeCylinder then uses the hole's charge
                    // rule code against AllChargeRules.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    Elements_Class.Borehole.ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections take the 80–90 range of the progress bar.
                    Main.getProgressBarItem().Value = (int)(80 + 10 * ((double)i / saveFile.Connections.Count));
                    // Connection detonator names are remapped the same way as hole detonators,
                    // before the lookup by name.
                    if (replacedDetonators.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        saveFile.Connections[i].DetonatorName = replacedDetonators.First(x => x.originalName == saveFile.Connections[i].DetonatorName).replaced;
                    }
                    // Both ends are found by borehole Number, and the detonator by name. If any
                    // lookup finds nothing, First throws and the load goes to the catch block.
                    var conn = new Elements_Class.DetonatorAndConnections.Connection(this.Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName),
                    };
                    Main.getTerrain().ListConnections.Add(conn);
                    // Update is called on the connection only after it is in the terrain's list.
                    Main.getTerrain().ListConnections.Last().update();
                }
                // Each crest point is stored twice: as a 0.1-radius sphere in the crest colour for
                // display, and as the raw point.
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Elements_Class.Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                // Toe points follow the same pattern in the toe colour. Both lists were emptied at
                // the start, so only the file's points remain.
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Elements_Class.Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }
                // The cut-and-expand backup is rebuilt from scratch. The bench colour comes from
                // the current configuration; the other bench values come from the file.
                Main.backupsForCutAndExpand = new General_Class.backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
                Main.backupsForCutAndExpand.connectionPath = saveFile.ElectronicPath;
                Main.backupsForCutAndExpand.ExtraChargeData = saveFile.ExtraChargeData;
                Main.backupsForCutAndExpand.layerConfiguration = saveFile.LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = saveFile.LayerIndex;
                Main.backupsForCutAndExpand.layerPoints = saveFile.LayerPoints;
                Main.backupsForCutAndExpand.VerticalLine = saveFile.BackupBench.VerticalLine;
                if (Main.backupsForCutAndExpand.electronicPolyTool == null)
                {
                    Main.backupsForCutAndExpand.electronicPolyTool = new List<Elements_Class.DetonatorAndConnections.polyLineAux>();
                }
                // The backup's electronic polyline list is replaced with getCopy of each saved
                // item.
                Main.backupsForCutAndExpand.electronicPolyTool = saveFile.ElectronicPolyLinesTool.Select(x => x.getCopy()).ToList();

                // The offset backup is rebuilt only when the file has at least one Borehole1
                // entry. Otherwise Main.LineBoreholesOffSetBackup keeps its previous value.
                if (saveFile.BoreholesOffSetToSave != null)
                {
                    if (saveFile.BoreholesOffSetToSave.Borehole1 != null)
                    {
                        if (saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                        {
                            Main.LineBoreholesOffSetBackup = new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();

                            // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are
                            // read by the same index j as Borehole1, so they must be at least as
                            // long.
                            for (int j = 0; j < saveFile.BoreholesOffSetToSave.Borehole1.Count; j++)
                            {
                                var vv = new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber();
                                vv.boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[j];
                                vv.v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[j].X, saveFile.BoreholesOffSetToSave.Borehole1[j].Y, saveFile.BoreholesOffSetToSave.Borehole1[j].Z);
                                vv.v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[j].X, saveFile.BoreholesOffSetToSave.Borehole2[j].Y, saveFile.BoreholesOffSetToSave.Borehole2[j].Z);
                                vv.vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[j].X, saveFile.BoreholesOffSetToSave.BoreholeStart[j].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[j].Z);
                                vv.boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[j];
                                Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(vv);
                            }
                            // OffSet1 and OffSet2 are read pairwise by index, and each pair is
                            // stored as a two-point list.
                            for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                            {
                                var ff = new List<Vector3>();
                                ff.Add(new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z));
                                ff.Add(new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z));
                                Main.LineBoreholesOffSetBackup.offSets.Add(ff);
                            }
                        }
                    }
                }
                // Points are recreated at radius 0.3 in a fixed colour. The geometric lines and
                // zones below find their points in this list, so it must be filled first.
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new Elements_Class.GeometricElements.DrawElements.DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // For a circle radius under 0.1, both circle vertex buffers are set to null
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
                    var v1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                    var v2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                    var useArrow = saveFile.GeometricLines[i].UseArrow;
                    // Line ends are matched to already loaded points by position within 0.15. The
                    // first match is used, and no match makes First throw.
                    var point1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    var point2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Elements_Class.GeometricElements.DrawElements.Line(point1, point2, Main, useArrow));
                }

                // afterOpenFile runs before rock properties, blast information, fragmentation and
                // the blast centre are assigned from the file.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
                // Zone vertices are matched to points within 0.01. Every point inside that
                // distance is added, so one vertex can add several points, and a vertex with no
                // match adds none.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<Elements_Class.GeometricElements.DrawElements.DrawPoint> points = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int l = 0; l < Main.backupsForCutAndExpand.geometricalPoints.Count; l++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[l].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[l]);
                            }
                        }
                    }
                    // Colour components are stored as floats and truncated to int. Label, colour,
                    // volumes and flags are parallel lists read at the same zone index i.
                    int r = (int)saveFile.GeometricalZoneColor[i].X;
                    int g = (int)saveFile.GeometricalZoneColor[i].Y;
                    int b = (int)saveFile.GeometricalZoneColor[i].Z;
                    Main.backupsForCutAndExpand.geometricalZones.Add(new Elements_Class.GeometricElements.DrawElements.GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, saveFile.GeometricalZoneLabel[i], new Color(r, g, b), true, points)
                    {
                        BlastVolume = saveFile.GeometricalZoneBlastVolume[i],
                        BlastVolumeToe = saveFile.GeometricalZoneBlastVolumeToe[i],
                        BlastVolumeExcluded = saveFile.GeometricalZoneBlastVolumeExcluded[i],
                        IsBlastVolume = saveFile.GeometricalZoneIsBlastVolume[i],
                        IsBlastVolumeToe = saveFile.GeometricalZoneIsBlastVolumeToe[i],
                        IsBlastVolumeExcluded = saveFile.GeometricalZoneIsBlastVolumeExcluded[i],
                    });
                }
                if (Main.getTerrain().PolyLinesToolElectronic == null)
                {
                    Main.getTerrain().PolyLinesToolElectronic = new Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic(Main);
                }
                // Rulers are rebuilt against the just-loaded borehole list, so this must follow
                // the borehole stage.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();
                // The stored code is read as 0 = By Holes, 1 = Convex Hull and anything else =
                // Manual Polygon. The user is asked only when it differs from the current setting.
                if (saveFile.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet)
                {
                    if (MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet.ToString() + " to calculate the volume of the blast. The file was saved using the method: " + (saveFile.VolumeCalculationMethod == 0 ? "By Holes" : (saveFile.VolumeCalculationMethod == 1 ? "Convex Hull" : "Manual Polygon")) + ".\nDo you want to change your actual method?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Accepting updates the in-memory configuration, the database setting and
                        // the UI setter together.
                        Main.getConfiguration().VolumeMet = saveFile.VolumeCalculationMethod == 0 ? General_Class.Configuration.volumeMethod.ByHoles : (saveFile.VolumeCalculationMethod == 1 ? General_Class.Configuration.volumeMethod.ConvexHull : General_Class.Configuration.volumeMethod.ManualPolygon);
                        Database.DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod);
                        Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
                    }
                }
                // This is checked after the possible change above, so the bench question depends
                // on the method now in use. With ByHoles it is never asked.
                if (Main.getConfiguration().VolumeMet != General_Class.Configuration.volumeMethod.ByHoles)
                {
                    if (saveFile.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench)
                    {
                        if (MessageBox.Show((saveFile.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" : "Was used the hole's length to calculate the volume.\nDo you want to use it?"), "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Accepting writes the flag to configuration, to the database as 1 or
                            // 0, and through the UI setter.
                            Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
                            Database.DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", saveFile.VolumeCalculationUseBench ? 1 : 0);
                            Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the load, is shown to the user and turns drawing back on. Whatever was
                // replaced before the failure stays replaced.
                Main.canIBeDrawed = true;
                // The message shows only the exception text.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }
    }
}
