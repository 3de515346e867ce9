/*
 * Rebuilds the open project from the save file held in Main.SaveFilesOpenFile. Detonators and
 * explosives are merged into the existing catalogs. Holes, connections, charge rules, crest and
 * toe, cut-and-expand backups, geometric elements and zones are replaced. A name that clashes with
 * a catalog entry holding different data gets a "(n)" suffix, and the rename maps built in the
 * first two phases are applied later to charge rules, holes and connections, so the catalog phases
 * must run first. Holes are built before anything that finds holes by Number, and any exception
 * ends the load in one catch that reports the message.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        #region versions

        /// <summary>
        /// Reads everything from Main.SaveFilesOpenFile, which must already hold the parsed file.
        /// It takes no arguments and returns nothing, and it reports failure only through the
        /// message box in its catch, never to the caller.
        /// </summary>
        private void load_1_5_51()
        {
            try
            {
                // Drawing is switched off before any list is replaced. Within this method it is
                // turned back on only in the catch, so on a successful load the flag is left false
                // here.
                Main.canIBeDrawed = false;

                // Holes, connections, charge rules and crest/toe data are reset to empty lists.
                // AllDetonators and AllExplosives are not cleared, so the file's entries are
                // merged into them.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Microsoft.Xna.Framework.Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Microsoft.Xna.Framework.Vector3>();

                // saveFile is read throughout and also modified in place: detonator, explosive and
                // connection names in it are rewritten as name clashes are resolved.
                saveFiles saveFile = Main.SaveFilesOpenFile;

                // A tool is created only when none exists, and either way it is bound to Main. It
                // is replaced again further down when any loaded hole carries an electronic
                // detonator.
                if (Main.ElectronicTool == null)
                {
                    Main.ElectronicTool = new ElectronicTool();
                }
                Main.ElectronicTool.setMain(Main);

                // Each entry pairs a name from the file with the name it ends up under. An entry
                // is added for every detonator or explosive that had no identical catalog match,
                // even when no suffix was needed; in that case both names are equal.
                List<replacedName> listReplacedDetonatoProcess = new List<replacedName>();
                List<replacedName> listReplacedExplosiveProcess = new List<replacedName>();
            
                // The theoretical design values and a copy of the map information come straight
                // from the file and overwrite the current values.
                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                Main.TheoreticalBenchHigh = saveFile.TheoreticalBenchHigh;
                Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();

                Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;

                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // Detonators fill the 0-20 band of the progress bar. With 5 detonators, i = 2
                    // gives (int)(20.0 * 2 / 5) = 8. When the list is empty the loop body never
                    // runs, so the division by a zero count is never reached.
                    Main.getProgressBarItem().Value = (int)(20.0 * i / saveFile.Detonators.Count);
                    var detonator = saveFile.Detonators[i];

                    // A non-electronic detonator counts as already present only when its name,
                    // colour, length, scatter, both times and type all match an existing entry. On
                    // a full match the file's entry is not added, and holes later pick up the
                    // existing entry by name.
                    if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        if (!Main.AllDetonators.Any(x => x.Name == detonator.Name && x.Color == detonator.Color &&
                            x.Length == detonator.Length && x.Name == detonator.Name &&
                            x.Scatter == detonator.Scatter && x.TimeInhole == detonator.TimeInhole &&
                            x.TimeSurface == detonator.TimeSurface && x.TypeDetonator == detonator.TypeDetonator))
                        {
                            // Suffix search: starting at "(2)", the name is rebuilt from the saved
                            // original until no catalog entry has it. If "Det" and "Det(2)"
                            // already exist, the loop sets "Det(2)", finds it taken, sets
                            // "Det(3)", and stops there.
                            bool process = true;
                            int loop = 2;
                            string backupStr = detonator.Name;
                            while (process)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                                {
                                    detonator.Name = backupStr + "(" + loop.ToString() + ")";
                                    loop++;
                                }
                                else
                                {
                                    process = false;
                                }
                            }
                            // The mapping and the catalog entry are added together, so holes and
                            // connections processed later can translate the old name.
                            listReplacedDetonatoProcess.Add(new replacedName { originalName = backupStr, replaced = detonator.Name });
                            Main.AllDetonators.Add(detonator);
                        }
                    }
                    else
                    {
                        // Electronic detonators match on name, length, scatter and type only;
                        // colour and times are not compared. Per-hole timing for electronic
                        // detonators is taken from each hole's DetonatingTime further down.
                        if (!Main.AllDetonators.Any(x => x.Name == detonator.Name && x.Length == detonator.Length &&
                                 x.Scatter == detonator.Scatter && x.TypeDetonator == detonator.TypeDetonator))
                        {
                            bool process = true;
                            int loop = 2;
                            string backupStr = detonator.Name;
                            while (process)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                                {
                                    detonator.Name = backupStr + "(" + loop.ToString() + ")";
                                    loop++;
                                }
                                else
                                {
                                    process = false;
                                }
                            }
                            listReplacedDetonatoProcess.Add(new replacedName { originalName = backupStr, replaced = detonator.Name });
                            Main.AllDetonators.Add(detonator);
                        }
                    }
                }

                #region Load the explosives in project and verify the dublicate
                // Collects explosives that have no identical catalog entry. They join the catalog
                // only after the usage filter below.
                List<Explosives> expLoading = new List<Explosives>();

                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    // Explosives fill the 20-40 band of the progress bar.
                    Main.getProgressBarItem().Value = (int)(20 + 20.0 * i / saveFile.Explosives.Count);
                    var exp = saveFile.Explosives[i];

                    // An explosive counts as already present when its type and name are equal and
                    // its density, length, weight and width each differ by less than 0.001. For
                    // example, densities 1.2000 and 1.2004 match, while 1.200 and 1.202 do not.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - exp.Density) < 0.001 &&
                              Math.Abs(x.Length - exp.Length) < 0.001 && Math.Abs(x.Weight - exp.Weight) < 0.001 &&
                              Math.Abs(x.Width - exp.Width) < 0.001 && x.TypeExplosive == exp.TypeExplosive && x.ExplosiveName == exp.ExplosiveName))
                    {
                        // Same suffix search as for detonators, checked only against names already
                        // in Main.AllExplosives.
                        bool process = true;
                        int loop = 2;
                        string backupStr = exp.ExplosiveName;
                        while (process)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.ExplosiveName))
                            {
                                exp.ExplosiveName = backupStr + "(" + loop.ToString() + ")";
                                loop++;
                            }
                            else
                            {
                                process = false;
                            }
                        }
                        // Appended in step with expLoading, so index i in both lists refers to the
                        // same explosive; the filter below relies on that.
                        listReplacedExplosiveProcess.Add(new replacedName { originalName = backupStr, replaced = exp.ExplosiveName });
                        expLoading.Add(exp);
                    }

                }
                // Keeps only the explosives the file uses. That is one a charge rule names under
                // its new or original name (rules still carry original names at this point), or
                // one named by a hole with InputedCharge above zero. The index i of Where is the
                // position in expLoading, which matches the parallel rename entry.
                expLoading = expLoading.Where((x, i) => saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == listReplacedExplosiveProcess[i].originalName) || 
                saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();
                // Only the filtered explosives join the catalog. The rename map still holds
                // entries for the ones dropped.
                Main.AllExplosives.AddRange(expLoading);
                #endregion

                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    // Charge rules fill the 40-60 band. A rule whose explosive name has an entry
                    // in the rename map gets the mapped name; with an identity entry, the name is
                    // rewritten to itself.
                    Main.getProgressBarItem().Value = (int)(40 + 20.0 * i / saveFile.ChargeRules.Count );
                    if (listReplacedExplosiveProcess.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Explosives alf = saveFile.ChargeRules[i].Explosive;
                        var replacedObj = listReplacedExplosiveProcess.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        alf.ExplosiveName = replacedObj.replaced;
                    }
                }

                // The file's charge rules replace the project's list outright. They must be in
                // place before the hole loop, which calculates each hole's charge against
                // Main.AllChargeRules.
                Main.AllChargeRules = saveFile.ChargeRules;

                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    // Holes fill the 60-80 band of the progress bar.
                    Main.getProgressBarItem().Value = (int)(60 + 20.0 * i / saveFile.Boreholes.Count);
                    #region inserting the explosive in the Project
                    // An empty explosive name skips the catalog work; such a hole is given a
                    // default explosive further down.
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {

                        // A name unknown to the catalog is added as the hole's own explosive
                        // object, without the usage filter applied to the file's explosive list.
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {

                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else
                        {
                            // When a hole's explosive has the same name as an existing one but
                            // different data, it is stored under the next free "(n)" suffix. Every
                            // later hole in the file that uses that old name is renamed too, so later
                            // iterations find the new entry directly.
                            if (!Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive,
                                      Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                            {
                                // This search only tests whether "name(n)" exists and never
                                // re-tests the bare name. With "Mix" and "Mix(2)" present, n goes
                                // from 2 to 3 and the new name is "Mix(3)".
                                string backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                int backupNumber = 2;

                                while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                                {
                                    backupNumber++;
                                }
                                string newName = backupExpName + "(" + backupNumber.ToString() + ")";
                                string oldName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                for (int j = i; j < saveFile.Boreholes.Count; j++)
                                {
                                    if (saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName == oldName)
                                    {
                                        saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName = newName;
                                    }
                                }

                                // Only the current hole's explosive is added. Later holes that now
                                // carry the new name find it in the catalog branch above, where
                                // their data is compared against this entry.
                                Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                            }
                        }
                    }
                    #endregion

                    // The constructor gets the angle, azimuth, diameter, stemming and subdrilling
                    // of the saved hole. Every other property is copied afterwards, before the
                    // boretrack shape and length are calculated.
                    Borehole newBorehole = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling,
                    }, true);
                    newBorehole.Label = saveFile.Boreholes[i].Label;
                    newBorehole.Label2 = saveFile.Boreholes[i].Label2;
                    newBorehole.Comment = saveFile.Boreholes[i].Comment;
                    newBorehole.Position = saveFile.Boreholes[i].Position;
                    newBorehole.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    newBorehole.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    newBorehole.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    newBorehole.Number = saveFile.Boreholes[i].Number;
                    newBorehole.LineNumber = saveFile.Boreholes[i].LineNumber;
                    newBorehole.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    newBorehole.Type = saveFile.Boreholes[i].Type;
                    // Boretrack points are converted to XNA vectors. Decks, auxiliary decks and
                    // extra detonators are copied element by element with getCopy rather than
                    // taken over as the same lists.
                    newBorehole.BoretrackMeasure = saveFile.Boreholes[i].Boretrack
                         .Select(x => new Microsoft.Xna.Framework.Vector3(x.X, x.Y, x.Z)).ToList();
                    newBorehole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    newBorehole.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    newBorehole.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    newBorehole.PositionBurden = new Microsoft.Xna.Framework.Vector3(saveFile.Boreholes[i].PositionBurden.X,
                        saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    newBorehole.PositionSpacing = new Microsoft.Xna.Framework.Vector3(saveFile.Boreholes[i].PositionSpacing.X,
                        saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    newBorehole.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    newBorehole.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    newBorehole.Crushing = saveFile.Boreholes[i].Crushing;
                    newBorehole.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    newBorehole.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    newBorehole.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    newBorehole.GlobalId = saveFile.Boreholes[i].GlobalId;
                    newBorehole.InputedCharge = saveFile.Boreholes[i].InputedCharge;
                    // Chooses the hole's explosive. An empty name, or a name missing from the
                    // catalog, falls back to the first catalog explosive not named "DECK";
                    // otherwise the catalog entry with that name is used. If the catalog has no
                    // explosive other than "DECK", First throws and the load ends in the outer
                    // catch.
                    newBorehole.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ?
                       Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() :
                       Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ?
                       Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) :
                       Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();
                    newBorehole.StemType = saveFile.Boreholes[i].StemType;
                    newBorehole.Drilling = saveFile.Boreholes[i].Drilling;
                    newBorehole.CalculateBurden = saveFile.Boreholes[i].CalculateBurden;

                    // A drilling with an empty name is rebuilt from the diameter times 1000,
                    // rounded. A diameter of 0.1143 gives 114.3, so the name is "114", Diameter is
                    // 114 and Price is 0.
                    if (newBorehole.Drilling.Name == "")
                    {
                        newBorehole.Drilling = new Drilling
                        {
                            Name = string.Format("{0:0}", Math.Round(newBorehole.Diameter * 1000, 0)),
                            Diameter = (int)Math.Round(newBorehole.Diameter * 1000, 0),
                            Price = 0
                        };
                    }

                    // Called only after the position, angle, azimuth and measured boretrack have
                    // all been assigned.
                    newBorehole.calculateBoretrackShape();

                    // A hole with no detonator name keeps whatever in-hole detonator the
                    // constructor gave it. Otherwise the name first goes through the detonator
                    // rename map and is then looked up. A name that is still missing leaves the
                    // detonator unassigned here, without raising an error.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        if (listReplacedDetonatoProcess.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            var replacedObj = listReplacedDetonatoProcess.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            saveFile.Boreholes[i].DetonatorName = replacedObj.replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            var det = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // Non-electronic holes share the catalog detonator object. Each
                            // electronic hole gets its own Detonator with the catalog name and
                            // price, zero surface time and the hole's saved DetonatingTime as
                            // in-hole time, so holes can hold different delays.
                            if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                newBorehole.InholeDetonator = det;
                            }
                            else
                            {
                                newBorehole.InholeDetonator = new Detonator
                                {
                                    Name = det.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = det.Price
                                };
                                // DetonatingTime is set on the hole itself only for electronic
                                // detonators; for other types it is not copied here.
                                newBorehole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }

                        }
                    }

                    // The hole is added before its length is applied and its charge cylinder
                    // computed. Both calls act on the entry just added through Last(), and the
                    // charge uses the charge rules set above.
                    Main.getTerrain().BoreholesList.Add(newBorehole);
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                // Electronic tie-ins are rebuilt only when at least one hole has an electronic
                // in-hole detonator. Otherwise the tool set up at the start is kept, and the
                // file's electronic links are not loaded.
                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    if (Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null))
                    {
                        if (Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                        {
                            // A fresh tool is built here. Each saved link names its holes by
                            // Number: the first hole with that Number is used, and null is stored
                            // when none exists.
                            Main.ElectronicTool = new ElectronicTool(Main);
                            Main.ElectronicTool.connectionInterHoles = new List<holesAndElectronic>();
                            Main.ElectronicTool.connectionInterHoles = saveFile.ElectronicTool.connectionInterHoles.Select(x =>
                             new holesAndElectronic(true)
                             {
                                 loadingFile = true,
                                 b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ?
                              Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                                 b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ?
                              Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                                 Time1 = x.time1,
                                 Time2 = x.time2
                             }).ToList();
                            // Links with either end missing are discarded. For example, a link to
                            // hole 57 is dropped when no loaded hole has Number 57.
                            Main.ElectronicTool.connectionInterHoles = Main.ElectronicTool.connectionInterHoles.Count == 0 ? new List<holesAndElectronic>() :
                                Main.ElectronicTool.connectionInterHoles.Where(x => x.b1 != null && x.b2 != null).ToList();

                            // Inter-row links go through the same Number lookup and null filtering
                            // as inter-hole links.
                            Main.ElectronicTool.connectionInterRows = saveFile.ElectronicTool.connectionInterRows.Select(x =>
                            new holesAndElectronic(true)
                            {
                                loadingFile = true,
                                b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ?
                             Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                                b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ?
                             Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                                Time1 = x.time1,
                                Time2 = x.time2
                            }).ToList();
                            Main.ElectronicTool.connectionInterRows = Main.ElectronicTool.connectionInterRows.Count == 0 ? new List<holesAndElectronic>() :
                                Main.ElectronicTool.connectionInterRows.Where(x => x.b1 != null && x.b2 != null).ToList();
                        }
                    }
                }

                // Drag-connect helpers are restored whether or not electronic detonators are
                // present. They use the same Number lookup, and entries whose holes are not found
                // are dropped.
                Main.ListAuxELectronicDragConnect = saveFile.AuxELectronicDragConnectSaveFile.listAuxELectronicDragConnect.Select(x =>
                  new auxELectronicDragConnect
                  {
                      b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ?
                      Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                      b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ?
                      Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                      interval = x.interval
                  }).ToList();
                Main.ListAuxELectronicDragConnect = Main.ListAuxELectronicDragConnect.Count == 0 ? new List<auxELectronicDragConnect>() :
                                Main.ListAuxELectronicDragConnect.Where(x => x.b1 != null && x.b2 != null).ToList();
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections fill the 80-90 band; the bar is not moved past 90 here.
                    // Detonator names go through the rename map before lookup.
                    Main.getProgressBarItem().Value = (int)(80 + 10.0 * i / saveFile.Connections.Count);
                    if (listReplacedDetonatoProcess.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var replacedObj = listReplacedDetonatoProcess.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        saveFile.Connections[i].DetonatorName = replacedObj.replaced;
                    }
                    // Unlike the electronic links, both holes and the detonator are found with
                    // First. A connection that names an unknown hole Number or detonator throws,
                    // and the whole load ends in the outer catch; connections read so far stay in
                    // the list.
                    Connection newConc = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };

                    // update runs only after the connection is in ListConnections, and on the
                    // entry just added.
                    Main.getTerrain().ListConnections.Add(newConc);
                    Main.getTerrain().ListConnections.Last().update();
                } 
                
                // Each crest and toe point gets a display sphere of radius 0.1 in the configured
                // crest or toe colour. The sphere is added alongside the raw point, so the sphere
                // list and point list stay index-aligned.
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f,
                        Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, 
                        Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }

                // Cut-and-expand backups are rebuilt from scratch. Bench azimuth, inclination,
                // level and vertical line come from the file, but the bench colour comes from the
                // current configuration.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
                Main.backupsForCutAndExpand.connectionPath = saveFile.ElectronicPath;
                Main.backupsForCutAndExpand.ExtraChargeData = saveFile.ExtraChargeData;
                Main.backupsForCutAndExpand.ExtraInitiationSystemData = saveFile.ExtraInitiationSystemData;
                Main.backupsForCutAndExpand.layerConfiguration = saveFile.LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = saveFile.LayerIndex;
                Main.backupsForCutAndExpand.layerPoints = saveFile.LayerPoints;
                Main.backupsForCutAndExpand.VerticalLine = saveFile.BackupBench.VerticalLine;

                // The empty list made here is replaced on the next line by copies of the file's
                // polylines.
                if (Main.backupsForCutAndExpand.electronicPolyTool == null)
                {
                    Main.backupsForCutAndExpand.electronicPolyTool = new List<polyLineAux>();
                }
                Main.backupsForCutAndExpand.electronicPolyTool = saveFile.ElectronicPolyLinesTool.Select(x => x.getCopy()).ToList();
                // Offset data is restored only when Borehole1 exists and has entries. Borehole1,
                // Borehole2, BoreholeStart, BoreholeNumber and BoreholeLineNumber are read as
                // parallel lists indexed by i, so the other four must be at least as long as
                // Borehole1.
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber =
                        new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(
                            new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                            {
                                boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                                v1 = new Microsoft.Xna.Framework.Vector3(
                                    saveFile.BoreholesOffSetToSave.Borehole1[i].X,
                                    saveFile.BoreholesOffSetToSave.Borehole1[i].Y,
                                    saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                                v2 = new Microsoft.Xna.Framework.Vector3(
                                    saveFile.BoreholesOffSetToSave.Borehole2[i].X,
                                    saveFile.BoreholesOffSetToSave.Borehole2[i].Y,
                                    saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                                vStart = new Microsoft.Xna.Framework.Vector3(
                                    saveFile.BoreholesOffSetToSave.BoreholeStart[i].X,
                                    saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y,
                                    saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                                boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i]
                            });
                    }
                    // OffSet1 and OffSet2 are parallel lists as well. Each index becomes one
                    // two-point list appended to offSets, which this method does not create.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Microsoft.Xna.Framework.Vector3>
                    {
                        new Microsoft.Xna.Framework.Vector3
                        (
                            saveFile.BoreholesOffSetToSave.OffSet1[i].X,
                            saveFile.BoreholesOffSetToSave.OffSet1[i].Y,
                            saveFile.BoreholesOffSetToSave.OffSet1[i].Z
                            ),
                            new Microsoft.Xna.Framework.Vector3
                            (
                            saveFile.BoreholesOffSetToSave.OffSet2[i].X,
                            saveFile.BoreholesOffSetToSave.OffSet2[i].Y,
                            saveFile.BoreholesOffSetToSave.OffSet2[i].Z
                            )
                    });
                    }
                }



                // Each saved point becomes a DrawPoint of size 0.3 in a fixed colour, with its
                // saved circle radius. A radius below 0.1 clears both circle vertex buffers before
                // updateCircle. Lines and zones attach to these points below.
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Microsoft.Xna.Framework.Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z),
                       0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;

                    if(Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                // Any exception while rebuilding lines is swallowed here. Lines built before it
                // stay, the remaining ones are skipped, and loading continues.
                try
                {
                    for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                    {
                        Microsoft.Xna.Framework.Vector3 v1 = new Microsoft.Xna.Framework.Vector3(saveFile.GeometricLines[i].Position1.X,
                            saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                        Microsoft.Xna.Framework.Vector3 v2 = new Microsoft.Xna.Framework.Vector3(saveFile.GeometricLines[i].Position2.X,
                            saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                        bool UseArrow = saveFile.GeometricLines[i].UseArrow;
                        // A line is created only when both ends lie within 0.15 of a loaded point.
                        // Each end is attached to the first such point, not to its own saved
                        // coordinates.
                        if (Main.backupsForCutAndExpand.geometricalPoints.Any(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v1) < 0.15f) &&
                            Main.backupsForCutAndExpand.geometricalPoints.Any(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v2) < 0.15f))
                        {
                            Main.backupsForCutAndExpand.geometricalLines.Add(new Line(
                                Main.backupsForCutAndExpand.geometricalPoints.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v1) < 0.15f),
                                Main.backupsForCutAndExpand.geometricalPoints.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v2) < 0.15f),
                                Main, UseArrow
                                ));
                        }
                    }
                }
                catch (Exception)
                {
                }

                // afterOpenFile is called before rock properties, blast information,
                // fragmentation, blast centre, zones, rulers and extra costs are assigned, so at
                // that point it sees the previous values of those.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
                #region Load geometrical zone
                // Repeated vertices in each zone are dropped with Distinct, using MyVector3's
                // equality, before the zones are rebuilt.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    saveFile.GeometricalZone[i] = saveFile.GeometricalZone[i].Distinct().ToList();
                }

                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    var v1 = saveFile.GeometricalZone[i];
                    bool canBeInsert = true;
                    // Zones with more than 100 vertices are thinned: the first vertex is kept, and
                    // every other vertex within 0.01 of it is removed. If fewer than 3 vertices
                    // remain, the zone is not loaded. For example, 150 vertices with 148 lying on
                    // the first leave 2, so the zone is skipped.
                    if (v1.Count > 100)
                    {
                        var furtestZone = new List<DrawPoint.MyVector3>();
                        furtestZone = v1.Select(x => new
                        {
                            x,
                            distance = Math.Pow(Math.Pow(x.X - v1.First().X, 2) +
                                Math.Pow(x.Y - v1.First().Y, 2) + Math.Pow(x.Z - v1.First().Z, 2), 0.5)
                        }).Where(x => x.distance > 0.01).Select(x => x.x).ToList();

                        var toBeInsert = new List<DrawPoint.MyVector3>();
                        toBeInsert.Add(v1.First());
                        toBeInsert.AddRange(furtestZone);
                        if (toBeInsert.Count < 3)
                        {
                            canBeInsert = false;
                        }
                        else
                        {
                            saveFile.GeometricalZone[i] = toBeInsert;
                        }
                    }

                    // Each vertex is matched against every loaded geometric point within 0.01, and
                    // every match is added. One vertex can therefore contribute several points,
                    // and a vertex with no nearby point contributes none.
                    if (canBeInsert)
                    {
                        var pointsOfImpoaded = new List<DrawPoint>();
                        for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                        {
                            for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                            {
                                if (Microsoft.Xna.Framework.Vector3.Distance(
                                    Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position,
                                    new Microsoft.Xna.Framework.Vector3
                                    (saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y,
                                         saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                                {
                                    pointsOfImpoaded.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                                }
                            }
                        }
                        // Zone colour channels are stored as the X, Y and Z of a vector and
                        // truncated to int. Label, colour and the blast-volume lists are read at
                        // the same index i as the zone, so they must be parallel to
                        // GeometricalZone.
                        int R = (int)saveFile.GeometricalZoneColor[i].X;
                        int G = (int)saveFile.GeometricalZoneColor[i].Y;
                        int B = (int)saveFile.GeometricalZoneColor[i].Z;

                        Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone
                            (pointsOfImpoaded.Select(x => x.sphere.Position).ToList(),
                            Main,
                            saveFile.GeometricalZoneLabel[i],
                             new Color(R, G, B),
                             true, pointsOfImpoaded)
                        {
                            BlastVolume = saveFile.GeometricalZoneBlastVolume[i],
                            BlastVolumeToe = saveFile.GeometricalZoneBlastVolumeToe[i],
                            BlastVolumeExcluded = saveFile.GeometricalZoneBlastVolumeExcluded[i],
                            IsBlastVolume = saveFile.GeometricalZoneIsBlastVolume[i],
                            IsBlastVolumeToe = saveFile.GeometricalZoneIsBlastVolumeToe[i],
                            IsBlastVolumeExcluded = saveFile.GeometricalZoneIsBlastVolumeExcluded[i]
                        });
                    }
                }
                #endregion

                #region Configuring electronic Tool
                // The electronic polyline tool is created only if missing; an existing one is kept
                // as it is.
                if (Main.getTerrain().PolyLinesToolElectronic == null)
                {
                    Main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(Main);
                }
                #endregion
                // Rulers are rebuilt against the loaded hole list, so this step must come after
                // the hole loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();

                // The saved method code is shown as "By Holes" for 0, "Convex Hull" for 1 and
                // "Manual Polygon" for anything else. On Yes, the configuration gets 0, 1 or 2,
                // with any higher code becoming 2, while the database and Main are given the raw
                // saved code.
                if (saveFile.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet)
                {
                    if (System.Windows.Forms.MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet.ToString()
                        + " to calculate the volume of the blast. The file was saved using the method: "
                        + (saveFile.VolumeCalculationMethod == 0 ? "By Holes" : (saveFile.VolumeCalculationMethod == 1 ? "Convex Hull" : "Manual Polygon"))
                        + ".\nDo you want to change your actual method?",
                        "Option",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Main.getConfiguration().VolumeMet = (Configuration.volumeMethod)(saveFile.VolumeCalculationMethod == 0 ? 0 :
                            (saveFile.VolumeCalculationMethod == 1 ? 1 : 2));
                        DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod);
                        Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
                    }
                }
                // Asked only when the current method is not code 0. The method is read after the
                // prompt above, so switching to "By Holes" there suppresses this question.
                if (Main.getConfiguration().VolumeMet != 0 && saveFile.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench)
                {
                    if (System.Windows.Forms.MessageBox.Show(saveFile.VolumeCalculationUseBench == true ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?"
                        : "Was used the hole's length to calculate the volume.\nDo you want to use it?",
                        "Option",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
                        DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", (saveFile.VolumeCalculationUseBench == true ? 1 : 0));
                        Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
                    }
                }
                // Coordinate units change only if the user agrees. The database is updated before
                // the in-memory configuration.
                if (saveFile.ShowCoordinatesInFeet != Main.getConfiguration().ShowCoordinatesInFeet)
                {
                    if (System.Windows.Forms.MessageBox.Show("This file was saved showing the coordinates in " +
                        (saveFile.ShowCoordinatesInFeet == true ? "feet" : "meters")
                        + ".\nDo you want update your options to see your coordinates in "
                        + (saveFile.ShowCoordinatesInFeet == true ? "feet" : "meters") + "?",
                        "Option",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        DatabaseUpdate.updateConfiguration("showCoordinatesInFeet", (saveFile.ShowCoordinatesInFeet == true ? 1 : 0));
                        Main.getConfiguration().ShowCoordinatesInFeet = saveFile.ShowCoordinatesInFeet;
                    }
                }
                // The manually entered volume and its use flag are taken from the file without
                // asking.
                Main.getConfiguration().UseVolumeTheoreticalyInputed = saveFile.UseVolumeInputed;
                Main.getConfiguration().VolumeTheoreticalyInputed = saveFile.VolumeInputed;
                
                // The drag-flow lists are assigned last, as the final step of a successful load.
                Main.ListAuxDragFlow = saveFile.ListAuxDragFlow;
                Main.ListAuxDragFlow2 = saveFile.ListAuxDragFlow2;
            }
            catch (Exception ex)
            {
                // On failure drawing is enabled again, the error is shown and the workspace
                // keeps whatever was loaded before the error.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
