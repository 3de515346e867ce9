/*
 * Rebuilds the open project from a saveFiles object that Main already holds, and writes the result
 * into Main's terrain, catalogs, tools and configuration. The file's detonators and explosives are
 * merged into catalogs that survive between files. Renamed entries are recorded in two name maps,
 * and these maps are then used to rewrite names held by charge rules, holes and connections. Holes
 * become new Borehole objects, and every later stage finds its holes by the saved hole Number.
 * Where a saved setting differs from the current configuration, the user is asked through Yes/No
 * dialogs and a Yes is written to the database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics;

using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using System.Resources;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Rebuilds the session from Main.SaveFilesOpenFile in order: detonators, explosives,
        /// charge rules, holes, electronic timing, connections, crest and toe, drawings, zones, and
        /// then settings. Later steps look things up by names and hole numbers set by earlier ones,
        /// so the order matters. If any step throws, the outer catch sets canIBeDrawed back to
        /// true, shows the error to the user and the session keeps whatever was loaded up to that point.
        /// </summary>
        private void load_1_5_41()
        {
            try
            {
                // Drawing is turned off while the lists are swapped. This method sets the flag
                // back to true only in the catch, so after a successful load it is still false
                // when the method returns.
                Main.canIBeDrawed = false;
                // Holes, connections, charge rules and crest/toe lists are replaced with empty
                // lists, which drops the previous project's content. The detonator and explosive
                // catalogs are not cleared, because the file's entries are merged into them below.
                Main.getTerrain().BoreholesList = new List<Class.Elements_Class.Borehole.Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                saveFiles saveFile = Main.SaveFilesOpenFile;
                // Makes sure a tool exists and is bound to Main. It is replaced again further down
                // when any loaded hole carries an electronic in-hole detonator.
                if (Main.ElectronicTool == null)
                {
                    Main.ElectronicTool = new ElectronicTool();
                }
                Main.ElectronicTool.setMain(Main);
                // Rename maps: each detonator or explosive taken from the file gets an entry
                // pairing its saved name with the name it ends up with, even when the two are
                // equal. Entries skipped as duplicates of catalog items get no entry, so
                // references to them resolve directly by name.
                List<replacedName> dtns = new List<replacedName>();
                List<replacedName> expls = new List<replacedName>();
                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                Main.TheoreticalBenchHigh = saveFile.TheoreticalBenchHigh;
                // The map data goes through getCopy, while the theoretical burden, spacing, bench
                // height and azimuth are plain value assignments.
                Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();
                Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // Detonators fill the first fifth of the progress bar: with 10 detonators, i =
                    // 5 gives (int)(20.0 * 5 / 10) = 10. The loop body never runs for an empty
                    // list, so the division is never by zero.
                    Main.getProgressBarItem().Value = (int)(20.0 * i / saveFile.Detonators.Count);
                    Detonator det = saveFile.Detonators[i];
                    // Non-electronic detonators count as duplicates only if every listed field
                    // matches. Electronic ones are matched on name, length, scatter and type
                    // alone, because their timing is stored per hole in DetonatingTime further
                    // down.
                    if (det.TypeDetonator != Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                    {
                        
                        // A saved detonator identical to a catalog entry is not added. Holes and
                        // connections that name it will then find the existing catalog object by
                        // name.
                        if (!Main.AllDetonators.Any(x => x.Name == det.Name && 
                                                         x.Color == det.Color && 
                                                         x.Length == det.Length && 
                                                         x.Name == det.Name && 
                                                         x.Scatter == det.Scatter && 
                                                         x.TimeInhole == det.TimeInhole && 
                                                         x.TimeSurface == det.TimeSurface && 
                                                         x.TypeDetonator == det.TypeDetonator))
                        {
                            // Appends "(2)", "(3)" and so on to the saved name until no catalog
                            // detonator uses it. Example: if the catalog holds "X" and "X(2)", the
                            // name becomes "X(2)", then "X(3)", and the loop stops. The saved
                            // Detonator object itself is renamed and added.
                            bool x = true;
                            int suffix = 2;
                            string backupName = det.Name;
                            while (x)
                            {
                                if (Main.AllDetonators.Any(p => p.Name == det.Name))
                                {
                                    det.Name = backupName + "(" + suffix.ToString() + ")";
                                    suffix++;
                                }
                                else
                                {
                                    x = false;
                                }
                            }
                            dtns.Add(new replacedName() { originalName = backupName, replaced = det.Name });
                            Main.AllDetonators.Add(det);
                        }
                    }
                    else
                    {
                        // Same renaming scheme as the non-electronic branch, but with the looser
                        // duplicate test.
                        if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Length == det.Length && 
                                                         x.Scatter == det.Scatter && 
                                                         x.TypeDetonator == det.TypeDetonator))
                        {
                            bool x = true;
                            int suffix = 2;
                            string backupName = det.Name;
                            while (x)
                            {
                                if (Main.AllDetonators.Any(p => p.Name == det.Name))
                                {
                                    det.Name = backupName + "(" + suffix.ToString() + ")";
                                    suffix++;
                                }
                                else
                                {
                                    x = false;
                                }
                            }
                            dtns.Add(new replacedName() { originalName = backupName, replaced = det.Name });
                            Main.AllDetonators.Add(det);
                        }
                    }

                }
                // Holds explosives from the file that are not already in the catalog. It and expls
                // grow together, one entry each per pass, so position i in l matches expls[i]; the
                // filter below relies on that pairing.
                List<Class.Elements_Class.Explosives> l = new List<Class.Elements_Class.Explosives>();
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    // Explosives take 20 to 40 percent of the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / saveFile.Explosives.Count);
                    Class.Elements_Class.Explosives exp = saveFile.Explosives[i];
                    // Density, length, weight and width count as equal when they differ by less
                    // than 0.001; type and name must match exactly.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - exp.Density) < 0.001 && 
                                                     Math.Abs(x.Length - exp.Length) < 0.001 && 
                                                     Math.Abs(x.Weight - exp.Weight) < 0.001 && 
                                                     Math.Abs(x.Width - exp.Width) < 0.001 && 
                                                     x.TypeExplosive == exp.TypeExplosive && 
                                                     x.ExplosiveName == exp.ExplosiveName))
                    {
                        // Renamed with the same "(n)" scheme, checked only against names already
                        // in the catalog. Example: an existing but different "ANFO" makes this one
                        // "ANFO(2)".
                        bool x = true;
                        int suffix = 2;
                        string backupName = exp.ExplosiveName;
                        while (x)
                        {
                            if (Main.AllExplosives.Any(p => p.ExplosiveName == exp.ExplosiveName))
                            {
                                exp.ExplosiveName = backupName + "(" + suffix.ToString() + ")";
                                suffix++;
                            }
                            else
                            {
                                x = false;
                            }
                        }
                        expls.Add(new replacedName() { originalName = backupName, replaced = exp.ExplosiveName });
                        l.Add(exp);
                    }

                }
                // An explosive is kept only if a charge rule uses it, or a hole with a positive
                // entered charge uses it. Both checks compare against the renamed name; the rule
                // check also accepts the original name, which the rules still hold at this point.
                l = l.Where((x, i) => saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == expls[i].originalName) ||
                                 saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge>0)).ToList();
                // Only the filtered explosives enter the catalog. Dropped ones keep their entry in
                // expls, so names referring to them are still rewritten.
                Main.AllExplosives.AddRange(l);
                // Charge rules take 40 to 60 percent of the progress bar. A rule whose explosive
                // name matches a saved original name gets the replacement name written into its
                // own Explosive object. Rules naming an explosive not in expls are left unchanged.
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / saveFile.ChargeRules.Count);
                    if (expls.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        var v = saveFile.ChargeRules[i].Explosive;
                        replacedName r = expls.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        v.ExplosiveName = r.replaced;
                    }
                }
                // Main now refers to the file's rule list itself. This must happen before the hole
                // loop, because calculateChargeCylinder reads Main.AllChargeRules there.
                Main.AllChargeRules = saveFile.ChargeRules;
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    // Holes take 60 to 80 percent of the progress bar.
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / saveFile.Boreholes.Count);
                    // An empty explosive name means no entered-charge explosive was saved. Such
                    // holes skip catalog merging and get a fallback explosive when their fields
                    // are assigned.
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else
                        {
                            // A different explosive with the same name is added under the first
                            // free "(n)" suffix. This and every later hole in the file that carries
                            // the old name is renamed to match, so later holes with that name find this new
                            // entry and do not add it again.
                            if (!Class.Elements_Class.Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive,
                                                                                      Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                            {
                                // Example: if "ANFO" and "ANFO(2)" are taken, the candidate
                                // "ANFO(2)" is found in use and the new name becomes "ANFO(3)".
                                // Unlike the earlier loops, this one tests candidate names
                                // directly and never renames while searching.
                                string backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                int backupNumber = 2;
                                while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                                {
                                    backupNumber++;
                                }
                                string newName = backupExpName + "(" + backupNumber.ToString() + ")";
                                string oldName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                // Starts at the current hole, so holes already processed keep
                                // whatever name they were resolved under.
                                for (int p = i; p < saveFile.Boreholes.Count; p++)
                                {
                                    if (saveFile.Boreholes[p].InputedChargeExplosive.ExplosiveName == oldName)
                                    {
                                        saveFile.Boreholes[p].InputedChargeExplosive.ExplosiveName = newName;
                                    }
                                }
                                Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                            }
                        }
                    }
                    // The constructor receives angle, azimuth, diameter, stemming and subdrilling
                    // through a DefaultBoreholeConfig. All other saved fields are copied onto the
                    // new hole one by one afterwards.
                    DefaultBoreholeConfig aux = new DefaultBoreholeConfig()
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    };
                    Class.Elements_Class.Borehole.Borehole borehole = new Class.Elements_Class.Borehole.Borehole(aux, true);
                    borehole.Label = saveFile.Boreholes[i].Label;
                    borehole.Label2 = saveFile.Boreholes[i].Label2;
                    borehole.Comment = saveFile.Boreholes[i].Comment;
                    borehole.Position = saveFile.Boreholes[i].Position;
                    borehole.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    borehole.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    borehole.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    borehole.Number = saveFile.Boreholes[i].Number;
                    borehole.LineNumber = saveFile.Boreholes[i].LineNumber;
                    borehole.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    borehole.Type = saveFile.Boreholes[i].Type;
                    // Saved boretrack points are turned into new Vector3 values. The charge and
                    // void lists, by contrast, are assigned as the saved lists.
                    borehole.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    borehole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    borehole.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    borehole.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    borehole.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X,
                                                                   saveFile.Boreholes[i].PositionBurden.Y,
                                                                   saveFile.Boreholes[i].PositionBurden.Z);
                    borehole.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X,
                                                           saveFile.Boreholes[i].PositionSpacing.Y,
                                                           saveFile.Boreholes[i].PositionSpacing.Z);
                    borehole.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    borehole.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    borehole.Crushing = saveFile.Boreholes[i].Crushing;
                    // Decks, auxiliary decks and extra detonators go through getCopy item by item
                    // instead of being assigned as the saved lists.
                    borehole.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    borehole.DecksAux= saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    borehole.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    borehole.GlobalId = saveFile.Boreholes[i].GlobalId;
                    borehole.InputedCharge = saveFile.Boreholes[i].InputedCharge;
                    // A named explosive is resolved to the catalog object with that (possibly
                    // renamed) name, so holes share catalog instances. An empty or unknown name
                    // falls back to the first catalog explosive not named "DECK". If no such
                    // explosive exists, First throws and the outer catch ends the load.
                    borehole.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? 
                                                      Main.AllExplosives.Where(x=>x.ExplosiveName != "DECK").First() : 
                                                      (Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ?
                                                       Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) :
                                                       Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First());
                    borehole.StemType = saveFile.Boreholes[i].StemType;
                    borehole.Drilling = saveFile.Boreholes[i].Drilling;
                    borehole.CalculateBurden = saveFile.Boreholes[i].CalculateBurden;
                    // A drilling with an empty name is replaced by one built from the hole's
                    // diameter. Example: Diameter 0.0889 gives 88.9, which rounds to 89, so Name
                    // is "89", Diameter is 89 and Price is 0.
                    if (borehole.Drilling.Name =="") {
                        borehole.Drilling = new Class.TerrainClass.Drilling() { 
                            Name = string.Format("{0:0}", Math.Round(borehole.Diameter  * 1000f, 0)), 
                            Diameter = (int)Math.Round(borehole.Diameter  * 1000f, 0), 
                            Price = 0 
                        };
                    }
                    // Runs only after the boretrack measure, number and azimuth have been assigned
                    // above.
                    borehole.calculateBoretrackShape();
                    // The saved detonator name is first mapped through dtns and written back into
                    // the save record, then looked up in the catalog. If no catalog detonator has
                    // that name, InholeDetonator keeps whatever the constructor gave it.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        if (dtns.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            var v = saveFile.Boreholes[i];
                            replacedName r = dtns.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            v.DetonatorName = r.replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {

                            var detInEnum = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // A non-electronic hole shares the catalog detonator instance. An
                            // electronic hole gets its own Detonator whose TimeInhole is its saved
                            // DetonatingTime and whose surface time is 0, so holes of the same
                            // electronic type can carry different times.
                            if (detInEnum.TypeDetonator != Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                            {
                                borehole.InholeDetonator = detInEnum;
                            }
                            else
                            {
                                borehole.InholeDetonator = new Detonator()
                                {
                                    Name = detInEnum.Name,
                                    TypeDetonator = Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = detInEnum.Price
                                };
                                borehole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }
                    // After the hole is added, Last() refers to it. Its saved length is applied,
                    // and then its charge is computed from its rule code against the rule list
                    // assigned earlier.
                    Main.getTerrain().BoreholesList.Add(borehole);
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                // Electronic timing is restored only when at least one hole has an electronic
                // in-hole detonator. Otherwise the tool prepared at the start is kept and the
                // file's electronic pairs are not read.
                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    if (Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null))
                    {
                        if (Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic))
                        {
                            // The new tool replaces the earlier one. The empty list assigned next
                            // is overwritten at once by the Select that follows.
                            Main.ElectronicTool = new ElectronicTool(Main);
                            Main.ElectronicTool.connectionInterHoles = new List<holesAndElectronic>();

                            // Each saved pair's hole numbers resolve to the first loaded hole with
                            // that Number. A number with no hole becomes null, and such pairs are
                            // removed in the next statement.
                            Main.ElectronicTool.connectionInterHoles = saveFile.ElectronicTool.connectionInterHoles.Select(x => new holesAndElectronic(true)
                            {
                                loadingFile = true,
                                b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? (Main.getTerrain().BoreholesList.First(p => p.Number == x.b1)) : null,
                                b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? (Main.getTerrain().BoreholesList.First(p => p.Number == x.b2)) : null,
                                Time1 = x.time1,
                                Time2 = x.time2
                            }).ToList();
                            // Both branches of the Count test give a list without pairs that are
                            // missing either hole; an empty list stays empty.
                            Main.ElectronicTool.connectionInterHoles = Main.ElectronicTool.connectionInterHoles.Count == 0 ? new List<holesAndElectronic>() : Main.ElectronicTool.connectionInterHoles.Where(x => x.b1 != null && x.b2 != null).ToList();

                            Main.ElectronicTool.connectionInterRows = saveFile.ElectronicTool.connectionInterRows.Select(x => new holesAndElectronic(true)
                            {
                                loadingFile = true,
                                b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? (Main.getTerrain().BoreholesList.First(p => p.Number == x.b1)) : null,
                                b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? (Main.getTerrain().BoreholesList.First(p => p.Number == x.b2)) : null,
                                Time1 = x.time1,
                                Time2 = x.time2
                            }).ToList();
                            Main.ElectronicTool.connectionInterRows = Main.ElectronicTool.connectionInterRows.Count == 0 ? new List<holesAndElectronic>() : Main.ElectronicTool.connectionInterRows.Where(x => x.b1 != null && x.b2 != null).ToList();

                        }
                    }
                }
                // Drag-connect links are resolved the same way and are rebuilt whether or not any
                // electronic detonator was loaded.
                Main.ListAuxELectronicDragConnect = saveFile.AuxELectronicDragConnectSaveFile.listAuxELectronicDragConnect.Select(x=> new auxELectronicDragConnect() { 
                    b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? (Main.getTerrain().BoreholesList.First(p => p.Number == x.b1)) : null,
                    b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? (Main.getTerrain().BoreholesList.First(p => p.Number == x.b2)) : null,
                    interval = x.interval,
                }).ToList();
                Main.ListAuxELectronicDragConnect = Main.ListAuxELectronicDragConnect.Count == 0 ? new List<auxELectronicDragConnect>() : Main.ListAuxELectronicDragConnect.Where(x => x.b1 != null && x.b2 != null).ToList();
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections take 80 to 90 percent of the progress bar.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / saveFile.Connections.Count);
                    // Connection detonator names are mapped through dtns in the same way as hole
                    // detonator names.
                    if (dtns.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var v = saveFile.Connections[i];
                        replacedName r = dtns.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        v.DetonatorName = r.replaced;
                    }
                    Connection connection = new Connection(Main);
                    // First throws when a hole number or a detonator name is not found, which ends
                    // the load through the outer catch. Electronic pairs with an unresolved hole
                    // are instead dropped without error.
                    connection.Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1);
                    connection.Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2);
                    connection.Main = Main;
                    connection.Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName);
                    Main.getTerrain().ListConnections.Add(connection);
                    // The connection is updated only after it has been added to the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }




                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    // Each crest and toe point is stored twice: as the raw Vector3 and as a Sphere
                    // of radius 0.1 in the crest or toe color.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }

                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }
                // A fresh backup object is created. Its bench color is taken from the current
                // configuration, while the rest of the bench data comes from the file.
                Main.backupsForCutAndExpand = new Class.General_Class.backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Class.Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<Class.Elements_Class.GeometricElements.DrawElements.DrawPoint>();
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
                // This null check has no lasting effect, since the next line assigns getCopy
                // results of the saved polylines.
                if (Main.backupsForCutAndExpand.electronicPolyTool == null) {
                    Main.backupsForCutAndExpand.electronicPolyTool = new List<polyLineAux>();
                }
                Main.backupsForCutAndExpand.electronicPolyTool = saveFile.ElectronicPolyLinesTool.Select(x => x.getCopy()).ToList();


                // The offset backup is rebuilt only when Borehole1 has entries; otherwise
                // LineBoreholesOffSetBackup keeps its current value. BoreholeLineNumber,
                // Borehole2, BoreholeStart and BoreholeNumber are read at the same index, so each
                // needs at least as many entries as Borehole1.
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber()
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
                            boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i]
                        });
                    }
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        // Each offset becomes a two-element list of the points OffSet1[i] and
                        // OffSet2[i], so OffSet2 needs at least as many entries as OffSet1.
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() { new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z), new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z) });
                    }
                }
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Points are drawn with radius 0.3 in a fixed color. The saved circle radius
                    // is applied on the next line.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new Class.Elements_Class.GeometricElements.DrawElements.DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // For a circle radius below 0.1, both circle vertex buffers are set to null
                    // before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                // If anything here throws, the lines not yet created are skipped, but the rest of
                // the load goes on.
                try
                {

                    for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                    {
                        Vector3 v1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                        Vector3 v2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                        bool useArrow = saveFile.GeometricLines[i].UseArrow;
                        // Each line end is matched to a loaded geometric point within 0.15, and
                        // the first match is used. A line is dropped if either end has no match.
                        if (Main.backupsForCutAndExpand.geometricalPoints.Any(x => Vector3.Distance(x.sphere.Position, v1) < 0.15) && Main.backupsForCutAndExpand.geometricalPoints.Any(x => Vector3.Distance(x.sphere.Position, v2) < 0.15))
                        {
                            DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15);
                            DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15);
                            Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
                        }
                    }
                }
                catch (Exception) { }
                // afterOpenFile runs before rock properties, blast information, fragmentation,
                // zones, rulers and the settings below are assigned.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    // Distinct removes repeated vertices according to MyVector3's equality, and
                    // the shortened list is written back into the save object.
                    saveFile.GeometricalZone[i] = saveFile.GeometricalZone[i].Distinct().ToList();
                }
                for (int j = 0; j < saveFile.GeometricalZone.Count; j++)
                {
                    List<DrawPoint.MyVector3> zone = saveFile.GeometricalZone[j];
                    bool working = true;
                    // For zones over 100 vertices, every vertex within 0.01 of the first
                    // (including the first itself) is removed, and the first is put back at the
                    // front. Example: 120 vertices with two others near the first leave 117, plus
                    // the first gives 118. A result under 3 skips the zone entirely; zones of 100
                    // or fewer vertices skip this step.
                    if (zone.Count > 100)
                    {
                        List<DrawPoint.MyVector3> pointsOfZone = new List<DrawPoint.MyVector3>();
                        pointsOfZone = zone.Select(x => new { x, distance = Math.Pow(Math.Pow(x.X - zone.First().X, 2) + Math.Pow(x.Y - zone.First().Y, 2) + Math.Pow(x.Z - zone.First().Z, 2), 0.5) }).Where(x => x.distance > 0.01).Select(x => x.x).ToList();
                        List<DrawPoint.MyVector3> auxSaveFile = new List<DrawPoint.MyVector3>();
                        auxSaveFile.Add(zone.First());
                        auxSaveFile.AddRange(pointsOfZone);
                        if (auxSaveFile.Count < 3)
                        {
                            working = false;
                        }
                        else
                        {
                            saveFile.GeometricalZone[j] = auxSaveFile;
                        }
                    }
                    if (working)
                    {
                        List<DrawPoint> pointsokgz = new List<DrawPoint>();
                        // Each zone vertex is matched against every geometric point within 0.01,
                        // and all matches are added. A vertex can therefore contribute no point or
                        // several, and the order follows the zone's vertices.
                        for (int p = 0; p < saveFile.GeometricalZone[j].Count; p++)
                        {
                            for (int i = 0; i < Main.backupsForCutAndExpand.geometricalPoints.Count; i++)
                            {

                                if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[i].sphere.Position,
                                                     new Vector3(saveFile.GeometricalZone[j][p].X,
                                                                 saveFile.GeometricalZone[j][p].Y,
                                                                 saveFile.GeometricalZone[j][p].Z)) < 0.01f)
                                {
                                    pointsokgz.Add(Main.backupsForCutAndExpand.geometricalPoints[i]);
                                }
                            }
                        }
                        // Color components are truncated to int. The color, label and blast-volume
                        // lists are read at index j, so they must run parallel to GeometricalZone.
                        int r = (int)saveFile.GeometricalZoneColor[j].X;
                        int g = (int)saveFile.GeometricalZoneColor[j].Y;
                        int b = (int)saveFile.GeometricalZoneColor[j].Z;
                        Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(pointsokgz.Select(x => x.sphere.Position).ToList(), Main, saveFile.GeometricalZoneLabel[j], new Microsoft.Xna.Framework.Color(r, g, b), true, pointsokgz)
                        {
                            BlastVolume = saveFile.GeometricalZoneBlastVolume[j],
                            BlastVolumeToe = saveFile.GeometricalZoneBlastVolumeToe[j],
                            BlastVolumeExcluded = saveFile.GeometricalZoneBlastVolumeExcluded[j],
                            IsBlastVolume = saveFile.GeometricalZoneIsBlastVolume[j],
                            IsBlastVolumeToe = saveFile.GeometricalZoneIsBlastVolumeToe[j],
                            IsBlastVolumeExcluded = saveFile.GeometricalZoneIsBlastVolumeExcluded[j]
                        });
                    }

                }
                // A polyline tool is created only if the terrain has none yet.
                if (Main.getTerrain().PolyLinesToolElectronic == null) {
                    Main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(Main);
                }
                // Rulers are rebuilt from the saved rules together with the holes just loaded.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules,Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();
                // The saved code names the method: 0 is "By Holes", 1 is "Convex Hull" and
                // anything else is "Manual Polygon". On Yes, the configuration gets 0, 1 or 2,
                // with any other code becoming 2, while the database update and setVolumeMethod
                // receive the saved integer as it is.
                if (saveFile.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet) {
                    if (MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet.ToString() + " to calculate the volume of the blast. The file was saved using the method: " + (saveFile.VolumeCalculationMethod == 0 ? "By Holes" : (saveFile.VolumeCalculationMethod == 1 ? "Convex Hull" : "Manual Polygon")) + ".\nDo you want to change your actual method?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        Main.getConfiguration().VolumeMet = (Configuration.volumeMethod)((saveFile.VolumeCalculationMethod == 0 ? 0 : (saveFile.VolumeCalculationMethod == 1 ? 1 : 2)));
                        Class.Database.DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod);
                        Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
                    }
                }
                // This test runs after the question above. So a Yes that switched the method to 0
                // ("By Holes") means the bench question is not asked. The choice is stored in the
                // database as 1 or 0.
                if (Main.getConfiguration().VolumeMet != 0 && saveFile.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench) {
                    if (MessageBox.Show(saveFile.VolumeCalculationUseBench  ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" : "Was used the hole's length to calculate the volume.\nDo you want to use it?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                        Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
                        Class.Database.DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", ((saveFile.VolumeCalculationUseBench ? true : false)==true) ? 1 : 0);
                        Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
                    }
                }
                // Only the display flag and its database value change; no coordinates are
                // converted here.
                if (saveFile.ShowCoordinatesInFeet != Main.getConfiguration().ShowCoordinatesInFeet)
                {
                    if (MessageBox.Show("This file was saved showing the coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + ".\nDo you want update your options to see your coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + "?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Class.Database.DatabaseUpdate.updateConfiguration("showCoordinatesInFeet", (saveFile.ShowCoordinatesInFeet ? true : false)==true ? 1 : 0);
                        Main.getConfiguration().ShowCoordinatesInFeet = saveFile.ShowCoordinatesInFeet;
                    }
                }
                // The entered-volume settings and both drag-flow lists are taken from the file
                // without asking.
                Main.getConfiguration().UseVolumeTheoreticalyInputed = saveFile.UseVolumeInputed;
                Main.getConfiguration().VolumeTheoreticalyInputed = saveFile.VolumeInputed;
                Main.ListAuxDragFlow = saveFile.ListAuxDragFlow;
                Main.ListAuxDragFlow2 = saveFile.ListAuxDragFlow2;
            }
            catch (Exception ex)
            {
                // Drawing is turned back on so the partly loaded project can be shown. The message
                // includes the exception's text.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
