/*
 * Rebuilds the workspace from the save file already read into Main.SaveFilesOpenFile. It first
 * empties the borehole, connection, charge rule and crest/toe lists, then merges the file's
 * detonators and explosives into the global catalogs. A name that clashes with a different catalog
 * entry gets a "(n)" suffix, and the rename is recorded. Charge rules, boreholes, connections,
 * crest and toe, the cut-and-expand backups, geometric points, lines and zones, rulers and extra
 * costs are then rebuilt in that order. Later stages look items up by what earlier stages
 * produced: renamed names, borehole numbers and point positions.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using DevComponents.DotNetBar;
using dllWeldetixFileServer;
using Newtonsoft.Json;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Detonator = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;
using Connection = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Connection;
using ChargeRule = WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule;

#endregion

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {

        /// <summary>
        /// load from the version 1.3.48
        /// </summary>
        private void load_1_3_48() {
            // Any exception ends the load at that point, is shown to the user and turns drawing back on, so
            // whatever was read up to the failure stays in the workspace. On success the drawing
            // flag is not reset here.
            try
            {
                // Drawing is switched off before the lists below are replaced by fresh empty ones.
                Main.canIBeDrawed = false;
                // Boreholes, connections, charge rules and crest/toe start empty, but
                // AllDetonators and AllExplosives are not cleared: the file's entries are merged
                // into them below.
                this.Main.getTerrain().BoreholesList = new List<Borehole>();
                this.Main.getTerrain().ListConnections = new List<Connection>();
                this.Main.AllChargeRules = new List<ChargeRule>();
                this.Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                this.Main.getTerrain().CrestAndToe.Crest = new List<Microsoft.Xna.Framework.Vector3>();
                this.Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                this.Main.getTerrain().CrestAndToe.Toe = new List<Microsoft.Xna.Framework.Vector3>();

                // The file object is changed in place. Detonator and explosive names inside it are
                // rewritten as clashes are resolved, and later stages read the rewritten names
                // from it.
                saveFiles file = this.Main.SaveFilesOpenFile;

                // One record pairs a name as written in the file with its catalog name. A record
                // is added for every detonator or explosive that is taken in, even when no clash
                // occurred, in which case originalName equals replaced.
                List<replacedName> replacedDetonatorsNames = new List<replacedName>();
                List<replacedName> replacedExplosivesNames = new List<replacedName>();

                this.Main.TheoreticalBurden = file.TheoreticalBurden;
                this.Main.TheoreticalSpacing = file.TheoreticalSpacing;

                #region Detonators and Explosives

                //Add the detonators in the file to the global variable
                for (int i = 0; i < file.Detonators.Count; i++)
                {
                    // Detonators fill 0 to 20 of the progress bar. With 5 detonators, i = 3 gives
                    // (int)(60.0 / 5) = 12.
                    this.Main.getProgressBarItem().Value =
                        (int)(((double)20 * i) / file.Detonators.Count);

                    // A non-electronic detonator counts as already present only if name, color,
                    // length, scatter, both times and type all match. An electronic one (else
                    // branch) is matched on name, length, scatter and type only, and its in-hole
                    // time is set per borehole further down.
                    if (file.Detonators[i].TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        if (!this.Main.AllDetonators.Any(x => x.Name == file.Detonators[i].Name && x.Color == file.Detonators[i].Color && x.Length == file.Detonators[i].Length
                        && x.Name == file.Detonators[i].Name && x.Scatter == file.Detonators[i].Scatter && x.TimeInhole == file.Detonators[i].TimeInhole
                        && x.TimeSurface == file.Detonators[i].TimeSurface && x.TypeDetonator == file.Detonators[i].TypeDetonator))
                        {
                            // Tries Name, Name(2), Name(3)… until a free name is found. With "A"
                            // and "A(2)" in the catalog, the first pass sets "A(2)", the second
                            // sets "A(3)", and the third finds "A(3)" free and stops.
                            bool nameAlreadyUsed = true;
                            int backupNumber = 2;
                            string backupDetName = file.Detonators[i].Name;
                            while (nameAlreadyUsed)
                            {
                                if (this.Main.AllDetonators.Any(x => x.Name == file.Detonators[i].Name))
                                {
                                    file.Detonators[i].Name = backupDetName + "(" + backupNumber.ToString() + ")";
                                    backupNumber++;
                                }
                                else
                                {
                                    nameAlreadyUsed = false;
                                }
                            }
                            // The record is made even if the loop exited on its first pass, so
                            // original and replaced may be the same.
                            replacedDetonatorsNames.Add(new replacedName()
                            {
                                originalName = backupDetName,
                                replaced = file.Detonators[i].Name
                            });

                            // The file's own detonator object joins the catalog, so boreholes that
                            // resolve this name later share it.
                            this.Main.AllDetonators.Add(file.Detonators[i]);
                        }
                    }
                    else if(!this.Main.AllDetonators.Any(x => x.Name == file.Detonators[i].Name && x.Length == file.Detonators[i].Length && x.Scatter == file.Detonators[i].Scatter && x.TypeDetonator == file.Detonators[i].TypeDetonator))
                    {
                        bool nameAlreadyUsed = true;
                        int backupNumber = 2;
                        string backupDetName = file.Detonators[i].Name;
                        while (nameAlreadyUsed)
                        {
                            if (this.Main.AllDetonators.Any(x => x.Name == file.Detonators[i].Name))
                            {
                                file.Detonators[i].Name = backupDetName + "(" + backupNumber.ToString() + ")";
                                backupNumber++;
                            }
                            else
                            {
                                nameAlreadyUsed = false;
                            }
                        }
                        replacedDetonatorsNames.Add(new replacedName()
                        {
                            originalName = backupDetName,
                            replaced = file.Detonators[i].Name
                        });

                        this.Main.AllDetonators.Add(file.Detonators[i]);
                    }
                }
                // Unlike detonators, new explosives are first collected and filtered, and only
                // then added to the catalog.
                List<Explosives> expsToBeChecked = new List<Explosives>();

                //Add the explosives in the file to the global variable
                for (int i = 0; i < file.Explosives.Count; i++)
                {
                    // Explosives fill 20 to 40 of the progress bar.
                    this.Main.getProgressBarItem().Value =
                     20 + (int)(((double)20 * i) / file.Explosives.Count);

                    Explosives exTmp = file.Explosives[i];

                    // An explosive is taken as already in the catalog when name and type are equal
                    // and density, length, weight and width each differ by less than 0.001.
                    if(!this.Main.AllExplosives.Any(x => 
                    Math.Abs(x.Density - exTmp.Density) < 0.001 && 
                    Math.Abs(x.Length - exTmp.Length)<0.001 && 
                    Math.Abs(x.Weight - exTmp.Weight) <0.001 && 
                    Math.Abs(x.Width - exTmp.Width) < 0.001 && 
                    x.TypeExplosive == exTmp.TypeExplosive && 
                    x.ExplosiveName ==exTmp.ExplosiveName))
                    {
                        // Same suffix search as for detonators. exTmp is the file's own object, so
                        // the new name also shows in file.Explosives[i].
                        bool nameAlreadyUsed = true;
                        int backupNumber = 2;
                        string backupExpName = exTmp.ExplosiveName;
                        while (nameAlreadyUsed)
                        {
                            if (this.Main.AllExplosives.Any(x => x.ExplosiveName == exTmp.ExplosiveName))
                            {
                                exTmp.ExplosiveName = backupExpName + "(" + backupNumber.ToString() + ")";
                                backupNumber++;
                            }
                            else
                            {
                                nameAlreadyUsed = false;
                            }
                        }
                        replacedExplosivesNames.Add(new replacedName()
                        {
                            originalName = backupExpName,
                            replaced = exTmp.ExplosiveName
                        });
                        expsToBeChecked.Add(exTmp);
                            
                    }
                }

               // Index i is the position in expsToBeChecked. Both this list and
               // replacedExplosivesNames gain one entry per new explosive, in the same order, so
               // replacedExplosivesNames[i] is that explosive's own record. An explosive is kept
               // only if a charge rule uses its new or original name, or a borehole with
               // InputedCharge > 0 uses its current name.
               expsToBeChecked = expsToBeChecked.Where((x, i) =>
                file.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == replacedExplosivesNames[i].originalName)||
                file.Boreholes.Any(p=>p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();

                // Explosives that survived the filter are added. Ones used by no charge rule or
                // charged borehole are dropped.
                this.Main.AllExplosives.AddRange(expsToBeChecked);
                #endregion Detonators and Explosives

                #region Charge Rules
                //Add the charge rules in the file to the global variable
                for (int i = 0; i < file.ChargeRules.Count; i++)
                {
                    // Charge rules fill 40 to 60. Each rule whose explosive name matches a
                    // recorded original name is given the catalog name, which may be the same name
                    // when no clash occurred.
                    this.Main.getProgressBarItem().Value =
                    40 + (int)(((double)20 * i) / file.ChargeRules.Count);
                    if (replacedExplosivesNames.Any(x => x.originalName == file.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Explosives ex = file.ChargeRules[i].Explosive;
                        replacedName nameToChange = replacedExplosivesNames.First(x => x.originalName == file.ChargeRules[i].Explosive.ExplosiveName);
                        ex.ExplosiveName = nameToChange.replaced;
                    }
                }

                // The file's list itself becomes the global list, replacing the empty list set at
                // the start.
                this.Main.AllChargeRules = file.ChargeRules;
                #endregion Charge Rules

                #region Boreholes

                //Add the boreholes in the file to the global variable
                for (int i = 0; i < file.Boreholes.Count; i++)
                {
                    // Boreholes fill 60 to 80 of the progress bar.
                    this.Main.getProgressBarItem().Value =
                    60 + (int)(((double)20 * i) / file.Boreholes.Count);

                    // A borehole with an empty explosive name skips this block and later gets the
                    // fallback explosive.
                    if (file.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        // With no catalog entry of that name, the borehole's own explosive object
                        // is added as it is.
                        if (!this.Main.AllExplosives.Any(x => x.ExplosiveName == file.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            this.Main.AllExplosives.Add(file.Boreholes[i].InputedChargeExplosive);
                        }
                        else if (!Explosives.compareTwoExplosives(file.Boreholes[i].InputedChargeExplosive, this.Main.AllExplosives.First(x => x.ExplosiveName == file.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                        {
                            string backupExpName = file.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            int backupNumber = 2;
                            while (this.Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                            {
                                backupNumber++;
                            }

                            string finalName = backupExpName + "(" + backupNumber.ToString() + ")";

                            string backupLastName = file.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            // This and every later borehole in the file that shares the clashing
                            // name is renamed together. Later iterations then find the renamed explosive by name
                            // and do not rename again.
                            for (int j = i; j < file.Boreholes.Count; j++)
                            {
                                if (file.Boreholes[j].InputedChargeExplosive.ExplosiveName == backupLastName)
                                {
                                    file.Boreholes[j].InputedChargeExplosive.ExplosiveName = finalName;
                                }
                            }

                            this.Main.AllExplosives.Add(file.Boreholes[i].InputedChargeExplosive);


                        }
                    }


                    // The borehole is built from the file's angle, azimuth, diameter, stemming and
                    // subdrilling, and the remaining fields are copied after construction.
                    Borehole b = new Borehole(new DefaultBoreholeConfig() { Angle = file.Boreholes[i].Angle, Azimuth = file.Boreholes[i].Azimuth, Diameter = file.Boreholes[i].Diameter, Stemming = file.Boreholes[i].Stemming, Subdrilling = file.Boreholes[i].Subdrilling }, true);
                    b.Label = file.Boreholes[i].Label;
                    b.Comment = file.Boreholes[i].Comment;
                    b.Position = file.Boreholes[i].Position;
                    b.CylindricalChargeList = file.Boreholes[i].CylindricalCharge1;
                    b.CylindricalVoidList = file.Boreholes[i].CylindricalVoid1;
                    b.FirstBoreholeLoad = file.Boreholes[i].First;
                    b.Number = file.Boreholes[i].Number;
                    b.LineNumber = file.Boreholes[i].LineNumber;
                    b.ChargeRuleCode = file.Boreholes[i].ChargeRule;
                    b.Type = file.Boreholes[i].Type;

                    // Boretrack points from the file are turned into XNA Vector3 values.
                    b.BoretrackMeasure = file.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    b.BoretrackNumber = file.Boreholes[i].BoretrackNumber;
                    b.BoretrackAzimuth = file.Boreholes[i].BoretrackAzimuth;
                    b.WaterColumn = file.Boreholes[i].WaterColumn;

                    b.PositionBurden = new Vector3(file.Boreholes[i].PositionBurden.X, file.Boreholes[i].PositionBurden.Y, file.Boreholes[i].PositionBurden.Z);
                    b.PositionSpacing = new Vector3(file.Boreholes[i].PositionSpacing.X, file.Boreholes[i].PositionSpacing.Y, file.Boreholes[i].PositionSpacing.Z);
                    b.UseBurdenVectorPosition = file.Boreholes[i].UseBurdenPosition;
                    b.UseSpacingVectorPostion = file.Boreholes[i].UseSpacingPosition;

                    b.Crushing = file.Boreholes[i].Crushing;

                    // Decks, auxiliary decks and extra detonators are copied through getCopy
                    // rather than shared with the file object.
                    b.Deck = file.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    b.DecksAux = file.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    b.ExtraDetonators = file.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    b.GlobalId = file.Boreholes[i].GlobalId;

                    b.InputedCharge = file.Boreholes[i].InputedCharge;
                    // An empty name, or a name not in the catalog, falls back to the first catalog
                    // explosive not named "DECK". First throws when there is none, which ends the
                    // load through the catch block.
                    b.InputedChargeExplosive = file.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? this.Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() :
                        this.Main.AllExplosives.Any(x => x.ExplosiveName == file.Boreholes[i].InputedChargeExplosive.ExplosiveName) ? this.Main.AllExplosives.First(x => x.ExplosiveName == file.Boreholes[i].InputedChargeExplosive.ExplosiveName) : this.Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();

                    b.Drilling = file.Boreholes[i].Drilling;
                    // A drilling with an empty name gets a default one built from the diameter ×
                    // 1000, rounded. A Diameter of 0.115 gives Name "115", Diameter 115 and Price
                    // 0.
                    if(b.Drilling.Name == "")
                    {
                        b.Drilling = new Drilling()
                        {
                            Name = String.Format("{0:0}", Math.Round((double)(b.Diameter * 1000f), 0)),
                            Diameter = (int)Math.Round((double)(b.Diameter * 1000f), 0),
                            Price = 0.00
                        };
                    }

                    // Called only after all boretrack fields above have been set.
                    b.calculateBoretrackShape();

                    // The detonator name is first mapped through the rename records, then looked
                    // up in the catalog. If it is not found, InholeDetonator is left as the
                    // constructor set it.
                    if (file.Boreholes[i].DetonatorName != "")
                    {
                        if (replacedDetonatorsNames.Any(x => x.originalName == file.Boreholes[i].DetonatorName))
                        {

                            file.Boreholes[i].DetonatorName = replacedDetonatorsNames.First(x => x.originalName == file.Boreholes[i].DetonatorName).replaced;
                        }
                        if (this.Main.AllDetonators.Any(x => x.Name == file.Boreholes[i].DetonatorName))
                        {
                            Detonator d = this.Main.AllDetonators.First(x => x.Name == file.Boreholes[i].DetonatorName);
                            if (d.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                // A non-electronic borehole shares the catalog detonator object.
                                b.InholeDetonator = d;
                            }
                            else
                            {
                                // An electronic borehole gets its own Detonator with TimeSurface 0
                                // and TimeInhole taken from this borehole's DetonatingTime. Each
                                // hole can then carry its own time while name and price come from
                                // the catalog entry.
                                b.InholeDetonator = new Detonator()
                                {
                                    Name = d.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = file.Boreholes[i].DetonatingTime,
                                    Price = d.Price

                                };
                                b.DetonatingTime = file.Boreholes[i].DetonatingTime;
                            }
                        }
                    }


                    // The borehole is added before updateLength and the charge calculation, which
                    // work on the list's last element, that is b.
                    this.Main.getTerrain().BoreholesList.Add(b);
                    this.Main.getTerrain().BoreholesList.Last().updateLength(file.Boreholes[i].Lenght);
                    // Uses AllChargeRules as set in the region before, so charge rules have to be
                    // loaded before boreholes.
                    ChargeRule.calculateChargeCylinder(this.Main.getTerrain().BoreholesList.Last().ChargeRuleCode, this.Main.getTerrain().BoreholesList.Last(), this.Main.AllChargeRules);
                }
                #endregion Boreholes

                #region Connections
                //Add the connections in the file to the global variable
                for (int i = 0; i < file.Connections.Count; i++)
                {
                    // Connections fill 80 to 90 of the progress bar. Nothing in this method moves
                    // it past 90.
                    this.Main.getProgressBarItem().Value =
                       80 + (int)(((double)10 * i) / file.Connections.Count);

                    // The connection's detonator name is mapped to its catalog name before the
                    // lookup below.
                    if(replacedDetonatorsNames.Any(x=>x.originalName == file.Connections[i].DetonatorName))
                    {
                        file.Connections[i].DetonatorName = replacedDetonatorsNames.First(x => x.originalName == file.Connections[i].DetonatorName).replaced;
                    }
                    // Both boreholes are found by Number among the boreholes just loaded, and the
                    // detonator by name. First throws if any of them is missing, which stops the
                    // rest of the load.
                    Connection c = new Connection(this.Main)
                    {
                        Borehole1 = this.Main.getTerrain().BoreholesList.First(x => x.Number == file.Connections[i].Borehole1),
                        Borehole2 = this.Main.getTerrain().BoreholesList.First(x => x.Number == file.Connections[i].Borehole2),
                        Main = this.Main,
                        Detonator = this.Main.AllDetonators.First(x => x.Name == file.Connections[i].DetonatorName)
                    };
                    this.Main.getTerrain().ListConnections.Add(c);
                    // update is called on the connection only after it has been added to the
                    // terrain's list.
                    this.Main.getTerrain().ListConnections.Last().update();

                }
                #endregion Connections

            #region Crest and Toe
            //Crest and toe
            for (int i = 0; i < file.Crest.Count; i++)
            {
                // Each crest and toe point is stored twice: as the raw vector and as a Sphere at
                // that point, created with 0.1f and the crest or toe colour.
                this.Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(file.Crest[i], 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.CrestColor));
                this.Main.getTerrain().CrestAndToe.Crest.Add(file.Crest[i]);
            }

            for (int i = 0; i < file.Toe.Count; i++)
            {
                this.Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(file.Toe[i], 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.ToeColor));
                this.Main.getTerrain().CrestAndToe.Toe.Add(file.Toe[i]);
            }
            #endregion Crest and Toe
            #region  backupsVariables

            // A fresh backups object replaces the previous one. The bench colour comes from the
            // configuration, not from the file.
            this.Main.backupsForCutAndExpand = new backupsForCutAndExpand();

            this.Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
            this.Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
            this.Main.backupsForCutAndExpand.benchAzimuth = file.BackupBench.benchAzimuth;
            this.Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
            this.Main.backupsForCutAndExpand.benchInclination = file.BackupBench.benchInclination;
            this.Main.backupsForCutAndExpand.benchLevel = file.BackupBench.benchLevel;
            this.Main.backupsForCutAndExpand.connectionPath = file.ElectronicPath;
            this.Main.backupsForCutAndExpand.ExtraChargeData = file.ExtraChargeData;
            this.Main.backupsForCutAndExpand.layerConfiguration = file.LayerConfiguration;
            this.Main.backupsForCutAndExpand.layerIndex = file.LayerIndex;
            this.Main.backupsForCutAndExpand.layerPoints = file.LayerPoints;


            // Offsets are rebuilt only when the file has a non-empty Borehole1 list.
            // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read at the same
            // index i, so each must be at least as long as Borehole1.
            if (file.BoreholesOffSetToSave != null && file.BoreholesOffSetToSave.Borehole1 != null && file.BoreholesOffSetToSave.Borehole1.Count > 0)
            {
                this.Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                this.Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();

                for (int i = 0; i < file.BoreholesOffSetToSave.Borehole1.Count; i++)
                {
                    this.Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                    {
                        boreholeLineNumber = file.BoreholesOffSetToSave.BoreholeLineNumber[i],
                        v1 = new Vector3(file.BoreholesOffSetToSave.Borehole1[i].X,file.BoreholesOffSetToSave.Borehole1[i].Y,file.BoreholesOffSetToSave.Borehole1[i].Z),
                        v2 = new Vector3(file.BoreholesOffSetToSave.Borehole2[i].X,file.BoreholesOffSetToSave.Borehole2[i].Y,file.BoreholesOffSetToSave.Borehole2[i].Z),
                        vStart = new Vector3(file.BoreholesOffSetToSave.BoreholeStart[i].X,file.BoreholesOffSetToSave.BoreholeStart[i].Y,file.BoreholesOffSetToSave.BoreholeStart[i].Z),
                        boreholeNumber = file.BoreholesOffSetToSave.BoreholeNumber[i],
                    });
                }

                // OffSet1 and OffSet2 are paired by index, and each pair becomes one two-vector
                // entry in offSets.
                for (int i = 0; i < file.BoreholesOffSetToSave.OffSet1.Count; i++)
                {
                    this.Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                    {
                        new Vector3(file.BoreholesOffSetToSave.OffSet1[i].X,file.BoreholesOffSetToSave.OffSet1[i].Y,file.BoreholesOffSetToSave.OffSet1[i].Z),
                        new Vector3(file.BoreholesOffSetToSave.OffSet2[i].X,file.BoreholesOffSetToSave.OffSet2[i].Y,file.BoreholesOffSetToSave.OffSet2[i].Z)
                    });
                }
            }

            for (int i = 0; i < file.GeometricPoints.Count; i++)
            {
                // Each saved point becomes a DrawPoint created with 0.3f and a fixed colour.
                this.Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(file.GeometricPoints[i].Position.X, file.GeometricPoints[i].Position.Y, file.GeometricPoints[i].Position.Z), 0.3f, this.Main.getXNA(), new
                            Microsoft.Xna.Framework.Color(178, 58, 0)));
                this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = file.GeometricPoints[i].CircleRadio;
                // A circleRadio below 0.1 clears both circle vertex buffers before updateCircle
                // runs.
                if(this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                {
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                }
                this.Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
            }



            // Lines are rebuilt after the points because each endpoint must refer to an existing
            // DrawPoint.
            for (int i = 0; i < file.GeometricLines.Count; i++)
            {
                Vector3 v1 = new Vector3(file.GeometricLines[i].Position1.X, file.GeometricLines[i].Position1.Y, file.GeometricLines[i].Position1.Z);
                Vector3 v2 = new Vector3(file.GeometricLines[i].Position2.X, file.GeometricLines[i].Position2.Y, file.GeometricLines[i].Position2.Z);
                bool useArrow = file.GeometricLines[i].UseArrow;

                // An endpoint is matched to the first loaded point within 0.15 of it. First throws
                // if none is that close.
                DrawPoint p1 = this.Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                DrawPoint p2 = this.Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);


                this.Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, this.Main, useArrow));
            }

            // afterOpenFile runs after boreholes, connections, points and lines are in place. It
            // runs before rock properties, blast information, fragmentation, the blast centre,
            // zones, rulers and extra costs are assigned below.
            this.Main.afterOpenFile();

            this.Main.RockProperties = file.RockProperties;
            this.Main.BlastInformation = file.BlastInformation;
            this.Main.ListFragmentation = file.ListFragmentation;
            this.Main.eliminateListFragmentation = false;
            this.Main.getTerrain().CenterOfBlast = file.CenterBlast;

            // GeometricalZone, GeometricalZoneColor and GeometricalZoneLabel are read at the same
            // index, one entry per zone.
            for (int i = 0; i < file.GeometricalZone.Count; i++)
            {
                List<DrawPoint> listPoints = new List<DrawPoint>();
                for (int j = 0; j < file.GeometricalZone[i].Count; j++)
                {
                    for (int u = 0; u < this.Main.backupsForCutAndExpand.geometricalPoints.Count; u++)
                    {
                        // Every loaded point within 0.01 of a saved vertex is added. A vertex near
                        // two points adds both, and a vertex with no match is skipped, so a zone
                        // can end up with fewer points than saved.
                        if (Vector3.Distance(this.Main.backupsForCutAndExpand.geometricalPoints[u].sphere.Position, new Vector3(file.GeometricalZone[i][j].X, file.GeometricalZone[i][j].Y, file.GeometricalZone[i][j].Z))
                            < 0.01f)
                        {
                            listPoints.Add(this.Main.backupsForCutAndExpand.geometricalPoints[u]);
                        }
                    }
                }

                // The colour is stored as a vector whose X, Y and Z are cast to int, which
                // truncates: 200.9 becomes 200.
                int r = (int)file.GeometricalZoneColor[i].X;
                int g = (int)file.GeometricalZoneColor[i].Y;
                int b = (int)file.GeometricalZoneColor[i].Z;


                this.Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(listPoints.Select(x => x.sphere.Position).ToList(), this.Main, listPoints, file.GeometricalZoneLabel[i],
                    new Color(r, g, b)));

            }

            // Rulers are rebuilt against the loaded BoreholesList, so this has to follow the
            // borehole region.
            this.Main.getTerrain().RulerList = rulerToSave.toBeLoaded(file.AllRules, this.Main.getTerrain().BoreholesList);

            // Extra costs are copied through getCopy rather than shared with the file object.
            this.Main.getTerrain().ExtraCosts = file.AllExtraCosts.Select(x => x.getCopy()).ToList();
            #endregion backupsVariables
            }
            catch (Exception ex)
            {
                this.Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
