/*
 * Rebuilds a saved blast design from the save-file object held in Main.SaveFilesOpenFile into the
 * application's live state, in a fixed order: detonators, explosives, charge rules, boreholes,
 * connections, crest and toe, cut-and-expand backups, geometric points, lines and zones, then
 * rulers and extra costs. Detonators and explosives are merged into the existing global libraries
 * rather than replacing them, and name clashes are resolved by adding a "(n)" suffix. Each rename
 * is recorded as an original/replaced pair so that later steps can rewrite the names that charge
 * rules, boreholes and connections refer to. Later steps look up earlier results by name, number
 * or position, so the order of the steps matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        //version 1.3.42
        private void load_1_3_42()
        {
            // Any exception aborts the rest of the load and leaves whatever was already rebuilt in
            // place. The catch turns drawing back on, so the view does not stay frozen after
            // a failed load, and shows the error to the user.
            try
            {
                ///--------------------------------DECLARE LISTS--------------------------
                Main.canIBeDrawed = false;
                // Only the terrain's boreholes, connections, charge rules and crest/toe lists are
                // reset; Main.AllDetonators and Main.AllExplosives are kept, so the file's items
                // are merged into whatever library is already loaded.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                // This empty list is only a placeholder during loading; it is replaced by the
                // file's own list once explosive names in the charge rules have been rewritten.
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                //Save files class
                saveFiles saveFile = Main.SaveFilesOpenFile;

                /////see if the name has to be replaced
                List<replacedName> toChangeNameOfDetonator = new List<replacedName>();
                // Each entry here is added in the same branch as an entry of
                // missingExplosiveInChargeRules, so both lists share indexes; the index-based
                // filter further down depends on that.
                List<replacedName> toChangeNameOfExplosive = new List<replacedName>();
                // Theoretical burden and spacing are taken directly from the file and overwrite
                // the current values.
                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;

                /////--------------------------------START TO LOAD ALL ELEMENTS--------------------------
                //Load detonators
                for (int d = 0; d < saveFile.Detonators.Count; d++)
            {
                // The progress bar is split into bands: detonators 0–20, explosives 20–40, charge
                // rules 40–60, boreholes 60–80 and connections 80–90. For example, d = 5 of 10
                // detonators gives 20*5/10 = 10. The division only runs inside the loop, so a
                // count of zero never reaches it.
                Main.getProgressBarItem().Value = (int)((double)(20 * d) / saveFile.Detonators.Count);
                // The detonator object from the save file is the one that may be renamed and added
                // to the library, so the library ends up holding the file's instance.
                Detonator detonator = saveFile.Detonators[d];
                // Non-electronic detonators must match on name, colour, length, scatter, both
                // times and type to count as already present. Electronic ones are compared without
                // colour or times, because their times are set per borehole further down.
                if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                {
                    // When an identical detonator already exists, nothing is added and no rename
                    // is recorded, so boreholes and connections keep using the name of the
                    // existing entry.
                    if (Main.AllDetonators.Any(x => x.Name == detonator.Name && x.Color == detonator.Color && x.Length == detonator.Length && x.Name == detonator.Name && x.Scatter == detonator.Scatter && x.TimeInhole == detonator.TimeInhole && x.TimeSurface == detonator.TimeSurface && x.TypeDetonator == detonator.TypeDetonator) == false)
                    {
                        // Finds a free name by trying "name(2)", "name(3)" and so on. If "Det" and
                        // "Det(2)" are taken, the result is "Det(3)". If the plain name is free,
                        // the loop ends at once and the recorded pair maps the name to itself.
                        bool isSame = true;
                        int number = 2;
                        string name = detonator.Name;
                        while (isSame)
                        {
                            // The check uses detonator.Name, which changes on each pass, so every
                            // suffixed candidate is tested against the library before it is
                            // accepted.
                            if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                            {
                                detonator.Name = name + "(" + number + ")";
                                number++;
                            }
                            else
                            {
                                isSame = false;
                            }
                        }
                        // The pair is recorded even when the name did not change, so a lookup by
                        // original name always returns the name the detonator now carries.
                        toChangeNameOfDetonator.Add(new replacedName() { originalName = name, replaced = detonator.Name });
                        Main.AllDetonators.Add(detonator);
                    }
                }
                else
                {
                    // Matching for electronic detonators leaves out colour and both times, so two
                    // electronic detonators that differ only in those fields are treated as the
                    // same entry.
                    if (Main.AllDetonators.Any(x => x.Name == detonator.Name  && x.Length == detonator.Length  && x.Scatter == detonator.Scatter   && x.TypeDetonator == detonator.TypeDetonator) == false)
                    {
                        bool isSame = true;
                        int number = 2;
                        string name = detonator.Name;
                        while (isSame)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                            {
                                detonator.Name = name + "(" + number + ")";
                                number++;
                            }
                            else
                            {
                                isSame = false;
                            }
                        }
                        // The same renaming rule as for non-electronic detonators: the pair is
                        // recorded and the file's detonator object joins the library under its
                        // final name.
                        toChangeNameOfDetonator.Add(new replacedName() { originalName = name, replaced = detonator.Name });
                        Main.AllDetonators.Add(detonator);
                    }
                }

            }
            //Load explosives

            List<Explosives> missingExplosiveInChargeRules = new List<Explosives>();
            // Explosives found missing are only collected here, not yet added to the library; they
            // are added after the filter below removes those that nothing uses.
            for (int e = 0; e < saveFile.Explosives.Count; e++)
            {
                Main.getProgressBarItem().Value = 20 + (int)((double)(20 * e) / saveFile.Explosives.Count);
                Explosives explosive = saveFile.Explosives[e];
                // Density, length, weight and width count as equal within 0.001, so 1.2000 and
                // 1.2004 match, but 1.200 and 1.202 do not. Type and name must match exactly.
                if (Main.AllExplosives.Any(x => Math.Abs(x.Density - explosive.Density) < 0.001 &&
                Math.Abs(x.Length - explosive.Length) < 0.001 &&
                Math.Abs(x.Weight - explosive.Weight) < 0.001 &&
                Math.Abs(x.Width - explosive.Width) < 0.001 &&
                x.TypeExplosive == explosive.TypeExplosive &&
                x.ExplosiveName == explosive.ExplosiveName) == false)
                {
                    // Same suffix search as for detonators, run against the library's explosive
                    // names. The explosive object from the file is renamed in place.
                    bool isSame = true;
                    int number = 2;
                    string name = explosive.ExplosiveName;
                    while (isSame)
                    {
                        if (Main.AllExplosives.Any(x => x.ExplosiveName == explosive.ExplosiveName))
                        {
                            explosive.ExplosiveName = name + "(" + number + ")";
                            number++;
                        }
                        else
                        {
                            isSame = false;
                        }
                    }
                    toChangeNameOfExplosive.Add(new replacedName() { originalName = name, replaced = explosive.ExplosiveName });
                    missingExplosiveInChargeRules.Add(explosive);
                }
            }
            // Keeps a collected explosive only when a charge rule uses it, matched by its new name
            // or by the original name at the same index in toChangeNameOfExplosive, or when a
            // borehole has a positive inputed charge with that explosive's name. Charge rules
            // still carry original names at this point, which is why the original name is also
            // checked.
            missingExplosiveInChargeRules = missingExplosiveInChargeRules.Where((x, i) => saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == toChangeNameOfExplosive[i].originalName) || saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();
            // Only the filtered explosives join the global library; unused ones from the file are
            // dropped, although their rename pairs stay in toChangeNameOfExplosive.
            Main.AllExplosives.AddRange(missingExplosiveInChargeRules);
            //Load charge rules
            //Check if has to be replaced and replace name

            for (int chr = 0; chr < saveFile.ChargeRules.Count; chr++)
            {
                // Charge rules fill the 40–60 band. The only change made here is rewriting each
                // rule's explosive name through the rename pairs, using the first pair whose
                // original name matches.
                Main.getProgressBarItem().Value = 40 + (int)((double)(20 * chr) / saveFile.ChargeRules.Count);
                if (toChangeNameOfExplosive.Any(x => x.originalName == saveFile.ChargeRules[chr].Explosive.ExplosiveName))
                {
                    var expl = saveFile.ChargeRules[chr].Explosive;
                    var change = toChangeNameOfExplosive.First(x => x.originalName == saveFile.ChargeRules[chr].Explosive.ExplosiveName);
                    // Renames the explosive object inside the charge rule in place, so that it
                    // matches the name the library now uses.
                    expl.ExplosiveName = change.replaced;
                }
            }
            //Load chargeRules
            Main.AllChargeRules = saveFile.ChargeRules;
            //Load boreholes
            for (int bor = 0; bor < saveFile.Boreholes.Count; bor++)
            {
                // Before the borehole is built, its inputed-charge explosive is made to exist in
                // the library under a name that is unique for its properties. An empty name skips
                // this step and falls back to a default further down.
                Main.getProgressBarItem().Value = 60 + (int)((double)(20 * bor) / saveFile.Boreholes.Count);
                ///Add the explosive to the inputed list

                if (saveFile.Boreholes[bor].InputedChargeExplosive.ExplosiveName != "")
                {
                    //if the name exist
                    if (Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[bor].InputedChargeExplosive.ExplosiveName) == false)
                    {
                        // An unknown name is added as it stands, using the borehole's own
                        // explosive object.
                        Main.AllExplosives.Add(saveFile.Boreholes[bor].InputedChargeExplosive);
                    }
                    else if (Explosives.compareTwoExplosives(saveFile.Boreholes[bor].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[bor].InputedChargeExplosive.ExplosiveName))  == false)
                    {
                        // Same name but different properties: the first free "(n)" suffix is
                        // searched for, starting at 2. If "ANFO(2)" is already taken, the new name
                        // becomes "ANFO(3)". Unlike the earlier loops, the candidate name is
                        // tested directly.
                        string backupExpName = saveFile.Boreholes[bor].InputedChargeExplosive.ExplosiveName;
                        int backupNumber = 2;
                        while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                        {
                            backupNumber++;
                        }
                        var newExplosiveName = backupExpName + "(" + backupNumber.ToString() + ")";
                        string changeName = saveFile.Boreholes[bor].InputedChargeExplosive.ExplosiveName;
                        // Renames this borehole and every later one whose inputed explosive has
                        // the old name, so those later boreholes then resolve to the new library
                        // entry. Boreholes already processed keep their names.
                        for (int bbb = bor; bbb < saveFile.Boreholes.Count; bbb++)
                        {
                            if (saveFile.Boreholes[bbb].InputedChargeExplosive.ExplosiveName == changeName)
                            {
                                saveFile.Boreholes[bbb].InputedChargeExplosive.ExplosiveName = newExplosiveName;
                            }
                        }

                        // The renamed explosive object of the current borehole becomes the library
                        // entry for the new name.
                        Main.AllExplosives.Add(saveFile.Boreholes[bor].InputedChargeExplosive);
                    }

                }

                ///---------------LOAD BOREHOLE
                Borehole newBorehole = new Borehole(new DefaultBoreholeConfig() { Angle = saveFile.Boreholes[bor].Angle, Azimuth = saveFile.Boreholes[bor].Azimuth, Diameter = saveFile.Boreholes[bor].Diameter, Stemming = saveFile.Boreholes[bor].Stemming, Subdrilling = saveFile.Boreholes[bor].Subdrilling },true);

                // Scalar fields are copied from the saved borehole. Deck, aux deck and extra
                // detonators further down are copied item by item with getCopy instead.
                newBorehole.Label = saveFile.Boreholes[bor].Label;
                    newBorehole.Comment = saveFile.Boreholes[bor].Comment;
                newBorehole.Position = saveFile.Boreholes[bor].Position;
                newBorehole.CylindricalChargeList = saveFile.Boreholes[bor].CylindricalCharge1;
                newBorehole.CylindricalVoidList = saveFile.Boreholes[bor].CylindricalVoid1;
                newBorehole.FirstBoreholeLoad = saveFile.Boreholes[bor].First;
                newBorehole.Number = saveFile.Boreholes[bor].Number;
                newBorehole.LineNumber = saveFile.Boreholes[bor].LineNumber;
                newBorehole.ChargeRuleCode = saveFile.Boreholes[bor].ChargeRule;
                newBorehole.Type = saveFile.Boreholes[bor].Type;
                // The saved boretrack points are converted point by point into Vector3 values.
                newBorehole.BoretrackMeasure = saveFile.Boreholes[bor].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                newBorehole.BoretrackNumber = saveFile.Boreholes[bor].BoretrackNumber;
                newBorehole.BoretrackAzimuth = saveFile.Boreholes[bor].BoretrackAzimuth;
                newBorehole.WaterColumn = saveFile.Boreholes[bor].WaterColumn;
                // The burden and spacing positions are rebuilt component by component as Vector3
                // values.
                newBorehole.PositionBurden = new Vector3(saveFile.Boreholes[bor].PositionBurden.X, saveFile.Boreholes[bor].PositionBurden.Y, saveFile.Boreholes[bor].PositionBurden.Z);
                newBorehole.PositionSpacing = new Vector3(saveFile.Boreholes[bor].PositionSpacing.X, saveFile.Boreholes[bor].PositionSpacing.Y, saveFile.Boreholes[bor].PositionSpacing.Z);
                newBorehole.UseBurdenVectorPosition = saveFile.Boreholes[bor].UseBurdenPosition;
                newBorehole.UseSpacingVectorPostion = saveFile.Boreholes[bor].UseSpacingPosition;
                newBorehole.Crushing = saveFile.Boreholes[bor].Crushing;
                // getCopy gives the new borehole its own list of deck objects, separate from the
                // save file's list.
                newBorehole.Deck = saveFile.Boreholes[bor].Deck.Select(x => x.getCopy()).ToList();
                newBorehole.DecksAux = saveFile.Boreholes[bor].DeckAux.Select(x => x.getCopy()).ToList();
                newBorehole.ExtraDetonators = saveFile.Boreholes[bor].ExtraDetonators.Select(x => x.getCopy()).ToList();

                newBorehole.GlobalId = saveFile.Boreholes[bor].GlobalId;
                newBorehole.InputedCharge = saveFile.Boreholes[bor].InputedCharge;
                // Picks the library explosive with the borehole's inputed-charge name. If the name
                // is empty or not found, the first library explosive not named "DECK" is used
                // instead. If no such explosive exists, First throws and the load stops in the
                // catch block.
                newBorehole.InputedChargeExplosive = saveFile.Boreholes[bor].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() : Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[bor].InputedChargeExplosive.ExplosiveName) ? Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[bor].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();

                //Check if drill exist
                newBorehole.Drilling = saveFile.Boreholes[bor].Drilling;
                // A saved drilling with an empty name is replaced by one built from the diameter
                // times 1000, rounded. A diameter of 0.0889 gives 88.9, which becomes 89 for both
                // the name and the diameter, with a price of 0.
                if (newBorehole.Drilling.Name == "")
                {
                    newBorehole.Drilling = new Drilling() { Name = string.Format("{0:0}", Math.Round(newBorehole.Diameter * 1000, 0)), Diameter = (int)Math.Round(newBorehole.Diameter * 1000, 0), Price = 0 };
                }
                //------
                newBorehole.calculateBoretrackShape();
                //see if detonator name has to be changed and change name                
                if (saveFile.Boreholes[bor].DetonatorName != "")
                {
                    // Rewrites the saved borehole's detonator name through the rename pairs before
                    // looking it up in the library, so a renamed detonator is still found.
                    if (toChangeNameOfDetonator.Any(x => x.originalName == saveFile.Boreholes[bor].DetonatorName))
                    {
                        var bor1 = saveFile.Boreholes[bor];
                        var change = toChangeNameOfDetonator.First(x => x.originalName == saveFile.Boreholes[bor].DetonatorName);
                        bor1.DetonatorName = change.replaced;
                    }
                    // If no library detonator has this name, InholeDetonator is left as the
                    // constructor set it.
                    if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[bor].DetonatorName))
                    {
                        Detonator det = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[bor].DetonatorName);
                        ///if its electronic detonator needs to recalculate the time, because electronic detonator are inhole
                        if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                        {
                            // Non-electronic detonators share the library instance, so all
                            // boreholes using that name refer to the same object.
                            newBorehole.InholeDetonator = det;
                        }
                        else
                        {
                            // An electronic detonator gets a separate instance with this
                            // borehole's saved detonating time as its in-hole time and a surface
                            // time of 0, so each borehole's time stays separate from the shared
                            // library entry.
                            newBorehole.InholeDetonator =
                            new Detonator()
                            {
                                Name = det.Name ,
                                TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                TimeSurface = 0,
                                TimeInhole = saveFile.Boreholes[bor].DetonatingTime,
                                Price = det.Price,
                            };
                            newBorehole.DetonatingTime = saveFile.Boreholes[bor].DetonatingTime;
                        }
                    }
                }
                // After the borehole is added, Last() refers to it. Its length is set from the
                // saved value and then its charge cylinder is computed from its charge-rule code
                // and the loaded charge rules.
                Main.getTerrain().BoreholesList.Add(newBorehole);
                //Need to recalculate length
                Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[bor].Lenght);
                //Need to recalculate charge cylinder
                ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);

            }
            //Load connections
            for (int con = 0; con < saveFile.Connections.Count; con++)
            {
                // Connections fill the 80–90 band; for example, con = 5 of 10 gives 80 + 5 = 85.
                Main.getProgressBarItem().Value = 80 + (int)((double)(10 * con) / saveFile.Connections.Count);
                // The connection's detonator name is mapped through the detonator rename pairs
                // first, so the library lookup below finds the possibly suffixed entry.
                if (toChangeNameOfDetonator.Any(x => x.originalName == saveFile.Connections[con].DetonatorName))
                {
                    var conn = saveFile.Connections[con];
                    var change = toChangeNameOfDetonator.First(x => x.originalName == saveFile.Connections[con].DetonatorName);
                    conn.DetonatorName = change.replaced;
                }
                // Both ends are found by borehole Number, and the detonator by name. If any of
                // them is missing, First throws and the load stops; if numbers are duplicated, the
                // first borehole with that number is used.
                Connection newConnection = new Connection(Main)
                {
                    Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[con].Borehole1),
                    Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[con].Borehole2),
                    Main = Main,
                    Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[con].DetonatorName)
                };
                Main.getTerrain().ListConnections.Add(newConnection);
                // update() runs only after the connection has been added to the terrain's list.
                Main.getTerrain().ListConnections.Last().update();
             }
            //Load crest
            for (int crest = 0; crest < saveFile.Crest.Count; crest++)
            {
                // Each crest point gets a sphere marker of size 0.1 in the crest colour.
                // SphereCrest and Crest are filled together, so their indexes match.
                Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[crest], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[crest]);
            }
            //Load toe
            for (int toe = 0; toe < saveFile.Toe.Count; toe++)
            {
                // Toe points are handled like crest points, with the toe colour, and SphereToe and
                // Toe also share indexes.
                Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[toe], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[toe]);
            }
            // The cut-and-expand backup object is rebuilt from scratch. Its geometric point and
            // line lists start empty and are filled below.
            Main.backupsForCutAndExpand = new backupsForCutAndExpand();
            Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
            Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                // The bench colour comes from the current configuration, not from the file.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
                Main.backupsForCutAndExpand.connectionPath = saveFile.ElectronicPath;
                Main.backupsForCutAndExpand.ExtraChargeData = saveFile.ExtraChargeData;
                //Backup for boreholes lines offSet
                if (saveFile.BoreholesOffSetToSave != null)
                {
                    // The borehole-line offset backup is rebuilt only when the saved data exists
                    // and Borehole1 has entries; otherwise Main.LineBoreholesOffSetBackup keeps
                    // its previous value.
                    if (saveFile.BoreholesOffSetToSave.Borehole1 != null)
                    {
                        if (saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                        {
                            Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                            // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are
                            // read at the same index as Borehole1, so each must hold at least as
                            // many entries.
                            for (int xxx = 0; xxx < saveFile.BoreholesOffSetToSave.Borehole1.Count; xxx++)
                            {
                                Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(
                                    new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                                    {
                                        boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[xxx],
                                        v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[xxx].X, saveFile.BoreholesOffSetToSave.Borehole1[xxx].Y, saveFile.BoreholesOffSetToSave.Borehole1[xxx].Z),
                                        v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[xxx].X, saveFile.BoreholesOffSetToSave.Borehole2[xxx].Y, saveFile.BoreholesOffSetToSave.Borehole2[xxx].Z),
                                        vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[xxx].X, saveFile.BoreholesOffSetToSave.BoreholeStart[xxx].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[xxx].Z),
                                        boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[xxx]
                                    });
                            }
                            // Each offset entry is a two-point list built from OffSet1 and OffSet2
                            // at the same index.
                            for (int xxx = 0; xxx < saveFile.BoreholesOffSetToSave.OffSet1.Count; xxx++)
                            {
                                Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                            {
                                new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[xxx].X,  saveFile.BoreholesOffSetToSave.OffSet1[xxx].Y, saveFile.BoreholesOffSetToSave.OffSet1[xxx].Z),
                                new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[xxx].X,  saveFile.BoreholesOffSetToSave.OffSet2[xxx].Y, saveFile.BoreholesOffSetToSave.OffSet2[xxx].Z),
                            });
                            }
                        }
                    }
                }
                //Load geometric points
                for (int p = 0; p < saveFile.GeometricPoints.Count; p++)
                {
                    // Every geometric point is drawn with size 0.3 and a fixed colour, then given
                    // its saved circle radius.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[p].Position.X, saveFile.GeometricPoints[p].Position.Y, saveFile.GeometricPoints[p].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[p].CircleRadio;
                    // A radius below 0.1 clears both circle vertex buffers before updateCircle
                    // runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                //Load geometric lines
                for (int l = 0; l < saveFile.GeometricLines.Count; l++)
                {
                    var v1 = new Vector3(saveFile.GeometricLines[l].Position1.X, saveFile.GeometricLines[l].Position1.Y, saveFile.GeometricLines[l].Position1.Z);
                    var v2 = new Vector3(saveFile.GeometricLines[l].Position2.X, saveFile.GeometricLines[l].Position2.Y, saveFile.GeometricLines[l].Position2.Z);
                    var useArrow = saveFile.GeometricLines[l].UseArrow;
                    // Line ends are matched to the loaded points by position, within 0.15. The
                    // first point in range is used, and if none is close enough, First throws and
                    // the load stops.
                    var p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    var p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
                }

                //Load other saveFiles choices
                Main.afterOpenFile();
                // Rock properties, blast information and the fragmentation list are set after
                // afterOpenFile has run.
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;

                //Load compute blast center
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
                //Load geometricalZones
                for (int geo = 0; geo < saveFile.GeometricalZone.Count; geo++)
                {
                    // Each saved zone vertex collects every geometric point within 0.01 of it. A
                    // vertex with no match adds nothing, and a vertex near two points adds both.
                    // The saved vertex order is kept.
                    List<DrawPoint> allPoints = new List<DrawPoint>();
                    for (int pa = 0; pa < saveFile.GeometricalZone[geo].Count; pa++)
                    {
                        for (int allpo = 0; allpo < Main.backupsForCutAndExpand.geometricalPoints.Count; allpo++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[allpo].sphere.Position, new Vector3(saveFile.GeometricalZone[geo][pa].X, saveFile.GeometricalZone[geo][pa].Y, saveFile.GeometricalZone[geo][pa].Z)) < 0.01f)
                            {
                                allPoints.Add(Main.backupsForCutAndExpand.geometricalPoints[allpo]);
                            }
                        }
                    }
                    // The colour components are cast from float to int, which truncates; 127.9
                    // becomes 127. GeometricalZoneColor and GeometricalZoneLabel are read at the
                    // zone's index.
                    int r = (int)saveFile.GeometricalZoneColor[geo].X;
                    int gg = (int)saveFile.GeometricalZoneColor[geo].Y;
                    int b = (int)saveFile.GeometricalZoneColor[geo].Z;
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(allPoints.Select(x => x.sphere.Position).ToList(),Main,  allPoints, saveFile.GeometricalZoneLabel[geo], new Color(r, gg, b)));

                }
                //Load rules
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);

                // Rulers have just been rebuilt against the loaded boreholes. The extra costs are
                // copied one by one with getCopy, so the terrain holds its own objects rather than
                // the save file's.
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();
            }
            catch (Exception ex)
            {
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }



    }
}
