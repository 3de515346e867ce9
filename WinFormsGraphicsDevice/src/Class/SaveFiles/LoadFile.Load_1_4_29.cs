/*
 * Loads a project saved in the 1.4.29 format from Main.SaveFilesOpenFile into the live Main and
 * terrain state. It clears the per-project lists, merges the file's detonators and explosives into
 * the global catalogs, and renames clashing entries with a "(n)" suffix. It then rebuilds charge
 * rules, boreholes, connections, crest and toe, geometric points, lines and zones, and bench
 * backups. The order matters: catalogs come before boreholes, boreholes before connections and
 * rulers, and points before lines and zones. Any exception stops the load, leaves whatever was
 * already assigned in place, and is reported to the user.
 */
using Microsoft.Xna.Framework;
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
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Reads everything from Main.SaveFilesOpenFile, so that object must already hold the
        /// parsed file. The progress bar advances in fixed bands: detonators 0–20, explosives
        /// 20–40, charge rules 40–60, boreholes 60–80 and connections 80–90.
        /// </summary>
        private void load_1_4_29()
        {
            try
            {
                // Drawing is suspended while the lists below are replaced and refilled. The catch
                // block turns it back on if loading fails.
                Main.canIBeDrawed = false;
                // Boreholes, connections, charge rules and crest/toe data belong to one project,
                // so they are replaced. AllDetonators and AllExplosives are not cleared; the
                // file's entries are merged into them below, which is why name clashes must be
                // resolved.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                saveFiles SaveFile = Main.SaveFilesOpenFile;

                // Each entry pairs a name as written in the file with the name it finally has in
                // the catalog. Holes, connections and charge rules use these pairs to follow a
                // rename.
                List<replacedName> detonatorReplace = new List<replacedName>();
                List<replacedName> explosiveReplace = new List<replacedName>();

                Main.TheoreticalBurden = SaveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = SaveFile.TheoreticalSpacing;
                Main.TheoreticalBenchHigh = SaveFile.TheoreticalBenchHigh;
                // A copy is stored, so later edits to the map data do not change the loaded
                // save-file object.
                Main.MapInformationAndStructures = SaveFile.MapInformationAndStructures.getCopy();
                Main.getTerrain().AzimuthReference = SaveFile.AzimuthReference;

                #region detonators

                for (int i = 0; i < SaveFile.Detonators.Count; i++)
                {
                    // Progress for the first band. For example, with 5 detonators and i = 2, the
                    // value is 20*2/5 = 8.
                    Main.getProgressBarItem().Value = (int)(20 * i / (double)SaveFile.Detonators.Count);

                    Detonator d = SaveFile.Detonators[i];

                    // Non-electronic detonators count as already known only when every listed
                    // property matches. Electronic ones are matched on name, length, scatter and
                    // type alone, because their timing is set per hole further down from the
                    // hole's DetonatingTime.
                    if (d.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        if (!Main.AllDetonators.Any(x => x.Name == d.Name && x.Color == d.Color && x.Length == d.Length && x.Name == d.Name && x.Scatter == d.Scatter &&
                           x.TimeInhole == d.TimeInhole && x.TimeSurface == d.TimeSurface && x.TypeDetonator == d.TypeDetonator))
                        {
                            // The suffix loop starts at 2 and counts up until the name is free. If
                            // "LP" is taken, the detonator becomes "LP(2)", or "LP(3)" if that is
                            // also taken. If the name was not taken at all, the loop exits at once
                            // and the pair records the name unchanged.
                            bool loopD = true;
                            int numb = 2;
                            string originalName = d.Name;
                            while (loopD)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == d.Name)) { d.Name = originalName + "(" + numb + ")"; numb++; }
                                else loopD = false;
                            }
                            // The pair is recorded even when the name did not change, so every
                            // added detonator has an entry.
                            detonatorReplace.Add(new replacedName() { originalName = originalName, replaced = d.Name });
                            Main.AllDetonators.Add(d);
                        }
                    }
                    else if (!Main.AllDetonators.Any(x => x.Name == d.Name && x.Length == d.Length && x.Scatter == d.Scatter &&
                        x.TypeDetonator == d.TypeDetonator))
                    {
                        bool loopD = true;
                        int numb = 2;
                        string originalName = d.Name;
                        while (loopD)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == d.Name)) { d.Name = originalName + "(" + numb + ")"; numb++; }
                            else loopD = false;
                        }
                        detonatorReplace.Add(new replacedName() { originalName = originalName, replaced = d.Name });
                        Main.AllDetonators.Add(d);
                    }
                }

                #endregion

                #region explosives

                // Explosives are gathered here first rather than added at once, so the filter
                // below can drop those nothing in the file uses.
                List<Explosives> newExplosives = new List<Explosives>();

                for (int i = 0; i < SaveFile.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = 20 + (int)(20 * i / (double)SaveFile.Explosives.Count);

                    Explosives e = SaveFile.Explosives[i];

                    // Floating-point properties are compared with a 1e-3 tolerance, so tiny
                    // rounding differences from saving do not create a duplicate entry. The type
                    // and name must match exactly.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - e.Density) < 1e-3 && Math.Abs(x.Length - e.Length) < 1e-3 && Math.Abs(x.Weight - e.Weight) < 1e-3
                    && Math.Abs(x.Width - e.Width) < 1e-3 && x.TypeExplosive == e.TypeExplosive && x.ExplosiveName == e.ExplosiveName))
                    {
                        // Same suffix scheme as for detonators, checked against the global catalog
                        // only: "ANFO" becomes "ANFO(2)", then "ANFO(3)", and so on.
                        bool loopD = true;
                        int numb = 2;
                        string originalName = e.ExplosiveName;
                        while (loopD)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == e.ExplosiveName)) { e.ExplosiveName = originalName + "(" + numb + ")"; numb++; }
                            else loopD = false;
                        }
                        explosiveReplace.Add(new replacedName() { originalName = originalName, replaced = e.ExplosiveName });
                        newExplosives.Add(e);
                    }
                }

                // Of the new explosives, only those used by a charge rule or by a hole with a
                // positive inputted charge are kept. The filter compares against the names in the
                // file, so a charge rule is also matched by the old name of an explosive
                // renamed above.
                newExplosives = newExplosives.Where((x, i) => SaveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == explosiveReplace[i].originalName) ||
                    SaveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();

                // Only the filtered explosives reach the global catalog. Explosives used as a
                // hole's inputted charge may still be added in the borehole section.
                Main.AllExplosives.AddRange(newExplosives);

                #endregion

                #region charge rules

                for (int i = 0; i < SaveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20 * i / (double)SaveFile.ChargeRules.Count);

                    // A charge rule whose explosive was renamed above has its explosive's name
                    // changed in place to the new name. For example, a rule using "ANFO" now
                    // refers to "ANFO(2)", so name lookups reach the catalog entry that was added.
                    if (explosiveReplace.Any(x => x.originalName == SaveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Explosives exploR = SaveFile.ChargeRules[i].Explosive;
                        replacedName exploFind = explosiveReplace.First(x => x.originalName == SaveFile.ChargeRules[i].Explosive.ExplosiveName);
                        exploR.ExplosiveName = exploFind.replaced;
                    }

                }

                // The file's list itself becomes the active rule list, carrying the in-place
                // renames. It must be set before boreholes, because each hole's charge is computed
                // from Main.AllChargeRules below.
                Main.AllChargeRules = SaveFile.ChargeRules;

                #endregion

                #region Boreholes

                for (int i = 0; i < SaveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20 * i / (double)SaveFile.Boreholes.Count);

                    // An empty name means the hole has no inputted-charge explosive of its own.
                    // Such a hole gets a default explosive when it is built below.
                    if (SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        // An unknown name is added as is. A known name whose data differs per
                        // compareTwoExplosives gets the next free "(n)" suffix, for this hole and
                        // every later hole that used the same name, before being added.
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            Main.AllExplosives.Add(SaveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else if (!Explosives.compareTwoExplosives(SaveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName ==
                            SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                        {
                            string backupExpName = SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            int backupNumber = 2;
                            while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber + ")")) backupNumber++;
                            string changeName = backupExpName + "(" + backupNumber + ")";
                            string backupName = SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            // The loop starts at i, so holes already processed keep their names.
                            // Later holes that shared the old name are renamed together and
                            // resolve to the explosive added on the next line.
                            for (int j = i; j < SaveFile.Boreholes.Count; j++)
                            {
                                if (SaveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName == backupName) SaveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName = changeName;
                            }

                            Main.AllExplosives.Add(SaveFile.Boreholes[i].InputedChargeExplosive);
                        }
                    }

                    // The constructor receives only the geometric settings. All other saved values
                    // are copied onto the new hole afterwards.
                    Borehole brh = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = SaveFile.Boreholes[i].Angle,
                        Azimuth = SaveFile.Boreholes[i].Azimuth,
                        Diameter = SaveFile.Boreholes[i].Diameter,
                        Stemming = SaveFile.Boreholes[i].Stemming,
                        Subdrilling = SaveFile.Boreholes[i].Subdrilling
                    }, true);

                    brh.Label = SaveFile.Boreholes[i].Label;
                    brh.Comment = SaveFile.Boreholes[i].Comment;
                    brh.Position = SaveFile.Boreholes[i].Position;
                    brh.CylindricalChargeList = SaveFile.Boreholes[i].CylindricalCharge1;
                    brh.CylindricalVoidList = SaveFile.Boreholes[i].CylindricalVoid1;
                    brh.FirstBoreholeLoad = SaveFile.Boreholes[i].First;
                    brh.Number = SaveFile.Boreholes[i].Number;
                    brh.LineNumber = SaveFile.Boreholes[i].LineNumber;
                    brh.ChargeRuleCode = SaveFile.Boreholes[i].ChargeRule;
                    brh.Type = SaveFile.Boreholes[i].Type;
                    // The saved boretrack points are converted to XNA Vector3 one by one, so the
                    // hole gets its own list.
                    brh.BoretrackMeasure = SaveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    brh.BoretrackNumber = SaveFile.Boreholes[i].BoretrackNumber;
                    brh.BoretrackAzimuth = SaveFile.Boreholes[i].BoretrackAzimuth;
                    brh.WaterColumn = SaveFile.Boreholes[i].WaterColumn;
                    brh.PositionBurden = new Vector3(SaveFile.Boreholes[i].PositionBurden.X, SaveFile.Boreholes[i].PositionBurden.Y, SaveFile.Boreholes[i].PositionBurden.Z);
                    brh.PositionSpacing = new Vector3(SaveFile.Boreholes[i].PositionSpacing.X, SaveFile.Boreholes[i].PositionSpacing.Y, SaveFile.Boreholes[i].PositionSpacing.Z);
                    brh.UseBurdenVectorPosition = SaveFile.Boreholes[i].UseBurdenPosition;
                    brh.UseSpacingVectorPostion = SaveFile.Boreholes[i].UseSpacingPosition;
                    brh.Crushing = SaveFile.Boreholes[i].Crushing;
                    // Decks, auxiliary decks and extra detonators are copied per item with
                    // getCopy.
                    brh.Deck = SaveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    brh.DecksAux = SaveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    brh.ExtraDetonators = SaveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    brh.GlobalId = SaveFile.Boreholes[i].GlobalId;
                    brh.InputedCharge = SaveFile.Boreholes[i].InputedCharge;
                    // Picks the hole's explosive from the global catalog. An empty name, or a name
                    // not found there, falls back to the first explosive not named "DECK". First
                    // throws when no such explosive exists, and that ends the load in the catch
                    // block.
                    brh.InputedChargeExplosive = SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() :
                        Main.AllExplosives.Any(x => x.ExplosiveName == SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ?
                        Main.AllExplosives.First(x => x.ExplosiveName == SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) :
                        Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();
                    brh.Drilling = SaveFile.Boreholes[i].Drilling;
                    brh.CalculateBurden = SaveFile.Boreholes[i].CalculateBurden;

                    // A hole saved without a drilling entry gets one built from its diameter. For
                    // example, a diameter of 0.089 gives 89, so the drilling is named "89", has
                    // diameter 89 and price 0.
                    if (brh.Drilling.Name == "")
                    {
                        brh.Drilling = new Drilling() { Name = string.Format("{0:0}", Math.Round(brh.Diameter * 1000, 0)), Diameter = (int)Math.Round(brh.Diameter * 1000, 0), Price = 0 };
                    }

                    // Runs after the boretrack measures, azimuth and geometry have all been
                    // assigned, because the shape is built from them.
                    brh.calculateBoretrackShape();

                    if (SaveFile.Boreholes[i].DetonatorName != "")
                    {
                        // A detonator renamed during the merge is found here through its old name,
                        // so the hole points to the renamed catalog entry.
                        if (detonatorReplace.Any(x => x.originalName == SaveFile.Boreholes[i].DetonatorName))
                        {
                            SaveFile.Boreholes[i].DetonatorName = detonatorReplace.First(x => x.originalName == SaveFile.Boreholes[i].DetonatorName).replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == SaveFile.Boreholes[i].DetonatorName))
                        {
                            Detonator d = Main.AllDetonators.First(x => x.Name == SaveFile.Boreholes[i].DetonatorName);

                            // Non-electronic detonators are shared with the catalog instance. An
                            // electronic detonator gets a fresh object per hole carrying the
                            // hole's own firing time (surface time 0), so holes do not overwrite
                            // each other's timing on the shared entry.
                            if (d.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                brh.InholeDetonator = d;
                            }
                            else
                            {
                                brh.InholeDetonator = new Detonator()
                                {
                                    Name = d.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = SaveFile.Boreholes[i].DetonatingTime,
                                    Price = d.Price
                                };
                                brh.DetonatingTime = SaveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }

                    Main.getTerrain().BoreholesList.Add(brh);
                    // The length is applied after the hole is added to the terrain. The charge
                    // cylinder is then computed from its charge rule code against the rule list
                    // assigned earlier.
                    Main.getTerrain().BoreholesList.Last().updateLength(SaveFile.Boreholes[i].Lenght);
                    //charge my cylinder
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);

                }

                #endregion

                #region connections

                for (int i = 0; i < SaveFile.Connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)(10 * i / (double)SaveFile.Connections.Count);

                    // Connections refer to detonators by name, so a renamed detonator is followed
                    // through the same replacement pairs used for the holes.
                    if (detonatorReplace.Any(x => x.originalName == SaveFile.Connections[i].DetonatorName))
                    {
                        SaveFile.Connections[i].DetonatorName = detonatorReplace.First(x => x.originalName == SaveFile.Connections[i].DetonatorName).replaced;
                    }

                    // Both ends are found by hole Number and the detonator by name. First throws
                    // if any of them is missing, which is why the boreholes and the detonator
                    // merge must already be done.
                    Connection con = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == SaveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == SaveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == SaveFile.Connections[i].DetonatorName),
                    };

                    Main.getTerrain().ListConnections.Add(con);
                    // update runs after the connection is in the terrain list and its ends and
                    // detonator are set.
                    Main.getTerrain().ListConnections.Last().update();
                }

                #endregion

                #region crest and toe

                for (int i = 0; i < SaveFile.Crest.Count; i++)
                {
                    // Each crest point gets a 0.1-radius sphere in the crest colour. The sphere
                    // list and the point list are filled in step, so the same index refers to the
                    // same point in both.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(SaveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(SaveFile.Crest[i]);
                }
                // Toe points follow the same scheme with the toe colour.
                for (int i = 0; i < SaveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(SaveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(SaveFile.Toe[i]);
                }

                #endregion

                #region others

                // A fresh backup object replaces the previous project's one. Its geometric point
                // and line lists are created empty before being filled below.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();

                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();

                Main.backupsForCutAndExpand.benchAzimuth = SaveFile.BackupBench.benchAzimuth;
                // The bench colour comes from the current configuration, not from the file.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = SaveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = SaveFile.BackupBench.benchLevel;
                Main.backupsForCutAndExpand.connectionPath = SaveFile.ElectronicPath;
                Main.backupsForCutAndExpand.ExtraChargeData = SaveFile.ExtraChargeData;
                Main.backupsForCutAndExpand.layerConfiguration = SaveFile.LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = SaveFile.LayerIndex;
                Main.backupsForCutAndExpand.layerPoints = SaveFile.LayerPoints;
                Main.backupsForCutAndExpand.VerticalLine = SaveFile.BackupBench.VerticalLine;

                if (Main.backupsForCutAndExpand.electronicPolyTool == null) Main.backupsForCutAndExpand.electronicPolyTool = new List<polyLineAux>();

                // The electronic polyline tools are copied item by item from the file.
                Main.backupsForCutAndExpand.electronicPolyTool = SaveFile.ElectronicPolyLinesTool.Select(x => x.getCopy()).ToList();

                // The offset backup is rebuilt only when the file holds at least one Borehole1
                // entry. The vector and offset data are parallel lists read by the same index, and
                // the two loops run over the Borehole1 and OffSet1 counts.
                if (SaveFile.BoreholesOffSetToSave != null)
                {
                    if (SaveFile.BoreholesOffSetToSave.Borehole1 != null)
                    {
                        if (SaveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                        {
                            Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();

                            Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();

                            for (int i = 0; i < SaveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                            {
                                Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                                {
                                    boreholeLineNumber = SaveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                                    v1 = new Vector3(SaveFile.BoreholesOffSetToSave.Borehole1[i].X, SaveFile.BoreholesOffSetToSave.Borehole1[i].Y, SaveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                                    v2 = new Vector3(SaveFile.BoreholesOffSetToSave.Borehole2[i].X, SaveFile.BoreholesOffSetToSave.Borehole2[i].Y, SaveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                                    vStart = new Vector3(SaveFile.BoreholesOffSetToSave.BoreholeStart[i].X, SaveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, SaveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                                    boreholeNumber = SaveFile.BoreholesOffSetToSave.BoreholeNumber[i]
                                });
                            }

                            for (int i = 0; i < SaveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                            {
                                // Each offset entry stores its OffSet1 and OffSet2 vectors as a
                                // two-element list.
                                Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>
                                    {
                                        new Vector3(SaveFile.BoreholesOffSetToSave.OffSet1[i].X, SaveFile.BoreholesOffSetToSave.OffSet1[i].Y, SaveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                                        new Vector3(SaveFile.BoreholesOffSetToSave.OffSet2[i].X,  SaveFile.BoreholesOffSetToSave.OffSet2[i].Y, SaveFile.BoreholesOffSetToSave.OffSet2[i].Z)
                                    });
                            }
                        }
                    }

                }

                for (int i = 0; i < SaveFile.GeometricPoints.Count; i++)
                {
                    // Every restored point is drawn with a 0.3 size and a fixed colour. Its circle
                    // radius is then set from the file.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(SaveFile.GeometricPoints[i].Position.X, SaveFile.GeometricPoints[i].Position.Y, SaveFile.GeometricPoints[i].Position.Z),
                        0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = SaveFile.GeometricPoints[i].CircleRadio;
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f) //this is a patch for a bug in previous versions, if the CircleRadio loaded is too small, we correct it and shows it correctly
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    // updateCircle runs after the radius is set and any buffers are cleared.
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                // Lines are rebuilt after the points because each end is matched to an existing
                // point.
                for (int i = 0; i < SaveFile.GeometricLines.Count; i++)
                {
                    Vector3 position1 = new Vector3(SaveFile.GeometricLines[i].Position1.X, SaveFile.GeometricLines[i].Position1.Y, SaveFile.GeometricLines[i].Position1.Z);
                    Vector3 position2 = new Vector3(SaveFile.GeometricLines[i].Position2.X, SaveFile.GeometricLines[i].Position2.Y, SaveFile.GeometricLines[i].Position2.Z);
                    bool useArrow = SaveFile.GeometricLines[i].UseArrow;

                    // Endpoints are matched to restored points by distance under 0.15, taking the
                    // first match. A line whose end has no point within that distance makes First
                    // throw.
                    DrawPoint lastP = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, position1) < 0.15f);
                    DrawPoint Pl = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, position2) < 0.15f);

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(lastP, Pl, Main, useArrow));
                }

                // Runs before the rock data, blast data, zones, rulers and volume settings below
                // are restored.
                Main.afterOpenFile();

                Main.RockProperties = SaveFile.RockProperties;
                Main.BlastInformation = SaveFile.BlastInformation;
                Main.ListFragmentation = SaveFile.ListFragmentation;
                // Set to false so the fragmentation list just loaded is kept.
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = SaveFile.CenterBlast;

                for (int i = 0; i < SaveFile.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> lastG = new List<DrawPoint>();
                    // Each saved zone vertex is matched against every restored point within 0.01.
                    // A vertex matching two points adds both, and a vertex matching none adds
                    // nothing.
                    for (int j = 0; j < SaveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int p = 0; p < Main.backupsForCutAndExpand.geometricalPoints.Count; p++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[p].sphere.Position,
                                new Vector3(SaveFile.GeometricalZone[i][j].X, SaveFile.GeometricalZone[i][j].Y, SaveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                lastG.Add(Main.backupsForCutAndExpand.geometricalPoints[p]);
                            }
                        }

                    }

                    // The zone colour is stored as a vector whose X, Y and Z hold the red, green
                    // and blue values, truncated to int. All zone arrays are parallel and read at
                    // the same index i.
                    int r = (int)SaveFile.GeometricalZoneColor[i].X;
                    int g = (int)SaveFile.GeometricalZoneColor[i].Y;
                    int b = (int)SaveFile.GeometricalZoneColor[i].Z;

                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(lastG.Select(x => x.sphere.Position).ToList(),
                        Main, SaveFile.GeometricalZoneLabel[i], new Color(r, g, b), true, lastG)
                    {
                        BlastVolume = SaveFile.GeometricalZoneBlastVolume[i],
                        BlastVolumeToe = SaveFile.GeometricalZoneBlastVolumeToe[i],
                        BlastVolumeExcluded = SaveFile.GeometricalZoneBlastVolumeExcluded[i],
                        IsBlastVolume = SaveFile.GeometricalZoneIsBlastVolume[i],
                        IsBlastVolumeToe = SaveFile.GeometricalZoneIsBlastVolumeToe[i],
                        IsBlastVolumeExcluded = SaveFile.GeometricalZoneIsBlastVolumeExcluded[i]
                    });
                }

                // The electronic polyline tool is created only if the terrain does not have one
                // yet.
                if (Main.getTerrain().PolyLinesToolElectronic == null) Main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(Main);

                // Rulers are tied to holes, so they are rebuilt against the borehole list filled
                // above.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(SaveFile.AllRules, Main.getTerrain().BoreholesList);

                Main.getTerrain().ExtraCosts = SaveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();

                // The saved volume method is an int: 0 is By Holes, 1 is Convex Hull, and any
                // other value is Manual Polygon. When it differs from the current setting, the
                // user is asked whether to switch.
                if (SaveFile.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet)
                {
                    if (MessageBox.Show($"You are using the method: {Main.getConfiguration().VolumeMet.ToString()} to calculate the volume of the blast. The file was saved using the method: " +
                        $"{(SaveFile.VolumeCalculationMethod == 0 ? "By Holes" : SaveFile.VolumeCalculationMethod == 1 ? "Convex Hull" : "Manual Polygon")}.\nDo you want to change your actual method?",
                        "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Accepting changes the method in three places: the in-memory
                        // configuration, the stored configuration through DatabaseUpdate, and
                        // Main's active method.
                        Main.getConfiguration().VolumeMet = SaveFile.VolumeCalculationMethod == 0 ? Configuration.volumeMethod.ByHoles :
                            SaveFile.VolumeCalculationMethod == 1 ? Configuration.volumeMethod.ConvexHull : Configuration.volumeMethod.ManualPolygon;

                        DatabaseUpdate.updateConfiguration("VolumeMet", SaveFile.VolumeCalculationMethod, "", 0);

                        Main.setVolumeMethod(SaveFile.VolumeCalculationMethod);
                    }
                }

                // Checked against the method as it stands after the question above, so it reflects
                // a switch the user just accepted. The bench-or-length question is skipped for By
                // Holes and when the saved flag already matches.
                if (Main.getConfiguration().VolumeMet != (int)Configuration.volumeMethod.ByHoles && SaveFile.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench)
                {
                    if (MessageBox.Show(SaveFile.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" : "Was used the hole's length to calculate the volume.\nDo you want to use it?",
                        "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The stored configuration value is written as 1 for true and 0 for false.
                        Main.getConfiguration().CalculateVolumeMethodUseBench = SaveFile.VolumeCalculationUseBench;

                        DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", SaveFile.VolumeCalculationUseBench ? 1 : 0, "", 0);

                        Main.setUseBenchForVolume(SaveFile.VolumeCalculationUseBench);
                    }
                }

                #endregion

            }
            catch (Exception ex)
            {
                // Drawing is turned back on even though the load stopped partway. The lists
                // replaced at the top keep whatever was filled before the failure.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
