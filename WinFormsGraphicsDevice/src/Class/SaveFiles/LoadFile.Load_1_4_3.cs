/*
 * Rebuilds the blast design held in Main.SaveFilesOpenFile inside Main. Detonators and explosives
 * from the file are merged into Main's libraries, and newcomers whose names clash are renamed; the
 * resulting name maps are then applied to charge rules, boreholes and connections, which refer to
 * these entries by name. Boreholes are built next, because connections and rulers look them up,
 * followed by crest and toe points, the cut-and-expand backup with its geometric points, lines and
 * zones, and the remaining project data. Progress is reported on the main progress bar in fixed
 * bands, and any exception ends the load with a message box.
 */
using Microsoft.Xna.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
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
        #region pre1 and 1
        /// <summary>
        /// Reads everything from Main.SaveFilesOpenFile, so that must be set before the call.
        /// Several saved objects are renamed in place and attached to Main directly rather than
        /// rebuilt: detonators, explosives, charge rules and their explosives. Afterwards the save
        /// file and Main share them.
        /// </summary>
        private void load_1_4_3()
        {
            try
            {
                // Drawing is switched off while the scene lists are replaced; this method switches
                // it back on only in the catch block.
                Main.canIBeDrawed = false;
                // Terrain lists and charge rules get new empty lists, so earlier content is
                // dropped. The detonator and explosive libraries are not reset, so the file's
                // entries are merged into whatever they already hold.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                saveFiles saveFile = Main.SaveFilesOpenFile;
                // Each pair maps a name used in the file to the name the entry carries in Main's
                // library. A pair is recorded for every entry added, even when the name was free
                // and both names are equal.
                List<replacedName> DetonatorReplaceds = new List<replacedName>();
                List<replacedName> ExplosiveRepaced = new List<replacedName>();
                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();
                Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;
                // Progress band 0 to 20: with 10 detonators, i = 5 sets the bar to 20 * 5 / 10 =
                // 10.
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(20 * (double)i / saveFile.Detonators.Count);
                    Detonator auxDetonator = saveFile.Detonators[i];
                    // A non-electronic detonator counts as already present only if name, colour,
                    // length, scatter, both times and type all match. An electronic one needs only
                    // name, length, scatter and type, because its in-hole time is taken from each
                    // borehole further down.
                    if (auxDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        if (!Main.AllDetonators.Any(x => x.Name == auxDetonator.Name && x.Color == auxDetonator.Color && x.Length == auxDetonator.Length && x.Name == auxDetonator.Name && x.Scatter == auxDetonator.Scatter &&
                    x.TimeInhole == auxDetonator.TimeInhole && x.TimeSurface == auxDetonator.TimeSurface && x.TypeDetonator == auxDetonator.TypeDetonator))
                        {
                            // When no identical detonator exists, the saved object is renamed with
                            // a growing suffix until its name is free in the library, then added.
                            // A file detonator "X" that meets library entries "X" and "X(2)"
                            // becomes "X(3)".
                            bool changing = true;
                            int selectedDetonatorNo = 2;
                            string compareName = auxDetonator.Name;
                            while (changing)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == auxDetonator.Name))
                                {
                                    auxDetonator.Name = compareName + "(" + selectedDetonatorNo.ToString() + ")";
                                    selectedDetonatorNo++;
                                }
                                else
                                {
                                    changing = false;
                                }
                            }
                            DetonatorReplaceds.Add(new replacedName() { originalName = compareName, replaced = auxDetonator.Name });
                            Main.AllDetonators.Add(auxDetonator);
                        }
                    }
                    else
                    {
                        // Same renaming rule as above, applied to electronic detonators that
                        // failed the shorter match.
                        if (!Main.AllDetonators.Any(x => x.Name == auxDetonator.Name && x.Length == auxDetonator.Length && x.Scatter == auxDetonator.Scatter && x.TypeDetonator == auxDetonator.TypeDetonator))
                        {
                            bool changing = true;
                            int selectedDetonatorNo = 2;
                            string compareName = auxDetonator.Name;
                            while (changing)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == auxDetonator.Name))
                                {
                                    auxDetonator.Name = compareName + "(" + selectedDetonatorNo.ToString() + ")";
                                    selectedDetonatorNo++;
                                }
                                else
                                {
                                    changing = false;
                                }
                            }
                            DetonatorReplaceds.Add(new replacedName() { originalName = compareName, replaced = auxDetonator.Name });
                            Main.AllDetonators.Add(auxDetonator);
                        }
                    }
                }

                // listCopy gathers explosives that have no identical library entry; they reach the
                // library only after the filter below.
                List<Explosives> listCopy = new List<Explosives>();
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = 20 + (int)(20 * (double)i / saveFile.Explosives.Count);
                    Explosives auxExplosive = saveFile.Explosives[i];
                    // Explosives match when density, length, weight and width each differ by less
                    // than 0.001 and type and name are equal. For example, densities 1.2000 and
                    // 1.2004 count as the same.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - auxExplosive.Density) < 0.001 && Math.Abs(x.Length - auxExplosive.Length) < 0.001 &&
                        Math.Abs(x.Weight - auxExplosive.Weight) < 0.001 && Math.Abs(x.Width - auxExplosive.Width) < 0.001 &&
                        x.TypeExplosive == auxExplosive.TypeExplosive && x.ExplosiveName == auxExplosive.ExplosiveName))
                    {
                        // Suffix search as for detonators, checked against Main.AllExplosives: "E"
                        // clashing with "E" becomes "E(2)".
                        bool changing = true;
                        int selectedDetonatorNo = 2;
                        string compareName = auxExplosive.ExplosiveName;
                        while (changing)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == auxExplosive.ExplosiveName))
                            {
                                auxExplosive.ExplosiveName = compareName + "(" + selectedDetonatorNo.ToString() + ")";
                                selectedDetonatorNo++;
                            }
                            else
                            {
                                changing = false;
                            }
                        }
                        // ExplosiveRepaced and listCopy are appended together, so index i in one
                        // pairs with index i in the other. The indexed Where below relies on this
                        // pairing.
                        ExplosiveRepaced.Add(new replacedName() { originalName = compareName, replaced = auxExplosive.ExplosiveName });
                        listCopy.Add(auxExplosive);
                    }
                }
                // Of the new or renamed explosives, only those named by a charge rule, or by a
                // borehole with a positive inputed charge, reach the catalogue. The filter runs
                // after renaming; charge rules still hold the file's names, so they are also
                // matched by the original name.
                listCopy = listCopy.Where((x, i) => saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == ExplosiveRepaced[i].originalName) 
                || saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge>0)).ToList();
                Main.AllExplosives.AddRange(listCopy);


                // Progress band 40 to 60. Each charge rule whose explosive name appears as an
                // original name in the map takes the first matching library name. The rule's own
                // Explosive object is renamed in place.
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20 * (double)i / saveFile.ChargeRules.Count);
                    if (ExplosiveRepaced.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Explosives auxExp = saveFile.ChargeRules[i].Explosive;
                        var repName = ExplosiveRepaced.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        auxExp.ExplosiveName = repName.replaced;
                    }
                }

                // The file's list itself becomes Main.AllChargeRules. calculateChargeCylinder
                // reads it below, so the renaming above must run first.
                Main.AllChargeRules = saveFile.ChargeRules;
                // Progress band 60 to 80; one borehole is rebuilt and appended per step.
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20 * (double)i / saveFile.Boreholes.Count);
                    // An empty explosive name skips the library check; such a borehole receives a
                    // fallback explosive further down.
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        // An unknown name is added as is. A known name whose explosive differs
                        // according to compareTwoExplosives takes the first free suffix from 2
                        // upward: with "ANFO" and "ANFO(2)" present, it becomes "ANFO(3)".
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else if (!Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                        {
                            string backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            int backupNumber = 2;
                            while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                            {
                                backupNumber++;
                            }
                            string newName = backupExpName + "(" + backupNumber.ToString() + ")";
                            string oldExplosiveName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            // Renaming runs from i to the end, so later boreholes that carry the
                            // same saved name follow along. On their turn they are compared with
                            // the entry added here, and renamed again only if they differ from it.
                            for (int j = i; j < saveFile.Boreholes.Count; j++)
                            {
                                if (saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName == oldExplosiveName)
                                {
                                    saveFile.Boreholes[j].InputedChargeExplosive.ExplosiveName = newName;
                                }
                            }
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                    }
                    // Only angle, azimuth, diameter, stemming and subdrilling go through the
                    // config; the remaining fields are assigned after construction. Decks and
                    // extra detonators are copied with getCopy, while the charge and void lists
                    // and Drilling are the saved objects.
                    Borehole auxBorehole = new Borehole(new DefaultBoreholeConfig() { Angle = saveFile.Boreholes[i].Angle, Azimuth = saveFile.Boreholes[i].Azimuth, Diameter = saveFile.Boreholes[i].Diameter, Stemming = saveFile.Boreholes[i].Stemming, Subdrilling = saveFile.Boreholes[i].Subdrilling }, true);
                    auxBorehole.Label = saveFile.Boreholes[i].Label;
                    auxBorehole.Comment = saveFile.Boreholes[i].Comment;
                    auxBorehole.Position = saveFile.Boreholes[i].Position;
                    auxBorehole.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    auxBorehole.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    auxBorehole.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    auxBorehole.Number = saveFile.Boreholes[i].Number;
                    auxBorehole.LineNumber = saveFile.Boreholes[i].LineNumber;
                    auxBorehole.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    auxBorehole.Type = saveFile.Boreholes[i].Type;
                    // Boretrack points are turned into new Vector3 values from their X, Y and Z.
                    auxBorehole.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    auxBorehole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    auxBorehole.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    auxBorehole.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    auxBorehole.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    auxBorehole.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    auxBorehole.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    auxBorehole.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    auxBorehole.Crushing = saveFile.Boreholes[i].Crushing;
                    auxBorehole.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    auxBorehole.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    auxBorehole.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    auxBorehole.GlobalId = saveFile.Boreholes[i].GlobalId;
                    auxBorehole.InputedCharge = saveFile.Boreholes[i].InputedCharge;
                    // When the name is empty or not found in the library, the borehole falls back
                    // to the first library explosive not named "DECK". If the library has none,
                    // First throws and the load stops in the catch.
                    auxBorehole.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() 
                        : Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ? Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();
                    auxBorehole.Drilling = saveFile.Boreholes[i].Drilling;
                    auxBorehole.CalculateBurden = saveFile.Boreholes[i].CalculateBurden;
                    // A drilling without a name is rebuilt from the diameter times 1000, rounded.
                    // A diameter of 0.115 gives 115, used as the name "115" and as the integer
                    // diameter, with price 0.
                    if(auxBorehole.Drilling.Name == "")
                    {
                        auxBorehole.Drilling = new Drilling() { Name = String.Format("{0:0}", Math.Round(auxBorehole.Diameter * 1000f, 0)), Diameter = (int)Math.Round(auxBorehole.Diameter * 1000f, 0), Price = 0 };
                    }
                    // Runs once the boretrack measures, number and azimuth have been assigned
                    // above.
                    auxBorehole.calculateBoretrackShape();
                    // The saved detonator name passes through the rename map first. If the library
                    // holds no detonator of that name, InholeDetonator keeps whatever the
                    // constructor gave it.
                    if(saveFile.Boreholes[i].DetonatorName != "")
                    {
                        if(DetonatorReplaceds.Any(x=>x.originalName==saveFile.Boreholes[i].DetonatorName))
                        {
                            saveFile.Boreholes[i].DetonatorName = DetonatorReplaceds.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName).replaced;
                        }
                        if(Main.AllDetonators.Any(x=>x.Name==saveFile.Boreholes[i].DetonatorName))
                        {
                            var selectedDetonator = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // A non-electronic detonator is the library instance, shared by every
                            // borehole that uses it. An electronic one is a new object for this
                            // borehole, with the library name and price, the borehole's saved
                            // detonating time as in-hole time, and surface time 0.
                            if(selectedDetonator.TypeDetonator!= Detonator.typeOfDetonator.Electronic)
                            {
                                auxBorehole.InholeDetonator = selectedDetonator;
                            }

                            else
                            {
                                auxBorehole.InholeDetonator = new Detonator() { Name = selectedDetonator.Name, TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface=0,TimeInhole = saveFile.Boreholes[i].DetonatingTime, Price = selectedDetonator.Price };
                                auxBorehole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }

                    // Last() is the borehole just added. Its saved length is applied first, then
                    // its charge cylinders are computed from its charge rule code against
                    // Main.AllChargeRules.
                    Main.getTerrain().BoreholesList.Add(auxBorehole);
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);

                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);


                }
                // Progress band 80 to 90. Connection detonator names go through the same rename
                // map as borehole detonators.
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)(10 * (double)i / saveFile.Connections.Count);
                    if(DetonatorReplaceds.Any(x=>x.originalName==saveFile.Connections[i].DetonatorName))
                    {
                        saveFile.Connections[i].DetonatorName = DetonatorReplaceds.First(x => x.originalName == saveFile.Connections[i].DetonatorName).replaced;
                    }
                    // The boreholes are found by Number, so borehole numbers must be unique and
                    // present. The detonator lookup uses the name it was given in the library
                    // above. A missing match throws, and the rest of the load is abandoned in the
                    // catch.
                    Connection cConnection = new Connection(Main) { 
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main=Main,
                        Detonator = Main.AllDetonators.First(x =>x.Name == saveFile.Connections[i].DetonatorName) };
                    Main.getTerrain().ListConnections.Add(cConnection);

                    // update runs on each connection right after it joins the terrain list.
                    Main.getTerrain().ListConnections.Last().update();

                }
                // Each crest and toe point is stored twice, as a 0.1-radius sphere in the layer
                // colour and as the bare vector. Both lists are filled in the same order.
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

                // A new backup replaces any earlier one. Its bench colour comes from the current
                // configuration, while bench azimuth, inclination and level come from the file.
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

                // The offset backup is rebuilt only when Borehole1 has entries; otherwise
                // Main.LineBoreholesOffSetBackup keeps its current value. Borehole1's count drives
                // the loop, so Borehole2, BoreholeStart, BoreholeLineNumber and BoreholeNumber
                // must be at least as long.
                if(saveFile.BoreholesOffSetToSave!=null && saveFile.BoreholesOffSetToSave.Borehole1 !=null&& saveFile.BoreholesOffSetToSave.Borehole1.Count>0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    for (int i=0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber() { boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i], v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z), v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z), vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z), boreholeNumber= saveFile.BoreholesOffSetToSave.BoreholeNumber[i] });
                    }
                    // Each OffSet1[i], OffSet2[i] pair becomes one two-element list, so OffSet2
                    // must be at least as long as OffSet1.
                    for (int i=0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>(){ new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                            new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z)});
                    }
                }


                // Points are rebuilt before lines and zones, which find their points by position.
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // A radius below 0.1 means no circle: both circle buffers are cleared before
                    // updateCircle runs.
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
                    bool arrow = saveFile.GeometricLines[i].UseArrow;
                    // Each line end attaches to the first point within 0.15 of its saved position.
                    // If no point is that close, First throws.
                    DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, arrow));


                }
                // afterOpenFile runs before rock properties, blast information, fragmentation,
                // blast centre, zones, rulers and extra costs are assigned.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;

                // For each saved zone, every geometric point within 0.01 of a saved vertex is
                // collected in vertex order. A vertex that matches no point is dropped, and one
                // that matches two points adds both.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<DrawPoint> auxListaPoints = new List<DrawPoint>();
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                            {
                                auxListaPoints.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }

                    }
                    // Colour components are the saved vector's X, Y and Z, truncated to int.
                    // GeometricalZoneColor and GeometricalZoneLabel are indexed in step with
                    // GeometricalZone.
                    int r1, r2, r3;
                    r1 = (int)saveFile.GeometricalZoneColor[i].X;
                    r2 = (int)saveFile.GeometricalZoneColor[i].Y;
                    r3 = (int)saveFile.GeometricalZoneColor[i].Z;
                    Main.backupsForCutAndExpand.geometricalZones.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone(auxListaPoints.Select(x => x.sphere.Position).ToList(), Main, auxListaPoints, saveFile.GeometricalZoneLabel[i], new Color(r1, r2, r3)));
                }

                // Rulers are rebuilt against the finished borehole list, so this step has to
                // follow the borehole loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
                // Extra costs are copied one by one with getCopy.
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();

            }
            catch (Exception ex)
            {
                // Whatever was loaded before the exception stays in Main; nothing is rolled back.
                // Drawing is switched back on and the exception message is shown.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion
    }

}
