/*
 * Rebuilds the editor's scene from the save file held in Main.SaveFilesOpenFile, writing into
 * Main, its terrain and the shared detonator, explosive and charge-rule libraries. Saved
 * detonators and explosives are merged into the libraries first. Any that clash with an existing
 * name get a "(n)" suffix, and the old-to-new names are kept in two rename lists. Charge rules,
 * holes and connections are then rebuilt and read those lists, so the libraries must be filled
 * before them. Holes must exist before connections and rulers, and geometric points before lines
 * and zones, because later steps find earlier objects by number or position. The progress bar
 * advances in fixed bands as each group loads.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Loads a project into the open editor, merging its detonators and explosives into the
        /// shared library and rebuilding holes, charges, connections, crest/toe, geometry, rulers
        /// and costs. If any step throws, the catch shows it to the user and re-enables drawing, so
        /// whatever was rebuilt before the failure stays in place.
        /// </summary>
        private void load_1_4_13()
        {
            // Every lookup below that uses First throws when nothing matches. That jumps straight
            // to the catch and skips all later steps, including the volume prompts.
            try
            {
                // Drawing is switched off while the scene lists are swapped out and refilled. Only
                // the catch below sets it back on in this method.
                Main.canIBeDrawed = false;
                // Holes, connections, charge rules and crest/toe are replaced with empty lists
                // instead of being appended to. Loading a file therefore discards the current
                // scene rather than merging into it, unlike the libraries.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // The two rename lists pair each saved name with the name it got in the library.
                // Later steps look up a saved name here and switch to the replacement, so a hole
                // or rule keeps pointing at its own item after a clash.
                saveFiles saveFile = Main.SaveFilesOpenFile;
                List<replacedName> ReplacedDetNames = new List<replacedName>();
                List<replacedName> ReplacedExpNames = new List<replacedName>();
                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                // MapInformationAndStructures is taken through getCopy, while the two theoretical
                // values and the azimuth reference are assigned straight from the file.
                Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();
                Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;
                //Show detonators
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // Detonators fill the 0–20 band of the bar. For example, at i = 5 of 10 the
                    // bar shows 20 * 0.5 = 10.
                    Main.getProgressBarItem().Value = (int)(20 * (i / (double)saveFile.Detonators.Count));
                    Detonator d = saveFile.Detonators[i];
                    if (d.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        // A non-electronic saved detonator counts as already present only when an
                        // entry matches on name, colour, length, scatter, both delay times and
                        // type. Then nothing is added, and holes simply find the existing entry by
                        // name.
                        if (!Main.AllDetonators.Any(x => x.Name == d.Name && x.Color == d.Color && x.Length == d.Length && x.Name == d.Name && x.Scatter == d.Scatter && x.TimeInhole == d.TimeInhole && x.TimeSurface == d.TimeSurface && x.TypeDetonator == d.TypeDetonator))
                        {
                            // The saved name is tried first, then "(2)", "(3)" and so on. The Any
                            // reruns each pass because d.Name changes. Example: with "X" and
                            // "X(2)" already in the library, d ends as "X(3)".
                            bool searching = true;
                            int suffix = 2;
                            string baseName = d.Name;
                            while (searching)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == d.Name))
                                {
                                    d.Name = baseName + "(" + suffix.ToString() + ")";
                                    suffix++;
                                }
                                else
                                {
                                    searching = false;
                                }
                            }
                            // A rename pair is recorded even when no suffix was needed, so
                            // baseName can equal the new name. Lookups later then just map a name
                            // to itself.
                            ReplacedDetNames.Add(new replacedName { originalName = baseName, replaced = d.Name });
                            Main.AllDetonators.Add(d);
                        }
                    }
                    else
                    {
                        // Electronic detonators match on name, length, scatter and type only.
                        // Their delays are not part of the library entry, because each hole
                        // supplies its own in-hole time further down.
                        if (!Main.AllDetonators.Any(x => x.Name == d.Name && x.Length == d.Length && x.Scatter == d.Scatter && x.TypeDetonator == d.TypeDetonator))
                        {
                            bool searching = true;
                            int suffix = 2;
                            string baseName = d.Name;
                            while (searching)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == d.Name))
                                {
                                    d.Name = baseName + "(" + suffix.ToString() + ")";
                                    suffix++;
                                }
                                else
                                {
                                    searching = false;
                                }
                            }
                            ReplacedDetNames.Add(new replacedName { originalName = baseName, replaced = d.Name });
                            Main.AllDetonators.Add(d);
                        }
                    }
                }
                //Show explosives
                List<Explosives> myExplosives = new List<Explosives>();
                // Explosives fill the 20–40 band. Unlike detonators, they are not added to the
                // library straight away; they are collected here and filtered first.
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = 20 + (int)(20 * (i / (double)saveFile.Explosives.Count));
                    Explosives exp = saveFile.Explosives[i];
                    // Numeric fields match within a 0.001 tolerance, so values that differ only by
                    // float rounding still count as the same explosive. Name and type must be
                    // equal exactly.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - exp.Density) < 0.001 && Math.Abs(x.Length - exp.Length) < 0.001 && Math.Abs(x.Weight - exp.Weight) < 0.001 && Math.Abs(x.Width - exp.Width) < 0.001 && x.TypeExplosive == exp.TypeExplosive && x.ExplosiveName == exp.ExplosiveName))
                    {
                        bool searching = true;
                        int suffix = 2;
                        string baseName = exp.ExplosiveName;
                        while (searching)
                        {
                            // The suffix search works as for detonators. It only checks the
                            // library, not other entries already placed in myExplosives.
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.ExplosiveName))
                            {
                                exp.ExplosiveName = baseName + "(" + suffix.ToString() + ")";
                                suffix++;
                            }
                            else
                            {
                                searching = false;
                            }

                        }
                        // Every unmatched explosive gets a rename pair, including ones the filter
                        // below drops. The charge-rule step can therefore still map a name whose
                        // explosive was never added.
                        ReplacedExpNames.Add(new replacedName { originalName = baseName, replaced = exp.ExplosiveName });
                        myExplosives.Add(exp);
                    }
                }
                //Add only the explosives used by the charge rules or by the holes' inputed charge
                myExplosives = myExplosives.Where((x, i) => saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == ReplacedExpNames[i].originalName) || saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();
                // Only the filtered explosives reach the library. Ones the file lists but nothing
                // uses are left out.
                Main.AllExplosives.AddRange(myExplosives);
                //Show Charge Rules
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    // Charge rules fill the 40–60 band.
                    Main.getProgressBarItem().Value = 40 + (int)(20 * (i / (double)saveFile.ChargeRules.Count));
                    // When a rule's explosive name appears as an original name in the rename list,
                    // the rule is switched to the replacement name. The first matching pair wins.
                    if (ReplacedExpNames.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        var rule = saveFile.ChargeRules[i].Explosive;
                        var exp = ReplacedExpNames.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        rule.ExplosiveName = exp.replaced;
                    }
                }
                // The file's list itself, with the renamed explosives, becomes the global rule
                // list. It replaces the empty list set at the start.
                Main.AllChargeRules = saveFile.ChargeRules;
                //Show Boreholes
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    // Holes fill the 60–80 band.
                    Main.getProgressBarItem().Value = 60 + (int)(20 * (i / (double)saveFile.Boreholes.Count));
                    // An empty name means the hole has no inputed explosive of its own. In that
                    // case nothing is added to the library here.
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        // Name not in the library yet, so the hole's explosive object itself is
                        // added. Later holes with the same name then find this entry.
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else
                        {
                            // Same name but a different explosive: pick the first free "(n)"
                            // suffix starting at 2, then rename this and every later hole in the
                            // file that uses the old name. Later holes then look up the
                            // renamed explosive, which is added just below.
                            if (!Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                            {
                                // Suffix example: if "E", "E(2)" and "E(3)" exist, backupNumber
                                // stops at 4 and the name becomes "E(4)".
                                var backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                var backupNumber = 2;
                                while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                                {
                                    backupNumber++;
                                }
                                var newExpName = backupExpName + "(" + backupNumber.ToString() + ")";
                                var replaceExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                // The rename starts at this hole; earlier holes already hold a
                                // library reference and keep their name.
                                for (int j = i; j < saveFile.Boreholes.Count; j++)
                                {
                                    if (saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName == replaceExpName)
                                    {
                                        saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName = newExpName;
                                    }
                                }
                                Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                            }
                        }

                    }
                    // Angle, azimuth, diameter, stemming and subdrilling go through the
                    // constructor config. Every other saved field is copied onto the new hole
                    // afterwards.
                    Borehole newBorehole = new Borehole(new DefaultBoreholeConfig { Angle = saveFile.Boreholes[i].Angle, Azimuth = saveFile.Boreholes[i].Azimuth, Diameter = saveFile.Boreholes[i].Diameter, Stemming = saveFile.Boreholes[i].Stemming, Subdrilling = saveFile.Boreholes[i].Subdrilling }, true);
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
                    // Saved boretrack points are converted one by one into fresh Vector3 values,
                    // as are the burden and spacing positions below.
                    newBorehole.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    newBorehole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    newBorehole.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    newBorehole.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    newBorehole.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    newBorehole.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    newBorehole.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    newBorehole.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    newBorehole.Crushing = saveFile.Boreholes[i].Crushing;
                    // Decks, auxiliary decks and extra detonators are each copied item by item
                    // with getCopy, so the rebuilt hole gets its own entries.
                    newBorehole.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    newBorehole.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    newBorehole.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    newBorehole.GlobalId = saveFile.Boreholes[i].GlobalId;
                    newBorehole.InputedCharge = saveFile.Boreholes[i].InputedCharge;
                    // The hole takes the library explosive with its saved name. If the name is
                    // empty or not found, it falls back to the first library explosive not named
                    // "DECK". If no such explosive exists, First throws and the load stops in the
                    // catch.
                    newBorehole.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() : Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ? Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();
                    newBorehole.Drilling = saveFile.Boreholes[i].Drilling;
                    newBorehole.CalculateBurden = saveFile.Boreholes[i].CalculateBurden;
                    // A blank drilling name gets a default drilling built from the diameter,
                    // priced at 0. Example: a diameter of 0.115 gives Math.Round(115.0) = 115, so
                    // Name "115" and Diameter 115.
                    if(newBorehole.Drilling.Name == "")
                    {
                        newBorehole.Drilling = new Drilling { Name = string.Format("{0:0}", Math.Round(newBorehole.Diameter * 1000.0f, 0)), Diameter = (int)Math.Round(newBorehole.Diameter * 1000.0f, 0), Price = 0 };
                    }
                    // Runs only after the boretrack measure, number and azimuth fields above have
                    // been set on the hole.
                    newBorehole.calculateBoretrackShape();
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // When the saved detonator was renamed during the merge, the saved hole's
                        // name is switched so the library lookup just below finds the renamed
                        // entry.
                        if (ReplacedDetNames.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            var savedBorehole = saveFile.Boreholes[i];
                            var replaced = ReplacedDetNames.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            savedBorehole.DetonatorName = replaced.replaced;
                        }
                        // A name absent from the library leaves InholeDetonator as the constructor
                        // set it.
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            Detonator d = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            if (d.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                // Non-electronic holes reuse the library entry itself.
                                newBorehole.InholeDetonator = d;
                            }
                            else
                            {
                                // An electronic hole gets its own Detonator with surface time 0
                                // and the hole's saved firing time as in-hole time. It keeps the
                                // name and price of the library entry, so holes can hold different
                                // times under one library name.
                                newBorehole.InholeDetonator = new Detonator { Name = d.Name, TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = saveFile.Boreholes[i].DetonatingTime, Price = d.Price };
                                newBorehole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }
                    // The hole is added to the terrain list before its length is set and its
                    // charge is drawn. Both later calls reach it through Last().
                    Main.getTerrain().BoreholesList.Add(newBorehole);
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    //Show Charge pictures
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                //Show connections
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections fill the 80–90 band, 10 points wide rather than 20.
                    Main.getProgressBarItem().Value = 80 + (int)(10 * (i / (double)saveFile.Connections.Count));
                    // The saved connection is switched to the renamed detonator name, as was done
                    // for holes.
                    if (ReplacedDetNames.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var savedConnection = saveFile.Connections[i];
                        var replaced = ReplacedDetNames.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        savedConnection.DetonatorName = replaced.replaced;
                    }
                    // Both end holes are found by their Number, so a duplicated number links to
                    // the first hole carrying it. A missing number, or a detonator name not in the
                    // library, makes First throw and ends the load in the catch.
                    Connection c = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };
                    Main.getTerrain().ListConnections.Add(c);
                    // Called after the connection is in the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }
                //Show CrestToe
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    // Each crest point gets a 0.1-radius marker sphere in the crest colour. The
                    // sphere list and the point list grow together, so index i refers to the same
                    // point in both. The toe loop below works the same way.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }
                //Show cuts
                Main.backupsForCutAndExpand = new General_Class.backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                // Bench colour comes from the current configuration, not from the file. Azimuth,
                // inclination and level are read from the file.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
                Main.backupsForCutAndExpand.connectionPath = saveFile.ElectronicPath;
                Main.backupsForCutAndExpand.ExtraChargeData = saveFile.ExtraChargeData;
                Main.backupsForCutAndExpand.layerConfiguration = saveFile.LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = saveFile.LayerIndex;
                Main.backupsForCutAndExpand.layerPoints = saveFile.LayerPoints;
                //Line borehole offset (check if there is anything to load)
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    //Lines
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        // The five saved lists are parallel and read at the same index i, so they
                        // must have as many entries as Borehole1.
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber { boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i], v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z), v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z), vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z), boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i] });
                    }
                    //OffSets
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        // Each offset is stored as a two-point list taken from OffSet1[i] and
                        // OffSet2[i]. The two saved lists are read at the same index.
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> { new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z), new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z) });
                    }
                }
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Each geometric point is drawn with radius 0.3 in a fixed colour, and then
                    // gets its saved circle radius.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // A radius below 0.1 counts as having no circle. Both circle vertex buffers
                    // are cleared before updateCircle runs.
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
                    // Saved line ends are matched to points within 0.15, taking the first point in
                    // list order. If no point lies that close, First throws and the load stops in
                    // the catch.
                    DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
                }
                // Called once holes, connections, crest/toe and geometry are in place. The rock,
                // blast, fragmentation and centre values below are assigned after it returns.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> points = new List<DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            // Every point within 0.01 of a saved zone vertex is added. A vertex
                            // near two points adds both, and a vertex with no point nearby is
                            // dropped from the zone.
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The saved colour channels are stored as floats and truncated to int. For
                    // example, 127.9 becomes 127.
                    int r = (int)saveFile.GeometricalZoneColor[i].X;
                    int g = (int)saveFile.GeometricalZoneColor[i].Y;
                    int b = (int)saveFile.GeometricalZoneColor[i].Z;
                    // The zone's label, blast volumes and flags come from parallel lists read at
                    // the same index i as GeometricalZone.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, points, saveFile.GeometricalZoneLabel[i], new Color(r, g, b))
                    { BlastVolume = saveFile.GeometricalZoneBlastVolume[i], BlastVolumeToe = saveFile.GeometricalZoneBlastVolumeToe[i], BlastVolumeExcluded = saveFile.GeometricalZoneBlastVolumeExcluded[i], IsBlastVolume = saveFile.GeometricalZoneIsBlastVolume[i], IsBlastVolumeToe = saveFile.GeometricalZoneIsBlastVolumeToe[i], IsBlastVolumeExcluded = saveFile.GeometricalZoneIsBlastVolumeExcluded[i] });
                }
                //Rules:
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
                //extraCosts
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();
                // The user is asked only when the saved volume method differs from the current
                // one. Declining leaves the configuration unchanged.
                if (saveFile.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet)
                {
                    // Any saved value other than ByHoles or ConvexHull is shown as "Manual
                    // Polygon".
                    if (System.Windows.Forms.MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet.ToString() + " to calculate the volume of the blast. The file was saved using the method: " + (saveFile.VolumeCalculationMethod == (int)Configuration.volumeMethod.ByHoles ? "By Holes" : (saveFile.VolumeCalculationMethod == (int)Configuration.volumeMethod.ConvexHull ? "Convex Hull" : "Manual Polygon")) + ".\nDo you want to change your actual method?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The choice is applied in three places: the in-memory configuration, the
                        // stored configuration through DatabaseUpdate, and Main.setVolumeMethod.
                        // Any saved value that is not ByHoles or ConvexHull maps to ManualPolygon.
                        Main.getConfiguration().VolumeMet = saveFile.VolumeCalculationMethod == (int)Configuration.volumeMethod.ByHoles ? Configuration.volumeMethod.ByHoles : (saveFile.VolumeCalculationMethod == (int)Configuration.volumeMethod.ConvexHull ? Configuration.volumeMethod.ConvexHull : Configuration.volumeMethod.ManualPolygon);
                        DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod, "");
                        Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
                    }
                }
                // This test reads the method after the prompt above, so accepting the file's
                // method can turn this question on or off. It is skipped when the method is
                // ByHoles.
                if (Main.getConfiguration().VolumeMet != (int)Configuration.volumeMethod.ByHoles && saveFile.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench)
                {
                    if (System.Windows.Forms.MessageBox.Show(saveFile.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" : "Was used the hole's length to calculate the volume.\nDo you want to use it?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
                        // The bench flag is stored as 1 for true and 0 for false.
                        DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", saveFile.VolumeCalculationUseBench ? 1 : 0, "");
                        Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
                    }
                }
            }
            catch (Exception ex)
            {
                // The message shows only the exception text. Everything rebuilt before the throw
                // stays in place, and the later steps are not run.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
