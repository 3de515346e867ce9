/*
 * Loads a save file's scene into the running application, replacing holes, connections, crest, toe
 * and drawn geometry while merging the file's detonators and explosives into the existing
 * libraries. Merged items whose name is already taken are renamed with a "(n)" suffix. The old and
 * new names are kept in two lists, and later steps use them to remap the names that charge rules,
 * holes and connections refer to. The steps must run in order: libraries first, then charge rules,
 * then holes, then everything that finds holes by Number. Settings that differ from the user's
 * configuration are only adopted after a Yes/No prompt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Xna.Framework;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Rebuilds the scene from Main.SaveFilesOpenFile: merges the file's detonators and
        /// explosives into the libraries, then recreates holes, charges, timing links, crest and
        /// toe, drawn geometry and zones, and finally asks about adopting the file's volume and
        /// unit settings. Any exception is reported to the user, and a failure leaves a partly loaded scene.
        /// </summary>
        private void load_1_5_34()
        {
            try
            {
                // Drawing is turned off while the terrain lists are swapped out. The catch block
                // at the end turns it back on if loading fails.
                Main.canIBeDrawed = false;
                // Holes, connections, charge rules, crest and toe start from empty lists, so the
                // file replaces them. AllDetonators and AllExplosives are not cleared; the file's
                // entries are merged into them below.
                Main.getTerrain().BoreholesList = new List<Elements_Class.Borehole.Borehole>();
                Main.getTerrain().ListConnections = new List<Class.Elements_Class.DetonatorAndConnections.Connection>();
                Main.AllChargeRules = new List<Elements_Class.Borehole.ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // Every later step reads from this save file object, and several steps rename
                // entries inside it in place.
                saveFiles saveFile = Main.SaveFilesOpenFile;
                // Makes sure an electronic tool exists and is bound to Main before anything uses
                // it. It is replaced by a new instance further down if the loaded holes use
                // electronic detonators.
                if (Main.ElectronicTool == null)
                {
                    Main.ElectronicTool = new Controles.ElectronicTool();
                }
                Main.ElectronicTool.setMain(Main);

                // Each entry pairs a file name with the name it was added to the library under. An
                // entry is added even when no suffix was needed, so both names can be equal.
                // Holes, connections and charge rules are remapped through these lists.
                List<replacedName> repDetonatorsName = new List<replacedName>();
                List<replacedName> repExplosivesName = new List<replacedName>();

                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                Main.TheoreticalBenchHigh = saveFile.TheoreticalBenchHigh;
                
                // The map information is copied, so later edits in Main do not change the save
                // file object.
                Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();
                Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // Detonators fill the first fifth of the progress bar, 0 to 20. For example,
                    // with 5 detonators and i = 2, the value is (int)(20 * 0.4) = 8.
                    Main.getProgressBarItem().Value = (int)(20 * (i / (double)saveFile.Detonators.Count));
                    WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator detonator = saveFile.Detonators[i];
                    // Non-electronic detonators count as already present only if every listed
                    // property matches. Electronic ones are compared further down on name, length,
                    // scatter and type only, because their delay is rebuilt per hole from
                    // DetonatingTime.
                    if (detonator.TypeDetonator != Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                    {
                        if (!Main.AllDetonators.Any(x => { return x.Name == detonator.Name && x.Color == detonator.Color
                                                                             && x.Length == detonator.Length && x.Name == detonator.Name
                                                                             && x.Scatter == detonator.Scatter && x.TimeInhole == detonator.TimeInhole
                                                                             && x.TimeSurface == detonator.TimeSurface && x.TypeDetonator == detonator.TypeDetonator; }))
                        {
                            // The name is probed with rising suffixes until no library detonator
                            // has it. For example, if the library holds "X" and "X(2)", the file's
                            // "X" becomes "X(3)". The rename is written into the file's own
                            // detonator object, and that same object is then added to the library.
                            bool nameRepeat = true;
                            int number = 2;
                            string name = detonator.Name;
                            while (nameRepeat)
                            {
                                if (Main.AllDetonators.Any(x => { return x.Name == detonator.Name; }))
                                {
                                    detonator.Name = name + "(" + number.ToString() + ")";
                                    number++;
                                }
                                else
                                {
                                    nameRepeat = false;
                                }
                            }
                            repDetonatorsName.Add(new replacedName { originalName = name, replaced = detonator.Name });

                            Main.AllDetonators.Add(detonator);
                        }
                    }
                    else
                    {
                        // Electronic branch: the same duplicate check and rename, but color and
                        // the two times are not compared.
                        if (!Main.AllDetonators.Any(x => { return x.Name == detonator.Name && x.Length == detonator.Length && x.Scatter == detonator.Scatter && x.TypeDetonator == detonator.TypeDetonator; }))
                        {
                            bool nameRepeat = true;
                            int number = 2;
                            string name = detonator.Name;
                            while (nameRepeat)
                            {
                                if (Main.AllDetonators.Any(x => { return x.Name == detonator.Name; }))
                                {
                                    detonator.Name = name + "(" + number.ToString() + ")";
                                    number++;
                                }
                                else
                                {
                                    nameRepeat = false;
                                }
                            }
                            repDetonatorsName.Add(new replacedName { originalName = name, replaced = detonator.Name });

                            Main.AllDetonators.Add(detonator);
                        }
                    }

                }
                // Explosives that need a library entry are collected here first. They are added
                // only after the usage filter below. Entries are added to newExplosives and
                // repExplosivesName together, so index i matches in both lists, and the filter's
                // repExplosivesName[i] depends on that.
                List<Class.Elements_Class.Explosives> newExplosives = new List<Class.Elements_Class.Explosives>();
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    // Explosives fill 20 to 40 of the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)(20 * (i / (double)saveFile.Explosives.Count));
                    // Density, length, weight and width count as equal within 0.001. Type and name
                    // must match exactly. If all of these match an existing library entry, the
                    // file's explosive is skipped.
                    if (!Main.AllExplosives.Any(x => { return Math.Abs(x.Density - saveFile.Explosives[i].Density) < 0.001 && Math.Abs(x.Length - saveFile.Explosives[i].Length) < 0.001 && Math.Abs(x.Weight - saveFile.Explosives[i].Weight) < 0.001 && Math.Abs(x.Width - saveFile.Explosives[i].Width) < 0.001 && x.TypeExplosive == saveFile.Explosives[i].TypeExplosive && x.ExplosiveName == saveFile.Explosives[i].ExplosiveName; }))
                    {
                        bool nameRepeat = true;
                        int number = 2;
                        // Same suffix probe as for detonators. It renames the explosive object
                        // inside saveFile.Explosives in place.
                        string name = saveFile.Explosives[i].ExplosiveName;
                        while (nameRepeat)
                        {
                            if (Main.AllExplosives.Any(x => { return x.ExplosiveName == saveFile.Explosives[i].ExplosiveName; }))
                            {
                                saveFile.Explosives[i].ExplosiveName = name + "(" + number.ToString() + ")";
                                number++;
                            }
                            else
                            {
                                nameRepeat = false;
                            }
                        }
                        repExplosivesName.Add(new replacedName { originalName = name, replaced = saveFile.Explosives[i].ExplosiveName });
                        newExplosives.Add(saveFile.Explosives[i]);
                    }
                }
                // Only explosives that some charge rule uses, or that a hole with InputedCharge >
                // 0 uses, are added to the library. This keeps unused file explosives out of the
                // user's library. The filter compares against names that have already been
                // renamed; charge rules, still holding the file's names, also match the old name.
                IEnumerable<Class.Elements_Class.Explosives> newExplosives2 = newExplosives.Where((x, i) => { return saveFile.ChargeRules.Any(p => { return p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == repExplosivesName[i].originalName; }) || saveFile.Boreholes.Any(p => { return p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0; }); });
                // The filtered list is materialised before AddRange. The predicate reads the save
                // file and does not depend on the library growing.
                newExplosives = newExplosives2.ToList();
                Main.AllExplosives.AddRange(newExplosives);

                // Charge rules fill 40 to 60 of the progress bar. Each rule's explosive still
                // carries the file's name and is renamed to the name it was added under. The First
                // lookup returns the earliest matching entry in repExplosivesName.
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20 * (i / (double)saveFile.ChargeRules.Count));
                    if (repExplosivesName.Any(x => { return x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName; }))
                    {
                        Class.Elements_Class.Explosives explosiveIdentify = saveFile.ChargeRules[i].Explosive;
                        replacedName repn = repExplosivesName.First(x => { return x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName; });
                        explosiveIdentify.ExplosiveName = repn.replaced;
                    }
                }

                // The file's charge rule list itself becomes the global list, replacing the empty
                // list set at the start. This has to happen before the hole loop, because
                // calculateChargeCylinder reads Main.AllChargeRules for each hole.
                Main.AllChargeRules = saveFile.ChargeRules;
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    // Holes fill 60 to 80 of the progress bar.
                    Main.getProgressBarItem().Value = 60 + (int)(20 * (i / (double)saveFile.Boreholes.Count));
                    // An empty name means the hole has no explosive of its own. In that case the
                    // library is left alone and the fallback below picks the explosive.
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        if (!Main.AllExplosives.Any(x => { return x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName; }))
                        {
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else
                        {
                            // A name clash with an explosive whose properties differ. A free "(n)"
                            // suffix is found, and this and every later hole in the file that uses
                            // that name is renamed, so later iterations find
                            // the new name already present.
                            if (!Elements_Class.Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => { return x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName; })))
                            {
                                // The probe checks only suffixed names, starting at 2. For
                                // example, if "ANFO" clashes and "ANFO(2)" already exists, the new
                                // name is "ANFO(3)".
                                string backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                int backupNumber = 2;
                                while (Main.AllExplosives.Any(x => { return x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"; }))
                                {
                                    backupNumber++;
                                }

                                string backupExpNameNew = backupExpName + "(" + backupNumber.ToString() + ")";
                                string backupExpName2 = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                // The loop starts at j = i because earlier holes have already been
                                // resolved against the library.
                                for (int j = i; j < saveFile.Boreholes.Count; j++)
                                {
                                    if (saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName == backupExpName2)
                                    {
                                        saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName = backupExpNameNew;
                                    }
                                }
                                Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                            }
                        }
                    }
                    // Geometry goes in through the config object at construction time. The
                    // remaining saved fields are copied one by one after it.
                    Elements_Class.Borehole.Borehole bh = new Elements_Class.Borehole.Borehole(new Elements_Class.Borehole.DefaultBoreholeConfig { Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth, Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming, Subdrilling = saveFile.Boreholes[i].Subdrilling },true);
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
                    // The boretrack points are copied into new Vector3 values, so the hole's list
                    // is separate from the file's list.
                    bh.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x=> { return new Vector3(x.X,x.Y,x.Z); }).ToList();
                    bh.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    bh.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    bh.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    bh.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    bh.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    bh.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    bh.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    bh.Crushing = saveFile.Boreholes[i].Crushing;
                    // Decks, auxiliary decks and extra detonators are copied with getCopy, so the
                    // hole and the save file do not share these elements.
                    bh.Deck = saveFile.Boreholes[i].Deck.Select(x => { return x.getCopy(); }).ToList();
                    bh.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => { return x.getCopy(); }).ToList();
                    bh.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => { return x.getCopy(); }).ToList();
                    bh.GlobalId = saveFile.Boreholes[i].GlobalId;
                    bh.InputedCharge = saveFile.Boreholes[i].InputedCharge;
                    // The hole points at the library instance rather than the file's object. With
                    // an empty name, or a name not in the library, the first explosive not named
                    // "DECK" is used. If the library has no such explosive, First throws and the
                    // outer catch reports the failure.
                    bh.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => { return x.ExplosiveName != "DECK"; }).First() : Main.AllExplosives.Any(x => { return x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName; }) ? Main.AllExplosives.First(x => { return x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName; }) : Main.AllExplosives.Where(x => { return x.ExplosiveName != "DECK"; }).First();
                    bh.Drilling = saveFile.Boreholes[i].Drilling;
                    bh.CalculateBurden = saveFile.Boreholes[i].CalculateBurden;
                    // A hole saved without a drilling name gets a drilling built from its diameter
                    // scaled by 1000. For example, a diameter of 0.1143 gives 114.3, rounded to
                    // 114, so Name is "114", Diameter is 114 and Price is 0.
                    if (bh.Drilling.Name == "")
                    {
                        bh.Drilling = new Class.TerrainClass.Drilling { Name = string.Format("{0:0}", Math.Round((double)(bh.Diameter * 1000), 0)), Diameter = (int)Math.Round((double)(bh.Diameter * 1000), 0), Price = 0 };
                    }

                    // Runs after the boretrack measure, number and azimuth have been assigned
                    // above, so it works from the loaded values.
                    bh.calculateBoretrackShape();
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // Remaps the hole's detonator name to the name the detonator was added
                        // under, so the library lookup below matches by the current name.
                        if (repDetonatorsName.Any(x => { return x.originalName == saveFile.Boreholes[i].DetonatorName; }))
                        {
                            boreholesFile bf = saveFile.Boreholes[i];
                            replacedName repn = repDetonatorsName.First(x => { return x.originalName == saveFile.Boreholes[i].DetonatorName; });
                            bf.DetonatorName = repn.replaced;
                        }
                        if (Main.AllDetonators.Any(x => { return x.Name == saveFile.Boreholes[i].DetonatorName; }))
                        {
                            Class.Elements_Class.DetonatorAndConnections.Detonator detonatorBackup = Main.AllDetonators.First(x => { return x.Name == saveFile.Boreholes[i].DetonatorName; });
                            // Non-electronic holes share the library detonator instance. Each
                            // electronic hole gets its own Detonator: the name and price come from
                            // the library, TimeSurface is 0 and TimeInhole is the hole's own
                            // DetonatingTime. If the name is not in the library, InholeDetonator
                            // is left as the constructor set it.
                            if (detonatorBackup.TypeDetonator != Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                            {
                                bh.InholeDetonator = detonatorBackup;
                            }
                            else
                            {
                                bh.InholeDetonator = new Elements_Class.DetonatorAndConnections.Detonator
                                {
                                    Name = detonatorBackup.Name,
                                    TypeDetonator = Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = detonatorBackup.Price
                                };

                                bh.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }

                    // The hole is added to the terrain before its length is set. The charge
                    // cylinder is then computed from its charge rule code against the rules loaded
                    // above; both calls act on the hole just added.
                    Main.getTerrain().BoreholesList.Add(bh);
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    Elements_Class.Borehole.ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                // The electronic tool is rebuilt only when at least one loaded hole has an
                // electronic in-hole detonator. Otherwise the tool from the start of the method is
                // kept.
                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    if (Main.getTerrain().BoreholesList.Any(x => { return x.InholeDetonator != null; }))
                    {
                        if (Main.getTerrain().BoreholesList.Where(x => { return x.InholeDetonator != null; }).Any(x => { return x.InholeDetonator.TypeDetonator == Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic; }))
                        {
                            Main.ElectronicTool = new Controles.ElectronicTool(Main);
                            Main.ElectronicTool.connectionInterHoles = new List<Controles.holesAndElectronic>();
                            // Saved links store hole Numbers. Each number is resolved to the first
                            // hole with that Number, or null if none matches. Links where either
                            // end resolves to null are dropped on the next line.
                            Main.ElectronicTool.connectionInterHoles = saveFile.ElectronicTool.connectionInterHoles.Select(x => {
                                return new Controles.holesAndElectronic(true)
                                {
                                    loadingFile = true,
                                    b1 = Main.getTerrain().BoreholesList.Any(p => { return p.Number == x.b1; }) ? Main.getTerrain().BoreholesList.First(p => { return p.Number == x.b1; }) : null,
                                    b2 = Main.getTerrain().BoreholesList.Any(p => { return p.Number == x.b2; }) ? Main.getTerrain().BoreholesList.First(p => { return p.Number == x.b2; }) : null,
                                    Time1 = x.time1,
                                    Time2 = x.time2
                                };
                            }).ToList();
                            Main.ElectronicTool.connectionInterHoles = Main.ElectronicTool.connectionInterHoles.Count == 0 ? new List<Controles.holesAndElectronic>() : Main.ElectronicTool.connectionInterHoles.Where(x => { return x.b1 != null && x.b2 != null; }).ToList();

                            // Inter-row links are resolved and filtered the same way as the
                            // inter-hole links above.
                            Main.ElectronicTool.connectionInterRows = saveFile.ElectronicTool.connectionInterRows.Select(x => {
                                return new Controles.holesAndElectronic(true)
                                {
                                    loadingFile = true,
                                    b1 = Main.getTerrain().BoreholesList.Any(p => { return p.Number == x.b1; }) ? Main.getTerrain().BoreholesList.First(p => { return p.Number == x.b1; }) : null,
                                    b2 = Main.getTerrain().BoreholesList.Any(p => { return p.Number == x.b2; }) ? Main.getTerrain().BoreholesList.First(p => { return p.Number == x.b2; }) : null,
                                    Time1 = x.time1,
                                    Time2 = x.time2
                                };
                            }).ToList();
                            Main.ElectronicTool.connectionInterRows = Main.ElectronicTool.connectionInterRows.Count == 0 ? new List<Controles.holesAndElectronic>() : Main.ElectronicTool.connectionInterRows.Where(x => { return x.b1 != null && x.b2 != null; }).ToList();
                        }
                    }
                }

                // Drag-connect entries are rebuilt whether or not any electronic detonators exist.
                // They use the same Number lookup and drop entries with an unresolved end.
                Main.ListAuxELectronicDragConnect = saveFile.AuxELectronicDragConnectSaveFile.listAuxELectronicDragConnect.Select(x => {
                    return new Controles.auxELectronicDragConnect
                    {
                        b1 = Main.getTerrain().BoreholesList.Any(p => { return p.Number == x.b1; }) ? Main.getTerrain().BoreholesList.First(p => { return p.Number == x.b1; }) : null,
                        b2 = Main.getTerrain().BoreholesList.Any(p => { return p.Number == x.b2; }) ? Main.getTerrain().BoreholesList.First(p => { return p.Number == x.b2; }) : null,
                        interval = x.interval
                    };
                }).ToList();
                Main.ListAuxELectronicDragConnect = Main.ListAuxELectronicDragConnect.Count == 0 ? new List<Controles.auxELectronicDragConnect>() : Main.ListAuxELectronicDragConnect.Where(x => { return x.b1 != null && x.b2 != null; }).ToList();

                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections fill 80 to 90 of the progress bar. The detonator name is
                    // remapped first, as for holes.
                    Main.getProgressBarItem().Value = 80 + (int)(10 * (i / (double)saveFile.Connections.Count));
                    if (repDetonatorsName.Any(x => { return x.originalName == saveFile.Connections[i].DetonatorName; }))
                    {
                        connectionFile caf = saveFile.Connections[i];
                        replacedName repn = repDetonatorsName.First(x => { return x.originalName == saveFile.Connections[i].DetonatorName; });
                        caf.DetonatorName = repn.replaced;
                    }
                    // First throws if either hole Number or the detonator name is missing. The
                    // outer catch then reports the failure, and connections added so far stay in
                    // the list.
                    Class.Elements_Class.DetonatorAndConnections.Connection con = new Class.Elements_Class.DetonatorAndConnections.Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => { return x.Number == saveFile.Connections[i].Borehole1; }),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => { return x.Number == saveFile.Connections[i].Borehole2; }),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => { return x.Name == saveFile.Connections[i].DetonatorName; }),
                    };
                    Main.getTerrain().ListConnections.Add(con);
                    // update is called on the connection only after it is in ListConnections.
                    Main.getTerrain().ListConnections.Last().update();
                }
                // Each crest point gets a sphere of radius 0.1 in the crest color. Crest and
                // SphereCrest grow together, so index k refers to the same point in both. Toe
                // works the same way below.
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Elements_Class.Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Elements_Class.Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }

                // The cut-and-expand backup starts fresh. Its bench color comes from the current
                // configuration, not from the file.
                Main.backupsForCutAndExpand = new Class.General_Class.backupsForCutAndExpand();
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
                // Electronic polylines are copied from the file with getCopy.
                Main.backupsForCutAndExpand.electronicPolyTool = saveFile.ElectronicPolyLinesTool.Select(x => { return x.getCopy(); }).ToList();
                // The offset backup is rebuilt only when the file holds at least one Borehole1
                // entry. BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read
                // at the same index, so each needs at least Borehole1.Count entries.
                if (saveFile.BoreholesOffSetToSave != null)
                {
                    if (saveFile.BoreholesOffSetToSave.Borehole1 != null)
                    {
                        if (saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                        {
                            Main.LineBoreholesOffSetBackup = new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                            for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                            {
                                Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber
                                {
                                    boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                                    v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                                    v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                                    vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                                    boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i]
                                });
                            }
                            // Each OffSet1/OffSet2 pair at the same index becomes one two-point
                            // list in offSets.
                            for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                            {
                                Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> { new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z), new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z) });
                            }
                        }
                    }
                }
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Points are drawn with radius 0.3 in a fixed color. A saved circle radius
                    // below 0.1 clears both circle vertex buffers before updateCircle runs.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new Elements_Class.GeometricElements.DrawElements.DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                try
                {
                    // A line is rebuilt only if both saved endpoints lie within 0.15 of a loaded
                    // point, and it attaches to the first such point. For example, an endpoint at
                    // (10,0,0) matches a point at (10.1,0,0), which is 0.1 away. Lines without
                    // matching points are skipped, and an exception inside this block is swallowed
                    // so loading continues.
                    for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                    {
                        Vector3 v1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                        Vector3 v2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                        bool useArrow = saveFile.GeometricLines[i].UseArrow;
                        if (Main.backupsForCutAndExpand.geometricalPoints.Any(x => { return Vector3.Distance(x.sphere.Position, v1) < 0.15f; }) && Main.backupsForCutAndExpand.geometricalPoints.Any(x => { return Vector3.Distance(x.sphere.Position, v2) < 0.15f; }))
                        {
                            Elements_Class.GeometricElements.DrawElements.DrawPoint dp1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => { return Vector3.Distance(x.sphere.Position, v1) < 0.15f; });
                            Elements_Class.GeometricElements.DrawElements.DrawPoint dp2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => { return Vector3.Distance(x.sphere.Position, v2) < 0.15f; });
                            Main.backupsForCutAndExpand.geometricalLines.Add(new Elements_Class.GeometricElements.DrawElements.Line(dp1, dp2, Main, useArrow));
                        }

                    }
                } catch (Exception)
                {

                }
                // afterOpenFile is called once holes, connections, crest, toe and drawn points and
                // lines are in place. The rock, blast and zone data below are assigned after it.
                Main.afterOpenFile();

                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;

                // For each saved zone vertex, every loaded point within 0.01 is collected. A
                // vertex with no nearby point adds nothing, and one with two nearby points adds
                // both. The zone's polygon is then built from the collected points' positions.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<Elements_Class.GeometricElements.DrawElements.DrawPoint> gpAux = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int ii = 0; ii < Main.backupsForCutAndExpand.geometricalPoints.Count; ii++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[ii].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                gpAux.Add(Main.backupsForCutAndExpand.geometricalPoints[ii]);
                            }
                        }
                    }
                    // The color's X, Y and Z components are truncated to int and passed as red,
                    // green and blue. The variable named black feeds the blue channel. All
                    // GeometricalZone arrays are read at index i, so they must be at least as long
                    // as GeometricalZone.
                    int red = (int)saveFile.GeometricalZoneColor[i].X, green = (int)saveFile.GeometricalZoneColor[i].Y, black = (int)saveFile.GeometricalZoneColor[i].Z;
                    Main.backupsForCutAndExpand.geometricalZones.Add(new Elements_Class.GeometricElements.DrawElements.GeometricalZone(gpAux.Select(x => { return x.sphere.Position; }).ToList(),
                        Main,
                        saveFile.GeometricalZoneLabel[i],
                        new Color(red, green, black),
                        true,
                        gpAux)
                    {
                        BlastVolume = saveFile.GeometricalZoneBlastVolume[i],
                        BlastVolumeToe = saveFile.GeometricalZoneBlastVolumeToe[i],
                        BlastVolumeExcluded = saveFile.GeometricalZoneBlastVolumeExcluded[i],
                        IsBlastVolume = saveFile.GeometricalZoneIsBlastVolume[i],
                        IsBlastVolumeToe = saveFile.GeometricalZoneIsBlastVolumeToe[i],
                        IsBlastVolumeExcluded = saveFile.GeometricalZoneIsBlastVolumeExcluded[i]
                    });
                }

                // An electronic polyline tool is created only if the terrain has none, so an
                // existing one is kept.
                if(Main.getTerrain().PolyLinesToolElectronic == null)
                {
                    Main.getTerrain().PolyLinesToolElectronic = new Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic(Main);
                }

                // Rulers are rebuilt against the holes loaded above.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => { return x.getCopy(); }).ToList();

                // The prompt shows 0 as "By Holes", 1 as "Convex Hull" and any other value as
                // "Manual Polygon". On Yes, any value above 1 maps to method 2. The choice is
                // stored in the database and also applied to Main.
                if(saveFile.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet)
                {
                    if (MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet.ToString() + " to calculate the volume of the blast. The file was saved using the method: " + (saveFile.VolumeCalculationMethod == 0 ? "By Holes" : (saveFile.VolumeCalculationMethod == 1 ? "Convex Hull" : "Manual Polygon")) + ".\nDo you want to change your actual method?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Main.getConfiguration().VolumeMet = (Configuration.volumeMethod)(saveFile.VolumeCalculationMethod == 0 ? 0 : (saveFile.VolumeCalculationMethod == 1 ? 1 : 2));
                        Database.DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod);
                        Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
                    }
                }
                // The bench-or-length question comes up only when the volume method is not 0,
                // checked after the prompt above may have changed it.
                if(Main.getConfiguration().VolumeMet != 0)
                {
                    if (saveFile.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench)
                    {
                        if (MessageBox.Show(saveFile.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?": "Was used the hole's length to calculate the volume.\nDo you want to use it?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
                            Database.DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", saveFile.VolumeCalculationUseBench == true ? 1 : 0);
                            Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
                        }
                    }
                }

                // On Yes, the unit choice is written to the database and then to the in-memory
                // configuration.
                if(saveFile.ShowCoordinatesInFeet != Main.getConfiguration().ShowCoordinatesInFeet)
                {
                    if (MessageBox.Show("This file was saved showing the coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + ".\nDo you want update your options to see your coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + "?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Database.DatabaseUpdate.updateConfiguration("showCoordinatesInFeet", saveFile.ShowCoordinatesInFeet == true ? 1 : 0);
                        Main.getConfiguration().ShowCoordinatesInFeet = saveFile.ShowCoordinatesInFeet;
                    }
                }

                // The inputed volume settings and the drag-flow lists are taken from the file
                // without asking.
                Main.getConfiguration().UseVolumeTheoreticalyInputed = saveFile.UseVolumeInputed;
                Main.getConfiguration().VolumeTheoreticalyInputed = saveFile.VolumeInputed;

                Main.ListAuxDragFlow = saveFile.ListAuxDragFlow;
                Main.ListAuxDragFlow2 = saveFile.ListAuxDragFlow2;
            }
            catch (Exception ex)
            {
                // Drawing is switched back on after a failure, because the start of the method
                // turned it off. The scene stays partly loaded, and only the exception's message
                // is shown to the user.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
