/*
 * Rebuilds the whole blast scene in Main from the already-opened save file held in
 * Main.SaveFilesOpenFile. Library items come first: detonators and explosives are merged into
 * Main's libraries, and those that clash with an existing name are given a suffixed name. A rename
 * map then carries each new name into the file's charge rules, boreholes and connections.
 * Boreholes, connections, crest and toe, the cut-and-expand backups, geometric points, lines and
 * zones, rulers and extra costs follow in an order where later steps look up items built by
 * earlier ones. Any exception stops the load part-way, re-enables drawing and shows a message box.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using System.Windows.Forms.DataVisualization.Charting;
using Calvobex.GoogleMap.WinForms;
namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    /// <summary>
    /// Class that load files
    /// </summary>
    public partial class LoadFile
    {
        /// <summary>
        /// First version of load files, an easy version
        /// </summary>
        private void load_1_3_56()
        {
            /// To dont draw the terrain while it is changing
            try
            {
                // Drawing stays off while the terrain lists are replaced; only the catch block
                // turns it back on here, so a failure mid-load does not leave the view frozen.
                Main.canIBeDrawed = false;
                /// initialiting the elements of the class to load
                Main.getTerrain().BoreholesList = new List<Borehole>();
                // Boreholes, connections and charge rules are cleared rather than merged, so
                // whatever was in the scene before is dropped; the detonator and explosive
                // libraries are not cleared and are merged into instead.
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();

                // The crest and toe keep a sphere list for drawing and a plain point list side by
                // side, so both are reset together and refilled together further down.
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Microsoft.Xna.Framework.Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Microsoft.Xna.Framework.Vector3>();
                /// Loading the save file
                saveFiles saveFile = Main.SaveFilesOpenFile;
                // These rename maps pair each name in the file with the name the item got in the
                // library; later lookups use them to redirect charge rules, boreholes and
                // connections.
                List<replacedName> originalDetonatorName = new List<replacedName>();
                List<replacedName> originalExplosiveName = new List<replacedName>();
                /// Load the file into the variables

                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                // Burden, spacing and map data are copied straight from the file with no merging.
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                Main.MapInformationAndStructures = saveFile.MapInformationAndStructures;
                /// change the name of every single detonator if needed
                for (var i = 0; i < saveFile.Detonators.Count; i++)
                {
                    /// update the progressbar
                    Main.getProgressBarItem().Value = (int)(20 * (double)i / saveFile.Detonators.Count);
                    // The progress bar spans 0–20 for detonators; with 10 detonators and i = 5 the
                    // bar shows (int)(20 * 5 / 10) = 10. A non-electronic detonator counts as
                    // already present only if all its properties match. An electronic one only
                    // needs name, length, scatter and type to match, because its timing is set per
                    // borehole later. A matched detonator gets no map entry, so file names resolve
                    // straight to the library one.
                    var det = saveFile.Detonators[i];
                    /// if the detonator is not electronic
                    if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        /// if there is a detonator with the same properties it will use that detonator instead
                        if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Color == det.Color && x.Length == det.Length && x.Name == det.Name
                       && x.Scatter == det.Scatter && x.TimeInhole == det.TimeInhole && x.TimeSurface == det.TimeSurface && x.TypeDetonator == det.TypeDetonator))
                        {
                            ///The name is different, so it has to change the detonator name 
                            bool exists = true;
                            /// a previous name is required
                            string previousName = det.Name;
                            // Suffixes start at 2 and are always built from previousName, so they
                            // do not stack: with "A" and "A(2)" taken, the loop tries "A(2)" and
                            // then settles on "A(3)". When the name is free from the start, the
                            // loop exits at once and the map entry has the same original and
                            // replaced name.
                            int cont = 2;
                            while (exists)
                            {
                                /// checks if there is any detonator with the same name
                                if (Main.AllDetonators.Any(x => x.Name == det.Name))
                                {
                                    /// updates the detonator name with the number after it
                                    det.Name = previousName + "(" + cont.ToString() + ")";
                                    cont++;
                                }
                                else
                                {
                                    /// breaks the loop
                                    exists = false;
                                }
                            }
                            /// saves the new replace for the detonators
                            originalDetonatorName.Add(new replacedName { originalName = previousName, replaced = det.Name });
                            /// adds the new detonator
                            Main.AllDetonators.Add(det);
                        }
                    }
                    /// if the detonator is electronic
                    else
                    {
                        /// if there is a detonator with the same properties it will use that detonator instead
                        if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Length == det.Length
                       && x.Scatter == det.Scatter && x.TypeDetonator == det.TypeDetonator))
                        {
                            /// The name is different, so it has to change the detonator name 
                            bool exists = true;
                            /// a previous name is required
                            string previousName = det.Name;
                            // Same renaming as for non-electronic detonators. The added detonator
                            // object is the one from the save file, now with its possibly suffixed
                            // name.
                            int cont = 2;
                            while (exists)
                            {
                                /// checks if there is any detonator with the same name
                                if (Main.AllDetonators.Any(x => x.Name == det.Name))
                                {
                                    /// updates the detonator name with the number after it
                                    det.Name = previousName + "(" + cont.ToString() + ")";
                                    cont++;
                                }
                                else
                                {
                                    /// breaks the loop
                                    exists = false;
                                }
                            }
                            /// saves the new replace for the detonators
                            originalDetonatorName.Add(new replacedName { originalName = previousName, replaced = det.Name });
                            /// adds the new detonator
                            Main.AllDetonators.Add(det);
                        }
                    }
                }
                /// Load all the explosives that are in the save file
                List<Explosives> newExplosives = new List<Explosives>();
                // Explosives are staged in newExplosives and only added after unused ones are filtered out.
                for (var i = 0; i < saveFile.Explosives.Count; i++)
                {
                    /// updates the progressbar
                    Main.getProgressBarItem().Value = (int)(20 + 20 * (double)i / saveFile.Explosives.Count);

                    // Progress runs 20–40 here. An explosive is reused only when density, length,
                    // weight and width agree within 0.001 and type and name are equal. So a
                    // same-named explosive with other values is renamed with a suffix and staged
                    // instead of replacing the library entry.
                    Explosives exp = saveFile.Explosives[i];
                    /// if there is any explosive that has the same properties it will use that explosive instead
                    if (!Main.AllExplosives.Any(x =>
                    Math.Abs(x.Density - exp.Density) < 0.001 &&
                    Math.Abs(x.Length - exp.Length) < 0.001 &&
                    Math.Abs(x.Weight - exp.Weight) < 0.001 &&
                    Math.Abs(x.Width - exp.Width) < 0.001 &&
                    x.TypeExplosive == exp.TypeExplosive && x.ExplosiveName == exp.ExplosiveName))
                    {
                        /// The name is different, so it has to change the explosive name 
                        bool exists = true;
                        /// a previous name is required
                        string previousName = exp.ExplosiveName;
                        // The filter that follows keeps a staged explosive only if a charge rule
                        // uses its new or original name, or a borehole with InputedCharge above
                        // zero uses it. It reads originalExplosiveName[i] by the same index as
                        // newExplosives, which lines up because both lists were filled together in
                        // this loop.
                        int cont = 2;
                        while (exists)
                        {
                            /// checks if there is any explosive with the same name
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.ExplosiveName))
                            {
                                /// updates the explosive name with the number after it
                                exp.ExplosiveName = previousName + "(" + cont.ToString() + ")";
                                cont++;
                            }
                            else
                            {
                                /// breaks the loop
                                exists = false;
                            }
                        }
                        /// saves the new replace for the explosives
                        originalExplosiveName.Add(new replacedName { originalName = previousName, replaced = exp.ExplosiveName });
                        /// adds the new explosive
                        newExplosives.Add(exp);
                    }
                }
                /// removes all the unnecessary explosive
                newExplosives = newExplosives.Where((x, i) => saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == originalExplosiveName[i].originalName) || saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();
                /// Loads the explosives
                Main.AllExplosives.AddRange(newExplosives);
                /// changes the explosive name of the charge rules if it was replaced
                for (var i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    /// updates the progressbar
                    Main.getProgressBarItem().Value = (int)(40 + 20 * (double)i / saveFile.ChargeRules.Count);

                    /// changes the explosive in the explosive name of the charge rule
                    if (originalExplosiveName.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        // Progress runs 40–60. A charge rule that still names an original
                        // explosive is pointed to its replaced name. If two file explosives shared
                        // an original name, First takes the first mapping.
                        var ruleExplosive = saveFile.ChargeRules[i].Explosive;
                        var replacement = originalExplosiveName.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        // The charge rule's explosive object is edited in place. The whole file
                        // list then becomes Main.AllChargeRules, so the rules must be fixed before
                        // boreholes compute their charges from them.
                        ruleExplosive.ExplosiveName = replacement.replaced;
                    }
                }

                /// loads all the charge Rules
                Main.AllChargeRules = saveFile.ChargeRules;
                /// loads all the boreholes and their data to the table
                for (var i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    /// updates the progressbar
                    Main.getProgressBarItem().Value = (int)(60 + 20 * (double)i / saveFile.Boreholes.Count);

                    /// if the inputed explosive is not currently used in the properties, it will add it
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        // Progress runs 60–80. An explosive entered directly on a borehole is
                        // added to the library when its name is new there. If a library explosive
                        // has the same name but compareTwoExplosives says they differ, a suffixed
                        // name is found instead.
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else if (!Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                        {
                            /// if the explosive had the same name but different properties, it will change the name
                            string backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            // The first free suffix is found by counting up from 2: with "E(2)"
                            // already taken, backupNumber ends at 3 and the name becomes "E(3)".
                            int backupNumber = 2; ;
                            while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                            {
                                backupNumber++;
                            }
                            // The new name is applied to this borehole and every later borehole
                            // that still carries the old name, so they all resolve to the same
                            // added explosive. Earlier boreholes were already handled against the
                            // library.
                            string changeName = backupExpName + "(" + backupNumber.ToString() + ")";
                            string oldName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            /// change this and all the later boreholes.
                            for (var j = i; j < saveFile.Boreholes.Count; j++)
                            {
                                if (saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName == oldName)
                                {
                                    saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName = changeName;
                                }
                            }
                            // The renamed explosive object from this borehole is the one that
                            // joins the library.
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                    }
                    /// loads the borehole with the data
                    Borehole borehole = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    }, true);
                    // The Borehole constructor only takes angle, azimuth, diameter, stemming and
                    // subdrilling; every other saved property is copied onto it field by field
                    // here.
                    borehole.Label = saveFile.Boreholes[i].Label;
                    borehole.Comment = saveFile.Boreholes[i].Comment;
                    borehole.Position = saveFile.Boreholes[i].Position;
                    borehole.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    borehole.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    borehole.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    borehole.Number = saveFile.Boreholes[i].Number;
                    borehole.LineNumber = saveFile.Boreholes[i].LineNumber;
                    borehole.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    borehole.Type = saveFile.Boreholes[i].Type;
                    // Saved boretrack points are turned into XNA Vector3 values, the vector type
                    // the borehole uses.
                    borehole.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Microsoft.Xna.Framework.Vector3(x.X, x.Y, x.Z)).ToList();
                    borehole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    borehole.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    borehole.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    borehole.PositionBurden = new Microsoft.Xna.Framework.Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    borehole.PositionSpacing = new Microsoft.Xna.Framework.Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    borehole.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    borehole.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    borehole.Crushing = saveFile.Boreholes[i].Crushing;
                    // Decks, auxiliary decks and extra detonators are copied with getCopy, so the
                    // loaded borehole holds its own list entries rather than the save file's.
                    borehole.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    borehole.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    borehole.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    borehole.GlobalId = saveFile.Boreholes[i].GlobalId;
                    borehole.InputedCharge = saveFile.Boreholes[i].InputedCharge;
                    // An empty file explosive name, or a name not found in the library, falls back
                    // to the first library explosive not named "DECK". First throws if no such
                    // explosive exists, and the catch block then ends the load.
                    borehole.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() : (Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)) ? Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();
                    borehole.Drilling = saveFile.Boreholes[i].Drilling;
                    borehole.CalculateBurden = saveFile.Boreholes[i].CalculateBurden;
                    // A borehole saved without a drilling name gets one made from its diameter in
                    // millimetres: a diameter of 0.089 rounds to 89, giving name "89", diameter 89
                    // and price 0.
                    if (borehole.Drilling.Name == "")
                    {
                        borehole.Drilling = new Drilling()
                        {
                            Name = string.Format("{0:0}", Math.Round(borehole.Diameter * 1000, 0)),
                            Diameter = (int)Math.Round(borehole.Diameter * 1000, 0),
                            Price = 0
                        };
                    }
                    // The boretrack shape is computed only after the boretrack points, number and
                    // azimuth have been assigned above.
                    borehole.calculateBoretrackShape();

                    // A borehole with no detonator name keeps whatever in-hole detonator the
                    // constructor gave it.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        /// changes the name of the boreholes detonator name to the changed name
                        if (originalDetonatorName.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            // The saved borehole's detonator name is switched to the renamed one,
                            // so the library lookup just below finds the detonator added during
                            // the merge.
                            var savedBorehole = saveFile.Boreholes[i];
                            var replacement = originalDetonatorName.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            savedBorehole.DetonatorName = replacement.replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            Detonator libraryDetonator = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // Non-electronic boreholes share the library detonator object.
                            // Electronic ones get a new Detonator whose in-hole time is this
                            // borehole's DetonatingTime, so each borehole keeps its own firing
                            // time.
                            if (libraryDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                /// if the detonator is not electronic
                                borehole.InholeDetonator = libraryDetonator;
                            }
                            else
                            {
                                /// if the detonator is electronic
                                var electronicDetonator = new Detonator()
                                {
                                    Name = libraryDetonator.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = libraryDetonator.Price
                                };
                                borehole.InholeDetonator = electronicDetonator;
                                // The borehole's own DetonatingTime is set to the same saved value
                                // as the new detonator's in-hole time.
                                borehole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }

                    // The borehole is added before its length is updated and its charge is
                    // computed, and both of those work on the list's last item.
                    Main.getTerrain().BoreholesList.Add(borehole);

                    // The saved length is applied through updateLength after all other properties
                    // are in place.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    // The charge is rebuilt from the borehole's charge rule code against
                    // Main.AllChargeRules, which was set from the file above.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                /// Connections
                for (var i = 0; i < saveFile.Connections.Count; i++)
                {
                    /// updates the progressbar
                    Main.getProgressBarItem().Value = (int)(80 + 10 * (double)i / saveFile.Connections.Count);
                    // The file's connection entry takes the new detonator name first, so the
                    // lookup below finds the renamed detonator.
                    if (originalDetonatorName.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        // Progress runs 80–90. Connections come after all boreholes because they
                        // look them up by Number.
                        var savedConnection = saveFile.Connections[i];
                        var replacement = originalDetonatorName.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        savedConnection.DetonatorName = replacement.replaced;
                    }
                    // Both boreholes and the detonator are found with First, so a connection
                    // naming a borehole number or detonator that is not loaded throws. The catch
                    // block then stops the rest of the load.
                    Connection connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };

                    Main.getTerrain().ListConnections.Add(connection);
                    // update is called on the connection once it is in the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }

            /// Adding crest and toe
            for (int i = 0; i < saveFile.Crest.Count; i++)
            {
                // Each crest point gets a 0.1-radius sphere in the configured crest colour, plus
                // the raw point in the matching list.
                Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
            }
            for (int i = 0; i < saveFile.Toe.Count; i++)
            {
                // Toe points are rebuilt the same way with the toe colour.
                Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
            }

            /// information of the side bench and connection
            Main.backupsForCutAndExpand = new backupsForCutAndExpand();
            // Geometric line and point lists start empty here and are filled from the file below.
            Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
            Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
            Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
            // The bench colour comes from the current configuration, not from the file; azimuth,
            // inclination and level come from the file's bench backup.
            Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
            Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
            Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
            // The electronic connection path, extra charge data and layer data are assigned as the
            // file holds them.
            Main.backupsForCutAndExpand.connectionPath = saveFile.ElectronicPath;
            Main.backupsForCutAndExpand.ExtraChargeData = saveFile.ExtraChargeData;
            Main.backupsForCutAndExpand.layerConfiguration = saveFile.LayerConfiguration;
            Main.backupsForCutAndExpand.layerIndex = saveFile.LayerIndex;
            Main.backupsForCutAndExpand.layerPoints = saveFile.LayerPoints;

            // The offset backup is rebuilt only when the file has a non-empty Borehole1 list.
            // Otherwise Main.LineBoreholesOffSetBackup is left as it was.
            if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
            {
                Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                // Borehole1, Borehole2, BoreholeStart, BoreholeNumber and BoreholeLineNumber are
                // read as parallel lists by the same index i, so each needs at least as many
                // entries as Borehole1.
                for (var i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                {
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                    {
                        boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                        v1 = new Microsoft.Xna.Framework.Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                        v2 = new Microsoft.Xna.Framework.Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                        vStart = new Microsoft.Xna.Framework.Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                        boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i],
                    });
                }
                // OffSet1 and OffSet2 are also parallel lists; each index becomes one two-point
                // offset entry.
                for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                {
                    // offSets is not created here, so this relies on LineBoreholesOffSet providing
                    // the list itself.
                    Main.LineBoreholesOffSetBackup.offSets.Add(new List<Microsoft.Xna.Framework.Vector3>{
                            new Microsoft.Xna.Framework.Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X,saveFile.BoreholesOffSetToSave.OffSet1[i].Y,saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                            new Microsoft.Xna.Framework.Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z),
                    });
                }
            }

            /// geometrical points
            for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
            {
                // Each geometric point is drawn as a 0.3-size marker in a fixed colour. The saved
                // circle radius is applied right after the point is made.
                Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Microsoft.Xna.Framework.Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                // Below a radius of 0.1 the circle vertex buffers are set to null before
                // updateCircle runs.
                if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                    Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                }
                Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
            }
            /// geometrical lines
            for (int i = 0; i < saveFile.GeometricLines.Count; i++)
            {
                Microsoft.Xna.Framework.Vector3 v1 = new Microsoft.Xna.Framework.Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                Microsoft.Xna.Framework.Vector3 v2 = new Microsoft.Xna.Framework.Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                bool useArrow = saveFile.GeometricLines[i].UseArrow;
                // Lines store positions, not point references, so each end is matched to the first
                // loaded geometric point within 0.15. If no point is that close, First throws.
                var dp1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                var dp2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                Main.backupsForCutAndExpand.geometricalLines.Add(new Line(dp1, dp2, Main, useArrow));
            }
            // afterOpenFile runs after the boreholes, connections and geometry are in place, but
            // before rock properties, blast information, fragmentation and blast centre are
            // assigned from the file.
            Main.afterOpenFile();
            Main.RockProperties = saveFile.RockProperties;
            Main.BlastInformation = saveFile.BlastInformation;
            Main.ListFragmentation = saveFile.ListFragmentation;
            // eliminateListFragmentation is set to false right after the saved fragmentation list
            // is assigned.
            Main.eliminateListFragmentation = false;
            Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;

            /// load geometrical zones
            for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
            {
                // Zone vertices are matched to geometric points within 0.01. One saved vertex can
                // add several points if they lie that close, and a vertex with no match adds none.
                List<DrawPoint> zonePoints = new List<DrawPoint>();
                for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                {
                    for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                    {
                        if (Microsoft.Xna.Framework.Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Microsoft.Xna.Framework.Vector3((float)saveFile.GeometricalZone[i][j].X, (float)saveFile.GeometricalZone[i][j].Y, (float)saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                        {
                            zonePoints.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                        }
                    }

                }
                // Zone colour channels are stored as a vector and truncated to int for the XNA
                // Color constructor. The zone's label and colour are read by the same index as the
                // zone.
                int colorR = (int)saveFile.GeometricalZoneColor[i].X;
                int colorG = (int)saveFile.GeometricalZoneColor[i].Y;
                int colorB = (int)saveFile.GeometricalZoneColor[i].Z;
                Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(zonePoints.Select(x => x.sphere.Position).ToList(), Main, zonePoints, saveFile.GeometricalZoneLabel[i], new Microsoft.Xna.Framework.Color(colorR, colorG, colorB)));
            }
            /// Loads the rules
            Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
            /// Load extra costs
            Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();
            }
            catch (Exception ex)
            {
                // Any failure above ends the load here. Items already loaded stay in Main; drawing
                // is re-enabled and the exception message is shown in an error box.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
