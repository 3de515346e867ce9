/*
 * Rebuilds the program's live blast state from the save-file object held in
 * Main.SaveFilesOpenFile, using a single method of the partial LoadFile class. Detonators and
 * explosives from the file are merged into the machine-wide lists first; any clashing names get a
 * "(n)" suffix, and each rename is recorded as a replacedName pair. Those pairs are then applied
 * to charge rules, boreholes and connections so that their references follow the renamed entries.
 * Boreholes are built before the connections and rulers that look them up, and geometric points
 * are built before the lines and zones matched to their positions. Any exception stops the load,
 * turns drawing back on and reports the message to the user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using static WinFormsGraphicsDevice.Main;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Takes no arguments and returns nothing. It works only through the shared Main state, so
        /// Main.SaveFilesOpenFile must already hold the deserialized file before this is called.
        /// </summary>
        private void load_1_4_8()
        {
            // Every step runs inside one try block, so a failure partway leaves whatever was
            // already loaded in place and jumps to the error dialog.
            try
            {
                // Drawing is turned off while the terrain lists are replaced; the catch block
                // turns it back on if loading fails.
                Main.canIBeDrawed = false;
                // The terrain's borehole, connection, crest and toe lists and the global charge
                // rules are replaced with empty lists, so the file's contents replace the current
                // project instead of being appended to it.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Everything below reads from this one save-file object, and some of its entries
                // are renamed in place as name clashes are resolved.
                saveFiles fileToOpen = Main.SaveFilesOpenFile;
                // Each pair records an originalName from the file and the name it was given after
                // merging. These lists drive the later rewriting of detonator and explosive names.
                List<replacedName> detonatorsReplaced = new List<replacedName>();
                List<replacedName> explosivesReplaced = new List<replacedName>();

                Main.TheoreticalBurden = fileToOpen.TheoreticalBurden;
                Main.TheoreticalSpacing = fileToOpen.TheoreticalSpacing;
                // The map information is taken as a copy made by getCopy instead of the file's own
                // instance.
                Main.MapInformationAndStructures = fileToOpen.MapInformationAndStructures.getCopy();
                Main.getTerrain().AzimuthReference = fileToOpen.AzimuthReference;

                //Carrega detonadores
                for (int i = 0; i < fileToOpen.Detonators.Count; i++)
                {
                    // Detonators take up the first band of the progress bar, from 0 to 20. For
                    // example, with 10 detonators, i = 5 gives 20 * 5 / 10.0 = 10.
                    Main.getProgressBarItem().Value = (int)(20 * i / (double)fileToOpen.Detonators.Count);
                    Detonator tempDetonator = fileToOpen.Detonators[i];
                    // Non-electronic detonators count as already present only when name, colour,
                    // length, scatter, in-hole time, surface time and type all match an existing
                    // entry.
                    if (tempDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        if (!Main.AllDetonators.Any(x => x.Name == tempDetonator.Name && x.Color == tempDetonator.Color &&
                                                         x.Length == tempDetonator.Length && x.Name == tempDetonator.Name &&
                                                         x.Scatter == tempDetonator.Scatter &&
                                                         x.TimeInhole == tempDetonator.TimeInhole &&
                                                         x.TimeSurface == tempDetonator.TimeSurface &&
                                                         x.TypeDetonator == tempDetonator.TypeDetonator))
                        {
                            //Cria novo detonador na lista
                            bool continueVerify = true;
                            // Suffix numbering starts at 2. If "X" is taken it tries "X(2)", then
                            // "X(3)" and so on, and it always builds on the saved base name so
                            // suffixes never pile up.
                            int backupNumberVerify = 2;
                            string backupNameVerify = tempDetonator.Name;
                            // The loop checks only the name. When the name is free on the first
                            // pass it exits at once, and the record below then has originalName
                            // equal to replaced.
                            while (continueVerify)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == tempDetonator.Name))
                                {
                                    tempDetonator.Name = backupNameVerify + "(" + backupNumberVerify + ")";
                                    backupNumberVerify++;
                                }
                                else
                                {
                                    continueVerify = false;
                                }
                            }

                            // A pair is recorded for every detonator added, even one that was not
                            // renamed, so later lookups by original name always find an entry for
                            // an imported detonator.
                            detonatorsReplaced.Add(new replacedName { originalName = backupNameVerify, replaced = tempDetonator.Name });

                            // Only detonators with no matching entry reach this point. A matching
                            // one is reused, and file references to its name then resolve to the
                            // existing entry.
                            Main.AllDetonators.Add(tempDetonator);
                        }
                    }
                    else if (!Main.AllDetonators.Any(x =>
                                 x.Name == tempDetonator.Name && x.Length == tempDetonator.Length && x.Scatter == tempDetonator.Scatter &&
                                 x.TypeDetonator == tempDetonator.TypeDetonator))
                    {
                        //Cria novo detonador na lista
                        bool continueVerify = true;
                        // Electronic detonators are compared on name, length, scatter and type
                        // only. Their times are not compared, because each borehole below takes
                        // its own in-hole time from DetonatingTime.
                        int backupNumberVerify = 2;
                        string backupNameVerify = tempDetonator.Name;
                        while (continueVerify)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == tempDetonator.Name))
                            {
                                tempDetonator.Name = backupNameVerify + "(" + backupNumberVerify + ")";
                                backupNumberVerify++;
                            }
                            else
                            {
                                continueVerify = false;
                            }
                        }

                        detonatorsReplaced.Add(new replacedName { originalName = backupNameVerify, replaced = tempDetonator.Name });

                        // The electronic detonator joins the global list under its possibly
                        // suffixed name, following the same renaming rule as the branch above.
                        Main.AllDetonators.Add(tempDetonator);
                    }
                }


                // Carrega Explosivos

                List<Explosives> allExplosiveToImport = new List<Explosives>();
                //Carrega todos os explosivos da máquina na lista temporária para comparar se não há nenhum com o mesmo nome dos que estão vindo do arquivo
                for (int i = 0; i < fileToOpen.Explosives.Count; i++)
                {
                    // Explosives fill the 20 to 40 band of the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)(20 * i / (double)fileToOpen.Explosives.Count);
                    Explosives tempExplosives = fileToOpen.Explosives[i];
                    // Density, length, weight and width count as equal when they differ by less
                    // than 0.001. Type and name must match exactly.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - tempExplosives.Density) < 0.001 &&
                                                     Math.Abs(x.Length - tempExplosives.Length) < 0.001 &&
                                                     Math.Abs(x.Weight - tempExplosives.Weight) < 0.001 &&
                                                     Math.Abs(x.Width - tempExplosives.Width) < 0.001 &&
                                                     x.TypeExplosive == tempExplosives.TypeExplosive &&
                                                     x.ExplosiveName == tempExplosives.ExplosiveName))
                    {
                        bool continueVerify = true;
                        int backupNumberVerify = 2;
                        // Renaming works the same way as for detonators: starting from the base
                        // name, the loop tries "(2)", "(3)"... until no existing explosive has
                        // that name.
                        string backupNameVerify = tempExplosives.ExplosiveName;
                        while (continueVerify)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == tempExplosives.ExplosiveName))
                            {
                                tempExplosives.ExplosiveName = backupNameVerify + "(" + backupNumberVerify + ")";
                                backupNumberVerify++;
                            }
                            else
                            {
                                continueVerify = false;
                            }
                        }

                        // The rename pair and the candidate are appended together in this branch,
                        // so explosivesReplaced[i] lines up with allExplosiveToImport[i]. The
                        // filtering Where below depends on that alignment.
                        explosivesReplaced.Add(new replacedName { originalName = backupNameVerify, replaced = tempExplosives.ExplosiveName });

                        // Candidates are not yet global. They are staged here so that unused ones
                        // can be dropped before being added.
                        allExplosiveToImport.Add(tempExplosives);
                    }
                }

                // Only explosives whose current or original name is referenced by a file charge
                // rule, or whose current name by a hole with InputedCharge > 0, are kept for import.
                allExplosiveToImport = allExplosiveToImport.Where((x, i) => fileToOpen.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == explosivesReplaced[i].originalName) ||
                                                              fileToOpen.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();

                //Adiciona na máquina apenas os que estão sendo usados
                Main.AllExplosives.AddRange(allExplosiveToImport);

                #region Carregamento das ChargeRules (Explosivos, gravity e inclinação do poço são calculadas após o carregamento das Boreholes)

                //Carrega charge rule
                for (int i = 0; i < fileToOpen.ChargeRules.Count; i++)
                {
                    // Charge rules fill the 40 to 60 band of the progress bar.
                    Main.getProgressBarItem().Value = 40 + (int)(20 * i / (double)fileToOpen.ChargeRules.Count);
                    //Verifica se existe nos explosivos ativos exp com o nome atual e altera o nome para ser utilizado na carga
                    if (explosivesReplaced.Any(x => x.originalName == fileToOpen.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        // The charge rule's explosive takes the name its explosive was imported
                        // under. Explosives that matched an existing entry have no pair, so their
                        // name is left unchanged and still resolves to that entry.
                        var temp = fileToOpen.ChargeRules[i].Explosive;
                        replacedName tempExpChange = explosivesReplaced.First(x => x.originalName == fileToOpen.ChargeRules[i].Explosive.ExplosiveName);
                        temp.ExplosiveName = tempExpChange.replaced;
                    }
                }

                //Carrega lista das charge rules
                Main.AllChargeRules = fileToOpen.ChargeRules;

                #endregion


                #region Carregamento de todos os pontos, narrows, Arrows e Boreholes

                //Carrega os pontos dos poços e narrows
                for (int i = 0; i < fileToOpen.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20 * i / (double)fileToOpen.Boreholes.Count);
                    // An empty name means the borehole has no explicit charge explosive. It skips
                    // merging and falls back to a default at InputedChargeExplosive below.
                    if (fileToOpen.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        // An explosive that no entry names yet is added to the global list
                        // directly, so later boreholes with the same name find it there.
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == fileToOpen.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            // This adds the file's explosive itself, so it and the borehole refer
                            // to the same instance.
                            Main.AllExplosives.Add(fileToOpen.Boreholes[i].InputedChargeExplosive);
                        }
                        else if (!Explosives.compareTwoExplosives(fileToOpen.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == fileToOpen.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                        {
                            //Explosivo com o mesmo nome, mas as características são diferentes
                            string backupExpName = fileToOpen.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            
                            // A name clash with different properties needs a fresh suffix. The
                            // loop counts up from 2 until "name(n)" is unused, e.g. "ANFO(2)"
                            // taken gives "ANFO(3)".
                            int backupNumber = 2;
                            while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")")) backupNumber++;

                            // The new name is built before any borehole is changed, because the
                            // loop below needs both the old and the new name.
                            string backupExpNameToChangeName = backupExpName + "(" + backupNumber.ToString() + ")";
                            string backupExpNameToVerify = fileToOpen.Boreholes[i].InputedChargeExplosive.ExplosiveName;

                            //mudar nas boreholes que estão com esse explosivo
                            for (int j = i; j < fileToOpen.Boreholes.Count; j++)
                            {
                                // Only this borehole and the ones after it are renamed. Earlier
                                // boreholes were already handled and resolved against the existing
                                // explosive.
                                if (fileToOpen.Boreholes[j].InputedChargeExplosive.ExplosiveName == backupExpNameToVerify)
                                {
                                    fileToOpen.Boreholes[j].InputedChargeExplosive.ExplosiveName = backupExpNameToChangeName;
                                }
                            }

                            // The renamed explosive is registered, so later boreholes carrying the
                            // new name find it in AllExplosives and take the first branch.
                            Main.AllExplosives.Add(fileToOpen.Boreholes[i].InputedChargeExplosive);
                        }
                    }




                    //Insere o conteúdo do poço na máquina
                    Borehole tempBorehole = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = fileToOpen.Boreholes[i].Angle,
                        Azimuth = fileToOpen.Boreholes[i].Azimuth,
                        Diameter = fileToOpen.Boreholes[i].Diameter,
                        Stemming = fileToOpen.Boreholes[i].Stemming,
                        Subdrilling = fileToOpen.Boreholes[i].Subdrilling
                    }, true);

                    // The Borehole is built from a DefaultBoreholeConfig holding the angle,
                    // azimuth, diameter, stemming and subdrilling. Every other saved property is
                    // then copied onto it field by field.
                    tempBorehole.Label = fileToOpen.Boreholes[i].Label;
                    tempBorehole.Comment = fileToOpen.Boreholes[i].Comment;
                    tempBorehole.Position = fileToOpen.Boreholes[i].Position;
                    // The saved fields CylindricalCharge1 and CylindricalVoid1 fill the borehole's
                    // charge and void lists.
                    tempBorehole.CylindricalChargeList = fileToOpen.Boreholes[i].CylindricalCharge1;
                    tempBorehole.CylindricalVoidList = fileToOpen.Boreholes[i].CylindricalVoid1;
                    tempBorehole.FirstBoreholeLoad = fileToOpen.Boreholes[i].First;
                    tempBorehole.Number = fileToOpen.Boreholes[i].Number;
                    tempBorehole.LineNumber = fileToOpen.Boreholes[i].LineNumber;
                    tempBorehole.ChargeRuleCode = fileToOpen.Boreholes[i].ChargeRule;
                    tempBorehole.Type = fileToOpen.Boreholes[i].Type;
                    // Boretrack points are converted into XNA Vector3 values, one per saved point.
                    tempBorehole.BoretrackMeasure = fileToOpen.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    tempBorehole.BoretrackNumber = fileToOpen.Boreholes[i].BoretrackNumber;
                    tempBorehole.BoretrackAzimuth = fileToOpen.Boreholes[i].BoretrackAzimuth;
                    tempBorehole.WaterColumn = fileToOpen.Boreholes[i].WaterColumn;
                    tempBorehole.PositionBurden = new Vector3(fileToOpen.Boreholes[i].PositionBurden.X,
                        fileToOpen.Boreholes[i].PositionBurden.Y, fileToOpen.Boreholes[i].PositionBurden.Z);
                    tempBorehole.PositionSpacing = new Vector3(fileToOpen.Boreholes[i].PositionSpacing.X,
                        fileToOpen.Boreholes[i].PositionSpacing.Y, fileToOpen.Boreholes[i].PositionSpacing.Z);
                    tempBorehole.UseBurdenVectorPosition = fileToOpen.Boreholes[i].UseBurdenPosition;
                    tempBorehole.UseSpacingVectorPostion = fileToOpen.Boreholes[i].UseSpacingPosition;
                    tempBorehole.Crushing = fileToOpen.Boreholes[i].Crushing;
                    // Decks, auxiliary decks and extra detonators are copied element by element
                    // with getCopy.
                    tempBorehole.Deck = fileToOpen.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    tempBorehole.DecksAux = fileToOpen.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    tempBorehole.ExtraDetonators = fileToOpen.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    tempBorehole.GlobalId = fileToOpen.Boreholes[i].GlobalId;
                    tempBorehole.InputedCharge = fileToOpen.Boreholes[i].InputedCharge;
                    // The first explosive not named "DECK" is the fallback when the name is empty
                    // or not found. If no such explosive exists, First throws, and the catch below
                    // reports the error.
                    tempBorehole.InputedChargeExplosive = fileToOpen.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() : 
                        Main.AllExplosives.Any(x => x.ExplosiveName == fileToOpen.Boreholes[i].InputedChargeExplosive.ExplosiveName) ?
                        Main.AllExplosives.First(x => x.ExplosiveName == fileToOpen.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();
                    tempBorehole.Drilling = fileToOpen.Boreholes[i].Drilling;
                    tempBorehole.CalculateBurden = fileToOpen.Boreholes[i].CalculateBurden;

                    // A drilling with an empty name is replaced by one derived from the diameter.
                    // For example, Diameter 0.1016 gives 101.6, which rounds to 102, so Name
                    // "102", Diameter 102 and Price 0.
                    if(tempBorehole.Drilling.Name == "")
                    {
                        tempBorehole.Drilling = new Drilling
                        {
                            Name = string.Format("{0:0}", Math.Round(tempBorehole.Diameter * 1000f, 0)),
                            Diameter = (int)(Math.Round(tempBorehole.Diameter * 1000f, 0)),
                            Price = 0
                        };
                    }

                    // Runs after BoretrackMeasure, BoretrackNumber and BoretrackAzimuth have been
                    // set, since it is given no arguments and works from the borehole's own
                    // fields.
                    tempBorehole.calculateBoretrackShape();

                    // Boreholes with an empty detonator name get no in-hole detonator from this
                    // block.
                    if (fileToOpen.Boreholes[i].DetonatorName != "")
                    {
                        //Verifica se existe nos detonadores ativos det com o nome atual e altera o nome para ser utilizado no borehole
                        if (detonatorsReplaced.Any(x => x.originalName == fileToOpen.Boreholes[i].DetonatorName))
                        {
                            // The borehole's detonator name is rewritten to the merged name before
                            // the lookup below, so it finds the imported entry and not an older
                            // detonator that had the same name.
                            var temp = fileToOpen.Boreholes[i];
                            replacedName tempDetChange = detonatorsReplaced.First(x => x.originalName == fileToOpen.Boreholes[i].DetonatorName);
                            temp.DetonatorName = tempDetChange.replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == fileToOpen.Boreholes[i].DetonatorName))
                        {
                            Detonator tempDetonator = Main.AllDetonators.First(x => x.Name == fileToOpen.Boreholes[i].DetonatorName);
                            // A non-electronic detonator is shared as-is from the global list.
                            if (tempDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                tempBorehole.InholeDetonator = tempDetonator;
                            }
                            else
                            {
                                // Each electronic hole gets its own Detonator instance with
                                // TimeInhole set to the hole's saved DetonatingTime and
                                // TimeSurface set to 0, so holes can hold different times while
                                // sharing the name and price.
                                tempBorehole.InholeDetonator = new Detonator
                                {
                                    Name = tempDetonator.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = fileToOpen.Boreholes[i].DetonatingTime,
                                    Price = tempDetonator.Price
                                };
                                tempBorehole.DetonatingTime = fileToOpen.Boreholes[i].DetonatingTime;
                            }
                        }
                    }


                    // The borehole is added to the terrain before its length and charge are
                    // computed, and both calls then reach it through Last().
                    Main.getTerrain().BoreholesList.Add(tempBorehole);
                    // The length comes from the saved field Lenght.
                    Main.getTerrain().BoreholesList.Last().updateLength(fileToOpen.Boreholes[i].Lenght);

                    // Needs Main.AllChargeRules, which was filled above. The borehole's
                    // ChargeRuleCode picks which rule to apply.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode,
                        Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                //Carrega as connexões
                for (int i = 0; i < fileToOpen.Connections.Count; i++)
                {
                    // Connections fill the 80 to 90 band of the progress bar, since i runs over
                    // only 10 units here.
                    Main.getProgressBarItem().Value = 80 + (int)(10 * i / (double)fileToOpen.Connections.Count);

                    //verifica se aconexão contém algum detonador com nome que mudou
                    if (detonatorsReplaced.Any(x => x.originalName == fileToOpen.Connections[i].DetonatorName))
                    {
                        // A connection's detonator name is rewritten to the merged name before the
                        // lookup in the constructor block.
                        var temp = fileToOpen.Connections[i];
                        replacedName tempDetChange = detonatorsReplaced.First(x => x.originalName == temp.DetonatorName);
                        temp.DetonatorName = tempDetChange.replaced;
                    }

                    // Both end boreholes are found by their Number, and the detonator by its name.
                    // First throws if any of them is missing, which sends the load to the catch
                    // block.
                    Connection tempConnection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == fileToOpen.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == fileToOpen.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == fileToOpen.Connections[i].DetonatorName)
                    };

                    // update() is called only after the connection is in the terrain list.
                    Main.getTerrain().ListConnections.Add(tempConnection);
                    Main.getTerrain().ListConnections.Last().update();
                }

                #endregion

                #region Carrega a crest, toe e outras propriedades, mostra todas as alterações do banco na máquina atual


                //Carrega os pontos da crista e do pé

                for (int i = 0; i < fileToOpen.Crest.Count; i++)
                {
                    // Each crest point gets a marker sphere of radius 0.1 in the crest colour and
                    // is also stored as a raw point. The two lists are filled in the same order;
                    // toe points below follow the same rule.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(fileToOpen.Crest[i], 0.1f, Main.getXNA(),
                        Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(fileToOpen.Crest[i]);
                }

                for (int i = 0; i < fileToOpen.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(fileToOpen.Toe[i], 0.1f, Main.getXNA(),
                        Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(fileToOpen.Toe[i]);
                }

                
                // The cut-and-expand backup is recreated with empty point and line lists, which
                // are filled below.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();

                Main.backupsForCutAndExpand.benchAzimuth = fileToOpen.BackupBench.benchAzimuth;
                // The bench colour comes from the current configuration, not from the file.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = fileToOpen.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = fileToOpen.BackupBench.benchLevel;
                Main.backupsForCutAndExpand.connectionPath = fileToOpen.ElectronicPath;
                Main.backupsForCutAndExpand.ExtraChargeData = fileToOpen.ExtraChargeData;
                Main.backupsForCutAndExpand.layerConfiguration = fileToOpen.LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = fileToOpen.LayerIndex;
                Main.backupsForCutAndExpand.layerPoints = fileToOpen.LayerPoints;

                // The offset backup is rebuilt only when the file has a non-null offset block with
                // at least one Borehole1 entry.
                if (fileToOpen.BoreholesOffSetToSave != null && fileToOpen.BoreholesOffSetToSave.Borehole1 != null && fileToOpen.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // BoreholeLineNumber, Borehole1, Borehole2, BoreholeStart and BoreholeNumber
                    // are parallel lists read at the same index, and the count comes from
                    // Borehole1.
                    for (int i = 0; i < fileToOpen.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                        {
                            boreholeLineNumber = fileToOpen.BoreholesOffSetToSave.BoreholeLineNumber[i],
                            v1 = new Vector3(fileToOpen.BoreholesOffSetToSave.Borehole1[i].X, fileToOpen.BoreholesOffSetToSave.Borehole1[i].Y, fileToOpen.BoreholesOffSetToSave.Borehole1[i].Z),
                            v2 = new Vector3(fileToOpen.BoreholesOffSetToSave.Borehole2[i].X, fileToOpen.BoreholesOffSetToSave.Borehole2[i].Y, fileToOpen.BoreholesOffSetToSave.Borehole2[i].Z),
                            vStart = new Vector3(fileToOpen.BoreholesOffSetToSave.BoreholeStart[i].X, fileToOpen.BoreholesOffSetToSave.BoreholeStart[i].Y, fileToOpen.BoreholesOffSetToSave.BoreholeStart[i].Z),
                            boreholeNumber = fileToOpen.BoreholesOffSetToSave.BoreholeNumber[i],
                        });
                    }

                    for (int i = 0; i < fileToOpen.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        // Each offset entry is the pair OffSet1[i], OffSet2[i], and the count
                        // comes from OffSet1.
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                        {
                            new Vector3(fileToOpen.BoreholesOffSetToSave.OffSet1[i].X, fileToOpen.BoreholesOffSetToSave.OffSet1[i].Y, fileToOpen.BoreholesOffSetToSave.OffSet1[i].Z),
                            new Vector3(fileToOpen.BoreholesOffSetToSave.OffSet2[i].X, fileToOpen.BoreholesOffSetToSave.OffSet2[i].Y, fileToOpen.BoreholesOffSetToSave.OffSet2[i].Z),
                        });
                    }
                }

                for (int i = 0; i < fileToOpen.GeometricPoints.Count; i++)
                {
                    // Each saved geometric point becomes a DrawPoint of size 0.3 with a fixed
                    // colour, and its circle radius is then copied from the file.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(fileToOpen.GeometricPoints[i].Position.X, fileToOpen.GeometricPoints[i].Position.Y,
                        fileToOpen.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), Color.FromNonPremultiplied(178, 58, 0, 255)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = fileToOpen.GeometricPoints[i].CircleRadio;

                    // A circle radius below 0.1 clears both circle vertex buffers before
                    // updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                // Lines are rebuilt after the points because each endpoint is matched to a point.
                for (int i = 0; i < fileToOpen.GeometricLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(fileToOpen.GeometricLines[i].Position1.X, fileToOpen.GeometricLines[i].Position1.Y, fileToOpen.GeometricLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(fileToOpen.GeometricLines[i].Position2.X, fileToOpen.GeometricLines[i].Position2.Y, fileToOpen.GeometricLines[i].Position2.Z);
                    bool seta = fileToOpen.GeometricLines[i].UseArrow;
                    // An endpoint matches the first point whose sphere lies within 0.15 of it. If
                    // none does, First throws and the load stops in the catch block.
                    DrawPoint d1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    DrawPoint d2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(d1, d2, Main, seta));
                }

                // Called after boreholes, connections and the geometric backups are in place. The
                // rock, blast, fragmentation and zone data below are assigned after it.
                Main.afterOpenFile();

                


                Main.RockProperties = fileToOpen.RockProperties;
                Main.BlastInformation = fileToOpen.BlastInformation;
                Main.ListFragmentation = fileToOpen.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = fileToOpen.CenterBlast;

                // The GeometricalZone lists are parallel by index i with the colour, label, volume
                // and flag lists.
                for (int i = 0; i < fileToOpen.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> tempDraw = new List<DrawPoint>();
                    for (int j = 0; j < fileToOpen.GeometricalZone[i].Count; j++)
                    {
                        // Every point within 0.01 of a zone vertex is added. A vertex with no such
                        // point adds nothing, and one matching several points adds each of them.
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Microsoft.Xna.Framework.Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position,
                                    new Microsoft.Xna.Framework.Vector3(fileToOpen.GeometricalZone[i][j].X, fileToOpen.GeometricalZone[i][j].Y, fileToOpen.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                tempDraw.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The colour's X, Y and Z components are truncated to int and used as red,
                    // green and blue.
                    int r = (int)fileToOpen.GeometricalZoneColor[i].X;
                    int g = (int)fileToOpen.GeometricalZoneColor[i].Y;
                    int b = (int)fileToOpen.GeometricalZoneColor[i].Z;

                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(tempDraw.Select(x => x.sphere.Position).ToList(), Main, tempDraw,
                        fileToOpen.GeometricalZoneLabel[i], new Color(r, g, b))
                    {
                        BlastVolume = fileToOpen.GeometricalZoneBlastVolume[i],
                        BlastVolumeExcluded = fileToOpen.GeometricalZoneBlastVolumeExcluded[i],
                        IsBlastVolume = fileToOpen.GeometricalZoneIsBlastVolume[i],
                        IsBlastVolumeExcluded = fileToOpen.GeometricalZoneIsBlastVolumeExcluded[i],
                    });
                }

                // Rulers are rebuilt from the saved data together with the borehole list built
                // above.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(fileToOpen.AllRules, Main.getTerrain().BoreholesList);

                // Extra costs are copied element by element with getCopy.
                Main.getTerrain().ExtraCosts = fileToOpen.AllExtraCosts.Select(x => x.getCopy()).ToList();

                //calculates the volume depending on the method that was used before
                if (fileToOpen.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet)
                {
                    // When the saved volume method differs from the current one, the user is asked
                    // whether to switch. The file's integer is shown as By Holes, Convex Hull, or
                    // Manual Polygon for any other value.
                    if (MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet.ToString() + " to calculate the volume of the blast. The file was saved using the method: " +
                        (fileToOpen.VolumeCalculationMethod == (int)Configuration.volumeMethod.ByHoles ? "By Holes" : fileToOpen.VolumeCalculationMethod == (int)Configuration.volumeMethod.ConvexHull ? "Convex Hull" : 
                        "Manual Polygon") + ".\nDo you want to change your actual method?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Choosing Yes sets the method in the in-memory configuration, stores it
                        // through DatabaseUpdate and passes it to Main, in that order.
                        Main.getConfiguration().VolumeMet = fileToOpen.VolumeCalculationMethod == (int)Configuration.volumeMethod.ByHoles ? Configuration.volumeMethod.ByHoles : fileToOpen.VolumeCalculationMethod == (int)Configuration.volumeMethod.ConvexHull ? Configuration.volumeMethod.ConvexHull : Configuration.volumeMethod.ManualPolygon;
                        DatabaseUpdate.updateConfiguration("VolumeMet", fileToOpen.VolumeCalculationMethod, "");
                        Main.setVolumeMethod(fileToOpen.VolumeCalculationMethod);
                    }
                }
                // Checked after the possible switch above, so this question is asked only when the
                // method now in use is not ByHoles and the bench setting differs from the file's.
                if (Main.getConfiguration().VolumeMet != Configuration.volumeMethod.ByHoles && fileToOpen.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench)
                {
                    if (MessageBox.Show(fileToOpen.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" : 
                        "Was used the hole's length to calculate the volume.\nDo you want to use it?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Main.getConfiguration().CalculateVolumeMethodUseBench = fileToOpen.VolumeCalculationUseBench;
                        // The bench flag is stored as 1 or 0 under "calculateVolumeUseBench".
                        DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", fileToOpen.VolumeCalculationUseBench ? 1 : 0, "");
                        Main.setUseBenchForVolume(fileToOpen.VolumeCalculationUseBench);
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                // Drawing is switched back on here and the error is shown to the user.
                Main.canIBeDrawed = true;
                // The dialog shows only the exception message, and the method then returns with
                // whatever had been loaded before the failure.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
