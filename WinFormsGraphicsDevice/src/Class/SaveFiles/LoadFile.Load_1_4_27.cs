/*
 * Rebuilds the open workspace from the save object already held in Main.SaveFilesOpenFile. The
 * save object is merged into the project's detonator and explosive catalogues: an incoming entry
 * whose name clashes with a different stored entry gets a "(n)" suffix, and each rename is
 * recorded. Charge rules, boreholes and connections then look items up by the adjusted names.
 * Boreholes are built before connections and rulers because those find their boreholes by number.
 * Crest and toe points, cut-and-expand backups, line offsets, geometric points, lines and zones
 * follow, and the user may be asked to adopt the file's volume settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Database;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Restores a project into the open workspace. Detonators go first and explosives second,
        /// because charge rules, boreholes and connections look both up by name. Any exception is
        /// shown to the user, and then drawing is re-enabled, so a failed load leaves whatever was restored
        /// up to that point.
        /// </summary>
        private void load_1_4_27()
        {
            try
            {
                      // Drawing is switched off while the terrain lists are swapped and refilled;
                      // within this method it is switched back on only in the catch block.
                      Main.canIBeDrawed = false;
                    // Terrain lists and charge rules start empty, but Main.AllDetonators and
                    // Main.AllExplosives are not cleared, so saved catalogue items are merged into
                    // what the project already holds.
                    Main.getTerrain().BoreholesList = new List<Elements_Class.Borehole.Borehole>();
                    Main.getTerrain().ListConnections = new List<Elements_Class.DetonatorAndConnections.Connection>();
                    Main.AllChargeRules = new List<Elements_Class.Borehole.ChargeRule>();
                    Main.getTerrain().CrestAndToe.SphereCrest = new List<Elements_Class.Sphere>();
                    Main.getTerrain().CrestAndToe.Crest = new List<Microsoft.Xna.Framework.Vector3>();
                    Main.getTerrain().CrestAndToe.SphereToe = new List<Elements_Class.Sphere>();
                    Main.getTerrain().CrestAndToe.Toe = new List<Microsoft.Xna.Framework.Vector3>();

                    // The save object is changed in place below: names in detonators, explosives,
                    // charge rules, boreholes and connections may be rewritten to their renamed
                    // forms.
                    var saveFile = Main.SaveFilesOpenFile;

                    // Each entry maps a saved name to the name it was added under; lookups take
                    // the first entry whose originalName matches.
                    var replacedDetonators = new List<replacedName>();
                    var replacedExplosives = new List<replacedName>();
                    Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                    Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                    Main.TheoreticalBenchHigh = saveFile.TheoreticalBenchHigh;
                    // The map information is taken through getCopy, not by sharing the save
                    // object's instance.
                    Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();
                    Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;

                    //I should add detonators first then explosvies because the boreholes will use them
                    //----detonator--------
                    for (int i = 0; i < saveFile.Detonators.Count; i++)
                    {
                        // The progress bar is split into bands: detonators 0–20, explosives 20–40,
                        // charge rules 40–60, boreholes 60–80, connections 80–90. With 5
                        // detonators, i = 3 gives (int)(20.0 * 3 / 5) = 12. An empty list never
                        // enters the loop, so the division by Count cannot be reached with zero.
                        Main.getProgressBarItem().Value = (int)((20.0 * i / saveFile.Detonators.Count));

                        var det = saveFile.Detonators[i];
                        // Non-electronic detonators count as already present only when name,
                        // colour, length, scatter, in-hole time, surface time and type all match.
                        // Electronic ones are compared on name, length, scatter and type only,
                        // because their timing is stored per borehole.
                        if (det.TypeDetonator != Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                        {
                            // When an identical detonator already exists, nothing is added and no
                            // rename is recorded, so boreholes and connections bind to the
                            // existing entry by name.
                            if (Main.AllDetonators.Any(x => x.Name == det.Name && x.Color == det.Color && x.Length == det.Length && x.Name == det.Name && x.Scatter == det.Scatter && x.TimeInhole == det.TimeInhole && x.TimeSurface == det.TimeSurface && x.TypeDetonator == det.TypeDetonator) == false)//name existing but not the same
                            {
                                bool validate = true;
                                int backupNumber = 2;
                                string backupName = det.Name;
                                // The loop finds the first free suffix starting at 2. If the
                                // catalogue holds "A" and "A(2)" and the saved "A" differs, it
                                // tries "A(2)", then settles on "A(3)" and records A → A(3). If
                                // the name is not taken at all, the loop ends at once and the
                                // record maps the name to itself.
                                while (validate)
                                {
                                    if (Main.AllDetonators.Any(x => x.Name == det.Name))
                                    {
                                        det.Name = backupName + "(" + backupNumber.ToString() + ")";
                                        backupNumber++;//unique name
                                    }
                                    else
                                    {
                                        validate = false;
                                    }
                                }
                                replacedDetonators.Add(new replacedName() { originalName = backupName, replaced = det.Name });
                                // The saved detonator object itself joins the catalogue, carrying
                                // its possibly new name.
                                Main.AllDetonators.Add(det);
                            }
                        }
                        else if ((Main.AllDetonators.Any(x => x.Name == det.Name && x.Length == det.Length && x.Scatter == det.Scatter && x.TypeDetonator == det.TypeDetonator) == false))
                        {
                            // Same suffix search as above, for electronic detonators that differ
                            // from every stored one.
                            bool validate = true;
                            int backupNumber = 2;
                            string backupName = det.Name;
                            while (validate)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == det.Name))
                                {
                                    det.Name = backupName + "(" + backupNumber.ToString() + ")";
                                    backupNumber++;//unique name
                                }
                                else
                                {
                                    validate = false;
                                }
                            }
                            replacedDetonators.Add(new replacedName() { originalName = backupName, replaced = det.Name });
                            Main.AllDetonators.Add(det);
                        }
                    }
                    //-------explosive-------
                    var newExplosives = new List<Elements_Class.Explosives>();
                    for (int i = 0; i < saveFile.Explosives.Count; i++)
                    {
                        Main.getProgressBarItem().Value = 20 + (int)((20.0 * i / saveFile.Explosives.Count));

                        var exp = saveFile.Explosives[i];
                        #region add_explosives
                        // Numeric fields are compared within 0.001, so small floating-point drift
                        // does not count as a different explosive. The name and type must match
                        // exactly.
                        if (Main.AllExplosives.Any(x => Math.Abs(x.Density - exp.Density) < 0.001 && Math.Abs(x.Length - exp.Length) < 0.001 && Math.Abs(x.Weight - exp.Weight) < 0.001 && Math.Abs(x.Width - exp.Width) < 0.001 && x.TypeExplosive == exp.TypeExplosive && x.ExplosiveName == exp.ExplosiveName) == false)//name existing but not the same
                        {
                            // Same "(n)" search as for detonators, starting at 2.
                            bool validate = true;
                            int backupNumber = 2;
                            string backupName = exp.ExplosiveName;
                            while (validate)
                            {
                                if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.ExplosiveName))
                                {
                                    exp.ExplosiveName = backupName + "(" + backupNumber.ToString() + ")";
                                    backupNumber++;//unique name
                                }
                                else
                                {
                                    validate = false;
                                }
                            }
                            // replacedExplosives and newExplosives are always appended together,
                            // so index i in one matches index i in the other. The filter below
                            // relies on this.
                            replacedExplosives.Add(new replacedName() { originalName = backupName, replaced = exp.ExplosiveName });
                            // New explosives are held back here and only added to the catalogue
                            // after filtering.
                            newExplosives.Add(exp);
                        }


                        #endregion add_explosives
                    }
                    // Only new explosives that a charge rule uses, or that a borehole with a
                    // positive inputed charge uses, are kept. This matches on names after
                    // renaming; charge rules still carry the old name, so they are also matched by
                    // the original name.
                    newExplosives = newExplosives.Where((x, i) => saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == replacedExplosives[i].originalName) || saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();
                    
                    // Explosives dropped by the filter are not in the catalogue. A borehole that
                    // still names one of them is handled again in the borehole loop.
                    Main.AllExplosives.AddRange(newExplosives);
                    //------charge rule-------
                    for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                    {
                        Main.getProgressBarItem().Value = 40 + (int)((20.0 * i / saveFile.ChargeRules.Count));

                        #region replaced_explosive_name
                        // Rewrites a rule's explosive name to its catalogue name. If the same
                        // original name appears more than once in replacedExplosives, the first
                        // mapping wins.
                        if (replacedExplosives.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                        {
                            var chageExp = saveFile.ChargeRules[i].Explosive;
                            var replaced = replacedExplosives.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                            chageExp.ExplosiveName = replaced.replaced;
                        }
                        #endregion replaced_explosive_name
                    }
                    // The saved list becomes the project's charge-rule list. It must be in place
                    // before the borehole loop, because calculateChargeCylinder reads
                    // Main.AllChargeRules.
                    Main.AllChargeRules = saveFile.ChargeRules;
                    //----boreholes------
                    for (int i = 0; i < saveFile.Boreholes.Count; i++)
                    {
                        Main.getProgressBarItem().Value = 60 + (int)((20.0 * i / saveFile.Boreholes.Count));
                        #region add_explosives
                        //this check if the explosives is not added in the project already
                        if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                        {
                            // A borehole explosive whose name is not in the catalogue is added
                            // as-is, which also covers explosives removed by the filter above.
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) == false)
                            {
                                Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                            }
                            //explosion exist in the project, but the one in the borehole is not the same with the version that is saves
                            else if (Elements_Class.Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)) == false)
                            {
                                // The first unused "name(n)" from 2 upward is chosen. With "E" and
                                // "E(2)" present, the loop stops at "E(3)".
                                var backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                var backupNumber = 2;
                                while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                                {
                                    backupNumber++;
                                }
                                var newExpName = backupExpName + "(" + backupNumber.ToString() + ")";
                                var expReplaced = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                // Renames this borehole and every later borehole that uses the
                                // same old name. Later boreholes then find the newly added
                                // explosive by name instead of repeating the comparison against
                                // the stored "E".
                                for (int p = i; p < saveFile.Boreholes.Count; p++)
                                {
                                    if (saveFile.Boreholes[p].InputedChargeExplosive.ExplosiveName == expReplaced)
                                    {
                                        saveFile.Boreholes[p].InputedChargeExplosive.ExplosiveName = newExpName;
                                    }
                                }
                                Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                            }
                        }
                        #endregion add_explosives
                        // Geometry (angle, azimuth, diameter, stemming, subdrilling) goes through
                        // DefaultBoreholeConfig. Everything else is set by the initializer. Deck,
                        // auxiliary deck and extra detonator lists are copied item by item with
                        // getCopy.
                        Elements_Class.Borehole.Borehole bhole = new Elements_Class.Borehole.Borehole(new Elements_Class.Borehole.DefaultBoreholeConfig() { Angle = saveFile.Boreholes[i].Angle, Azimuth = saveFile.Boreholes[i].Azimuth, Diameter = saveFile.Boreholes[i].Diameter, Stemming = saveFile.Boreholes[i].Stemming, Subdrilling = saveFile.Boreholes[i].Subdrilling }, true)
                        {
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
                            InputedChargeExplosive = (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() : (Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ? Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First())),
                            Drilling = saveFile.Boreholes[i].Drilling,
                            CalculateBurden = saveFile.Boreholes[i].CalculateBurden
                        };
                        // A borehole saved without a drilling name gets one derived from its
                        // diameter at zero price. A diameter of 0.1651 gives Math.Round(165.1) =
                        // 165, so the name is "165" and Diameter is 165.
                        if (bhole.Drilling.Name == "")
                        {
                            bhole.Drilling = new Drilling()
                            {
                                Name = string.Format("{0:0}", Math.Round(bhole.Diameter * 1000, 0)),
                                Diameter = (int)(Math.Round(bhole.Diameter * 1000, 0)),
                                Price = 0
                            };
                        }
                        // Runs after the initializer has set BoretrackMeasure, BoretrackNumber and
                        // BoretrackAzimuth, which the shape calculation reads from the borehole.
                        bhole.calculateBoretrackShape();
                        // An empty detonator name leaves InholeDetonator as the Borehole
                        // constructor set it.
                        if (saveFile.Boreholes[i].DetonatorName != "")//old version doesent have it
                        {
                            #region replaced_detonator_name
                            // The borehole's detonator name in the save object is switched to the
                            // renamed form before the catalogue lookup.
                            if (replacedDetonators.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                            {
                                var genId = saveFile.Boreholes[i];
                                var replaced = replacedDetonators.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                                genId.DetonatorName = replaced.replaced;
                            }
                            #endregion replaced_detonator_name
                            if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                            {
                                var det = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                                // Non-electronic holes share the catalogue detonator object.
                                // Electronic holes get their own detonator built from the
                                // catalogue entry's name and price, with this hole's saved
                                // detonating time as in-hole time and zero surface time.
                                if (det.TypeDetonator != Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                                {
                                    bhole.InholeDetonator = det;
                                }
                                else
                                {
                                    bhole.InholeDetonator = new Elements_Class.DetonatorAndConnections.Detonator()
                                    {
                                        Name = det.Name,
                                        TypeDetonator = Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic,
                                        TimeSurface = 0,
                                        TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                        Price = det.Price,
                                    };
                                    bhole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                                }
                            }
                        }
                        // The borehole is added before its length is applied and its charge
                        // computed, and both of those calls go through the list's last element.
                        Main.getTerrain().BoreholesList.Add(bhole);
                        Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                        // Charge cylinders are recalculated from the rule code against the loaded
                        // rule list, which was assigned before this loop.
                        Elements_Class.Borehole.ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                    }
                    //-------connections-------
                    for (int i = 0; i < saveFile.Connections.Count; i++)
                    {
                        Main.getProgressBarItem().Value = 80 + (int)((10.0 * i / saveFile.Connections.Count));
                        #region replaced_detonator_name
                        // Connection detonator names follow the same rename mapping as boreholes,
                        // so that the First lookup below finds the catalogue entry.
                        if (replacedDetonators.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                        {
                            var savedConnection = saveFile.Connections[i];
                            var replaced = replacedDetonators.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                            savedConnection.DetonatorName = replaced.replaced;
                        }
                        #endregion replaced_detonator_name
                        // Both boreholes are found by Number and the detonator by name. If any of
                        // them is missing, First throws and the rest of the load is abandoned
                        // through the catch block.
                        Elements_Class.DetonatorAndConnections.Connection conn = new Elements_Class.DetonatorAndConnections.Connection(Main)
                        {
                            Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                            Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                            Main = Main,
                            Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                        };
                        Main.getTerrain().ListConnections.Add(conn);
                        // update runs once the connection is in the terrain list and its two
                        // boreholes are set.
                        Main.getTerrain().ListConnections.Last().update();
                    }

                //crest
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    // Each crest point gets a 0.1 radius marker sphere, and SphereCrest and Crest
                    // grow together so that matching indices describe the same point. The toe loop
                    // below keeps the same pairing.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Elements_Class.Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                //toe
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Elements_Class.Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }
                //----backup for cut and expand-----
                Main.backupsForCutAndExpand = new Class.General_Class.backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                // The bench colour comes from the current configuration, not from the file.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
                Main.backupsForCutAndExpand.connectionPath = saveFile.ElectronicPath;
                Main.backupsForCutAndExpand.ExtraChargeData = saveFile.ExtraChargeData;
                Main.backupsForCutAndExpand.layerConfiguration = saveFile.LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = saveFile.LayerIndex;
                Main.backupsForCutAndExpand.layerPoints = saveFile.LayerPoints;
                Main.backupsForCutAndExpand.VerticalLine = saveFile.BackupBench.VerticalLine;
                //----line offset of boreholes ----
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    //line
                    for (int p = 0; p < saveFile.BoreholesOffSetToSave.Borehole1.Count; p++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[p],
                            v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[p].X, saveFile.BoreholesOffSetToSave.Borehole1[p].Y, saveFile.BoreholesOffSetToSave.Borehole1[p].Z),
                            v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[p].X, saveFile.BoreholesOffSetToSave.Borehole2[p].Y, saveFile.BoreholesOffSetToSave.Borehole2[p].Z),
                            vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[p].X, saveFile.BoreholesOffSetToSave.BoreholeStart[p].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[p].Z),
                            boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[p]
                        });

                    }
                    //offset
                    for (int p = 0; p < saveFile.BoreholesOffSetToSave.OffSet1.Count; p++)
                    {
                        // Each offset is a two-point list built from OffSet1[p] and OffSet2[p].
                        // OffSet2 must be at least as long as OffSet1.
                        var offSet = new List<Vector3>();
                        offSet.Add(new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[p].X, saveFile.BoreholesOffSetToSave.OffSet1[p].Y, saveFile.BoreholesOffSetToSave.OffSet1[p].Z));
                        offSet.Add(new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[p].X, saveFile.BoreholesOffSetToSave.OffSet2[p].Y, saveFile.BoreholesOffSetToSave.OffSet2[p].Z));
                        Main.LineBoreholesOffSetBackup.offSets.Add(offSet);

                    }
                }
                
                //geo points
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Points are drawn as 0.3 radius markers in a fixed brown.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new Elements_Class.GeometricElements.DrawElements.DrawPoint(new Microsoft.Xna.Framework.Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0))); //brown
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // A circle radius below 0.1 counts as no circle: both circle vertex buffers
                    // are cleared before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                //geo lines
                for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                {
                    var v1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                    var v2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                    var useArrow = saveFile.GeometricLines[i].UseArrow;
                    // Line ends are matched to geometric points within 0.15 of the saved
                    // positions, so the points must already be loaded. If no point is close
                    // enough, First throws.
                    var p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    var p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Elements_Class.GeometricElements.DrawElements.Line(p1, p2, Main, useArrow));
                }
                // Called after the geometry is restored and before rock properties, blast
                // information, fragmentation, centre of blast, zones, rulers and extra costs are
                // assigned.
                Main.afterOpenFile();

                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<Elements_Class.GeometricElements.DrawElements.DrawPoint> temp = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();

                    // For each saved vertex, every point within 0.01 is added, so two points that
                    // close both join the zone, and a vertex with no nearby point is left out. The
                    // zone follows the order of the saved vertices.
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                temp.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // Zone colour components are stored as a Vector3 and truncated to int. A
                    // stored (200.7, 10.2, 0) gives Color(200, 10, 0). Label, colour and the
                    // volume lists are read at index i, parallel to GeometricalZone.
                    var r = (int)saveFile.GeometricalZoneColor[i].X;
                    var g = (int)saveFile.GeometricalZoneColor[i].Y;
                    var b = (int)saveFile.GeometricalZoneColor[i].Z;
                    Main.backupsForCutAndExpand.geometricalZones.Add(new Elements_Class.GeometricElements.DrawElements.GeometricalZone(temp.Select(x => x.sphere.Position).ToList(), Main, temp, saveFile.GeometricalZoneLabel[i], new Color(r, g, b))
                    {
                        BlastVolume = saveFile.GeometricalZoneBlastVolume[i],
                        BlastVolumeToe = saveFile.GeometricalZoneBlastVolumeToe[i],
                        BlastVolumeExcluded = saveFile.GeometricalZoneBlastVolumeExcluded[i],
                        IsBlastVolume = saveFile.GeometricalZoneIsBlastVolume[i],
                        IsBlastVolumeToe = saveFile.GeometricalZoneIsBlastVolumeToe[i],
                        IsBlastVolumeExcluded = saveFile.GeometricalZoneIsBlastVolumeExcluded[i],



                    });

                }

                // Rulers are rebuilt against the loaded borehole list, so this step has to come
                // after the borehole loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();
                // The file stores the volume method as an int compared with the enum's numeric
                // value. In the prompt, 0 reads as By Holes, 1 as Convex Hull and any other value
                // as Manual Polygon.
                if (saveFile.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet)
                {
                    if (MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet.ToString() + " to calculate the volume of the blast. The file was saved using the method: " + (saveFile.VolumeCalculationMethod == 0 ? "By Holes" : (saveFile.VolumeCalculationMethod == 1 ? "Convex Hull" : "Manual Polygon")) + ".\nDo you want to change your actual method?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Accepting the file's method updates the in-memory configuration,
                        // persists it through DatabaseUpdate and passes it to
                        // Main.setVolumeMethod.
                        Main.getConfiguration().VolumeMet = saveFile.VolumeCalculationMethod == 0 ? General_Class.Configuration.volumeMethod.ByHoles : (saveFile.VolumeCalculationMethod == 1 ? General_Class.Configuration.volumeMethod.ConvexHull : General_Class.Configuration.volumeMethod.ManualPolygon);
                        DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod, "", 0);
                        Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
                    }

                }
                // The bench question is asked only when the volume method, possibly just changed
                // above, is not the enum's zero value.
                if (Main.getConfiguration().VolumeMet != 0)
                {
                    if (saveFile.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench)
                    {
                        if (MessageBox.Show(saveFile.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" : "Was used the hole's length to calculate the volume.\nDo you want to use it?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
                            // The choice is saved to the database as 1 or 0 and then applied
                            // through setUseBenchForVolume.
                            DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", saveFile.VolumeCalculationUseBench ? 1 : 0, "", 0);
                            Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Anything restored before the exception stays in place. Only re-enabling drawing
                // and the error message happen here.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

    }
}
