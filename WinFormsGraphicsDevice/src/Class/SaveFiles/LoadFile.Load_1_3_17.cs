/*
 * Rebuilds the in-memory blast model from the save file held in Main.SaveFilesOpenFile, replacing
 * the terrain's boreholes, connections, charge rules and crest/toe lists. Saved detonators and
 * explosives are merged into the global catalogues first; entries that clash by name get a "(n)"
 * suffix, and each original-to-final name pair is recorded so later steps can redirect charge
 * rules, boreholes and connections to the final names. Boreholes are then built and charged,
 * connections are linked to them by number, and the cut-and-expand backup geometry is restored:
 * points first, then lines and zones that find those points by position. Any exception stops the
 * load, re-enables drawing and reports the message, leaving whatever was already rebuilt in place.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Windows.Forms;
using MessageBox = System.Windows.Forms.MessageBox;
using Microsoft.Xna.Framework;
using Line = WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line;


namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Fills the progress bar in bands: 0–20 detonators, 20–40 explosives, 40–60 charge rules,
        /// 60–80 boreholes, 80–90 connections. The later steps depend on the earlier ones, so the
        /// order of the blocks must be kept.
        /// </summary>
        private void load_1_3_17()
        {
            // Any failure, including a First() that finds no match, lands in the catch below.
            try
            {
                // Drawing is switched off while the lists are being replaced; only the catch below
                // sets it back.
                Main.canIBeDrawed = false;
                // New lists are assigned rather than cleared, so nothing from the previously open
                // model survives.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                //=============Connections==================//
                Main.getTerrain().ListConnections = new List<Connection>();

                // Emptied here; filled with the saved charge rules once explosive names have been
                // redirected.
                Main.AllChargeRules = new List<ChargeRule>();

                //=================CrestAndToe==================//
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                // Crest and toe keep both the raw points and a sphere per point; both pairs are
                // refilled together further down.
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // Must already hold a deserialized file when this runs.
                saveFiles saveFile = Main.SaveFilesOpenFile;
                // Rename records for detonators. An entry is added for every saved detonator not
                // already in the catalogue, even when its name stays the same.
                var Change_Hands = new List<replacedName>();
                // Rename records for explosives, appended in step with cp_allExplo so that index i
                // refers to the same explosive in both lists.
                var Change_Hands2 = new List<replacedName>();

                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // Example: 5 of 10 detonators gives (20.0 * 5) / 10 = 10.
                    Main.getProgressBarItem().Value = (int)((20.0 * i) / saveFile.Detonators.Count);
                    Detonator item = saveFile.Detonators[i];
                    // Non-electronic detonators must match on color, length, scatter and both
                    // times to count as the same. Electronic ones are matched without color or
                    // times, because their in-hole time is taken from each borehole further down.
                    if (item.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        // Only detonators with no identical catalogue entry are added; an
                        // identical one is reused and gets no rename record.
                        if (Main.AllDetonators.Any(x => x.Name == item.Name && x.Color == item.Color && x.Length == item.Length && x.Name == item.Name && x.Scatter == item.Scatter && x.TimeInhole == item.TimeInhole && x.TimeSurface == item.TimeSurface && x.TypeDetonator == item.TypeDetonator) == false)
                        {
                            // Finds the first free name. Example: if "Det" and "Det(2)" already
                            // exist, the loop tries "Det" and then "Det(2)", and settles on
                            // "Det(3)".
                            bool continue_ = true;
                            int number = 2;
                            string detonatorName = item.Name;
                            while (continue_)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == item.Name))
                                {
                                    item.Name = detonatorName + "(" + number + ")";
                                    number++;
                                }
                                else
                                {
                                    continue_ = false;
                                }
                            }
                            // The saved object itself, with its possibly changed Name, goes into
                            // the catalogue.
                            Change_Hands.Add(new replacedName { originalName = detonatorName, replaced = item.Name });
                            Main.AllDetonators.Add(item);
                        }
                    }
                    else
                    {
                        // Same suffix search as above, for electronic detonators.
                        if (Main.AllDetonators.Any(x => x.Name == item.Name && x.Length == item.Length && x.Scatter == item.Scatter && x.TypeDetonator == item.TypeDetonator) == false)
                        {
                            bool continue_ = true;
                            int number = 2;
                            string detonatorName = item.Name;
                            while (continue_)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == item.Name))
                                {
                                    item.Name = detonatorName + "(" + number + ")";
                                    number++;
                                }
                                else
                                {
                                    continue_ = false;
                                }
                            }
                            Change_Hands.Add(new replacedName { originalName = detonatorName, replaced = item.Name });
                            Main.AllDetonators.Add(item);
                        }
                    }
                }
                // New explosives are collected here first so the list can be filtered before
                // anything is added to the catalogue.
                var cp_allExplo = new List<Explosives>();
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(20 + ((20.0 * i) / saveFile.Explosives.Count));
                    Explosives explosives = saveFile.Explosives[i];
                    // Numeric properties count as equal within 0.001; type and name must match
                    // exactly.
                    if (Main.AllExplosives.Any(x => Math.Abs(x.Density - explosives.Density) < 0.001 && Math.Abs(x.Length - explosives.Length) < 0.001 && Math.Abs(x.Weight - explosives.Weight) < 0.001 && Math.Abs(x.Width - explosives.Width) < 0.001 && x.TypeExplosive == explosives.TypeExplosive && x.ExplosiveName == explosives.ExplosiveName) == false)
                    {
                        // Same "(n)" suffix search as for detonators, applied to ExplosiveName.
                        bool continue_ = true;
                        int number = 2;
                        string explosivesName = explosives.ExplosiveName;
                        while (continue_)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == explosives.ExplosiveName))
                            {
                                explosives.ExplosiveName = explosivesName + "(" + number + ")";
                                number++;
                            }
                            else
                            {
                                continue_ = false;
                            }
                        }
                        Change_Hands2.Add(new replacedName { originalName = explosivesName, replaced = explosives.ExplosiveName });
                        // Added to cp_allExplo and Change_Hands2 together, which keeps their
                        // indexes aligned for the filter below.
                        cp_allExplo.Add(explosives);
                    }
                }
                // Keeps a new explosive only if a saved charge rule refers to it by its current or
                // original name (read from Change_Hands2 at the same index), or a saved borehole
                // with a positive inputted charge uses its current name. Unreferenced explosives
                // are dropped.
                cp_allExplo = cp_allExplo.Where((x, i) => saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == Change_Hands2[i].originalName) || saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();
                Main.AllExplosives.AddRange(cp_allExplo);
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    // Charge rules still carry the explosive names from the file; each one that
                    // was renamed is pointed to its new name.
                    Main.getProgressBarItem().Value = (int)(40 + ((20.0 * i) / saveFile.ChargeRules.Count));
                    if (Change_Hands2.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        // First() returns the first record for that original name, so if the same
                        // name was renamed twice, the earliest rename wins.
                        saveFile.ChargeRules[i].Explosive.ExplosiveName = Change_Hands2.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName).replaced;
                    }
                }
                // The saved list itself becomes the global rule list; calculateChargeCylinder
                // below reads it for each borehole.
                Main.AllChargeRules = saveFile.ChargeRules;
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(60 + ((20.0 * i) / saveFile.Boreholes.Count));
                    // Boreholes with an unnamed inputted explosive skip the catalogue merge and
                    // get a fallback explosive further down.
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        // An inputted explosive whose name is not in the catalogue is added as it
                        // is.
                        if (Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) == false)
                        {
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else
                        {
                            // Same name but different properties. The first free "(n)" suffix is
                            // chosen, and this and every later saved borehole using the old name is renamed.
                            // Later boreholes then find this newly added explosive by name instead
                            // of clashing again.
                            if (Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)) == false)
                            {
                                // Example: with "ANFO" and "ANFO(2)" already in the catalogue,
                                // backupNumber rises to 3 and the name becomes "ANFO(3)".
                                string backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                int backupNumber = 2;
                                while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber + ")"))
                                {
                                    backupNumber++;
                                }
                                string currentExpName = backupExpName + "(" + backupNumber + ")";
                                string originalBHExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                // Starts at i because earlier boreholes have already been
                                // processed.
                                for (int j = i; j < saveFile.Boreholes.Count; j++)
                                {
                                    if (saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName == originalBHExpName)
                                    {
                                        saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName = currentExpName;
                                    }
                                }
                                // After the rename, later boreholes using this explosive find it
                                // by name in the catalogue and take the "not in catalogue" branch
                                // no more.
                                Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                            }
                        }
                    }
                    // Only the basic geometry goes through the constructor; everything else is
                    // copied onto the new borehole afterwards.
                    var bh = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    }, true);

                    // Plain copies of the saved fields. Number is what connections and rulers use
                    // later to find this borehole.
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
                    // The saved boretrack points are converted to Vector3 one by one.
                    bh.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    bh.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    bh.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    bh.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    bh.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    bh.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    bh.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    bh.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    bh.Crushing = saveFile.Boreholes[i].Crushing;
                    // Decks, auxiliary decks and extra detonators are copied with getCopy rather
                    // than shared with the save file.
                    bh.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    bh.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    bh.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    bh.GlobalId = saveFile.Boreholes[i].GlobalId;
                    // Uses the catalogue explosive with the borehole's (possibly renamed) name. If
                    // the name is empty or not found, it falls back to the first catalogue
                    // explosive not named "DECK"; with no such explosive, First() throws and the
                    // load ends in the catch.
                    bh.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() : (Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ? Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First());
                    bh.Drilling = saveFile.Boreholes[i].Drilling;
                    // A drilling without a name is replaced by one built from the diameter.
                    // Example: Diameter 0.089 gives 89 both as the name and as the Diameter value,
                    // with price 0.
                    if (bh.Drilling.Name == "")
                    {
                        bh.Drilling = new Drilling
                        {
                            Name = String.Format("{0:0}", Math.Round(bh.Diameter * 1000, 0)),
                            Diameter = (int)Math.Round(bh.Diameter * 1000, 0),
                            Price = 0

                        };
                    }
                    // Runs after the boretrack measures, azimuth and diameter are set, since it
                    // works from them.
                    bh.calculateBoretrackShape();
                    // Boreholes with no detonator name keep whatever in-hole detonator the
                    // constructor gave them.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // The name is redirected first, so the catalogue lookup below finds the
                        // renamed detonator.
                        if (Change_Hands.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            saveFile.Boreholes[i].DetonatorName = Change_Hands.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName).replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            Detonator get = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // Non-electronic boreholes share the catalogue detonator object.
                            if (get.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                bh.InholeDetonator = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            }
                            else
                            {
                                // Each electronic borehole gets its own detonator copy, carrying
                                // the saved detonating time as its in-hole time, with surface time
                                // 0.
                                bh.InholeDetonator = new Detonator { Name = get.Name, TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = saveFile.Boreholes[i].DetonatingTime, Price = get.Price };
                                bh.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }
                    Main.getTerrain().BoreholesList.Add(bh);
                    // The length is applied only after the borehole is in the list, using the
                    // saved length.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    // Needs Main.AllChargeRules to be set, which is why the rules are assigned
                    // before this loop.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(80 + ((10.0 * i) / saveFile.Connections.Count));
                    // Connection detonator names are redirected in the same way as the borehole
                    // ones.
                    if (Change_Hands.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        saveFile.Connections[i].DetonatorName = Change_Hands.First(x => x.originalName == saveFile.Connections[i].DetonatorName).replaced;
                    }

                    // Both ends are found by borehole number among the boreholes just loaded; a
                    // missing number or detonator name makes First() throw.
                    Connection ci = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };

                    Main.getTerrain().ListConnections.Add(ci);
                    // update() is called once the connection is in the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    // Each crest point gets a sphere of radius 0.1 in the crest color, and the raw
                    // point is kept alongside it.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    // Same for toe points, using the toe color.
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }

                // A fresh backup object; the bench color comes from the current configuration, not
                // from the file.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
                // The offset backup is rebuilt only when the saved Borehole1 list exists and is
                // non-empty; otherwise Main.LineBoreholesOffSetBackup keeps its current value.
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // The saved offset data is a set of parallel lists; index i in each list
                    // describes the same entry.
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
                    // Each OffSet1[i] and OffSet2[i] pair becomes one two-vector list in offSets.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>
                        {
                            new Vector3
                            {
                                X = saveFile.BoreholesOffSetToSave.OffSet1[i].X,
                                Y = saveFile.BoreholesOffSetToSave.OffSet1[i].Y,
                                Z = saveFile.BoreholesOffSetToSave.OffSet1[i].Z,
                            },
                            new Vector3
                            {
                                X = saveFile.BoreholesOffSetToSave.OffSet2[i].X,
                                Y = saveFile.BoreholesOffSetToSave.OffSet2[i].Y,
                                Z = saveFile.BoreholesOffSetToSave.OffSet2[i].Z,
                            }
                        });
                    }
                }
                // Points are loaded before lines and zones because those look up points by
                // position.
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Every point gets size 0.3 and the fixed RGB color (178, 58, 0).
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio=saveFile.GeometricPoints[i].CircleRadio;
                    // Radius values under 0.1 clear both circle buffers before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                // Lines store only end positions, so each end is attached to the first loaded
                // point lying within 0.15 of it.
                for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                    bool b1 = saveFile.GeometricLines[i].UseArrow;
                    // If no point lies that close, First() throws and the load stops in the catch.
                    DrawPoint dp1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    DrawPoint dp2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(dp1, dp2, Main, b1));
                }
                // Runs after terrain and geometry are rebuilt, but before rock properties, blast
                // information and fragmentation are assigned.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
                // Each zone vertex collects every loaded point lying within 0.01 of it, so the
                // zone's point list can hold more or fewer entries than its saved vertices.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> thisList = new List<DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X,saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                thisList.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The saved color components are truncated to int before building the Color.
                    int color1 = (int)saveFile.GeometricalZoneColor[i].X;
                    int color2 = (int)saveFile.GeometricalZoneColor[i].Y;
                    int color3 = (int)saveFile.GeometricalZoneColor[i].Z;
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(thisList.Select(x => x.sphere.Position).ToList(), Main, thisList, saveFile.GeometricalZoneLabel[i], new Color(color1, color2, color3)));
                }
                // Rulers are rebuilt against the loaded boreholes, so this must come after the
                // borehole loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
                // Extra costs are copied with getCopy, not shared with the save file.
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();
            }
            catch (Exception ex)
            {
                // Only the failure path turns drawing back on; the lists may then hold a partly
                // loaded model.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
