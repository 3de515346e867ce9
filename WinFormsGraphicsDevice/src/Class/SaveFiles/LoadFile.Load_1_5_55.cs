/*
 * Rebuilds the live design held by Main from an already read saved file. It clears the hole,
 * connection, charge-rule and crest/toe lists, then merges the file's detonators and explosives
 * into the existing libraries. A detonator or explosive that conflicts with a library entry gets a
 * "(2)", "(3)" suffix, and each such entry is recorded in a replacedName list. Those lists are
 * later applied to charge rules, hole detonator names and connection detonator names, so the
 * library merge must run before holes and connections are built. Holes are then recreated, and
 * electronic links, drag links, connections, rulers and offset backups find their holes by Number,
 * while lines and zones find their geometric points by distance. Finally the user is asked about
 * volume and unit settings that differ from the current configuration.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// for the version 1.5.55
        /// </summary>
        private void load_1_5_55()
        {
            try
            {
                // Drawing is held off while the terrain lists are swapped out; within this method
                // only the catch block sets the flag back to true.
                Main.canIBeDrawed = false;

                // Fresh lists throw away the current design's holes and connections, so loaded
                // items are appended to empty lists rather than merged.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();

                // Cleared here and later replaced outright by the file's own rule list.
                Main.AllChargeRules = new List<ChargeRule>();

                // Spheres and raw points are kept in parallel lists that are filled together
                // below, so index n in SphereCrest draws the point at index n in Crest; the same
                // holds for the toe lists.
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();

                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Several records of saveFile are changed in place below (detonator, explosive and
                // zone data), so after this method it no longer matches what was read from disk.
                saveFiles saveFile = Main.SaveFilesOpenFile;

                // Created when missing so setMain can be called on it; it may be replaced again
                // after the holes load if any hole uses an electronic detonator.
                if (Main.ElectronicTool == null)    // 1.8.6
                {
                    Main.ElectronicTool = new ElectronicTool();
                }
                Main.ElectronicTool.setMain(Main);

                // Each entry pairs a name from the file with the name the item got in the library.
                // An entry is added for every item that was new to the library, even when no
                // rename was needed, in which case both names are equal.
                List<replacedName> replaceListDetonators = new List<replacedName>();
                List<replacedName> replaceListExplosives = new List<replacedName>();

                //Add theoretical burden and spacing 
                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                Main.TheoreticalBenchHigh = saveFile.TheoreticalBenchHigh;

                // The map data is taken through getCopy instead of sharing the saved object.
                Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();
                Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;

                //Add Detonators
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // The progress bar is split by stage: detonators 0–20, explosives 20–40,
                    // charge rules 40–60, holes 60–80, connections 80–90. For example, the 5th of
                    // 10 detonators (i = 5) shows 20.0 * 5 / 10 = 10.
                    Main.getProgressBarItem().Value = (int)(20.0 * i / saveFile.Detonators.Count);

                    var detonator = saveFile.Detonators[i];
                    // Non-electronic detonators must match on color and both times to count as the
                    // same. Electronic ones match on name, length, scatter and type only, since
                    // their in-hole time is taken per hole from DetonatingTime further down.
                    if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        // If an equal detonator is already in the library, the file's one is
                        // dropped and no rename entry is made, so references by name resolve to
                        // the library entry.
                        if (!Main.AllDetonators.Any(x => x.Name == detonator.Name && x.Color == detonator.Color && x.Length == detonator.Length
                          && x.Name == detonator.Name && x.Scatter == detonator.Scatter && x.TimeInhole == detonator.TimeInhole &&
                          x.TimeSurface == detonator.TimeSurface && x.TypeDetonator == detonator.TypeDetonator))
                        {
                            bool repeated = true;
                            int repeatedNumber = 2;
                            string backupName1 = detonator.Name;

                            // The suffix is always built from the untouched backupName1, so
                            // suffixes never stack. Example: the library holds "X" and "X(2)", so
                            // the name becomes "X(2)", then "X(3)", and the loop stops.
                            while (repeated)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                                {
                                    detonator.Name = backupName1 + "(" + repeatedNumber + ")";
                                    repeatedNumber++;
                                }
                                else
                                {
                                    repeated = false;
                                }
                            }

                            // The file's detonator object itself was renamed, so
                            // saveFile.Detonators[i] now carries the library name as well.
                            replaceListDetonators.Add(new replacedName() { originalName = backupName1, replaced = detonator.Name });

                            Main.AllDetonators.Add(detonator);
                        }
                    }
                    else
                    {
                        // Same renaming as above, but with the looser equality used for electronic
                        // detonators.
                        if (!Main.AllDetonators.Any(x => x.Name == detonator.Name && x.Length == detonator.Length
                                && x.Scatter == detonator.Scatter && x.TypeDetonator == detonator.TypeDetonator))
                        {
                            bool repeated = true;
                            int repeatedNumber = 2;
                            string backupName1 = detonator.Name;

                            while (repeated)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                                {
                                    detonator.Name = backupName1 + "(" + repeatedNumber + ")";
                                    repeatedNumber++;
                                }
                                else
                                {
                                    repeated = false;
                                }
                            }

                            replaceListDetonators.Add(new replacedName() { originalName = backupName1, replaced = detonator.Name });

                            Main.AllDetonators.Add(detonator);
                        }
                    }
                }

                //Add explosives
                var backupExp = new List<Explosives>();
                // Explosives count as equal when density, length, weight and width each differ by
                // less than 0.001 and type and name are the same.
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / saveFile.Explosives.Count);

                    var explosive = saveFile.Explosives[i];

                    // An explosive already in the library with these values is skipped and gets no
                    // rename entry.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - explosive.Density) < 0.001 && Math.Abs(x.Length - explosive.Length) < 0.001 && Math.Abs(x.Weight - explosive.Weight) < 0.001 &&
                    Math.Abs(x.Width - explosive.Width) < 0.001 && x.TypeExplosive == explosive.TypeExplosive && x.ExplosiveName == explosive.ExplosiveName))
                    {
                        bool repeated = true;
                        int repeatedNumber = 2;
                        string backupName1 = explosive.ExplosiveName;

                        while (repeated)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == explosive.ExplosiveName))
                            {
                                explosive.ExplosiveName = backupName1 + "(" + repeatedNumber + ")";
                                repeatedNumber++;
                            }
                            else
                            {
                                repeated = false;
                            }
                        }

                        replaceListExplosives.Add(new replacedName() { originalName = backupName1, replaced = explosive.ExplosiveName });

                        // New explosives are staged in backupExp rather than added straight away,
                        // so that the filter below can drop the ones that nothing in the file
                        // uses.
                        backupExp.Add(explosive);
                    }
                }
                // The index i pairs backupExp[i] with replaceListExplosives[i], which holds
                // because both are appended together above. An explosive is kept if a charge rule
                // uses its new or original name, or if a hole with InputedCharge > 0 uses its
                // current name.
                backupExp = backupExp.Where((x, i) => saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == replaceListExplosives[i].originalName) ||
                saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();
                Main.AllExplosives.AddRange(backupExp);

                //Add Charge Rule
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / saveFile.ChargeRules.Count);

                    // The rule's explosive object is renamed in place to the name the explosive
                    // got in the library.
                    if (replaceListExplosives.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        var ruleExplosive = saveFile.ChargeRules[i].Explosive;
                        var replacement = replaceListExplosives.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        ruleExplosive.ExplosiveName = replacement.replaced;
                    }
                }
                // The file's list object becomes the live rule list, so the renamed rule
                // explosives are what the holes are charged with.
                Main.AllChargeRules = saveFile.ChargeRules;

                //Add Boreholes
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / saveFile.Boreholes.Count);

                    // Hole explosives go through their own check. A name missing from the library
                    // adds the file's explosive. A name that is present but belongs to a different
                    // explosive, by compareTwoExplosives, gets a free suffixed name.
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else
                        {
                            if (!Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                            {
                                var backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                int backupNumber = 2;
                                // This search starts at "(2)" and only tests suffixed names.
                                // Example: the library holds "ANFO" and "ANFO(2)", so the new name
                                // is "ANFO(3)".
                                while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber + ")"))
                                {
                                    backupNumber++;
                                }

                                var backBackupExp = backupExpName + "(" + backupNumber + ")";
                                var oldExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                // This and every later saved hole with the old name gets the new name. Later
                                // holes that share this explosive then find it in the library and
                                // are not renamed a second time.
                                for (int j = i; j < saveFile.Boreholes.Count; j++)
                                {
                                    if (saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName == oldExpName)
                                    {
                                        saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName = backBackupExp;
                                    }
                                }
                                // Added under the new suffixed name.
                                Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                            }
                        }
                    }

                    //Import Borehole Atributs...
                    Borehole bo = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    }, true);

                    // Labels, position, charge data, rule code and type are copied field by field
                    // onto the hole, which was built from the saved geometry config.
                    bo.Label = saveFile.Boreholes[i].Label;
                    bo.Label2 = saveFile.Boreholes[i].Label2;
                    bo.Comment = saveFile.Boreholes[i].Comment;
                    bo.Position = saveFile.Boreholes[i].Position;
                    // These lists are assigned by reference from the saved hole, while Deck,
                    // DecksAux and ExtraDetonators below are copied item by item with getCopy.
                    bo.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    bo.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    bo.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    bo.Number = saveFile.Boreholes[i].Number;
                    bo.LineNumber = saveFile.Boreholes[i].LineNumber;
                    bo.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    // TYPE - Compatibility with old version
                    bo.Type = saveFile.Boreholes[i].Type;
                    // HOLE TRACE
                    bo.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    bo.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    bo.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    bo.WaterColumn = saveFile.Boreholes[i].WaterColumn;

                    // Burden and spacing positions are rebuilt as new Vector3 values from the
                    // saved X, Y and Z.
                    bo.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    bo.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);

                    bo.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;    // 1.8.6  - Compatibility with the last version
                    bo.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;    // 1.8.6  - Compatibility with the last version
                    bo.Crushing = saveFile.Boreholes[i].Crushing;     // 1.8.6  - Compatibility with the last version

                    bo.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    bo.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    bo.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    bo.GlobalId = saveFile.Boreholes[i].GlobalId;
                    bo.InputedCharge = saveFile.Boreholes[i].InputedCharge;
                    // An empty name, or a name not found in the library, falls back to the first
                    // library explosive whose name is not "DECK". Otherwise the hole shares the
                    // library instance with that name. First() throws if the library has no
                    // non-"DECK" explosive, which aborts the load through the catch.
                    bo.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() :
                    Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ? Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)
                    : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();
                    bo.StemType = saveFile.Boreholes[i].StemType;
                    bo.Drilling = saveFile.Boreholes[i].Drilling;

                    bo.CalculateBurden = saveFile.Boreholes[i].CalculateBurden;

                    // A drilling with no name is replaced by one named after Diameter × 1000
                    // rounded, at price 0. For example, a Diameter of 0.165 gives the name "165"
                    // and Diameter 165.
                    if (bo.Drilling.Name == "")
                    {
                        bo.Drilling = new Drilling() { Name = $"{Math.Round((double)(bo.Diameter * 1000f), 0):0}", Diameter = (int)Math.Round((double)(bo.Diameter * 1000f), 0), Price = 0 };
                    }

                    // Runs after BoretrackMeasure, BoretrackNumber and BoretrackAzimuth have all
                    // been set.
                    bo.calculateBoretrackShape();

                    //Initiation System
                    //Detonator Name
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // The saved name is first mapped through the detonator renames so that it
                        // finds the library entry. The saved hole record is changed in place.
                        if (replaceListDetonators.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            var savedBorehole = saveFile.Boreholes[i];
                            var replacement = replaceListDetonators.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            savedBorehole.DetonatorName = replacement.replaced;
                        }

                        // If no library detonator has this name, InholeDetonator is left as the
                        // constructor set it.
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            Detonator det = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);

                            // Non-electronic holes share the library detonator object. An
                            // electronic hole gets its own Detonator whose TimeInhole is the
                            // hole's saved DetonatingTime and whose TimeSurface is 0, so one
                            // hole's time is never written into another.
                            if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                bo.InholeDetonator = det;
                            }
                            else
                            {
                                var d2 = new Detonator();

                                d2.Name = det.Name;
                                d2.TypeDetonator = Detonator.typeOfDetonator.Electronic;
                                d2.TimeSurface = 0;
                                d2.TimeInhole = saveFile.Boreholes[i].DetonatingTime;
                                d2.Price = det.Price;

                                bo.InholeDetonator = d2;

                                bo.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }

                    // The new hole is appended and then used through Last(). Its length is applied
                    // before the charge cylinder is computed from its rule code against the live
                    // rule list.
                    Main.getTerrain().BoreholesList.Add(bo);

                    //volumen
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }   //End for

                //Import the Electronic Tool
                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    // The electronic tool is rebuilt only when at least one hole has an electronic
                    // in-hole detonator. Otherwise the tool created or kept near the start stays
                    // as it is.
                    if (Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null))
                    {
                        if (Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                        {
                            Main.ElectronicTool = new ElectronicTool(Main);
                            Main.ElectronicTool.connectionInterHoles = new List<holesAndElectronic>();
                            // Saved links name holes by Number. Each end resolves to the first
                            // loaded hole with that number, or to null if there is none.
                            Main.ElectronicTool.connectionInterHoles = saveFile.ElectronicTool.connectionInterHoles.Select(x => new holesAndElectronic(true)
                            {
                                loadingFile = true,
                                b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                                b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                                Time1 = x.time1,
                                Time2 = x.time2
                            }).ToList();
                            // Links with a missing end are dropped. An empty list just becomes a
                            // new empty list.
                            Main.ElectronicTool.connectionInterHoles = Main.ElectronicTool.connectionInterHoles.Count == 0 ? new List<holesAndElectronic>() : Main.ElectronicTool.connectionInterHoles.Where(x => x.b1 != null && x.b2 != null).ToList();

                            // Row links are resolved and filtered the same way as the hole links
                            // above.
                            Main.ElectronicTool.connectionInterRows = saveFile.ElectronicTool.connectionInterRows.Select(x => new holesAndElectronic(true)
                            {
                                loadingFile = true,
                                b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                                b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                                Time1 = x.time1,
                                Time2 = x.time2
                            }).ToList();
                            Main.ElectronicTool.connectionInterRows = Main.ElectronicTool.connectionInterRows.Count == 0 ? new List<holesAndElectronic>() : Main.ElectronicTool.connectionInterRows.Where(x => x.b1 != null && x.b2 != null).ToList();
                        }
                    }
                }

                // Drag design
                Main.ListAuxELectronicDragConnect = saveFile.AuxELectronicDragConnectSaveFile.listAuxELectronicDragConnect.Select(x => new auxELectronicDragConnect()
                {
                    b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                    b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                    interval = x.interval
                }).ToList();
                // Drag links that lost an end hole are removed, as with the electronic links.
                Main.ListAuxELectronicDragConnect = Main.ListAuxELectronicDragConnect.Count == 0 ? new List<auxELectronicDragConnect>() : Main.ListAuxELectronicDragConnect.Where(x => x.b1 != null && x.b2 != null).ToList();

                //Add Connections
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections fill only 80–90 of the progress bar; for example, the 3rd of 6
                    // connections (i = 3) shows 80 + 10.0 * 3 / 6 = 85.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / saveFile.Connections.Count);

                    // The detonator name is remapped so that it finds the renamed library entry.
                    // The saved connection is changed in place.
                    if (replaceListDetonators.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var savedConnection = saveFile.Connections[i];
                        var replacement = replaceListDetonators.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        savedConnection.DetonatorName = replacement.replaced;
                    }

                    // First() throws if a hole number or detonator name is not found. Unlike the
                    // electronic links, that is not filtered out and ends the whole load through
                    // the catch.
                    Connection Ci = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };

                    // update() is called on the connection once it is in the terrain list.
                    Main.getTerrain().ListConnections.Add(Ci);
                    //update
                    Main.getTerrain().ListConnections.Last().update();
                }

                //Crest and Toe
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    // Each crest point gets a 0.1-sized sphere in the configured crest color,
                    // added in step with the raw point list.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }

                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    // Toe points are handled like crest points, using the toe color.
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }

                // The whole backup object is replaced. Its point and line lists start empty and
                // are filled from the file below.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();

                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                // The bench color comes from the current configuration, not from the file.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
                Main.backupsForCutAndExpand.connectionPath = saveFile.ElectronicPath;

                // Extra charge, initiation and layer data are taken from the file as they are.
                Main.backupsForCutAndExpand.ExtraChargeData = saveFile.ExtraChargeData;
                Main.backupsForCutAndExpand.ExtraInitiationSystemData = saveFile.ExtraInitiationSystemData;

                Main.backupsForCutAndExpand.layerConfiguration = saveFile.LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = saveFile.LayerIndex;
                Main.backupsForCutAndExpand.layerPoints = saveFile.LayerPoints;

                Main.backupsForCutAndExpand.VerticalLine = saveFile.BackupBench.VerticalLine;

                if (Main.backupsForCutAndExpand.electronicPolyTool == null)
                {
                    Main.backupsForCutAndExpand.electronicPolyTool = new List<polyLineAux>();
                }

                // Polylines are taken through getCopy.
                Main.backupsForCutAndExpand.electronicPolyTool = saveFile.ElectronicPolyLinesTool.Select(x => x.getCopy()).ToList();

                //Only backups
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    // Built only when the saved offsets have at least one Borehole1 entry.
                    // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read
                    // with the same index, so they must be at least as long.
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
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

                    // OffSet1[i] and OffSet2[i] are paired into one two-point list for each
                    // offset.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                    {
                        new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                        new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X,saveFile.BoreholesOffSetToSave.OffSet2[i].Y,saveFile.BoreholesOffSetToSave.OffSet2[i].Z)
                    });
                    }
                }

                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Every saved point is redrawn at size 0.3 in a fixed color.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(
                    new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(),
                    new Color(178, 58, 0)));

                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;

                    // A radius below 0.1 clears both circle buffers before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                // Line import has its own try. An exception stops only the remaining lines; lines
                // already added stay, and the load goes on.
                try
                {
                    for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                    {
                        Vector3 v1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                        Vector3 v2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                        bool hasArrow = saveFile.GeometricLines[i].UseArrow;

                        // Both ends must lie within 0.15 of some geometric point, and the first
                        // such point is used. A line whose ends match no point is dropped.
                        if (Main.backupsForCutAndExpand.geometricalPoints.Any(x => Vector3.Distance(x.sphere.Position, v1) < 0.15) &&
                            Main.backupsForCutAndExpand.geometricalPoints.Any(x => Vector3.Distance(x.sphere.Position, v2) < 0.15))
                        {
                            var point1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15);
                            var point2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15);

                            Main.backupsForCutAndExpand.geometricalLines.Add(new Line(point1, point2, Main, hasArrow));
                        }
                    }
                }
                catch (Exception) { }

                // Runs once holes, connections and geometry are in place, but before rock data,
                // zones, rulers and the settings prompts below.
                Main.afterOpenFile(); //Reload information of charge holes (only for 1.5.55 versions)

                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;

                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;

                //filter duplicated apex
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    // Repeated vertices are removed from each saved zone, and the filtered list is
                    // written back into the file data.
                    saveFile.GeometricalZone[i] = saveFile.GeometricalZone[i].Distinct().ToList();
                }

                //elimniate zone irregular (this section can cause crash when iterate)
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    var aux = saveFile.GeometricalZone[i];
                    bool loadThis = true;

                    // Only zones with more than 100 vertices are checked. They keep the first
                    // vertex plus every vertex farther than 0.01 from it. For example, 120
                    // vertices of which only one lies farther away give 2 points, so the zone is
                    // skipped.
                    if (aux.Count > 100)
                    {
                        List<DrawPoint.MyVector3> checkZone = new List<DrawPoint.MyVector3>();
                        checkZone = aux.Select(x => new
                        {
                            x,
                            distance = Math.Pow((Math.Pow(x.X - aux.First().X, 2) +
                            Math.Pow(x.Y - aux.First().Y, 2) + Math.Pow(x.Z - aux.First().Z, 2)), 0.5)
                        }).Where(x => x.distance > 0.01).Select(x => x.x).ToList();

                        var newZone = new List<DrawPoint.MyVector3>();

                        newZone.Add(aux.First());
                        newZone.AddRange(checkZone);

                        if (newZone.Count < 3)
                        {
                            loadThis = false;
                        }
                        else
                        {
                            saveFile.GeometricalZone[i] = newZone;
                        }
                    }

                    if (loadThis)
                    {
                        List<DrawPoint> backuptPointsZone = new List<DrawPoint>();

                        // Each vertex collects every geometric point within 0.01 of it. A vertex
                        // near two points adds both, and one near none adds nothing.
                        for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                        {
                            for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                            {
                                if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position,
                                    new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                                {
                                    backuptPointsZone.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                                }
                            }
                        }

                        // 1.6.1
                        var R = (int)saveFile.GeometricalZoneColor[i].X;
                        var G = (int)saveFile.GeometricalZoneColor[i].Y;
                        var B = (int)saveFile.GeometricalZoneColor[i].Z;

                        // The label, color and volume arrays are read with the zone index i, so
                        // each must have at least as many entries as GeometricalZone. The zone is
                        // built from the positions of the matched points.
                        Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(backuptPointsZone.Select(x => x.sphere.Position).ToList(), Main, saveFile.GeometricalZoneLabel[i],
                        new Color(R, G, B), true, backuptPointsZone)
                        {
                            BlastVolume = saveFile.GeometricalZoneBlastVolume[i],
                            BlastVolumeToe = saveFile.GeometricalZoneBlastVolumeToe[i],
                            BlastVolumeExcluded = saveFile.GeometricalZoneBlastVolumeExcluded[i],
                            IsBlastVolume = saveFile.GeometricalZoneIsBlastVolume[i],
                            IsBlastVolumeToe = saveFile.GeometricalZoneIsBlastVolumeToe[i],
                            IsBlastVolumeExcluded = saveFile.GeometricalZoneIsBlastVolumeExcluded[i]
                        });   // 1.6.9 - Markers
                    }
                }

                // Created only when the terrain has none yet.
                if (Main.getTerrain().PolyLinesToolElectronic == null)   //1.8.6
                {
                    Main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(Main);
                }

                // Rulers are rebuilt against the holes loaded above.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);

                // Extra costs are copied item by item with getCopy.
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();

                //0 = byHoles, 1 = fitConvex, 2 = manual
                if (saveFile.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet)
                {
                    // Asked only when the saved method number differs from the configured one. The
                    // message names 0 as By Holes, 1 as Convex Hull, and any other value as Manual
                    // Polygon.
                    if (MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet + " to calculate the volume of the blast. The file was saved using the method: "
                        + (saveFile.VolumeCalculationMethod == 0 ? "By Holes" : saveFile.VolumeCalculationMethod == 1 ? "Convex Hull" : "Manual Polygon") + ".\nDo you want to change your actual method?"
                        , "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The saved number maps 0 to 0 and 1 to 1; every other value becomes 2.
                        Main.getConfiguration().VolumeMet = (Configuration.volumeMethod)(saveFile.VolumeCalculationMethod == 0 ? 0 : saveFile.VolumeCalculationMethod == 1 ? 1 : 2);
                        //Save option in database
                        DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod);

                        Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
                    }
                }

                //0 = byHoles, 1 = fitConvex, 2 = manual
                if (Main.getConfiguration().VolumeMet != 0)
                {
                    // Asked only when the configured method is not 0, and only when the file's
                    // bench choice differs from the configuration.
                    if (saveFile.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench)
                    {
                        if (MessageBox.Show(saveFile.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" :
                            "Was used the hole's length to calculate the volume.\nDo you want to use it?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
                            //Save option in database
                            DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", saveFile.VolumeCalculationUseBench == true ? 1 : 0);

                            //update the method to calculate volume
                            Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
                        }
                    }
                }

                // If accepted, the database is updated before the in-memory configuration.
                if (saveFile.ShowCoordinatesInFeet != Main.getConfiguration().ShowCoordinatesInFeet)
                {
                    if (MessageBox.Show("This file was saved showing the coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + ".\nDo you want update your options to see your coordinates in "
                        + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + "?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        //Save option in database
                        DatabaseUpdate.updateConfiguration("showCoordinatesInFeet", saveFile.ShowCoordinatesInFeet == true ? 1 : 0);

                        Main.getConfiguration().ShowCoordinatesInFeet = saveFile.ShowCoordinatesInFeet;
                    }
                }

                // 1.7.8
                Main.getConfiguration().UseVolumeTheoreticalyInputed = saveFile.UseVolumeInputed;
                // Both inputed-volume settings are copied from the file without asking.
                Main.getConfiguration().VolumeTheoreticalyInputed = saveFile.VolumeInputed;

                // Both drag-flow lists are taken from the file as they are.
                Main.ListAuxDragFlow = saveFile.ListAuxDragFlow;
                Main.ListAuxDragFlow2 = saveFile.ListAuxDragFlow2;

                Main.getTerrain().FloatingHoles = saveFile.FloatingHoles;
                // Every floating hole is given the Main reference through mountIt after the list
                // is assigned.
                Main.getTerrain().FloatingHoles.ForEach(x => x.mountIt(Main));
            }
            catch (Exception ex)
            {
                // Only drawing is re-enabled. Whatever loaded before the exception stays in Main.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
