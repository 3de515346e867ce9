/*
 * Rebuilds the live project held by Main from the save file already read into
 * Main.SaveFilesOpenFile. It first merges the file's detonators and explosives into the
 * application libraries. A clashing entry gets a "(n)" suffix, and each original/new name pair is
 * recorded so that charge rules, boreholes and connections can later be pointed at the merged
 * names. Boreholes are then rebuilt from their saved fields, followed in order by connections,
 * crest and toe points, bench backup data, line offsets, geometric points, lines and zones, rules
 * and extra costs. The progress bar moves from 0 to 90 over the first five stages, and any
 * exception ends loading with an error dialog.
 */
using ClosedXML.Excel;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;
using System.Xml.Serialization;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Needs Main.SaveFilesOpenFile to be filled before the call. The terrain's borehole,
        /// connection and crest/toe lists and the charge rules are replaced, while
        /// Main.AllDetonators and Main.AllExplosives are added to rather than cleared.
        /// </summary>
        private void load_1_3_41()
        {
            try
            {
                // Drawing stays off while the terrain lists are swapped out. Within this method,
                // only the catch block turns it back on.
                Main.canIBeDrawed = false;
                // Each list is replaced with an empty one, so loading discards the previous
                // project's items instead of appending to them.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>(); 
                Main.AllChargeRules = new List<ChargeRule>(); 
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>(); 
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>(); 
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>(); 
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>(); 


                saveFiles saveFile = Main.SaveFilesOpenFile;

                // Each entry maps a name as written in the file to the name it carries after
                // merging into the library. An entry is added for every appended item, even when
                // no suffix was needed, so originalName and replaced can be equal.
                List<replacedName> replacedExplosives = new List<replacedName>();
                List<replacedName> replacedDets = new List<replacedName>();

                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;


                // The detonator stage fills progress 0 to 20; for example, item 5 of 10 sets the
                // bar to 10.
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(20 * (double)i / saveFile.Detonators.Count);
                    Detonator detonator = saveFile.Detonators[i];

                    // Non-electronic detonators must match a library entry on every listed
                    // property to be reused. Electronic ones are matched on name, length, scatter
                    // and type only, because their timing comes from each borehole (see the
                    // electronic branch further down). When a match is found, nothing is added or
                    // recorded.
                    if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        if (!Main.AllDetonators.Any(x =>
                                                x.Name == detonator.Name
                                                && x.Color == detonator.Color
                                                && x.Length == detonator.Length
                                                && x.Name == detonator.Name
                                                && x.Scatter == detonator.Scatter
                                                && x.TimeInhole == detonator.TimeInhole
                                                && x.TimeSurface == detonator.TimeSurface
                                                && x.TypeDetonator == detonator.TypeDetonator
                                               )
                            )
                        { //if it doesnt exists, it will change the detonator name
                                //and then add to the list

                            bool exists = true;
                            // The first pass tests the name as it stands and stops at once if it
                            // is free; otherwise it tries base(2), base(3) and so on. Example: the
                            // library holds "A" and "A(2)" and an incoming "A" differs, so it
                            // becomes "A(3)".
                            int cont = 2;
                            string backupDetName = detonator.Name;
                            while (exists)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                                {
                                    detonator.Name = backupDetName + "(" + cont + ")";
                                    cont++;
                                }
                                else
                                {
                                    exists = false;

                                }

                            }
                            // The mapping is recorded before the saved detonator object itself,
                            // now possibly renamed, becomes the library entry.
                            replacedDets.Add(new replacedName { originalName = backupDetName, replaced = detonator.Name });

                            Main.AllDetonators.Add(detonator);
                        }

                    }
                    else if (!Main.AllDetonators.Any(x =>
                                                        x.Name == detonator.Name
                                                        && x.Length == detonator.Length
                                                        && x.Scatter == detonator.Scatter
                                                        && x.TypeDetonator == detonator.TypeDetonator
                                                    )
                            )
                    {

                        // Same first-free-suffix search as the non-electronic branch, applied to
                        // an electronic detonator with no matching library entry.
                        bool exists = true;
                        int cont = 2;
                        string backupDetName = detonator.Name;
                        while (exists)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                            {
                                detonator.Name = backupDetName + "(" + cont + ")";
                                cont++;
                            }
                            else
                            {
                                exists = false;

                            }

                        }
                        replacedDets.Add(new replacedName { originalName = backupDetName, replaced = detonator.Name });
                        Main.AllDetonators.Add(detonator);
                    }
                }
                //we only copy the explosives that arent on the explosives list
                List<Explosives> explosives = new List<Explosives>();
                // The explosive stage fills progress 20 to 40.
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = 20 + (int)(20 * (double)i / saveFile.Explosives.Count);
                    Explosives exp = saveFile.Explosives[i];

                    // Numeric properties count as equal within 0.001; for example, densities
                    // 1.2000 and 1.2004 match, while 1.2000 and 1.2020 do not. Type and name must
                    // match exactly.
                    if (!Main.AllExplosives.Any(x => (Math.Abs(x.Density - exp.Density) < 0.001)
                                                && (Math.Abs(x.Length - exp.Length) < 0.001)
                                                && (Math.Abs(x.Weight - exp.Weight) < 0.001)
                                                && (Math.Abs(x.Width - exp.Width) < 0.001)
                                                && (x.TypeExplosive == exp.TypeExplosive)
                                                && (x.ExplosiveName == exp.ExplosiveName)))
                    {
                        // Same suffix search as for detonators, but run against the explosive
                        // library names.
                        bool exists = true;
                        int cont = 2;
                        string backupDetName = exp.ExplosiveName;

                        while (exists)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.ExplosiveName))
                            {
                                exp.ExplosiveName = backupDetName + "(" + cont + ")";

                                cont++;
                            }
                            else
                            {
                                exists = false;

                            }

                        }
                        {
                            replacedExplosives.Add(new replacedName { originalName = backupDetName, replaced = exp.ExplosiveName });
                        }

                        // New explosives are gathered locally so they can be filtered before
                        // joining the library.
                        explosives.Add(exp);
                    }
                }
                //we only explives that are in the charge rules and are used
                explosives = explosives.Where((x, i) => saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == replacedExplosives[i].originalName) || saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();
                // Only the filtered explosives are appended to the library.
                Main.AllExplosives.AddRange(explosives);


                {
                    for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                    {
                        // The charge rule stage fills progress 40 to 60.
                        Main.getProgressBarItem().Value = 40 + (int)(20 * (double)i / saveFile.ChargeRules.Count);
                        // A rule whose explosive carries a name from the file has that explosive
                        // object renamed in place to its merged name, so rule and library agree by
                        // name.
                        if (replacedExplosives.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                        {
                            Explosives exp = saveFile.ChargeRules[i].Explosive;
                            // First picks the earliest mapping for that original name.
                            replacedName Name_Explosive = replacedExplosives.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                            exp.ExplosiveName = Name_Explosive.replaced;

                        }
                    }
                    // The saved rule list becomes the active rule list, replacing the empty one
                    // created at the start.
                    Main.AllChargeRules = saveFile.ChargeRules;
                    for (int i = 0; i < saveFile.Boreholes.Count; i++)
                    {
                        // The borehole stage fills progress 60 to 80; for example, borehole 5 of
                        // 10 sets the bar to 70.
                        Main.getProgressBarItem().Value = 60 + (int)(20 * (double)i / saveFile.Boreholes.Count);

                        // A borehole with an empty explosive name skips the library merge and gets
                        // a default explosive when InputedChargeExplosive is assigned further
                        // down.
                        if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                        {
                            // An unknown name means the saved explosive object is appended to the
                            // library as it is.
                            if (!Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                            {
                                Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                            }
                            else if (!Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                            {
                                //if it reaches down here, it means that there is an explosive with the same name but different properties

                                string backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                // When the same name carries different properties, the first free
                                // "(n)" suffix from 2 upward is chosen. This and every later saved
                                // borehole using that name is then renamed, so they all share the
                                // new entry.
                                int backupNumber = 2;
                                // Example: if the library already holds "E(2)", the loop moves on
                                // to 3 and the new name is "E(3)".
                                while (Main.AllExplosives.Any(x => x.ExplosiveName == (backupExpName + "(" + backupNumber + ")")))
                                {
                                    backupNumber += 1;
                                }
                                string defaultExplosive = backupExpName + "(" + backupNumber + ")";
                                string replacedBackupName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                for (int c = i; c < saveFile.Boreholes.Count; c++)
                                {
                                    if (saveFile.Boreholes[c].InputedChargeExplosive.ExplosiveName == replacedBackupName)
                                    {
                                        saveFile.Boreholes[c].InputedChargeExplosive.ExplosiveName = defaultExplosive;
                                    }
                                }
                                // Later boreholes renamed by the loop above now find this entry by
                                // name when the name lookup runs for them.
                                Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                            }
                        }

                        // The constructor receives only angle, azimuth, diameter, stemming and
                        // subdrilling; every other saved field is copied onto the new borehole
                        // afterwards.
                        Borehole newBorehole = new Borehole(
                            new DefaultBoreholeConfig
                            {
                                Angle = saveFile.Boreholes[i].Angle,
                                Azimuth = saveFile.Boreholes[i].Azimuth,
                                Diameter = saveFile.Boreholes[i].Diameter,
                                Stemming = saveFile.Boreholes[i].Stemming,
                                Subdrilling = saveFile.Boreholes[i].Subdrilling
                            }
                            , true
                        );
                        newBorehole.Label = saveFile.Boreholes[i].Label;



                        newBorehole.Comment = saveFile.Boreholes[i].Comment;
                        newBorehole.Position = saveFile.Boreholes[i].Position;
                        newBorehole.CylindricalChargeList = (saveFile.Boreholes[i].CylindricalCharge1);
                        newBorehole.CylindricalVoidList = (saveFile.Boreholes[i].CylindricalVoid1);
                        newBorehole.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                        newBorehole.Number = saveFile.Boreholes[i].Number;
                        newBorehole.LineNumber = saveFile.Boreholes[i].LineNumber;
                        newBorehole.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                        newBorehole.Type = saveFile.Boreholes[i].Type;

                        // Boretrack points are copied into fresh Vector3 values.
                        newBorehole.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                        newBorehole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                        newBorehole.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                        newBorehole.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                        newBorehole.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                        newBorehole.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                        newBorehole.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                        newBorehole.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                        newBorehole.Crushing = saveFile.Boreholes[i].Crushing;
                        // Decks, auxiliary decks and extra detonators go through getCopy, so the
                        // borehole holds its own copies rather than the save file's entries.
                        newBorehole.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                        newBorehole.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x=>x.getCopy()).ToList();
                        newBorehole.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                        newBorehole.GlobalId = saveFile.Boreholes[i].GlobalId;
                        newBorehole.InputedCharge = saveFile.Boreholes[i].InputedCharge;
                        // An empty name, or a name still absent from the library, falls back to
                        // the first library explosive not named "DECK". If no such explosive
                        // exists, First throws and the catch block ends the load.
                        newBorehole.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() :
                                                                Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ? Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) :
                                                                Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();
                        newBorehole.Drilling = saveFile.Boreholes[i].Drilling;
                        // A drilling with an empty name is rebuilt from the diameter times 1000,
                        // rounded. For example, a diameter of 0.165 gives Name "165", Diameter 165
                        // and Price 0.
                        if (newBorehole.Drilling.Name == "")
                        {
                            newBorehole.Drilling = new Drilling() { Name = string.Format("{0:0}", Math.Round(newBorehole.Diameter * 1000, 0)), Diameter = (int)(Math.Round(newBorehole.Diameter * 1000, 0)), Price = 0 };
                        }
                        
                        // Runs only after all boretrack fields and the diameter have been set
                        // above.
                        newBorehole.calculateBoretrackShape();

                        // With an empty detonator name, no inhole detonator is assigned here.
                        if (saveFile.Boreholes[i].DetonatorName != "")
                        {
                            // The file entry is rewritten to the merged library name before the
                            // lookup below. If the name is still not in the library, no detonator
                            // is set.
                            if (replacedDets.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                            {
                                boreholesFile boreholeFile = saveFile.Boreholes[i];
                                replacedName det = replacedDets.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                                boreholeFile.DetonatorName = det.replaced;
                            }
                            if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                            {
                                Detonator det = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                                // A non-electronic borehole shares the library instance. An
                                // electronic one gets its own Detonator whose inhole time is this
                                // borehole's saved DetonatingTime, with surface time 0 and the
                                // library price.
                                if (det.TypeDetonator != WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                                {
                                    newBorehole.InholeDetonator = det;
                                }
                                else
                                {
                                    newBorehole.InholeDetonator = new Detonator()
                                    {
                                        Name = det.Name,
                                        TypeDetonator = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic,
                                        TimeSurface = 0,
                                        TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                        Price = det.Price
                                    };

                                    // The electronic time is also kept on the borehole itself,
                                    // alongside the copy inside its detonator.
                                    newBorehole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                                }
                            }
                        }


                        Main.getTerrain().BoreholesList.Add(newBorehole);
                        // The saved length is applied once the borehole is in the list. It runs
                        // before the charge calculation, which follows on the same borehole.
                        Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                        // Uses the borehole's charge rule code against the full rule list assigned
                        // earlier, after all explosive renaming is done.
                        ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                    }


                    for (int i = 0; i < saveFile.Connections.Count; i++)
                    {
                        // The connection stage fills progress 80 to 90; for example, connection 3
                        // of 6 sets the bar to 85.
                        Main.getProgressBarItem().Value = 80 + (int)(10 * (double)i / saveFile.Connections.Count);
                        // Endpoints are found by borehole number. The detonator is looked up by
                        // the name it was given in the library when it was merged.
                        if (replacedDets.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                        {
                            connectionFile connectionToRename = saveFile.Connections[i];
                            replacedName det = replacedDets.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                            connectionToRename.DetonatorName = det.replaced;
                        }
                        // If no borehole has the saved number or no detonator has the name, First
                        // throws. The catch block then stops the load, and the boreholes already
                        // built stay in place.
                        Connection newConnection = new Connection(Main)
                        {
                            Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                            Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                            Main = Main,
                            Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                        };

                        Main.getTerrain().ListConnections.Add(newConnection);
                        // update runs only after both endpoints and the detonator have been set.
                        Main.getTerrain().ListConnections.Last().update();

                    }
                }

                // Crest and toe each keep two parallel lists: a sphere of radius 0.1 in the
                // configured colour, and the raw point. Index i in both lists refers to the same
                // point.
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
                // Cut-and-expand data starts fresh. The bench colour comes from the current
                // configuration, while azimuth, inclination, level and connection path come from
                // the file.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();

                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
                Main.backupsForCutAndExpand.connectionPath = saveFile.ElectronicPath;


                //Line's configuration
                if (saveFile.BoreholesOffSetToSave != null)
                {
                    // Offsets load only when Borehole1 exists and is non-empty. Otherwise
                    // LineBoreholesOffSetBackup is left as it was.
                    if (saveFile.BoreholesOffSetToSave.Borehole1 != null)

                        if (saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                        {
                            Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                            // Borehole1 drives the count, so Borehole2, BoreholeStart,
                            // BoreholeNumber and BoreholeLineNumber must hold at least as many
                            // entries, read at the same index.
                            for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                            {
                                Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                                {
                                    boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                                    v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                                    v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                                    vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                                    boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i]
                                });
                            }
                            // Each index pairs OffSet1 and OffSet2 into a two-element list, so
                            // OffSet2 must be at least as long as OffSet1.
                            for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                            {
                                Main.LineBoreholesOffSetBackup.offSets.Add
                                (
                                        new List<Vector3>()
                                        {
                                            new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                                            new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z)
                                        }
                                );
                            }

                        }
                }
                //Geometry loading

                //Added the points first so the lines could be added after
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Points are created before lines because each line finds its endpoints among
                    // these points. Every point uses radius 0.3 and one fixed colour.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(
                        new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z),
                        0.3f, Main.getXNA(), new Color(178, 58, 0)));

                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // A radius below 0.1 clears both circle buffers before updateCircle; for
                    // example, 0.05 is cleared while 0.1 keeps them.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                {
                    Vector3 Position1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                    Vector3 Position2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                    bool useArrow = saveFile.GeometricLines[i].UseArrow;

                    // Each endpoint is the first loaded point within 0.15 of the saved position.
                    // If none is that close, First throws and loading stops in the catch block.
                    DrawPoint Geometric01 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, Position1) < 0.15f);
                    DrawPoint Geometric02 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, Position2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(Geometric01, Geometric02, Main, useArrow));
                }

                // Called after boreholes, connections and geometry are in place. Rock properties,
                // blast information, fragmentation, the blast centre, zones, rules and extra costs
                // are all assigned after it.
                Main.afterOpenFile();

                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                // Marks the loaded fragmentation list as not to be eliminated.
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;

                //geometric zone
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> drawPoints = new List<DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            // Every point within 0.01 of a saved zone vertex is added. One vertex
                            // near two points adds both, and a vertex with no point nearby adds
                            // nothing.
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                drawPoints.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }

                    // Colour components are cast to int, which truncates them; for example, 178.9
                    // becomes 178. Colour and label are read at the same index as the zone itself.
                    int r = (int)saveFile.GeometricalZoneColor[i].X;
                    int g = (int)saveFile.GeometricalZoneColor[i].Y;
                    int b = (int)saveFile.GeometricalZoneColor[i].Z;
                    // After this zone loop, rules are rebuilt against the loaded borehole list and
                    // extra costs are copied with getCopy.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(drawPoints.Select(x => x.sphere.Position).ToList(), Main, drawPoints, saveFile.GeometricalZoneLabel[i], new Color(r, g, b)));


                }

                //Loads all rules(drilling, charge, drilling, sensors etc)
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);

                //Extra costss
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList().Select(x => x).ToList();
            }
            catch (Exception ex)
            {
                // Any failure leaves whatever was partly loaded in place, turns drawing back on
                // and shows the error to the user.
                Main.canIBeDrawed = true;
                // Only the exception message is shown. Everything loaded before the failure stays
                // in Main.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                // Returns at once, so none of the later loading steps run after a failure.
                return;
            }
        }
    }
}
