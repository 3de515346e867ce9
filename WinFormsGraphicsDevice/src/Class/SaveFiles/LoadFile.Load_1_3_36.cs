/*
 * Rebuilds the open project from the deserialized save object held in Main.SaveFilesOpenFile. It
 * first empties the terrain's boreholes, connections, charge rules and crest/toe data. It then
 * merges the file's detonators and explosives into the global catalogues, giving clashing entries
 * "(n)" suffixes and recording old-to-new names. After that it recreates boreholes, connections,
 * crest/toe markers, cut-and-expand backups, geometric points, lines and zones, rulers and extra
 * costs. The order matters: catalogues come before boreholes so renamed references resolve,
 * boreholes come before connections and rulers, and points come before the lines and zones that
 * find them by position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Policy;
using System.Windows.Forms;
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
        #region load_1_3_36

        /// <summary>
        /// Takes no arguments and returns nothing: every result is written onto Main and its
        /// terrain, and some objects inside the file object are changed in place. The progress bar
        /// moves through fixed bands: 0–20 for detonators, 20–40 for explosives, 40–60 for charge
        /// rules, 60–80 for boreholes and 80–90 for connections.
        /// </summary>
        private void load_1_3_36()
        {
            try
            {
                // The flag stays false for the whole load; only the catch path below sets it back
                // to true.
                Main.canIBeDrawed = false;
                // New lists replace the old ones rather than adding to them, so whatever project
                // was open before is discarded. Crest and toe points and their spheres are reset
                // in pairs so the two lists stay index-aligned when refilled.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();

                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Objects inside file are renamed in place further down, so later lookups against
                // file see the unique names, not the names as read.
                saveFiles file = Main.SaveFilesOpenFile;


                // Each entry maps a name read from the file to the name it was finally given in
                // the global catalogue. Only items that are actually added get an entry. Boreholes
                // and connections later use these maps to point their detonator and explosive
                // names at the right catalogue entry.
                List<replacedName> originalDetonatorReplaced = new List<replacedName>();
                List<replacedName> originalExplosiveReplaced = new List<replacedName>();

                for (int i = 0; i < file.Detonators.Count; i++)
                {
                    // The floating-point 20.0 keeps the fraction from truncating to zero; for
                    // example, i = 5 of 10 gives 10. An empty list never enters the loop, so there
                    // is no division by zero.
                    Main.getProgressBarItem().Value = (int)(20.0 * i / file.Detonators.Count);

                    Detonator det = file.Detonators[i];
                    // A non-electronic detonator counts as already present only if name, colour,
                    // length, scatter, both times and type all match. An electronic one is
                    // compared on name, length, scatter and type only, because its timing is
                    // supplied per borehole from DetonatingTime further down.
                    if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Color == det.Color && x.Length == det.Length && x.Name == det.Name && x.Scatter == det.Scatter && x.TimeInhole == det.TimeInhole && x.TimeSurface == det.TimeSurface && x.TypeDetonator == det.TypeDetonator))
                        {
                            // Suffixes are always built from the original name, not stacked: if
                            // "D" and "D(2)" exist, the loop tries "D(2)" and then "D(3)". If the
                            // name is free on the first test, the loop ends with the name
                            // unchanged, and an original-to-original entry is still recorded.
                            bool go = true;
                            int number = 2;
                            string original = det.Name;
                            while (go)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == det.Name))
                                {
                                    det.Name = original + "(" + number.ToString() + ")";
                                    number++;
                                }
                                else
                                {
                                    go = false;
                                }
                            }

                            originalDetonatorReplaced.Add(new replacedName() { originalName = original, replaced = det.Name });
                            // The detonator object from the file itself goes into the catalogue. A
                            // file detonator matching an existing entry is skipped, and its
                            // references then resolve by name to that entry.
                            Main.AllDetonators.Add(det);
                        }
                    }
                    else
                    {
                        // The electronic branch uses the same renaming scheme and differs only in
                        // the narrower set of properties compared above.
                        if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Length == det.Length && x.Scatter == det.Scatter && x.TypeDetonator == det.TypeDetonator))
                        {
                            bool go = true;
                            int number = 2;
                            string original = det.Name;
                            while (go)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == det.Name))
                                {
                                    det.Name = original + "(" + number.ToString() + ")";
                                    number++;
                                }
                                else
                                {
                                    go = false;
                                }
                            }

                            originalDetonatorReplaced.Add(new replacedName() { originalName = original, replaced = det.Name });
                            Main.AllDetonators.Add(det);
                        }
                    }
                }

                // Explosives that are new or different are gathered here instead of being added
                // directly. After the loop they are filtered so that only ones used by a file
                // charge rule, or by a borehole with InputedCharge > 0, reach the catalogue.
                List<Explosives> expFiltered = new List<Explosives>();

                //Loop all explosives on the file
                for (int i = 0; i < file.Explosives.Count; i++)
                {
                    // Floating-point values are treated as equal within 0.001. For example,
                    // densities 1.2000 and 1.2004 match, but 1.200 and 1.202 do not.
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / file.Explosives.Count);
                    Explosives exp = file.Explosives[i];
                    //If the explosive does not already exist
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - exp.Density) < 0.001 && Math.Abs(x.Length - exp.Length) < 0.001 && Math.Abs(x.Weight - exp.Weight) < 0.001 && Math.Abs(x.Width - exp.Width) < 0.001 && x.TypeExplosive == exp.TypeExplosive && x.ExplosiveName == exp.ExplosiveName))
                    {
                        bool go = true;
                        int number = 2;
                        string original = exp.ExplosiveName;
                        while (go)
                        {
                            //If the explosive name already exists create a new name to be used instead
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.ExplosiveName))
                            {
                                exp.ExplosiveName = original + "(" + number.ToString() + ")";
                                number++;
                            }
                            else
                            {
                                go = false;
                            }
                        }

                        // This list and expFiltered grow together, one entry each per added
                        // explosive. The index-based filter after the loop depends on that pairing
                        // to also accept charge rules that still carry the original name.
                        originalExplosiveReplaced.Add(new replacedName() { originalName = original, replaced = exp.ExplosiveName });
                        expFiltered.Add(exp);
                    }
                }


                //Filter the explosives that really are usefull
                expFiltered = expFiltered.Where((x, i) => (file.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == originalExplosiveReplaced[i].originalName) || file.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0))).ToList();
                //Add to all explosives
                Main.AllExplosives.AddRange(expFiltered);

                //The name of the explosive might have changed, apply the modifications to the charge rule explosives
                for (int i = 0; i < file.ChargeRules.Count; i++)
                {
                    // Each charge rule whose explosive name equals a recorded original name gets
                    // the replacement name. An original-to-original entry matches too and leaves
                    // the name as it was. When several entries share an original, the first one
                    // wins.
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / file.ChargeRules.Count);
                    if (originalExplosiveReplaced.Any(x => x.originalName == file.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Explosives exp = file.ChargeRules[i].Explosive;
                        replacedName repFix = originalExplosiveReplaced.First(x => x.originalName == file.ChargeRules[i].Explosive.ExplosiveName);
                        exp.ExplosiveName = repFix.replaced;
                    }
                }

                // The file's own charge-rule list becomes the global list. It must be in place
                // before the borehole loop, which calculates charges against Main.AllChargeRules.
                Main.AllChargeRules = file.ChargeRules;


                for (int i = 0; i < file.Boreholes.Count; i++)
                {
                    // Within this loop, the catalogue merge must come before the
                    // InputedChargeExplosive lookup further down, so that the lookup finds the
                    // entry just added or renamed.
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / file.Boreholes.Count);

                    // An empty name skips the catalogue merge. Such a borehole gets the default
                    // explosive in the assignment further down.
                    if (file.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        // An unknown name adds the file's explosive object as is. A known name
                        // whose entry differs according to compareTwoExplosives gets a fresh
                        // suffix instead.
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == file.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            Main.AllExplosives.Add(file.Boreholes[i].InputedChargeExplosive);
                        }
                        else if (!Explosives.compareTwoExplosives(file.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == file.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                        {
                            string backupExpName = file.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            int backupNumber = 2;

                            // This search tests only suffixed names, starting at "(2)". For
                            // example, if "E" and "E(2)" exist, the result is "E(3)".
                            while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                            {
                                backupNumber++;
                            }

                            string newString = backupExpName + "(" + backupNumber.ToString() + ")";
                            string originalString = file.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            // Renaming starts at i, so this borehole and every later one with the
                            // same original name move to the new entry, and later boreholes then
                            // find it by name. Boreholes already processed keep their names.
                            for (int j = i; j < file.Boreholes.Count; j++)
                            {
                                if (file.Boreholes[j].InputedChargeExplosive.ExplosiveName == originalString)
                                {
                                    file.Boreholes[j].InputedChargeExplosive.ExplosiveName = newString;
                                }
                            }

                            Main.AllExplosives.Add(file.Boreholes[i].InputedChargeExplosive);
                        }

                    }

                    // Only these geometric values go through the constructor; the rest are copied
                    // onto the instance afterwards.
                    DefaultBoreholeConfig config = new DefaultBoreholeConfig
                    {
                        Angle = file.Boreholes[i].Angle,
                        Azimuth = file.Boreholes[i].Azimuth,
                        Diameter = file.Boreholes[i].Diameter,
                        Stemming = file.Boreholes[i].Stemming,
                        Subdrilling = file.Boreholes[i].Subdrilling
                    };

                    Borehole tempBorehole = new Borehole(config, true);


                    // Charge and void lists are assigned as they come from the file. Decks,
                    // auxiliary decks and extra detonators are each copied with getCopy. Boretrack
                    // and burden/spacing points are converted to XNA Vector3.
                    tempBorehole.Label = file.Boreholes[i].Label;
                    tempBorehole.Comment = file.Boreholes[i].Comment;
                    tempBorehole.Position = file.Boreholes[i].Position;
                    tempBorehole.CylindricalChargeList = file.Boreholes[i].CylindricalCharge1;
                    tempBorehole.CylindricalVoidList = file.Boreholes[i].CylindricalVoid1;
                    tempBorehole.FirstBoreholeLoad = file.Boreholes[i].First;
                    tempBorehole.Number = file.Boreholes[i].Number;
                    tempBorehole.LineNumber = file.Boreholes[i].LineNumber;
                    tempBorehole.ChargeRuleCode = file.Boreholes[i].ChargeRule;
                    tempBorehole.Type = file.Boreholes[i].Type;
                    tempBorehole.BoretrackMeasure = file.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    tempBorehole.BoretrackNumber = file.Boreholes[i].BoretrackNumber;
                    tempBorehole.BoretrackAzimuth = file.Boreholes[i].BoretrackAzimuth;
                    tempBorehole.WaterColumn = file.Boreholes[i].WaterColumn;
                    tempBorehole.PositionBurden = new Vector3(file.Boreholes[i].PositionBurden.X, file.Boreholes[i].PositionBurden.Y, file.Boreholes[i].PositionBurden.Z);
                    tempBorehole.PositionSpacing = new Vector3(file.Boreholes[i].PositionSpacing.X, file.Boreholes[i].PositionSpacing.Y, file.Boreholes[i].PositionSpacing.Z);
                    tempBorehole.UseBurdenVectorPosition = file.Boreholes[i].UseBurdenPosition;
                    tempBorehole.UseSpacingVectorPostion = file.Boreholes[i].UseSpacingPosition;
                    tempBorehole.Crushing = file.Boreholes[i].Crushing;
                    tempBorehole.Deck = file.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    tempBorehole.DecksAux = file.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    tempBorehole.ExtraDetonators = file.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    tempBorehole.GlobalId = file.Boreholes[i].GlobalId;

                    tempBorehole.InputedCharge = file.Boreholes[i].InputedCharge;
                    // An empty name, or a name not in the catalogue, falls back to the first
                    // catalogue explosive not named "DECK". Otherwise the catalogue entry with
                    // that name is used, which after the renaming above is the new entry. First
                    // throws if nothing qualifies, and the catch handles that.
                    tempBorehole.InputedChargeExplosive = file.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() : (Main.AllExplosives.Any(x => x.ExplosiveName == file.Boreholes[i].InputedChargeExplosive.ExplosiveName) ? Main.AllExplosives.First(x => x.ExplosiveName == file.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First());

                    tempBorehole.Drilling = file.Boreholes[i].Drilling;

                    // A drilling with no name is rebuilt from the borehole diameter times 1000,
                    // rounded. For example, 0.089 gives Name "89", Diameter 89 and Price 0.
                    if (tempBorehole.Drilling.Name == "")
                    {
                        tempBorehole.Drilling = new TerrainClass.Drilling
                        {
                            Name = Math.Round((tempBorehole.Diameter * 1000), 0).ToString("0"),
                            Diameter = (int)Math.Round((tempBorehole.Diameter * 1000), 0),
                            Price = 0
                        };
                    }

                    // This runs only after all boretrack fields above are set, since it uses them.
                    tempBorehole.calculateBoretrackShape();

                    // The name is first passed through the detonator map, so a name that clashed
                    // on load reaches its renamed entry. A non-electronic match is shared as the
                    // catalogue instance. An electronic match gets its own Detonator with that
                    // borehole's inhole time and surface time 0. If no name matches,
                    // InholeDetonator keeps whatever the constructor gave it.
                    if (file.Boreholes[i].DetonatorName != "")
                    {
                        if (originalDetonatorReplaced.Any(x => x.originalName == file.Boreholes[i].DetonatorName))
                        {
                            //Get the replacer name
                            replacedName repFix = originalDetonatorReplaced.First(x => x.originalName == file.Boreholes[i].DetonatorName);
                            file.Boreholes[i].DetonatorName = repFix.replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == file.Boreholes[i].DetonatorName))
                        {
                            Detonator loadedDet = Main.AllDetonators.First(x => x.Name == file.Boreholes[i].DetonatorName);

                            if (loadedDet.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                tempBorehole.InholeDetonator = loadedDet;
                            }
                            else
                            {
                                tempBorehole.InholeDetonator = new Detonator
                                {
                                    Name = loadedDet.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = file.Boreholes[i].DetonatingTime,
                                    Price = loadedDet.Price
                                };

                                tempBorehole.DetonatingTime = file.Boreholes[i].DetonatingTime;
                            }
                        }
                    }

                    // The borehole is added before the two calls below, which both act on the
                    // list's last element, so they apply to tempBorehole. The charge cylinder is
                    // calculated after the length update and against the charge rules set earlier.
                    Main.getTerrain().BoreholesList.Add(tempBorehole);
                    Main.getTerrain().BoreholesList.Last().updateLength(file.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                for (int i = 0; i < file.Connections.Count; i++)
                {
                    // This band only reaches 90. The scale uses 10.0, so 3 of 6 connections gives
                    // 85.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / file.Connections.Count);

                    // The detonator name is remapped the same way as for boreholes before the
                    // catalogue lookup below.
                    if (originalDetonatorReplaced.Any(x => x.originalName == file.Connections[i].DetonatorName))
                    {
                        //Get the replacer name
                        replacedName repFix = originalDetonatorReplaced.First(x => x.originalName == file.Connections[i].DetonatorName);
                        file.Connections[i].DetonatorName = repFix.replaced;
                    }

                    // Endpoints are found by borehole Number among the boreholes just loaded, and
                    // the detonator by name; with duplicates, the first match wins. A missing
                    // number or name makes First throw, which ends the load in the catch.
                    Connection conTemp = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == file.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == file.Connections[i].Borehole2),
                        Main = this.Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == file.Connections[i].DetonatorName)
                    };

                    // update runs only after the connection is in the terrain list and both
                    // endpoints and the detonator are set.
                    Main.getTerrain().ListConnections.Add(conTemp);
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Each crest point gets a marker sphere of radius 0.1 in the crest colour and is
                // also stored as a raw point, so the two lists stay index-aligned. The toe loop
                // below does the same with the toe colour.
                for (int i = 0; i < file.Crest.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(file.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(file.Crest[i]);
                }

                for (int i = 0; i < file.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(file.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(file.Toe[i]);
                }


                // The backup object is replaced as a whole. Bench angles and level come from the
                // file, but the bench colour comes from the current configuration.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();

                Main.backupsForCutAndExpand.benchAzimuth = file.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = file.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = file.BackupBench.benchLevel;
                Main.backupsForCutAndExpand.connectionPath = file.ElectronicPath;

                // An offset backup is only built when Borehole1 has entries; otherwise
                // Main.LineBoreholesOffSetBackup is left as it was. BoreholeLineNumber, Borehole2,
                // BoreholeStart and BoreholeNumber are read at the same index, so each needs at
                // least as many entries as Borehole1.
                if (file.BoreholesOffSetToSave != null)
                {
                    if (file.BoreholesOffSetToSave.Borehole1 != null)
                    {
                        if (file.BoreholesOffSetToSave.Borehole1.Count > 0)
                        {
                            Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                            //Fill the information
                            for (int i = 0; i < file.BoreholesOffSetToSave.Borehole1.Count; i++)
                            {
                                Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                                {
                                    boreholeLineNumber = file.BoreholesOffSetToSave.BoreholeLineNumber[i],
                                    v1 = new Vector3(file.BoreholesOffSetToSave.Borehole1[i].X, file.BoreholesOffSetToSave.Borehole1[i].Y, file.BoreholesOffSetToSave.Borehole1[i].Z),
                                    v2 = new Vector3(file.BoreholesOffSetToSave.Borehole2[i].X, file.BoreholesOffSetToSave.Borehole2[i].Y, file.BoreholesOffSetToSave.Borehole2[i].Z),
                                    vStart = new Vector3(file.BoreholesOffSetToSave.BoreholeStart[i].X, file.BoreholesOffSetToSave.BoreholeStart[i].Y, file.BoreholesOffSetToSave.BoreholeStart[i].Z),
                                    boreholeNumber = file.BoreholesOffSetToSave.BoreholeNumber[i]
                                });
                            }
                            //Fill the offsets
                            for (int i = 0; i < file.BoreholesOffSetToSave.OffSet1.Count; i++)
                            {
                                // Each offset becomes a two-element list [OffSet1[i], OffSet2[i]],
                                // so OffSet2 needs at least as many entries as OffSet1.
                                Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                                {
                                    new Vector3(file.BoreholesOffSetToSave.OffSet1[i].X, file.BoreholesOffSetToSave.OffSet1[i].Y, file.BoreholesOffSetToSave.OffSet1[i].Z),
                                    new Vector3(file.BoreholesOffSetToSave.OffSet2[i].X, file.BoreholesOffSetToSave.OffSet2[i].Y, file.BoreholesOffSetToSave.OffSet2[i].Z)
                                });
                            }
                        }
                    }
                }

                for (int i = 0; i < file.GeometricPoints.Count; i++)
                {
                    // Every point gets a 0.3 marker in one fixed colour. A saved circle radius
                    // below 0.1 clears both circle vertex buffers before updateCircle runs.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(file.GeometricPoints[i].Position.X, file.GeometricPoints[i].Position.Y, file.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = file.GeometricPoints[i].CircleRadio;
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                for (int i = 0; i < file.GeometricLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(file.GeometricLines[i].Position1.X, file.GeometricLines[i].Position1.Y, file.GeometricLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(file.GeometricLines[i].Position2.X, file.GeometricLines[i].Position2.Y, file.GeometricLines[i].Position2.Z);
                    bool useArrow = file.GeometricLines[i].UseArrow;
                    // Lines reattach to the point objects already loaded, using the first point
                    // within 0.15 of each endpoint, so a line and the point list share DrawPoint
                    // instances. An endpoint with no point nearby makes First throw.
                    DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15);
                    DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
                }
                // This call runs before rock properties, blast information, fragmentation, centre
                // of blast, zones, rulers and extra costs are assigned below. Moving it changes
                // which of these it can see.
                Main.afterOpenFile();

                Main.RockProperties = file.RockProperties;
                Main.BlastInformation = file.BlastInformation;
                Main.ListFragmentation = file.ListFragmentation;

                Main.eliminateListFragmentation = false;

                Main.getTerrain().CenterOfBlast = file.CenterBlast;

                //Load the geometrical zones
                for (int i = 0; i < file.GeometricalZone.Count; i++)
                {
                    // Each saved vertex collects every point within 0.01, which is much tighter
                    // than the 0.15 used for lines. A vertex with no match adds nothing, and
                    // overlapping points can add more than one point for a vertex.
                    List<DrawPoint> pts = new List<DrawPoint>();
                    for (int j = 0; j < file.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(file.GeometricalZone[i][j].X, file.GeometricalZone[i][j].Y, file.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                pts.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }

                    // Colour components are cast to int, so 200.9 becomes 200. Colour and label
                    // are read at index i, so both lists need at least as many entries as
                    // GeometricalZone.
                    int r = (int)file.GeometricalZoneColor[i].X;
                    int g = (int)file.GeometricalZoneColor[i].Y;
                    int b = (int)file.GeometricalZoneColor[i].Z;

                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(pts.Select(x => x.sphere.Position).ToList(), Main, pts, file.GeometricalZoneLabel[i], new Microsoft.Xna.Framework.Color(r, g, b)));
                }


                // Rulers are rebuilt against the boreholes loaded above, so this must stay after
                // the borehole loop. Extra costs are each copied with getCopy.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(file.AllRules, Main.getTerrain().BoreholesList);

                Main.getTerrain().ExtraCosts = file.AllExtraCosts.Select(x => x.getCopy()).ToList();
            }
            catch (Exception ex)
            {
                // Any failure leaves whatever part has already loaded in place and turns drawing
                // back on. The error is shown to the user.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
