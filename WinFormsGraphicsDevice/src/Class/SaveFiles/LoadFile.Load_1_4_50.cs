/*
 * Rebuilds the blast design held in Main.SaveFilesOpenFile into the live Main state. It first
 * clears the terrain's holes, connections, charge rules and crest/toe lists. It then merges the
 * file's detonators and explosives into Main's libraries, giving clashing names a numbered suffix
 * and recording each rename so that charge rules, holes and connections can follow it. Holes are
 * rebuilt next, followed by electronic links, surface connections, crest and toe, and geometric
 * points, lines and zones; later steps find holes by Number and points by position, so the order
 * of steps matters. Last, the user may be asked to adopt the file's volume settings, and any
 * exception stops the rest and reports its message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {

        /// <summary>
        /// Reads only from Main.SaveFilesOpenFile, which must already hold the parsed file, and
        /// writes its results into Main, its terrain and its libraries. It returns nothing and
        /// signals failure only through the message box in the catch block.
        /// </summary>
        private void load_1_4_50()
        {
            // All steps share one try block, so the first exception skips every later step and
            // leaves whatever has been rebuilt so far in place. A First call that finds no match
            // is one such exception.
            try
            {
                // Drawing is switched off while the lists are being replaced; within this method
                // it is switched back on only in the catch block.
                Main.canIBeDrawed = false;
                // The terrain's holes, connections, charge rules and crest/toe lists get new empty
                // lists. The detonator and explosive libraries are kept and the file's entries are
                // merged into them below.
                Main.getTerrain().BoreholesList = new List<Class.Elements_Class.Borehole.Borehole>();
                Main.getTerrain().ListConnections = new List<Class.Elements_Class.DetonatorAndConnections.Connection>();
                Main.AllChargeRules = new List<Class.Elements_Class.Borehole.ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Class.Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Class.Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                saveFiles saveFile = Main.SaveFilesOpenFile;
                // The tool is created only if absent and is linked to Main. It is replaced by a
                // fresh instance once the holes exist, just before the electronic links are
                // restored.
                if (Main.ElectronicTool == null)
                {
                    Main.ElectronicTool = new Controles.ElectronicTool();
                }
                Main.ElectronicTool.setMain(Main);
                 
                // Each record maps a name from the file to the name it ends up with in the
                // library; holes, charge rules and connections use these records to follow
                // renames.
                List<replacedName> replacedDetonators = new List<replacedName>();
                List<replacedName> replacedExplosives = new List<replacedName>();
                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                Main.TheoreticalBenchHigh = saveFile.TheoreticalBenchHigh;
                // The map information is taken through getCopy rather than assigned directly from
                // the save file object.
                Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();
                Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;
                // Progress for this loop runs from 0 to 20: with 50 detonators, i = 25 gives 20.0
                // * 25 / 50 = 10. An empty list skips the loop, so the division never sees a zero
                // count.
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(20.0 * i / saveFile.Detonators.Count);
                    Class.Elements_Class.DetonatorAndConnections.Detonator detonator = saveFile.Detonators[i];
                    // A non-electronic detonator counts as already present only when name, color,
                    // length, scatter, in-hole and surface times and type all match. An electronic
                    // one needs only name, length, scatter and type, because its timing is taken
                    // per hole further down.
                    if (detonator.TypeDetonator != Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                    {
                        if (!Main.AllDetonators.Any(x => x.Name == detonator.Name && x.Color == detonator.Color && x.Length == detonator.Length && x.Name == detonator.Name
                        && x.Scatter == detonator.Scatter && x.TimeInhole == detonator.TimeInhole && x.TimeSurface == detonator.TimeSurface && x.TypeDetonator == detonator.TypeDetonator))
                        {
                            // A detonator with no identical match is added, and it gets a numbered
                            // suffix if its name is already taken. The suffix is built from the
                            // saved name on each pass, so names go Det, Det(2), Det(3) rather than
                            // stacking as Det(2)(3); the loop stops at the first free name.
                            bool loop = true;
                            int number = 2;
                            string backupDetName = detonator.Name;
                            while (loop)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                                {
                                    detonator.Name = backupDetName + "(" + number.ToString() + ")";
                                    number++;
                                }
                                else
                                {
                                    loop = false;
                                }
                            }

                            // A record is added even when no rename was needed, mapping the name
                            // to itself. A later lookup then simply sets the same name again.
                            replacedDetonators.Add(new replacedName()
                            {
                                originalName = backupDetName,
                                replaced = detonator.Name
                            });

                            Main.AllDetonators.Add(saveFile.Detonators[i]);
                        }
                    }
                    else
                    {
                        // The electronic branch repeats the same suffix search and rename record
                        // as the branch above.
                        if (!Main.AllDetonators.Any(x => x.Name == detonator.Name && x.Length == detonator.Length && x.Scatter == detonator.Scatter && x.TypeDetonator == detonator.TypeDetonator))
                        {
                            bool loop = true;
                            int number = 2;
                            string backupDetName = detonator.Name;
                            while (loop)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                                {
                                    detonator.Name = backupDetName + "(" + number.ToString() + ")";
                                    number++;
                                }
                                else
                                {
                                    loop = false;
                                }
                            }

                            replacedDetonators.Add(new replacedName()
                            {
                                originalName = backupDetName,
                                replaced = detonator.Name
                            });
                            Main.AllDetonators.Add(detonator);
                        }

                    }
                }

                // New explosives are gathered here first and filtered before any of them join the
                // library.
                List<Class.Elements_Class.Explosives> loadExplosives = new List<Class.Elements_Class.Explosives>();
                // Progress moves from 20 to 40 across this loop.
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(20 + 20.0 * i / saveFile.Explosives.Count);
                    Class.Elements_Class.Explosives saveExp = saveFile.Explosives[i];
                    // An explosive counts as already present when type and name are equal and
                    // density, length, weight and width each differ by less than 0.001. For
                    // example, densities 1.2000 and 1.2004 match, but 1.200 and 1.202 do not.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - saveExp.Density) < 0.001 && Math.Abs(x.Length - saveExp.Length) < 0.001 && Math.Abs(x.Weight - saveExp.Weight) < 0.001 && Math.Abs(x.Width - saveExp.Width) < 0.001 && x.TypeExplosive == saveExp.TypeExplosive && x.ExplosiveName == saveExp.ExplosiveName))
                    {
                        // An unmatched explosive is renamed with the same Name, Name(2), Name(3)
                        // scheme, checked against the library. The outcome is recorded in
                        // replacedExplosives even when the name stayed the same.
                        bool loop = true;
                        int number = 2;
                        string backupExpName = saveExp.ExplosiveName;
                        while (loop)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == saveExp.ExplosiveName))
                            {
                                saveExp.ExplosiveName = backupExpName + "(" + number.ToString() + ")";
                                number++;
                            }
                            else
                            {
                                loop = false;
                            }
                        }

                        replacedExplosives.Add(new replacedName()
                        {
                            originalName = backupExpName,
                            replaced = saveExp.ExplosiveName
                        });

                        loadExplosives.Add(saveExp);
                    }
                }

                // Only new explosives that something in the file uses are kept. That is one a
                // charge rule refers to, by its current name or by the original name stored at the
                // same position in replacedExplosives, or one named by a hole whose InputedCharge
                // is above zero. The rest never reach the library.
                loadExplosives = loadExplosives.Where((x, i) => saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == replacedExplosives[i].originalName) || saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();
                Main.AllExplosives.AddRange(loadExplosives);
                // Progress runs from 40 to 60. A charge rule whose explosive name matches a
                // recorded original name takes the first matching replacement, so a rule that used
                // X now names, for example, X(2).
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(40 + 20.0 * i / saveFile.ChargeRules.Count);
                    if (replacedExplosives.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Class.Elements_Class.Explosives backupExp = saveFile.ChargeRules[i].Explosive;
                        replacedName replace = replacedExplosives.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        backupExp.ExplosiveName = replace.replaced;
                    }
                }

                // The file's charge rules replace the library's rules. They must be in place
                // before calculateChargeCylinder runs for each hole below.
                Main.AllChargeRules = saveFile.ChargeRules;
                // Progress runs from 60 to 80 while holes are rebuilt, one per saved record, in
                // file order.
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(60 + 20.0 * i / saveFile.Boreholes.Count);
                    // A hole's own charge explosive is merged separately. It is added under its
                    // name when no library entry has that name, and renamed when an entry has the
                    // name but compareTwoExplosives reports a difference; an empty name skips
                    // both.
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else if (!Class.Elements_Class.Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                        {
                            // The free suffix is found by testing the suffixed names themselves,
                            // starting at 2: if X(2) exists but X(3) does not, the new name is
                            // X(3).
                            string backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            int backupNumber = 2;
                            while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                            {
                                backupNumber++;
                            }

                            string newExpName = backupExpName + "(" + backupNumber.ToString() + ")";
                            string auxExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            // This and every later hole in the file that uses the old name gets
                            // the new one. Later holes then find the renamed
                            // explosive already in the list and add nothing more.
                            for (int index = i; index < saveFile.Boreholes.Count; index++)
                            {
                                if (saveFile.Boreholes[index].InputedChargeExplosive.ExplosiveName == auxExpName)
                                {
                                    saveFile.Boreholes[index].InputedChargeExplosive.ExplosiveName = newExpName;
                                }
                            }

                            // The hole's own explosive object, now carrying the new name, is the
                            // one that joins the library.
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                    }
                    // The hole is built from a default config that holds only angle, azimuth,
                    // diameter, stemming and subdrilling; every other saved property is copied
                    // onto it after construction.
                    Class.Elements_Class.Borehole.Borehole currentBorehole = new Class.Elements_Class.Borehole.Borehole(new Class.Elements_Class.Borehole.DefaultBoreholeConfig()
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    }, true);
                    currentBorehole.Label = saveFile.Boreholes[i].Label;  
                    currentBorehole.Comment = saveFile.Boreholes[i].Comment;
                    currentBorehole.Position = saveFile.Boreholes[i].Position;
                    currentBorehole.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    currentBorehole.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    currentBorehole.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    // Number is the key that the electronic links and surface connections below
                    // use to find this hole again.
                    currentBorehole.Number = saveFile.Boreholes[i].Number;
                    currentBorehole.LineNumber = saveFile.Boreholes[i].LineNumber;
                    currentBorehole.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    currentBorehole.Type = saveFile.Boreholes[i].Type;
                    // Boretrack points and the burden and spacing positions become new Vector3
                    // values. Decks, auxiliary decks and extra detonators become new lists of
                    // getCopy results instead of the saved lists.
                    currentBorehole.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    currentBorehole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    currentBorehole.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    currentBorehole.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    currentBorehole.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    currentBorehole.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    currentBorehole.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    currentBorehole.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    currentBorehole.Crushing = saveFile.Boreholes[i].Crushing;
                    currentBorehole.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    currentBorehole.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    currentBorehole.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    currentBorehole.GlobalId = saveFile.Boreholes[i].GlobalId;
                    currentBorehole.InputedCharge = saveFile.Boreholes[i].InputedCharge;
                    // The charge explosive is resolved against the library by name. An empty name,
                    // or a name that is not found, falls back to the first library explosive not
                    // named DECK; if there is none, First throws and the load stops.
                    currentBorehole.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() : Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ?
                        Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();
                    currentBorehole.Drilling = saveFile.Boreholes[i].Drilling;
                    currentBorehole.CalculateBurden = saveFile.Boreholes[i].CalculateBurden;
                    // A hole without a drilling name gets one derived from its diameter times
                    // 1000, rounded. For example, a diameter of 0.165 gives 165, used as both the
                    // name and the diameter, with price 0.
                    if (currentBorehole.Drilling.Name == "")
                    {
                        currentBorehole.Drilling = new Class.TerrainClass.Drilling()
                        {
                            Name = string.Format("{0:0}", Math.Round(currentBorehole.Diameter * 1000, 0)),
                            Diameter = (int)Math.Round(currentBorehole.Diameter * 1000, 0),
                            Price = 0
                        };
                    }

                    // The boretrack shape is computed only after the boretrack points, number and
                    // azimuth have been assigned above.
                    currentBorehole.calculateBoretrackShape();
                    // A hole with an empty detonator name, or with a name that is not in the
                    // library, is left without an in-hole detonator assigned here.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // The saved hole record takes the renamed detonator name first, so the
                        // library lookup below finds the merged entry.
                        if (replacedDetonators.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            boreholesFile backupBorehole = saveFile.Boreholes[i];
                            replacedName replace = replacedDetonators.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            backupBorehole.DetonatorName = replace.replaced;
                        }
                            if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            Class.Elements_Class.DetonatorAndConnections.Detonator backupDetonator = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // Non-electronic holes share the library detonator object. An
                            // electronic hole gets its own detonator with the library name and
                            // price, surface time 0 and the hole's saved detonating time as
                            // in-hole time; that time is also stored on the hole.
                            if (backupDetonator.TypeDetonator != Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                            {
                                currentBorehole.InholeDetonator = backupDetonator;
                            }
                            else
                            {
                                currentBorehole.InholeDetonator = new Class.Elements_Class.DetonatorAndConnections.Detonator()
                                {
                                    Name = backupDetonator.Name,
                                    TypeDetonator = Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = backupDetonator.Price,
                                };

                                currentBorehole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }

                        }

                    }

                    // The length is set after the hole joins the terrain list. The charge cylinder
                    // is then recalculated from the hole's rule code against the charge rules
                    // loaded above.
                    Main.getTerrain().BoreholesList.Add(currentBorehole);
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    Class.Elements_Class.Borehole.ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                // A new tool replaces the one prepared at the start. Saved electronic links refer
                // to holes by Number, and each end resolves to the first rebuilt hole with that
                // Number, or to null if there is none.
                Main.ElectronicTool = new Controles.ElectronicTool(Main);
                Main.ElectronicTool.connectionInterHoles = new List<Controles.holesAndElectronic>();
                Main.ElectronicTool.connectionInterHoles = saveFile.ElectronicTool.connectionInterHoles.Select(x => new Controles.holesAndElectronic()
                {
                    b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                    b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                    Time1 = x.time1,
                    Time2 = x.time2
                }).ToList();
                // Links with either end unresolved are dropped, so a link to a hole number not in
                // the file disappears without notice. An empty list is replaced with a fresh empty
                // list.
                Main.ElectronicTool.connectionInterHoles = Main.ElectronicTool.connectionInterHoles.Count == 0 ? new List<Controles.holesAndElectronic>() : Main.ElectronicTool.connectionInterHoles.Where(x => x.b1 != null && x.b2 != null).ToList();
                Main.ElectronicTool.connectionInterRows = saveFile.ElectronicTool.connectionInterRows.Select(x => new Controles.holesAndElectronic()
                {
                    b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                    b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                    Time1 = x.time1,
                    Time2 = x.time2
                }).ToList();
                Main.ElectronicTool.connectionInterRows = Main.ElectronicTool.connectionInterRows.Count == 0 ? new List<Controles.holesAndElectronic>() : Main.ElectronicTool.connectionInterRows.Where(x => x.b1 != null && x.b2 != null).ToList();
                // Drag-connect entries are resolved and filtered the same way and keep their
                // interval.
                Main.ListAuxELectronicDragConnect = saveFile.AuxELectronicDragConnectSaveFile.listAuxELectronicDragConnect.Select(x => new Controles.auxELectronicDragConnect()
                {
                    b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                    b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                    interval = x.interval,
                }).ToList();
                Main.ListAuxELectronicDragConnect = Main.ListAuxELectronicDragConnect.Count == 0 ? new List<Controles.auxELectronicDragConnect>() : Main.ListAuxELectronicDragConnect.Where(x => x.b1 != null && x.b2 != null).ToList();
                // Progress runs from 80 to 90 over the surface connections.
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(80 + 10.0 * i / saveFile.Connections.Count);
                    // A renamed detonator is looked up below by its new library name.
                    if (replacedDetonators.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        connectionFile backupConnection = saveFile.Connections[i];
                        replacedName replace = replacedDetonators.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        backupConnection.DetonatorName = replace.replaced;
                    }
                    // Both holes and the detonator must exist, otherwise First throws and the load
                    // stops. The detonator is looked up by the name it was given in the library.
                    Class.Elements_Class.DetonatorAndConnections.Connection currentConnection = new Class.Elements_Class.DetonatorAndConnections.Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };
                    // Each connection's update is called right after it joins the terrain list.
                    Main.getTerrain().ListConnections.Add(currentConnection);
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Crest and toe each keep two parallel lists: a drawable sphere of radius 0.1 in
                // the terrain's crest or toe color, and the bare point, added at the same index.
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Class.Elements_Class.Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }

                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Class.Elements_Class.Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }
                
                // The cut-and-expand backup is rebuilt. Bench azimuth, inclination, level and
                // vertical line come from the file, but the bench color is taken from the current
                // configuration.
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
                if (Main.backupsForCutAndExpand.electronicPolyTool == null)
                {
                    Main.backupsForCutAndExpand.electronicPolyTool = new List<Class.Elements_Class.DetonatorAndConnections.polyLineAux>();
                }

                // The polyline entries are copied through getCopy into a new list.
                Main.backupsForCutAndExpand.electronicPolyTool = saveFile.ElectronicPolyLinesTool.Select(x => x.getCopy()).ToList();
                // The offset backup is built only when the file has offset data with at least one
                // Borehole1 entry; otherwise the current backup is left unchanged. The other
                // offset lists are read at the same index, so they need at least as many entries
                // as Borehole1, and OffSet2 needs as many as OffSet1.
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                            v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                            v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                            vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                            boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i]
                        });
                    }

                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                        {
                            new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                            new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z)
                        });
                    }
                }

                // Geometric points are rebuilt as drawn points of size 0.3 in a fixed color, each
                // with its saved circle radius.
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(
                        new Class.Elements_Class.GeometricElements.DrawElements.DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(),
                        new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // A radius below 0.1 clears both circle vertex buffers before updateCircle
                    // runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                // Lines store only endpoint positions, so each end is matched to the first rebuilt
                // point within 0.15 of it. Points must therefore be loaded first, and a line end
                // that matches no point makes First throw and stops the load.
                for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                    bool useArrow = saveFile.GeometricLines[i].UseArrow;
                    Class.Elements_Class.GeometricElements.DrawElements.DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    Class.Elements_Class.GeometricElements.DrawElements.DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Class.Elements_Class.GeometricElements.DrawElements.Line(p1, p2, Main, useArrow));
                }

                // afterOpenFile is called once holes, connections and geometry are in place; rock
                // properties, blast information, fragmentation and blast center are assigned after
                // it returns.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
                // Each saved zone is a list of vertex positions matched against the rebuilt points
                // with a tolerance of 0.01. A vertex matching no point is dropped, and one
                // matching several points adds all of them.
                for (int index = 0; index < saveFile.GeometricalZone.Count; index++)
                {
                    List<Class.Elements_Class.GeometricElements.DrawElements.DrawPoint> points = new List<Class.Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[index].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(saveFile.GeometricalZone[index][j].X, saveFile.GeometricalZone[index][j].Y, saveFile.GeometricalZone[index][j].Z)) < 0.01)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }

                    // The saved color holds red, green and blue in X, Y and Z, truncated to int.
                    // Label, color and the six volume fields are read at the zone's index from
                    // parallel lists.
                    int r = (int)saveFile.GeometricalZoneColor[index].X;
                    int g = (int)saveFile.GeometricalZoneColor[index].Y;
                    int b = (int)saveFile.GeometricalZoneColor[index].Z;
                    Main.backupsForCutAndExpand.geometricalZones.Add(
                        new Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, saveFile.GeometricalZoneLabel[index], new Color(r, g, b), true, points)
                        {
                            BlastVolume = saveFile.GeometricalZoneBlastVolume[index],
                            BlastVolumeToe = saveFile.GeometricalZoneBlastVolumeToe[index],
                            BlastVolumeExcluded = saveFile.GeometricalZoneBlastVolumeExcluded[index],

                            IsBlastVolume = saveFile.GeometricalZoneIsBlastVolume[index],
                            IsBlastVolumeToe = saveFile.GeometricalZoneIsBlastVolumeToe[index],
                            IsBlastVolumeExcluded = saveFile.GeometricalZoneIsBlastVolumeExcluded[index]
                        });
                }

                // The electronic polyline tool is created only if the terrain has none.
                if (Main.getTerrain().PolyLinesToolElectronic == null)
                {
                    Main.getTerrain().PolyLinesToolElectronic = new Class.Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic(Main);
                }

                // Rulers are rebuilt against the rebuilt hole list, and extra costs are copied
                // through getCopy.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();
                // The saved method is an integer compared with the int value of the current enum.
                // Codes map as 0 By Holes, 1 Convex Hull and anything else Manual Polygon; on Yes
                // the choice is set in the configuration, written to the database and applied to
                // Main.
                if (saveFile.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet)
                {
                    if (MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet.ToString() + " to calculate the volume of the blast. The file was saved using the method: " +
                        (saveFile.VolumeCalculationMethod == 0 ? "By Holes" : saveFile.VolumeCalculationMethod == 1 ? "Convex Hull" : "Manual Polygon") +
                        ".\nDo you want to change your actual method?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Main.getConfiguration().VolumeMet = saveFile.VolumeCalculationMethod == 0 ? Class.General_Class.Configuration.volumeMethod.ByHoles : saveFile.VolumeCalculationMethod == 1 ? Class.General_Class.Configuration.volumeMethod.ConvexHull : Class.General_Class.Configuration.volumeMethod.ManualPolygon;
                        Class.Database.DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod, "", 0f);
                        Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
                    }
                }

                // This question is asked only when the current method's value is not zero and the
                // saved bench setting differs. It is checked after the previous prompt, so
                // accepting the file's method there can change which case applies here; a Yes
                // stores the flag as 1 or 0 in the database.
                if (Main.getConfiguration().VolumeMet != 0 && saveFile.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench)
                {
                    if (MessageBox.Show(saveFile.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" :
                        "Was used the hole's length to calculate the volume.\nDo you want to use it?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
                        Class.Database.DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", saveFile.VolumeCalculationUseBench == true ? 1 : 0, "", 0f);
                        Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
                    }
                }
            }
            catch (Exception ex)
            {
                // On any failure, drawing is switched back on and the exception message is shown.
                // The partly loaded state stays as it is and nothing is rethrown.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
