/*
 * Loads a saved blast design from the already opened save file into the running application. It
 * first merges the file's detonator and explosive catalogs into the application libraries, then
 * rebuilds boreholes, connections, crest and toe lines, geometric points, lines and zones, and the
 * electronic timing links. When a library entry has the same name as a saved one but different
 * properties, the saved one is renamed with a "(n)" suffix. Each rename is recorded so that
 * boreholes, charge rules and connections read later can point at the new name. Boreholes are
 * built before connections, electronic links, rulers and offsets, because those later steps look
 * boreholes up by number. The progress bar moves through a fixed band for each stage, and the
 * questions about configuration mismatches are asked last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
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
    /// <summary> This is the file management class.
    /// All load and save functions are here.
    /// </summary>
    public partial class LoadFile
    {
        /// <summary>
        /// Reads the 1.5.37 save layout. The whole body runs in one try block, so any exception
        /// stops the load at that point. Whatever was assigned before the failure stays in place.
        /// </summary>
        private void load_1_5_37()
        {
            try
            {
                // Turns drawing off while the terrain lists are being replaced. Only the catch
                // below turns it back on here.
                Main.canIBeDrawed = false;
                // Boreholes, connections, charge rules and the crest and toe lists are replaced
                // with empty lists. The file's contents are added to fresh collections instead of
                // being appended to the current design.
                Main.getTerrain().BoreholesList = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole>();
                Main.getTerrain().ListConnections = new List<WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<WinFormsGraphicsDevice.Class.Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<WinFormsGraphicsDevice.Class.Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // Every value below is read from this object, so the caller must fill
                // Main.SaveFilesOpenFile first. If it is null, the first member access lands in
                // the catch.
                saveFiles saveFile = Main.SaveFilesOpenFile;


                // Makes sure an electronic tool exists and is linked to Main. It is replaced
                // further down only if some loaded borehole uses an electronic detonator.
                if (Main.ElectronicTool == null)
                {
                    Main.ElectronicTool = new ElectronicTool();
                }
                Main.ElectronicTool.setMain(Main);

                // Each entry records a saved name and the name it ended up with in the library. An
                // entry is added for every newly added item, even when the name did not change.
                List<replacedName> detonatorsReplaced = new List<replacedName>();
                List<replacedName> explosivesReplaced = new List<replacedName>();

                // Theoretical burden, spacing and bench height are taken straight from the file.
                // The map information is taken as a copy made by getCopy.
                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                Main.TheoreticalBenchHigh = saveFile.TheoreticalBenchHigh;

                Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();
                Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;

                // The detonator stage fills the first band of the progress bar, from 0 to 20. For
                // example, with 5 detonators and i = 2, the bar shows 20 * 2 / 5 = 8.
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(20.0 * i / saveFile.Detonators.Count);
                    Detonator actDetonator = saveFile.Detonators[i];
                    // Non-electronic and electronic detonators use different identity checks. Only
                    // the non-electronic check also compares color and the in-hole and surface
                    // times.
                    if (actDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        // A saved detonator is added only when no library detonator matches it on
                        // every compared field. A detonator that matches exactly is reused under
                        // its existing name and gets no rename entry.
                        if (!Main.AllDetonators.Any(x => x.Name == actDetonator.Name && x.Color == actDetonator.Color && x.Length == actDetonator.Length && x.Name == actDetonator.Name && x.Scatter == actDetonator.Scatter && x.TimeInhole == actDetonator.TimeInhole && x.TimeSurface == actDetonator.TimeSurface && x.TypeDetonator == actDetonator.TypeDetonator))
                        {
                            // Picks the first free name by appending "(2)", "(3)" and so on. For
                            // example, if the library already has "X" and "X(2)", the saved "X"
                            // becomes "X(3)". If "X" itself is free, the name is kept.
                            var nameRepeat = true;
                            var countRepeat = 2;
                            var befName = actDetonator.Name;
                            while (nameRepeat)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == actDetonator.Name))
                                {
                                    actDetonator.Name = befName + "(" + countRepeat.ToString() + ")";
                                    countRepeat++;
                                }
                                else { nameRepeat = false; }
                            }
                            // The saved detonator object itself has been renamed and is added to
                            // the library as it is. Boreholes and connections are pointed at the
                            // new name through this entry.
                            detonatorsReplaced.Add(new replacedName { originalName = befName, replaced = actDetonator.Name });
                            Main.AllDetonators.Add(actDetonator);
                        }
                    }
                    else
                    {
                        // Electronic detonators count as identical when name, length, scatter and
                        // type match. Their timing is stored per borehole instead of in the
                        // library entry.
                        if (!Main.AllDetonators.Any(x => x.Name == actDetonator.Name && x.Length == actDetonator.Length && x.Scatter == actDetonator.Scatter && x.TypeDetonator == actDetonator.TypeDetonator))
                        {
                            var nameRepeat = true;
                            var countRepeat = 2;
                            var befName = actDetonator.Name;
                            while (nameRepeat)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == actDetonator.Name))
                                {
                                    actDetonator.Name = befName + "(" + countRepeat.ToString() + ")";
                                    countRepeat++;
                                }
                                else { nameRepeat = false; }
                            }
                            detonatorsReplaced.Add(new replacedName { originalName = befName, replaced = actDetonator.Name });
                            Main.AllDetonators.Add(actDetonator);
                        }
                    }
                }

                // New explosives are gathered in a local list first, so that unused ones can be
                // filtered out before they reach the library.
                var explosives = new List<WinFormsGraphicsDevice.Class.Elements_Class.Explosives>();
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    // The explosive stage uses the 20 to 40 band of the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / saveFile.Explosives.Count);
                    WinFormsGraphicsDevice.Class.Elements_Class.Explosives actExplosive = saveFile.Explosives[i];
                    // Numeric properties are compared within a tolerance of 0.001, so rounding
                    // left over from storage does not make an existing explosive look new. The
                    // type and the name must match exactly.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - actExplosive.Density) < 0.001 && Math.Abs(x.Length - actExplosive.Length) < 0.001 && Math.Abs(x.Weight - actExplosive.Weight) < 0.001 && Math.Abs(x.Width - actExplosive.Width) < 0.001 && x.TypeExplosive == actExplosive.TypeExplosive && x.ExplosiveName == actExplosive.ExplosiveName))
                    {
                        // Uses the same "(n)" naming as the detonators and checks it against the
                        // whole explosive library.
                        var nameRepeat = true;
                        var countRepeat = 2;
                        var befName = actExplosive.ExplosiveName;
                        while (nameRepeat)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == actExplosive.ExplosiveName))
                            {
                                actExplosive.ExplosiveName = befName + "(" + countRepeat.ToString() + ")";
                                countRepeat++;
                            }
                            else { nameRepeat = false; }
                        }
                        // The rename entry and the local list are appended together in this
                        // branch. That keeps index i of the local list aligned with
                        // explosivesReplaced[i], which the filter below relies on.
                        explosivesReplaced.Add(new replacedName { originalName = befName, replaced = actExplosive.ExplosiveName });
                        explosives.Add(actExplosive);
                    }
                }

                // Keeps a new explosive only if a saved charge rule uses it, under its new or its
                // original name, or if a saved borehole with an inputted charge above zero uses
                // its name. Other explosives from the file are left out of the library.
                explosives = explosives.Where((x, i) => saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == explosivesReplaced[i].originalName) || saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();

                Main.AllExplosives.AddRange(explosives);

                // The charge rule stage uses the 40 to 60 band. Each rule whose explosive kept its
                // original name in the file is switched to the explosive's new library name.
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / saveFile.ChargeRules.Count);
                    if (explosivesReplaced.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        var ex2 = saveFile.ChargeRules[i].Explosive;
                        var reOne = explosivesReplaced.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        ex2.ExplosiveName = reOne.replaced;
                    }
                }
                // The file's charge rules, with the new names applied, become the application's
                // rule list. This must happen before the borehole loop, because charge cylinders
                // are calculated from Main.AllChargeRules.
                Main.AllChargeRules = saveFile.ChargeRules;

                // The borehole stage uses the 60 to 80 band.
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / saveFile.Boreholes.Count);
                    // An empty explosive name means the borehole has no explosive of its own. A
                    // default is chosen for it when the borehole is built.
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        // An unknown name is added to the library as it is. A known name whose
                        // stored properties differ from the library entry, as judged by
                        // compareTwoExplosives, gets a new name instead.
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)) { Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive); }
                        else if (!WinFormsGraphicsDevice.Class.Elements_Class.Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                        {
                            // Finds the first free "(n)" suffix, starting at 2. For example, with
                            // "A" and "A(2)" in the library, the explosive becomes "A(3)".
                            string backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            int backupNumber = 2;
                            while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")")) { backupNumber++; }
                            string newExpName = backupExpName + "(" + backupNumber.ToString() + ")";
                            string explosiveNamed = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            // Renames this explosive in every saved borehole that uses the old
                            // name, including this one. Later boreholes then find the renamed
                            // entry and do not trigger a second rename.
                            for (int j = 0; j < saveFile.Boreholes.Count; j++)
                            {
                                if (saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName == explosiveNamed) { saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName = newExpName; }
                            }
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                    }
                    // The default config supplies the geometry, and the object initializer then
                    // copies the rest of the saved hole. Deck lists and extra detonators are
                    // copied with getCopy, and the measured boretrack is turned into XNA vectors.
                    var newBorehole = new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole(new DefaultBoreholeConfig
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    }, true)
                    {
                        // The inputted charge explosive falls back to the first library explosive
                        // not named "DECK" when the name is empty or not in the library. If no
                        // such explosive exists, First throws and the load stops in the catch.
                        Label = saveFile.Boreholes[i].Label,
                        Comment = saveFile.Boreholes[i].Comment,

                        Position = saveFile.Boreholes[i].Position,
                        CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1,
                        CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1,
                        FirstBoreholeLoad = saveFile.Boreholes[i].First,
                        Number = saveFile.Boreholes[i].Number,
                        LineNumber = saveFile.Boreholes[i].LineNumber,
                        ChargeRuleCode = saveFile.Boreholes[i].ChargeRule,
                        Type = saveFile.Boreholes[i].Type,

                        // boretrack
                        BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList(),
                        BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber,
                        BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth,
                        WaterColumn = saveFile.Boreholes[i].WaterColumn,

                        PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z),
                        PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z),
                        UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition,
                        UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition,
                        Crushing = saveFile.Boreholes[i].Crushing,
                        Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList(),
                        DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList(),
                        ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList(),
                        GlobalId = saveFile.Boreholes[i].GlobalId,
                        InputedCharge = saveFile.Boreholes[i].InputedCharge,
                        InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() :

                       (Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ? Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First()),
                        StemType = saveFile.Boreholes[i].StemType,
                        Drilling = saveFile.Boreholes[i].Drilling,
                        CalculateBurden = saveFile.Boreholes[i].CalculateBurden
                    };

                    // A borehole saved without a drilling name gets a drilling entry made from its
                    // diameter times 1000, rounded to a whole number. For example, 0.1143 becomes
                    // 114.3, which rounds to 114, so the entry is named "114" with diameter 114
                    // and price 0.
                    if (newBorehole.Drilling.Name == "")
                    {
                        newBorehole.Drilling = new Drilling
                        {
                            Name = String.Format("{0:0}", Math.Round((newBorehole.Diameter * 1000), 0)),
                            Diameter = (int)Math.Round((newBorehole.Diameter * 1000), 0),
                            Price = 0
                        };
                    }
                    // The boretrack shape is calculated only after the drilling entry is final.
                    newBorehole.calculateBoretrackShape();

                    // The saved detonator name is first mapped through the rename list, so the
                    // hole points at the library entry added under a new name.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        if (detonatorsReplaced.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            var du = saveFile.Boreholes[i];
                            var du2 = detonatorsReplaced.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            du.DetonatorName = du2.replaced;
                        }
                        // If no library detonator has this name, the in-hole detonator is left as
                        // the constructor set it.
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            Detonator detonatorN = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // Non-electronic holes share the library detonator instance.
                            if (detonatorN.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                newBorehole.InholeDetonator = detonatorN;
                            }
                            else
                            {
                                // Electronic holes get their own detonator. Its in-hole time is
                                // the hole's saved detonating time and its surface time is 0, so
                                // each hole keeps an independent delay. Only the name and price
                                // are taken from the library entry.
                                newBorehole.InholeDetonator = new Detonator
                                {
                                    Name = detonatorN.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = detonatorN.Price
                                };
                                newBorehole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }
                    // The hole is added first and then updated through Last(). The length is set
                    // before the charge cylinder is calculated from the hole's charge rule code
                    // and the already loaded rule list.
                    Main.getTerrain().BoreholesList.Add(newBorehole);
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                // The electronic tool is rebuilt only when at least one loaded hole has an
                // electronic in-hole detonator. Otherwise the tool prepared at the start stays in
                // place.
                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    if (Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null))
                    {
                        if (Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                        {
                            Main.ElectronicTool = new ElectronicTool(Main);
                            Main.ElectronicTool.connectionInterHoles = new List<holesAndElectronic>();
                            // Each saved link stores two borehole numbers. Each number is resolved
                            // to the first loaded borehole with that number, or to null if there
                            // is none.
                            Main.ElectronicTool.connectionInterHoles = saveFile.ElectronicTool.connectionInterHoles.Select(x => new holesAndElectronic(true) { loadingFile = true, b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null, b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null, Time1 = x.time1, Time2 = x.time2 }).ToList();
                            // Links where either end did not resolve are dropped.
                            Main.ElectronicTool.connectionInterHoles = Main.ElectronicTool.connectionInterHoles.Count == 0 ? new List<holesAndElectronic>() : Main.ElectronicTool.connectionInterHoles.Where(x => x.b1 != null && x.b2 != null).ToList();

                            // Inter-row links are resolved and filtered the same way as the
                            // inter-hole links.
                            Main.ElectronicTool.connectionInterRows = saveFile.ElectronicTool.connectionInterRows.Select(x => new holesAndElectronic(true) { loadingFile = true, b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null, b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null, Time1 = x.time1, Time2 = x.time2 }).ToList();
                            Main.ElectronicTool.connectionInterRows = Main.ElectronicTool.connectionInterRows.Count == 0 ? new List<holesAndElectronic>() : Main.ElectronicTool.connectionInterRows.Where(x => x.b1 != null && x.b2 != null).ToList();

                        }
                    }
                }
                // The drag-connect helpers are rebuilt whether or not any electronic detonators
                // exist. Any entry whose borehole numbers do not both resolve is removed.
                Main.ListAuxELectronicDragConnect = saveFile.AuxELectronicDragConnectSaveFile.listAuxELectronicDragConnect.Select(x => new auxELectronicDragConnect { b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null, b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null, interval = x.interval }).ToList();
                Main.ListAuxELectronicDragConnect = Main.ListAuxELectronicDragConnect.Count == 0 ? new List<auxELectronicDragConnect>() : Main.ListAuxELectronicDragConnect.Where(x => x.b1 != null && x.b2 != null).ToList();


                // connections
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // The connection stage uses the 80 to 90 band, so it advances half as far per
                    // item as the earlier stages.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / saveFile.Connections.Count);
                    // Applies the same detonator rename that the boreholes received, so the name
                    // lookup below finds the library entry.
                    if (detonatorsReplaced.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var net = saveFile.Connections[i];
                        var reName = detonatorsReplaced.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        net.DetonatorName = reName.replaced;
                    }
                    // Both boreholes and the detonator are looked up with First. A connection
                    // whose borehole number or detonator name is missing throws, and the rest of
                    // the load stops in the catch.
                    var newConnection = new WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };
                    Main.getTerrain().ListConnections.Add(newConnection);
                    // update is called after the connection has been added to the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Crest And Toe
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    // Each crest point is stored twice: as a drawable sphere of size 0.1 in the
                    // crest color, and as a raw vector. The two lists stay index-aligned, and the
                    // toe points below follow the same pattern.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }

                // Rebuilds the cut-and-expand backup from the file, with empty point and line
                // lists that are filled below. The bench color comes from the current
                // configuration and not from the file.
                Main.backupsForCutAndExpand = new WinFormsGraphicsDevice.Class.General_Class.backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint>();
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
                if (Main.backupsForCutAndExpand.electronicPolyTool == null) { Main.backupsForCutAndExpand.electronicPolyTool = new List<polyLineAux>(); }
                // The electronic polyline tool receives copies of the saved polylines.
                Main.backupsForCutAndExpand.electronicPolyTool = saveFile.ElectronicPolyLinesTool.Select(x => x.getCopy()).ToList();
                // Offsets are restored only when the file has at least one offset borehole.
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // The saved offset data are parallel lists that share index i: line number,
                    // first and second borehole positions, start position and borehole number.
                    // Each index becomes one entry.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber { boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i], v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z), v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z), vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z), boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i] });
                    }
                    // OffSet1[i] and OffSet2[i] together form one two-point offset.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> { new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z), new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z) });
                    }
                }

                // Rebuilds the geometric points first, because the lines and zones below find
                // their points by position.
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Each point is drawn with size 0.3 and the fixed color (178, 58, 0), and then
                    // receives its saved circle radius.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint(new Microsoft.Xna.Framework.Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // When the radius is below 0.1, both circle vertex buffers are cleared before
                    // updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f) { Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null; Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null; }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                // An exception here stops only the rest of the line loading and is swallowed, so
                // the remaining steps still run.
                try
                {
                    for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                    {
                        var v1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                        var v2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                        var useA = saveFile.GeometricLines[i].UseArrow;
                        // A line is rebuilt only when both of its saved ends lie within 0.15 of an
                        // existing point. It is attached to the first such point at each end.
                        // Lines that do not match are skipped.
                        if (Main.backupsForCutAndExpand.geometricalPoints.Any(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f) && Main.backupsForCutAndExpand.geometricalPoints.Any(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f))
                        {
                            var g1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                            var g2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                            Main.backupsForCutAndExpand.geometricalLines.Add(new Line(g1, g2, Main, useA));
                        }
                    }
                }
                catch (Exception)
                { }
                // afterOpenFile runs before the rock, blast, fragmentation, zone, ruler, cost and
                // volume settings below are assigned.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
                // Rebuilds each zone from the saved vertex positions and from the parallel label,
                // color and volume lists at the same index i.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> boundaryCoordinateThis = new List<DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            // Every point within 0.01 of a saved vertex is added to the boundary.
                            // A vertex with no match adds nothing, and a vertex close to several
                            // points adds each of them.
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Microsoft.Xna.Framework.Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                boundaryCoordinateThis.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The saved color components are stored as floats and are cast to int
                    // channels.
                    var r = (int)saveFile.GeometricalZoneColor[i].X;
                    var g = (int)saveFile.GeometricalZoneColor[i].Y;
                    var b = (int)saveFile.GeometricalZoneColor[i].Z;
                    Main.backupsForCutAndExpand.geometricalZones.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone(boundaryCoordinateThis.Select(x => x.sphere.Position).ToList(), Main, saveFile.GeometricalZoneLabel[i], new Microsoft.Xna.Framework.Color(r, g, b), true, boundaryCoordinateThis)
                    {
                        BlastVolume = saveFile.GeometricalZoneBlastVolume[i],
                        BlastVolumeToe = saveFile.GeometricalZoneBlastVolumeToe[i],
                        BlastVolumeExcluded = saveFile.GeometricalZoneBlastVolumeExcluded[i],
                        IsBlastVolume = saveFile.GeometricalZoneIsBlastVolume[i],
                        IsBlastVolumeToe = saveFile.GeometricalZoneIsBlastVolumeToe[i],
                        IsBlastVolumeExcluded = saveFile.GeometricalZoneIsBlastVolumeExcluded[i],
                    });
                }

                // Creates the electronic polyline tool only if none exists yet.
                if (Main.getTerrain().PolyLinesToolElectronic == null)
                {
                    Main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(Main);
                }
                // Rulers are rebuilt against the loaded borehole list, and the extra costs are
                // copied with getCopy.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();

                // volume calculation method
                if (saveFile.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet)
                {
                    // The saved method code 0 is shown as "By Holes", 1 as "Convex Hull" and any
                    // other value as "Manual Polygon".
                    if (MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet.ToString() + " to calculate the volume of the blast. The file was saved using the method: " + (saveFile.VolumeCalculationMethod == 0 ? "By Holes" : (saveFile.VolumeCalculationMethod == 1 ? "Convex Hull" : "Manual Polygon")) + ".\nDo you want to change your actual method?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // On Yes, the saved code is mapped the same way, with values other than 0
                        // and 1 becoming 2. It is then written to the configuration, to the
                        // database and to Main.
                        Main.getConfiguration().VolumeMet = (Configuration.volumeMethod)(saveFile.VolumeCalculationMethod == 0 ? 0 : (saveFile.VolumeCalculationMethod == 1 ? 1 : 2));
                        DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod);
                        Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
                    }

                }
                // The bench question is asked only when the active volume method is not 0. This
                // check runs after a possible change made by the answer above.
                if (Main.getConfiguration().VolumeMet != 0)
                {
                    // On Yes, the saved choice is applied to the configuration, stored in the
                    // database as 1 or 0, and passed to Main.
                    if (saveFile.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench)
                    {
                        if (MessageBox.Show(saveFile.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" : "Was used the hole's length to calculate the volume.\nDo you want to use it?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
                            DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", saveFile.VolumeCalculationUseBench ? 1 : 0);
                            Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
                        }
                    }
                }

                // On Yes, the saved unit choice is stored in the database as 1 or 0 and in the
                // configuration.
                if (saveFile.ShowCoordinatesInFeet != Main.getConfiguration().ShowCoordinatesInFeet)
                {
                    if (MessageBox.Show("This file was saved showing the coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + ".\nDo you want update your options to see your coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + "?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DatabaseUpdate.updateConfiguration("showCoordinatesInFeet", saveFile.ShowCoordinatesInFeet ? 1 : 0);
                        Main.getConfiguration().ShowCoordinatesInFeet = saveFile.ShowCoordinatesInFeet;
                    }
                }

                // The inputted theoretical volume and its on/off flag are always taken from the
                // file, without asking.
                Main.getConfiguration().UseVolumeTheoreticalyInputed = saveFile.UseVolumeInputed;
                Main.getConfiguration().VolumeTheoreticalyInputed = saveFile.VolumeInputed;


                // Both drag flow lists are replaced by the file's lists as they are.
                Main.ListAuxDragFlow = saveFile.ListAuxDragFlow;
                Main.ListAuxDragFlow2 = saveFile.ListAuxDragFlow2;
            }
            catch (Exception ex)
            {
                // Turns drawing back on so the application keeps working after a failed load, then
                // shows the exception message to the user.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
