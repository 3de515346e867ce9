/*
 * Rebuilds the whole open blast design in Main from the save-file object in
 * Main.SaveFilesOpenFile. The imported detonators and explosives are merged into Main's libraries
 * first, and any name that clashes with a different item gets a "(n)" suffix. Charge rules,
 * boreholes and connections are then rewritten through those renamed names, so the libraries must
 * be filled before the boreholes and connections are built. Electronic links, rulers and geometric
 * lines and zones point to boreholes or points by number or position, so each is resolved only
 * after its targets exist. Last, the user is asked whether to adopt the file's volume and unit
 * settings, and any exception aborts the load with an error message.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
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
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {

        /// <summary>
        /// Runs in a fixed order: reset, merge the libraries, build the boreholes, resolve the
        /// links and extras, then the settings prompts. Any exception from a First() with no match,
        /// an index past the end of a parallel list, or a null sub-object leaves the load part-done
        /// and lands in the catch block.
        /// </summary>
        private void load_1_4_56()
        {
            try
            {
                // Drawing is turned off while the terrain lists are swapped out and refilled. The
                // catch block turns it back on if loading throws.
                Main.canIBeDrawed = false;
                // Boreholes, connections, charge rules and crest/toe points are replaced rather
                // than merged. Detonators and explosives are not cleared, because the file's items
                // are merged into the existing libraries below.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // Every step below reads from this object, and several steps mutate its
                // detonators, explosives, charge rules and borehole entries in place to apply
                // renamed names.
                saveFiles saveFile = Main.SaveFilesOpenFile;
                // The tool is only created when missing and gets Main attached. If any loaded hole
                // uses an electronic detonator, it is replaced further down with a fresh tool.
                if (Main.ElectronicTool == null)
                {
                    Main.ElectronicTool = new ElectronicTool();
                }
                Main.ElectronicTool.setMain(Main);
                // These two lists map a name from the file to the name it ends up with in Main's
                // libraries. An entry is added for each imported item with no identical match,
                // even when the name stays the same, because the suffix loop then exits on its
                // first test.
                List<replacedName> ListReplacedDetonatorNames = new List<replacedName>();
                List<replacedName> ListReplacedExplosiveNames = new List<replacedName>();
                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                Main.TheoreticalBenchHigh = saveFile.TheoreticalBenchHigh;
                Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();
                Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // The detonators take the 0 to 20 band of the progress bar. For example, item
                    // 5 of 10 gives 20.0 * 5 / 10 = 10.
                    Main.getProgressBarItem().Value = (int)(20.0 * i / saveFile.Detonators.Count);
                    Detonator detonator1 = saveFile.Detonators[i];
                    // Non-electronic detonators are compared on every timing and display field.
                    // Electronic ones are compared only on name, length, scatter and type, because
                    // their timing is stored per hole.
                    if (detonator1.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        // When an identical detonator already exists, nothing is added and no
                        // mapping is recorded, so later lookups by the unchanged name find the
                        // existing library entry.
                        if (!Main.AllDetonators.Any(x => (x.Name == detonator1.Name && x.Color == detonator1.Color && x.Length == detonator1.Length && x.Name == detonator1.Name && x.Scatter == detonator1.Scatter && x.TimeInhole == detonator1.TimeInhole && x.TimeSurface == detonator1.TimeSurface && x.TypeDetonator == detonator1.TypeDetonator)))
                        {
                            bool Same = true;
                            // Finds the first free name by trying the plain name, then "(2)",
                            // "(3)", and so on. For example, if "Det" and "Det(2)" both exist, the
                            // tries go "Det", "Det(2)", "Det(3)", and the loop stops at "Det(3)".
                            // The save-file detonator object itself is renamed.
                            int conta = 2;
                            string backupName = detonator1.Name;
                            while (Same)
                            {
                                if (Main.AllDetonators.Any(x => (x.Name == detonator1.Name)))
                                {
                                    detonator1.Name = backupName + "(" + conta + ")";
                                    conta++;
                                }
                                else
                                {
                                    Same = false;
                                }
                            }
                            ListReplacedDetonatorNames.Add(new replacedName() { originalName = backupName, replaced = detonator1.Name });
                            Main.AllDetonators.Add(detonator1);
                        }
                    }
                    else
                    {
                        // Same merge as above, with the shorter comparison used for electronic
                        // detonators.
                        if (!Main.AllDetonators.Any(x => (x.Name == detonator1.Name && x.Length == detonator1.Length && x.Scatter == detonator1.Scatter && x.TypeDetonator == detonator1.TypeDetonator)))
                        {
                            bool Same = true;
                            int conta = 2;
                            string backupName = detonator1.Name;
                            while (Same)
                            {
                                if (Main.AllDetonators.Any(x => (x.Name == detonator1.Name)))
                                {
                                    detonator1.Name = backupName + "(" + conta + ")";
                                    conta++;
                                }
                                else
                                {
                                    Same = false;
                                }
                            }
                            ListReplacedDetonatorNames.Add(new replacedName() { originalName = backupName, replaced = detonator1.Name });
                            Main.AllDetonators.Add(detonator1);
                        }
                    }
                }
                // New explosives are held in foundList rather than added straight away, so the
                // filter below can drop the ones nothing in the file uses.
                List<Explosives> foundList = new List<Explosives>();
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    // The explosives take the 20 to 40 band of the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / saveFile.Explosives.Count);
                    Explosives ex = saveFile.Explosives[i];
                    // Explosives match when density, length, weight and width each differ by less
                    // than 0.001 and the type and name are equal. A match means the file's
                    // explosive is not imported at all.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - ex.Density) < 0.001 && Math.Abs(x.Length - ex.Length) < 0.001 && Math.Abs(x.Weight - ex.Weight) < 0.001 && Math.Abs(x.Width - ex.Width) < 0.001 && x.TypeExplosive == ex.TypeExplosive && x.ExplosiveName == ex.ExplosiveName))
                    {
                        bool Same = true;
                        // The suffix search works as for detonators, renaming the save-file
                        // explosive in place. Each item is added to both foundList and the
                        // replaced-names list in the same step, so index i in both lists refers to
                        // the same explosive in the filter below.
                        int conta = 2;
                        string backupName = ex.ExplosiveName;
                        while (Same)
                        {
                            if (Main.AllExplosives.Any(x => (x.ExplosiveName == ex.ExplosiveName)))
                            {
                                ex.ExplosiveName = backupName + "(" + conta + ")";
                                conta++;
                            }
                            else
                            {
                                Same = false;
                            }
                        }
                        ListReplacedExplosiveNames.Add(new replacedName() { originalName = backupName, replaced = ex.ExplosiveName });
                        foundList.Add(ex);
                    }
                }
                // Only explosives named by a charge rule, or by a hole with a positive inputed
                // charge, are kept. The others were renamed but are never added to Main. The test
                // compares the renamed name with the names in the rules and holes, which are still
                // unchanged at this point, so rules are also matched by the original name.
                foundList = foundList.Where((x, i) => saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == ListReplacedExplosiveNames[i].originalName) || saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();
                // Only the filtered explosives join the library here. Explosives named by a hole
                // can still be added later, in the borehole loop.
                Main.AllExplosives.AddRange(foundList);
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    // The charge rules take the 40 to 60 band of the progress bar. Each rule whose
                    // explosive name was recorded as an original name is pointed at the name it
                    // ended up with.
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / saveFile.ChargeRules.Count);
                    if (ListReplacedExplosiveNames.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Explosives ex = saveFile.ChargeRules[i].Explosive;
                        replacedName replacedName = ListReplacedExplosiveNames.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        ex.ExplosiveName = replacedName.replaced;
                    }
                }
                // Main takes the save file's own list object of charge rules, already renamed, and
                // ChargeRule.calculateChargeCylinder reads from it for each hole below.
                Main.AllChargeRules = saveFile.ChargeRules;
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    // The boreholes take the 60 to 80 band of the progress bar. A hole's
                    // inputed-charge explosive is resolved here by name only, not through the
                    // replaced-names list.
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / saveFile.Boreholes.Count);
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        // If the name is absent from the library, the hole's explosive object is
                        // added as it is. If the name exists but compareTwoExplosives says the
                        // items differ, the hole's explosive gets a new suffixed name.
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else if (!Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                        {
                            string backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            // The search starts at "(2)" and skips taken suffixes. For example, if
                            // "ANFO(2)" exists, the new name is "ANFO(3)". Unlike the earlier
                            // loops, the plain name is never reused here, since it is known to be
                            // taken.
                            int backupNumber = 2;
                            while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                                backupNumber++;
                            string newExpName = backupExpName + "(" + backupNumber.ToString() + ")";
                            string previousExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            // The rename runs from the current hole to the end. This hole and
                            // every later hole that uses the old name then share the new one, and
                            // those later holes are compared against the explosive added here.
                            for (int k = i; k < saveFile.Boreholes.Count; k++)
                            {
                                if (saveFile.Boreholes[k].InputedChargeExplosive.ExplosiveName == previousExpName)
                                    saveFile.Boreholes[k].InputedChargeExplosive.ExplosiveName = newExpName;
                            }

                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                    }
                    // The constructor receives the geometry that shapes the hole. The remaining
                    // saved fields are copied onto it afterwards.
                    Borehole bh = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling,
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
                    // The saved boretrack points are turned into Vector3 values. The deck, aux
                    // deck and extra-detonator lists are built with getCopy, so the hole does not
                    // hold the save-file's own elements.
                    bh.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    bh.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    bh.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    bh.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    bh.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    bh.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    bh.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    bh.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    bh.Crushing = saveFile.Boreholes[i].Crushing;
                    bh.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    bh.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList(); ;
                    bh.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    bh.GlobalId = saveFile.Boreholes[i].GlobalId;
                    bh.InputedCharge = saveFile.Boreholes[i].InputedCharge;
                    // An empty name, or a name not in the library, falls back to the first
                    // explosive not named "DECK". If the library holds no such explosive, First()
                    // throws and the load aborts.
                    bh.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ?
                        Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() :
                        Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ? Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();
                    bh.Drilling = saveFile.Boreholes[i].Drilling;
                    bh.CalculateBurden = saveFile.Boreholes[i].CalculateBurden;
                    // A hole saved without a drilling name gets one built from its diameter times
                    // 1000, rounded. For example, a diameter of 0.115 gives the name "115" and a
                    // diameter of 115, with a price of 0.
                    if (bh.Drilling.Name == "")
                    {
                        bh.Drilling = new Drilling() { Name = string.Format("{0:0}", Math.Round((double)(bh.Diameter * 1000f), 0)), Diameter = (int)Math.Round((double)(bh.Diameter * 1000f), 0), Price = 0 };
                    }
                    // The boretrack shape is computed only after the boretrack points, azimuth and
                    // number have been assigned above.
                    bh.calculateBoretrackShape();
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // The saved detonator name is first mapped through the rename list, so the
                        // hole links to the library entry that was actually added.
                        if (ListReplacedDetonatorNames.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            boreholesFile boreholeFile = saveFile.Boreholes[i];
                            replacedName replacedName = ListReplacedDetonatorNames.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            boreholeFile.DetonatorName = replacedName.replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            Detonator detonator = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // Non-electronic holes share the library detonator instance.
                            // Electronic holes get their own detonator copy whose in-hole time is
                            // the hole's saved detonating time, with a surface time of 0, because
                            // each electronic hole has its own delay.
                            if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                bh.InholeDetonator = detonator;
                            }
                            else
                            {
                                bh.InholeDetonator = new Detonator() { Name = detonator.Name, TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = saveFile.Boreholes[i].DetonatingTime, Price = detonator.Price };
                                bh.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }
                    // The length is applied after the hole is in the list, and the charge cylinder
                    // is computed after the length is set. The cylinder comes from the hole's
                    // charge-rule code and the already-loaded charge rules.
                    Main.getTerrain().BoreholesList.Add(bh);
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);

                }
                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    if (Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null))
                    {
                        // The electronic links are only rebuilt when at least one hole has an
                        // electronic in-hole detonator. Otherwise the tool from the top of the
                        // method is kept, and the file's electronic links are not read.
                        if (Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                        {
                            Main.ElectronicTool = new ElectronicTool(Main);
                            Main.ElectronicTool.connectionInterHoles = new List<holesAndElectronic>();
                            // Each saved link names its two holes by Number, which is resolved to
                            // the first hole with that number, or to null if none exists.
                            Main.ElectronicTool.connectionInterHoles =
                                saveFile.ElectronicTool.connectionInterHoles.Select(x => new holesAndElectronic(true)
                                {
                                    loadingFile = true,
                                    b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                                    b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                                    Time1 = x.time1,
                                    Time2 = x.time2,
                                }).ToList();
                            // Links with a missing end are dropped. An empty list stays empty
                            // either way.
                            Main.ElectronicTool.connectionInterHoles = Main.ElectronicTool.connectionInterHoles.Count == 0 ? new List<holesAndElectronic>() : Main.ElectronicTool.connectionInterHoles.Where(x => x.b1 != null && x.b2 != null).ToList();
                            // The inter-row links are resolved and filtered the same way as the
                            // inter-hole links.
                            Main.ElectronicTool.connectionInterRows =
                                saveFile.ElectronicTool.connectionInterRows.Select(x => new holesAndElectronic(true)
                                {
                                    loadingFile = true,
                                    b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                                    b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                                    Time1 = x.time1,
                                    Time2 = x.time2,
                                }).ToList();
                            Main.ElectronicTool.connectionInterRows = Main.ElectronicTool.connectionInterRows.Count == 0 ? new List<holesAndElectronic>() : Main.ElectronicTool.connectionInterRows.Where(x => x.b1 != null && x.b2 != null).ToList();
                        }
                    }
                }
                // The auxiliary drag connections are rebuilt whether or not any detonator is
                // electronic. Their holes are resolved by Number, and pairs with a missing hole
                // are removed on the next line.
                Main.ListAuxELectronicDragConnect =
                    saveFile.AuxELectronicDragConnectSaveFile.listAuxELectronicDragConnect.Select(x => new auxELectronicDragConnect()
                    {
                        b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                        b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                        interval = x.interval,
                    }).ToList();
                Main.ListAuxELectronicDragConnect = Main.ListAuxELectronicDragConnect.Count == 0 ? new List<auxELectronicDragConnect>() : Main.ListAuxELectronicDragConnect.Where(x => x.b1 != null && x.b2 != null).ToList();
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // The surface connections take the 80 to 90 band of the progress bar. Each
                    // detonator name is remapped through the rename list before the library
                    // lookup.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / saveFile.Connections.Count);
                    if (ListReplacedDetonatorNames.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        connectionFile net = saveFile.Connections[i];
                        replacedName replacedName = ListReplacedDetonatorNames.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        net.DetonatorName = replacedName.replaced;
                    }
                    // Unlike the electronic links, these lookups use First() with no fallback. A
                    // connection whose hole number or detonator name is not found throws and
                    // aborts the load.
                    Connection connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName),
                    };
                    Main.getTerrain().ListConnections.Add(connection);
                    // update() is called only after the connection has its holes and detonator set
                    // and has been added to the terrain.
                    Main.getTerrain().ListConnections.Last().update();
                }
                // The crest and toe each keep a sphere list and a point list that are filled in
                // the same loop, so index i in one list matches index i in the other. Each sphere
                // has a radius of 0.1 and the terrain's crest or toe colour.
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }
                // A fresh backup object replaces any previous one. Its bench colour comes from the
                // current configuration, while the other bench values come from the file.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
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
                    Main.backupsForCutAndExpand.electronicPolyTool = new List<polyLineAux>();
                }
                Main.backupsForCutAndExpand.electronicPolyTool = saveFile.ElectronicPolyLinesTool.Select(x => x.getCopy()).ToList();
                // The offset backup is only rebuilt when the file has at least one Borehole1
                // entry. The other lists are read at the same index x, so they must be at least as
                // long.
                if (saveFile.BoreholesOffSetToSave != null)
                {
                    if (saveFile.BoreholesOffSetToSave.Borehole1 != null)
                    {
                        if (saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                        {
                            Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                            for (int x = 0; x < saveFile.BoreholesOffSetToSave.Borehole1.Count; x++)
                            {
                                Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(
                                    new LineBoreholesOffSet.VectorsAndBoreholesNumber
                                    {
                                        boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[x],
                                        v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[x].X, saveFile.BoreholesOffSetToSave.Borehole1[x].Y, saveFile.BoreholesOffSetToSave.Borehole1[x].Z),
                                        v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[x].X, saveFile.BoreholesOffSetToSave.Borehole2[x].Y, saveFile.BoreholesOffSetToSave.Borehole2[x].Z),
                                        vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[x].X, saveFile.BoreholesOffSetToSave.BoreholeStart[x].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[x].Z),
                                        boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[x],
                                    }
                                );
                            }
                            // Each offset entry pairs OffSet1[x] with OffSet2[x] as a two-point
                            // list.
                            for (int x = 0; x < saveFile.BoreholesOffSetToSave.OffSet1.Count; x++)
                            {
                                Main.LineBoreholesOffSetBackup.offSets.Add(
                                    new List<Vector3>()
                                    {
                                        new Vector3(
                                            saveFile.BoreholesOffSetToSave.OffSet1[x].X,
                                            saveFile.BoreholesOffSetToSave.OffSet1[x].Y,
                                            saveFile.BoreholesOffSetToSave.OffSet1[x].Z
                                            ),
                                        new Vector3(
                                            saveFile.BoreholesOffSetToSave.OffSet2[x].X,
                                            saveFile.BoreholesOffSetToSave.OffSet2[x].Y,
                                            saveFile.BoreholesOffSetToSave.OffSet2[x].Z
                                            )
                                    }
                                );
                            }
                        }
                    }
                }
                // The geometric points are rebuilt before the lines and zones, because those two
                // find their points by position.
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // A circle radius under 0.1 counts as no circle, so both circle vertex buffers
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

                    // The line ends are matched to the first loaded point within 0.15 of the saved
                    // position. If no point is that close, First() throws and the load aborts.
                    DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));

                }
                // afterOpenFile runs once the boreholes, connections and geometric points are in
                // place. The rock, blast and fragmentation data, the blast centre and the zones
                // are assigned after it.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
                // The zones read the label, colour and volume lists at the same index i as
                // GeometricalZone, so all of those lists must be the same length.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> savedPoints = new List<DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            // A saved vertex takes every loaded point within 0.01 of it. A vertex
                            // with no nearby point adds nothing, and two points that close would
                            // both be added.
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                savedPoints.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The saved colour holds its channels in X, Y and Z, which are cast to int to
                    // build the zone colour.
                    int r = (int)saveFile.GeometricalZoneColor[i].X;
                    int g = (int)saveFile.GeometricalZoneColor[i].Y;
                    int b = (int)saveFile.GeometricalZoneColor[i].Z;
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(savedPoints.Select(x => x.sphere.Position).ToList(),
                        Main, saveFile.GeometricalZoneLabel[i],
                        new Color(r, g, b),
                        true, savedPoints)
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
                    Main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(Main);
                }
                // The rulers are linked to the boreholes already loaded, so this must run after
                // the borehole loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();
                // The saved method code 0 is shown as "By Holes", 1 as "Convex Hull", and any
                // other value as "Manual Polygon". The user is asked only when that code differs
                // from the current method.
                if (saveFile.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet)
                {
                    if (MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet.ToString() + " to calculate the volume of the blast. The file was saved using the method: " + (saveFile.VolumeCalculationMethod == 0 ? "By Holes" : saveFile.VolumeCalculationMethod == 1 ? "Convex Hull" : "Manual Polygon") + ".\n" +
                            "Do you want to change your actual method?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                            DialogResult.Yes)
                    {
                        // Any code other than 0 or 1 is mapped to enum value 2. The choice is
                        // saved to the database and then applied through Main.setVolumeMethod.
                        Main.getConfiguration().VolumeMet = (Configuration.volumeMethod)(saveFile.VolumeCalculationMethod == 0 ? 0 : saveFile.VolumeCalculationMethod == 1 ? 1 : 2);
                        DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod, "");
                        Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
                    }
                }
                // The check runs after the possible change above, so it uses whichever method is
                // now active. With enum value 0, the method the file labels "By Holes", there is
                // no bench question.
                if (Main.getConfiguration().VolumeMet != 0)
                {
                    if (saveFile.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench)
                    {
                        if (MessageBox.Show(saveFile.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\n" + "Do you want to use it?" : "Was used the hole's length to calculate the volume.\n" +
                            "Do you want to use it?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                            DialogResult.Yes)
                        {
                            Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
                            DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", saveFile.VolumeCalculationUseBench ? 1 : 0, "");
                            Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
                        }
                    }
                }
                // The user is asked only when the file's unit setting differs from the current
                // one. On Yes, the setting is saved to the database first and then set in memory.
                if (saveFile.ShowCoordinatesInFeet != Main.getConfiguration().ShowCoordinatesInFeet)
                {
                    if (MessageBox.Show("This file was saved showing the coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + ".\n" +
                            "Do you want update your options to see your coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + "?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                            DialogResult.Yes)
                    {
                        DatabaseUpdate.updateConfiguration("showCoordinatesInFeet", saveFile.ShowCoordinatesInFeet ? 1 : 0, "");
                        Main.getConfiguration().ShowCoordinatesInFeet = saveFile.ShowCoordinatesInFeet;
                    }
                }
            }
            catch (Exception ex)
            {
                // Drawing is turned back on so the app can keep rendering whatever part of the
                // file was loaded before the error.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
