/*
 * Loads a saved blast project into the running Main object. Holes, connections, charge rules,
 * crest and toe, backups and geometric elements are replaced, while the file's detonators and
 * explosives are merged into the catalogs already loaded. A saved catalog entry whose name clashes
 * with a differing existing entry is renamed with a "(n)" suffix, and each original-to-final name
 * pair is recorded so that charge rules, holes and surface connections can be remapped to it.
 * Holes are rebuilt before anything that finds them by Number, and geometric points before the
 * lines and zones that find them by distance. At the end the user is asked whether to adopt the
 * file's volume and coordinate-unit settings.
 */
namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO.Compression;
    using System.Linq;
    using System.Windows.Forms;
    using WinFormsGraphicsDevice.Class.Database;
    using WinFormsGraphicsDevice.Class.Elements_Class;
    using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
    using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
    using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
    using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
    using WinFormsGraphicsDevice.Class.General_Class;
    using WinFormsGraphicsDevice.Controles;

    public partial class LoadFile
    {
        /// <summary>
        /// Rebuilds the open project from the saved file held in Main.SaveFilesOpenFile. Any
        /// exception thrown below is shown to the user, and a partly loaded project can remain in place.
        /// </summary>
        private void load_1_4_53()
        {
            try
            {

                saveFiles SaveFile = Main.SaveFilesOpenFile;


                

                // Drawing is switched off while the collections below are swapped out; in this
                // method only the catch block sets the flag back to true.
                Main.canIBeDrawed = false;
                // Holes, connections, charge rules and crest/toe lists are emptied, but
                // AllDetonators and AllExplosives are not, so the file's entries are merged into
                // whatever those catalogs already hold.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();

                Main.AllChargeRules = new List<ChargeRule>();

                // Crest and toe each keep two parallel lists, the render spheres and the raw
                // points, and both are refilled in matching order further down.
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();


               

                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                

                    

                    // Guarantees a tool exists and is bound to Main during loading; it is replaced
                    // by a fresh instance once the holes are in place.
                    if (Main.ElectronicTool == null)
                        Main.ElectronicTool = new ElectronicTool();

                    Main.ElectronicTool.setMain(Main);

                    // Each entry maps a name used in the file to the name it ended up with in the
                    // catalog. An entry is added for every saved item that was inserted, even when
                    // the name did not change, so lookups by original name always find a target
                    // for inserted items.
                    List<replacedName> replacedDetonators = new List<replacedName>();
                    List<replacedName> replacedExplosives = new List<replacedName>();


                    #region "CHARGE VALUES"

                    // Scalar design values are taken from the file as they are; the map
                    // information is taken through getCopy.
                    Main.TheoreticalBurden = SaveFile.TheoreticalBurden;
                    Main.TheoreticalSpacing = SaveFile.TheoreticalSpacing;
                    Main.TheoreticalBenchHigh = SaveFile.TheoreticalBenchHigh;
                    Main.MapInformationAndStructures = SaveFile.MapInformationAndStructures.getCopy();
                    Main.getTerrain().AzimuthReference = SaveFile.AzimuthReference;



                    #endregion

                    #region "DETONATORS"

                    // Each saved detonator is inserted only when no identical catalog entry
                    // exists. The progress bar covers 0 to 20 here, so for example i = 5 of 10
                    // detonators gives (int)(0.5 * 20) = 10.
                    for (int i = 0; i < SaveFile.Detonators.Count; i++)
                    {
                        Main.getProgressBarItem().Value = (int)(i / (double)SaveFile.Detonators.Count * 20.0);
                        Detonator auxDetonator = SaveFile.Detonators[i];
                        // Non-electronic detonators must match on name, colour, length, scatter,
                        // both delay times and type to count as already present. Electronic ones
                        // are compared below without colour or times, because their timing is set
                        // per hole.
                        if (auxDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                        {

     

                            // When this condition holds, the saved detonator differs from every
                            // catalog entry, so it is added and may first need a new name.
                            if (!Main.AllDetonators.Any(x => x.Name == auxDetonator.Name && x.Color == auxDetonator.Color && x.Length == auxDetonator.Length && x.Name == auxDetonator.Name && x.Scatter == auxDetonator.Scatter && x.TimeInhole == auxDetonator.TimeInhole && x.TimeSurface == auxDetonator.TimeSurface && x.TypeDetonator == auxDetonator.TypeDetonator))
                            {
                                bool changeName = true;
                                int contDetonator = 2;
                                string backupDetonatorName = auxDetonator.Name;
                                // Tries the plain name first, then base(2), base(3) and so on
                                // until no catalog detonator uses it. For example, with "Det" and
                                // "Det(2)" taken, the loop settles on "Det(3)".
                                while (changeName)
                                {
                                    if (Main.AllDetonators.Any(x => x.Name == auxDetonator.Name))
                                    {
                                        auxDetonator.Name = backupDetonatorName + "(" + contDetonator.ToString() + ")";
                                        contDetonator++;
                                    }
                                    else
                                    {
                                        changeName = false;
                                    }
                                }
                                // The pair is recorded before the insert so that holes and
                                // connections that still carry the file's name can be redirected
                                // to the inserted detonator.
                                replacedDetonators.Add(new replacedName() { originalName = backupDetonatorName, replaced = auxDetonator.Name });
                                Main.AllDetonators.Add(auxDetonator);
                            }
                        }
                        else
                        {
                            // Electronic detonators are treated as the same when name, length,
                            // scatter and type agree; the saved delay times are ignored for this
                            // test.
                            if (!Main.AllDetonators.Any(x => x.Name == auxDetonator.Name && x.Length == auxDetonator.Length && x.Scatter == auxDetonator.Scatter && x.TypeDetonator == auxDetonator.TypeDetonator))
                            {
                              

                                bool changeName = true;
                                int contDetonator = 2;
                                string backupDetonatorName = auxDetonator.Name;
                         
                                // Same suffix search as for the other detonator types, starting at
                                // (2) and counting up past every name already in the catalog.
                                while (changeName)
                                {
                                    if (Main.AllDetonators.Any(x => x.Name == auxDetonator.Name))
                                    {
                                        auxDetonator.Name = backupDetonatorName + "(" + contDetonator.ToString() + ")";
                                        contDetonator++;
                                    }
                                    else
                                    {
                                        changeName = false;
                                    }
                                }

                                // Recorded even when the loop kept the original name, so the later
                                // remapping step is a no-op for that detonator.
                                replacedDetonators.Add(new replacedName() { originalName = backupDetonatorName, replaced = auxDetonator.Name });
                                Main.AllDetonators.Add(auxDetonator);
                            }
                        }

                    }
                    #endregion 

                    //INSERT EXPLOSIVES
                    #region "EXPLOSIVES"

                    List<Explosives> listExplosives = new List<Explosives>();

                    // New explosives are gathered into a staging list instead of the catalog, so
                    // the unused ones can be filtered out before insertion. Progress runs from 20
                    // to 40.
                    for (int i = 0; i < SaveFile.Explosives.Count; i++)
                    {
                        Main.getProgressBarItem().Value = (int)(20.0 + i / (double)SaveFile.Explosives.Count * 20.0);
                        Explosives auxExp = SaveFile.Explosives[i];
                        // An explosive counts as already present only when type and name match
                        // exactly and density, length, weight and width each differ by less than
                        // 0.001.
                        if (!Main.AllExplosives.Any(x => (Math.Abs(x.Density - auxExp.Density) < 0.001) && (Math.Abs(x.Length - auxExp.Length) < 0.001) && (Math.Abs(x.Weight - auxExp.Weight) < 0.001) && (Math.Abs(x.Width - auxExp.Width) < 0.001) && (x.TypeExplosive == auxExp.TypeExplosive) && x.ExplosiveName == auxExp.ExplosiveName))
                        {
                            bool changeName = true;
                            int contExplosives = 2;
                            string backupExpName = auxExp.ExplosiveName;
                            // The suffix search checks only names already in AllExplosives, not
                            // the ones staged earlier in this loop.
                            while (changeName)
                            {
                                if (Main.AllExplosives.Any(x => x.ExplosiveName == auxExp.ExplosiveName))
                                {
                                    auxExp.ExplosiveName = backupExpName + "(" + contExplosives.ToString() + ")";
                                    contExplosives++;
                                }
                                else
                                {
                                    changeName = false;
                                }
                            }
                            // The recorded pair and the staged explosive are appended together, so
                            // both lists keep the same index for the same explosive. The filter
                            // that follows relies on that alignment.
                            replacedExplosives.Add(new replacedName() { originalName = backupExpName, replaced = auxExp.ExplosiveName });
                            listExplosives.Add(auxExp);



                        }
                    }
                    // Only new explosives that are used are kept: those referenced by a charge
                    // rule, or by a hole with a positive inputed charge. The filter looks up the
                    // already renamed names; charge rules, which still use the file's names, are
                    // also matched by the original name.
                    listExplosives = listExplosives.Where((x, i) => SaveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == replacedExplosives[i].originalName) || SaveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0)).ToList();
                    // Only the explosives kept by the usage filter reach the catalog;
                    // replacedExplosives still holds pairs for the ones that were dropped.
                    Main.AllExplosives.AddRange(listExplosives);

                    #endregion

                    #region "CHARGE RULES"

                    // Gives each charge rule's explosive the final catalog name when its file name
                    // was recorded as replaced. Progress runs from 40 to 60.
                    for (int i = 0; i < SaveFile.ChargeRules.Count; i++)
                    {
                        Main.getProgressBarItem().Value = (int)(40.0 + i / (double)SaveFile.ChargeRules.Count * 20.0);
                        if (replacedExplosives.Any(x => x.originalName == SaveFile.ChargeRules[i].Explosive.ExplosiveName))
                        {
                            Explosives auxExp = SaveFile.ChargeRules[i].Explosive;
                            // First is safe here because the Any test on the line above guarantees
                            // a match.
                            var auxreplacedName = replacedExplosives.First(x => x.originalName == SaveFile.ChargeRules[i].Explosive.ExplosiveName);
                            auxExp.ExplosiveName = auxreplacedName.replaced;
                        }
                    }

                    // The saved rule list itself becomes the active rule set, replacing the empty
                    // list created at the start. This must happen before the holes are built,
                    // because each hole computes its charge cylinder against Main.AllChargeRules.
                    Main.AllChargeRules = SaveFile.ChargeRules;

                    #endregion

                    #region "BOREHOLES"
                    // Rebuilds each hole from its saved record and adds it to the terrain in file
                    // order. Progress runs from 60 to 80.
                    for (int i = 0; i < SaveFile.Boreholes.Count; i++)
                    {
                        Main.getProgressBarItem().Value = (int)(60.0 + i / (double)SaveFile.Boreholes.Count * 20.0);


                        #region "INPUTED CHARGE EXPLOSIVE"
                        // An empty explosive name means the hole has no inputed-charge explosive
                        // of its own and gets a default further down.
                        if (SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                        {
                            // A name the catalog does not know yet is added as is, so later holes
                            // with the same name resolve to this same explosive.
                            if (!Main.AllExplosives.Any(x => x.ExplosiveName == SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                            {
                                Main.AllExplosives.Add(SaveFile.Boreholes[i].InputedChargeExplosive);

                            }//reescreve o explosivo existente
                            else if (!Explosives.compareTwoExplosives(SaveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                            {

                                // Reached when the catalog has an explosive with this name whose
                                // values differ according to compareTwoExplosives. The first free
                                // suffix is found: for example, with "ANFO" and "ANFO(2)" taken,
                                // backupNumber ends at 3 and the new name is "ANFO(3)".
                                string backupExpName = SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;

                                int backupNumber = 2;

                                while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                                {
                                    backupNumber++;
                                }

                                string newName = backupExpName + "(" + backupNumber.ToString() + ")";
                                string newNameEx = SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;

                                //change the name of explosive to force this and the later holes to be with the same explosive configs
                                for (int z = i; z < SaveFile.Boreholes.Count; z++)
                                {
                                    // Renaming this hole and every later one that used the same
                                    // file name makes them all share the inserted explosive. Holes
                                    // before i are not touched.
                                    if (SaveFile.Boreholes[z].InputedChargeExplosive.ExplosiveName == newNameEx)
                                    {
                                        SaveFile.Boreholes[z].InputedChargeExplosive.ExplosiveName = newName;
                                    }
                                }


                                // The saved explosive is inserted under its new suffixed name, so
                                // the lookup a few lines below finds it.
                                Main.AllExplosives.Add(SaveFile.Boreholes[i].InputedChargeExplosive);


                            }
                        }


                        #endregion

                        // The constructor receives only the geometry defaults (angle, azimuth,
                        // diameter, stemming, subdrilling); every other saved field is assigned
                        // afterwards.
                        Borehole borehole1 = new Borehole(new DefaultBoreholeConfig()
                        {
                            Angle = SaveFile.Boreholes[i].Angle,
                            Azimuth = SaveFile.Boreholes[i].Azimuth,
                            Diameter = SaveFile.Boreholes[i].Diameter,
                            Stemming = SaveFile.Boreholes[i].Stemming,
                            Subdrilling = SaveFile.Boreholes[i].Subdrilling
                        }, true);

                        #region "BOREHOLE VALUES"
                        borehole1.Label = SaveFile.Boreholes[i].Label;
                        borehole1.Comment = SaveFile.Boreholes[i].Comment;
                        borehole1.Position = SaveFile.Boreholes[i].Position;
                        // The charge and void lists are assigned directly from the saved record,
                        // while deck, auxiliary deck and extra detonator lists below are mapped
                        // through getCopy.
                        borehole1.CylindricalChargeList = SaveFile.Boreholes[i].CylindricalCharge1;
                        borehole1.CylindricalVoidList =  SaveFile.Boreholes[i].CylindricalVoid1;
                        borehole1.FirstBoreholeLoad = SaveFile.Boreholes[i].First;
                        borehole1.Number = SaveFile.Boreholes[i].Number;
                        borehole1.LineNumber = SaveFile.Boreholes[i].LineNumber;//for Line Of Boreholes
                        borehole1.ChargeRuleCode = SaveFile.Boreholes[i].ChargeRule;
                        borehole1.Type = SaveFile.Boreholes[i].Type;

                        //boretrack
                        borehole1.BoretrackMeasure = SaveFile.Boreholes[i].Boretrack.Select(x=> new Vector3(x.X,x.Y,x.Z)).ToList(); //boreTrack result
                        borehole1.BoretrackNumber = SaveFile.Boreholes[i].BoretrackNumber; // borre hole number acumulate
                        borehole1.BoretrackAzimuth = SaveFile.Boreholes[i].BoretrackAzimuth;

                        borehole1.WaterColumn = SaveFile.Boreholes[i].WaterColumn;

                        // Burden and spacing positions are rebuilt as new Vector3 values from the
                        // saved X, Y and Z components.
                        borehole1.PositionBurden = new Vector3(SaveFile.Boreholes[i].PositionBurden.X, SaveFile.Boreholes[i].PositionBurden.Y, SaveFile.Boreholes[i].PositionBurden.Z); //Burden position deck
                        borehole1.PositionSpacing = new Vector3(SaveFile.Boreholes[i].PositionSpacing.X, SaveFile.Boreholes[i].PositionSpacing.Y, SaveFile.Boreholes[i].PositionSpacing.Z); //Spacing position deck
                        borehole1.UseBurdenVectorPosition = SaveFile.Boreholes[i].UseBurdenPosition; //use Burden
                        borehole1.UseSpacingVectorPostion = SaveFile.Boreholes[i].UseSpacingPosition; //use spacing

                        borehole1.Crushing = SaveFile.Boreholes[i].Crushing;

                        // Each deck entry goes through getCopy before it is stored on the hole.
                        borehole1.Deck = SaveFile.Boreholes[i].Deck.Select(x=> x.getCopy()).ToList();
                        borehole1.DecksAux = SaveFile.Boreholes[i].DeckAux.Select(x=> x.getCopy()).ToList(); 
                        borehole1.ExtraDetonators = SaveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList(); // Save Extra Detonators
                        borehole1.GlobalId = SaveFile.Boreholes[i].GlobalId; //id

                        borehole1.InputedCharge = SaveFile.Boreholes[i].InputedCharge;


                        // Chooses the explosive in three cases. An empty name gives the first
                        // catalog explosive not named "DECK". A name found in the catalog gives
                        // that entry. Any other name also falls back to the first non-"DECK"
                        // explosive. First throws if the catalog holds only "DECK" entries, which
                        // ends the load in the catch block.
                        borehole1.InputedChargeExplosive = SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() : (Main.AllExplosives.Any(x => x.ExplosiveName == SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)) ? Main.AllExplosives.First(x => x.ExplosiveName == SaveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First(); //Normal charge
                        borehole1.Drilling = SaveFile.Boreholes[i].Drilling; //Drilling Basket Selected
                        borehole1.CalculateBurden = SaveFile.Boreholes[i].CalculateBurden; // Automatic or manual Burden
                        // A drilling record without a name is replaced by one built from the hole
                        // diameter times 1000, rounded. For example, a diameter of 0.1143 gives
                        // 114.3, rounded to 114, so the record is Name "114", Diameter 114 and
                        // Price 0.
                        if(borehole1.Drilling.Name == "")
                        {
                            borehole1.Drilling = new Class.TerrainClass.Drilling() { Name = (string.Format("{0:0}", Math.Round(borehole1.Diameter * 1000, 0))), Diameter = (int)Math.Round(borehole1.Diameter * 1000, 0), Price = 0 };
                        }
                            // Runs after the boretrack measure, number and azimuth have been
                            // assigned, because it works from those fields.
                            borehole1.calculateBoretrackShape();
                        #endregion



                        #region "INHOLE DETONATOR"
                        // The saved detonator name is first redirected through replacedDetonators,
                        // so a hole whose detonator was renamed at insert time points to the
                        // renamed catalog entry.
                        if (SaveFile.Boreholes[i].DetonatorName != "")
                        {
                            //change the name only if is necessary
                            if (replacedDetonators.Any(x => x.originalName == SaveFile.Boreholes[i].DetonatorName))
                            {
                                SaveFile.Boreholes[i].DetonatorName = replacedDetonators.First(x => x.originalName == SaveFile.Boreholes[i].DetonatorName).replaced;
                            }

                            // If no catalog detonator has the name, InholeDetonator keeps whatever
                            // the Borehole constructor gave it.
                            if(Main.AllDetonators.Any(x => x.Name == SaveFile.Boreholes[i].DetonatorName))
                            {
                                Detonator auxDetonator = Main.AllDetonators.First(x => x.Name == SaveFile.Boreholes[i].DetonatorName);

                                // Non-electronic holes share the catalog Detonator instance
                                // itself.
                                if (auxDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                                {
                                    borehole1.InholeDetonator = auxDetonator;
                                }
                                else
                                {
                                    // Electronic holes each get their own Detonator whose in-hole
                                    // time is the hole's saved detonating time, with surface time
                                    // 0 and the catalog price, so per-hole timing does not change
                                    // the catalog entry.
                                    borehole1.InholeDetonator = new Detonator() { Name = auxDetonator.Name, TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = SaveFile.Boreholes[i].DetonatingTime, Price = auxDetonator.Price };
                                    borehole1.DetonatingTime = SaveFile.Boreholes[i].DetonatingTime;
                                }
                            }  
                        }
                        #endregion

                        // The hole is added before the length update and charge calculation, which
                        // both act on the list's last element, the hole just added.
                        Main.getTerrain().BoreholesList.Add(borehole1);
                        


                        // The saved length is applied after the geometry, decks and explosive are
                        // set.
                        Main.getTerrain().BoreholesList.Last().updateLength(SaveFile.Boreholes[i].Lenght);

                        // Charge is computed from the hole's rule code against the rule list
                        // assigned earlier.
                        ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode,Main.getTerrain().BoreholesList.Last(),Main.AllChargeRules);
                    }
                    #endregion

                    #region "ELECTRONIC DETONATORS"

                    // A fresh tool bound to Main replaces the one prepared at the start, so the
                    // electronic connections below are built from empty state.
                    Main.ElectronicTool = new ElectronicTool(Main);

                    Main.ElectronicTool.connectionInterHoles = new List<holesAndElectronic>();
                    // Each saved pair of hole numbers is resolved to the first loaded hole with
                    // that Number; a number with no match becomes null. If two holes share a
                    // Number, the first in BoreholesList wins.
                    Main.ElectronicTool.connectionInterHoles = SaveFile.ElectronicTool.connectionInterHoles.Select(x => new holesAndElectronic() { b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null, b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null, Time1 = x.time1, Time2 = x.time2 }).ToList();

                    // Pairs where either hole could not be resolved are dropped, so every
                    // remaining entry refers to two loaded holes.
                    Main.ElectronicTool.connectionInterHoles = Main.ElectronicTool.connectionInterHoles.Count == 0 ? new List<holesAndElectronic>() : Main.ElectronicTool.connectionInterHoles.Where(x => x.b1 != null && x.b2 != null).ToList();

                    // Inter-row timing pairs are resolved by hole Number in the same way and then
                    // filtered for missing holes.
                    Main.ElectronicTool.connectionInterRows = SaveFile.ElectronicTool.connectionInterRows.Select(x => new holesAndElectronic() { b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null, b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null, Time1 = x.time1, Time2 = x.time2 }).ToList();
                    Main.ElectronicTool.connectionInterRows = Main.ElectronicTool.connectionInterRows.Count == 0 ? new List<holesAndElectronic>() : Main.ElectronicTool.connectionInterRows.Where(x => x.b1 != null && x.b2 != null).ToList();


                    // Drag-connect entries keep their saved interval and are resolved to holes by
                    // Number, with unresolved ends dropped on the next line.
                    Main.ListAuxELectronicDragConnect = SaveFile.AuxELectronicDragConnectSaveFile.listAuxELectronicDragConnect.Select(x => new auxELectronicDragConnect() { b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null, b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,interval = x.interval }).ToList();

                    Main.ListAuxELectronicDragConnect = Main.ListAuxELectronicDragConnect.Count == 0 ? new List<auxELectronicDragConnect>() : Main.ListAuxELectronicDragConnect.Where(x => x.b1 != null && x.b2 != null).ToList();
                    #endregion

                    #region "Connections"

                    // Surface connections are rebuilt after all holes exist. Progress runs from 80
                    // to 90.
                    for (int i = 0; i < SaveFile.Connections.Count; i++)
                    {
                        Main.getProgressBarItem().Value = (int)(80.0 + i / (double)SaveFile.Connections.Count * 10.0);

                        // Redirects the connection's detonator name to the name it got in the
                        // catalog, as was done for in-hole detonators.
                        if (replacedDetonators.Any(x => x.originalName == SaveFile.Connections[i].DetonatorName))
                        {
                            SaveFile.Connections[i].DetonatorName = replacedDetonators.First(x => x.originalName == SaveFile.Connections[i].DetonatorName).replaced;
                        }

                        // Both holes and the detonator are found with First. If a saved hole
                        // number or detonator name is missing, an exception is thrown and the load
                        // stops in the catch block, unlike the electronic pairs, which are
                        // filtered instead.
                        Connection auxConnection = new Connection(Main)
                        {
                            Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == SaveFile.Connections[i].Borehole1),
                            Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == SaveFile.Connections[i].Borehole2),
                            Main = Main,
                            Detonator = Main.AllDetonators.First(x => x.Name == SaveFile.Connections[i].DetonatorName)
                        };

                        Main.getTerrain().ListConnections.Add(auxConnection);

                        // update is called only after the connection is in the terrain list, on
                        // that same newly added object.
                        Main.getTerrain().ListConnections.Last().update();
                    }

                // Each crest point gets a render sphere of radius 0.1 in the crest colour and is
                // also stored as a raw point, keeping both lists the same length and order.
                for (int i = 0; i < SaveFile.Crest.Count; i++)
                {

                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(SaveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));

                    Main.getTerrain().CrestAndToe.Crest.Add(SaveFile.Crest[i]);


                }
                // Toe points are loaded the same way as crest points, using the toe colour.
                for (int i = 0; i < SaveFile.Toe.Count; i++)
                {

                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(SaveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));

                    Main.getTerrain().CrestAndToe.Toe.Add(SaveFile.Toe[i]);


                }
                #endregion

                #region "BACKUPS FOR CUT AND EXPAND"

                // The cut-and-expand backup is rebuilt from scratch. Its point and line lists
                // start empty and are filled by the geometric section below.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();

                Main.backupsForCutAndExpand.benchAzimuth = SaveFile.BackupBench.benchAzimuth;
                // The bench colour comes from the current configuration rather than from the file;
                // the other bench values come from the saved backup.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = SaveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = SaveFile.BackupBench.benchLevel;
                Main.backupsForCutAndExpand.connectionPath = SaveFile.ElectronicPath;
                Main.backupsForCutAndExpand.ExtraChargeData = SaveFile.ExtraChargeData;
                Main.backupsForCutAndExpand.layerConfiguration = SaveFile.LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = SaveFile.LayerIndex;
                Main.backupsForCutAndExpand.layerPoints = SaveFile.LayerPoints;
                Main.backupsForCutAndExpand.VerticalLine = SaveFile.BackupBench.VerticalLine;


                if (Main.backupsForCutAndExpand.electronicPolyTool == null)
                {
                    Main.backupsForCutAndExpand.electronicPolyTool = new List<polyLineAux>();
                }

                // The saved poly-lines are mapped through getCopy into the backup.
                Main.backupsForCutAndExpand.electronicPolyTool = SaveFile.ElectronicPolyLinesTool.Select(x => x.getCopy()).ToList(); 


                #endregion

                #region "LOAD LINE BOREHOLES OFFSET"


                // Line-offset data is restored only when the file has a non-empty Borehole1 list;
                // otherwise LineBoreholesOffSetBackup keeps the value it had before loading.
                if (SaveFile.BoreholesOffSetToSave != null)
                {

                    if(SaveFile.BoreholesOffSetToSave.Borehole1 !=null && SaveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                    {
                        Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                        // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read
                        // at the same index as Borehole1, so they must be at least as long. A
                        // shorter list throws and ends the load.
                        for (int i = 0; i < SaveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber() {boreholeLineNumber = SaveFile.BoreholesOffSetToSave.BoreholeLineNumber[i], v1 = new Vector3(SaveFile.BoreholesOffSetToSave.Borehole1[i].X, SaveFile.BoreholesOffSetToSave.Borehole1[i].Y, SaveFile.BoreholesOffSetToSave.Borehole1[i].Z), v2 = new Vector3(SaveFile.BoreholesOffSetToSave.Borehole2[i].X, SaveFile.BoreholesOffSetToSave.Borehole2[i].Y,SaveFile.BoreholesOffSetToSave.Borehole2[i].Z),vStart= new Vector3(SaveFile.BoreholesOffSetToSave.BoreholeStart[i].X, SaveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, SaveFile.BoreholesOffSetToSave.BoreholeStart[i].Z), boreholeNumber = SaveFile.BoreholesOffSetToSave.BoreholeNumber[i] });


                        }
                        // OffSet1 and OffSet2 are paired by index, and each pair becomes a
                        // two-point list.
                        for (int i = 0; i < SaveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() {  new Vector3(SaveFile.BoreholesOffSetToSave.OffSet1[i].X, SaveFile.BoreholesOffSetToSave.OffSet1[i].Y,  SaveFile.BoreholesOffSetToSave.OffSet1[i].Z), new Vector3(SaveFile.BoreholesOffSetToSave.OffSet2[i].X, SaveFile.BoreholesOffSetToSave.OffSet2[i].Y,  SaveFile.BoreholesOffSetToSave.OffSet2[i].Z) });

                        }

                    }
                }
                #endregion



                #region "Geometrical Elements"

                // Points are recreated first because the lines and zones below find their
                // endpoints by position among these points. Each point uses size 0.30 and colour
                // (178, 58, 0).
                for (int i = 0; i < SaveFile.GeometricPoints.Count; i++)
                {

                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(SaveFile.GeometricPoints[i].Position.X, SaveFile.GeometricPoints[i].Position.Y, SaveFile.GeometricPoints[i].Position.Z), 0.30f, Main.getXNA(), new Color(178, 58, 0)));

                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = SaveFile.GeometricPoints[i].CircleRadio;

                    // A radius below 0.1 clears both circle vertex buffers before updateCircle
                    // runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();

                }
                for (int i = 0; i < SaveFile.GeometricLines.Count; i++)
                {

                    Vector3 v1 = new Vector3(SaveFile.GeometricLines[i].Position1.X, SaveFile.GeometricLines[i].Position1.Y, SaveFile.GeometricLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(SaveFile.GeometricLines[i].Position2.X, SaveFile.GeometricLines[i].Position2.Y, SaveFile.GeometricLines[i].Position2.Z);
                    bool useArrow = SaveFile.GeometricLines[i].UseArrow;


                    // Each line endpoint is matched to the first loaded point within 0.15 of the
                    // saved position; if none is that close, First throws and the load stops.
                    DrawPoint d1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                    DrawPoint d2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(d1, d2, Main, useArrow));
                }



                #endregion

                // Called after holes, connections, crest/toe and geometry are in place; rock
                // properties, blast information, fragmentation and the blast centre are assigned
                // only after it returns.
                Main.afterOpenFile();

                    Main.RockProperties = SaveFile.RockProperties;
                    Main.BlastInformation = SaveFile.BlastInformation;
                    Main.ListFragmentation = SaveFile.ListFragmentation;

                    // The flag is set to false after the saved fragmentation list has been
                    // assigned.
                    Main.eliminateListFragmentation = false; //JUST CHANGE IT TO FALSE

                    Main.getTerrain().CenterOfBlast = SaveFile.CenterBlast;

                //load geometrical zones
                for (int i = 0; i < SaveFile.GeometricalZone.Count; i++)
                {
                    // For each saved zone vertex, every loaded point within 0.01 is added. A
                    // vertex with no nearby point adds nothing, and points closer together than
                    // that can add more than one.
                    List<DrawPoint> auxListPoints = new List<DrawPoint>();
                    for (int z = 0; z < SaveFile.GeometricalZone[i].Count; z++)
                    {
                        for (int b = 0; b < Main.backupsForCutAndExpand.geometricalPoints.Count; b++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[b].sphere.Position, new Vector3(SaveFile.GeometricalZone[i][z].X, SaveFile.GeometricalZone[i][z].Y, SaveFile.GeometricalZone[i][z].Z)) < 0.01f)
                            {
                                auxListPoints.Add(Main.backupsForCutAndExpand.geometricalPoints[b]);
                            }
                        }
                    }

                    // The zone colour is stored as a vector and each component is truncated to an
                    // int channel. For example, 178.9 becomes 178.
                    int r = (int)SaveFile.GeometricalZoneColor[i].X;
                    int g = (int)SaveFile.GeometricalZoneColor[i].Y;
                    int bl = (int)SaveFile.GeometricalZoneColor[i].Z;

                    // The label, colour and all six blast-volume values are read at the same index
                    // i as the zone, so those saved lists must be at least as long as
                    // GeometricalZone.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(auxListPoints.Select(x => x.sphere.Position).ToList(), Main, SaveFile.GeometricalZoneLabel[i], new Color(r, g, bl),true, auxListPoints) { BlastVolume = SaveFile.GeometricalZoneBlastVolume[i], BlastVolumeToe = SaveFile.GeometricalZoneBlastVolumeToe[i], BlastVolumeExcluded = SaveFile.GeometricalZoneBlastVolumeExcluded[i], IsBlastVolume = SaveFile.GeometricalZoneIsBlastVolume[i], IsBlastVolumeToe = SaveFile.GeometricalZoneIsBlastVolumeToe[i], IsBlastVolumeExcluded = SaveFile.GeometricalZoneIsBlastVolumeExcluded[i] });
                }


                // Creates the electronic poly-line tool only when the terrain does not already
                // have one.
                if (Main.getTerrain().PolyLinesToolElectronic == null)
                    {
                        Main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(Main);
                    }


                    // Rulers are rebuilt against the freshly loaded hole list.
                    Main.getTerrain().RulerList = rulerToSave.toBeLoaded(SaveFile.AllRules, Main.getTerrain().BoreholesList);


                //All Extra Costs
                Main.getTerrain().ExtraCosts = SaveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();

                
                    // The file stores the volume method as an int: 0 means By Holes, 1 means
                    // Convex Hull, and any other value means Manual Polygon. The user is asked
                    // only when this differs from the current setting.
                    if (SaveFile.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet)
                    {
                        if (MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet.ToString() + " to calculate the volume of the blast. The file was saved using the method: " + (SaveFile.VolumeCalculationMethod == 0 ? "By Holes" : SaveFile.VolumeCalculationMethod == 1 ? "Convex Hull" : "Manual Polygon") + ".\nDo you want to change your actual method?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // On Yes, the new method is written to the in-memory configuration,
                            // the database and Main, so the choice persists beyond this session.
                            Main.getConfiguration().VolumeMet = (SaveFile.VolumeCalculationMethod == 0 ? Configuration.volumeMethod.ByHoles : SaveFile.VolumeCalculationMethod == 1 ? Configuration.volumeMethod.ConvexHull : Configuration.volumeMethod.ManualPolygon);
                            DatabaseUpdate.updateConfiguration("VolumeMet", SaveFile.VolumeCalculationMethod);
                            Main.setVolumeMethod(SaveFile.VolumeCalculationMethod);
                        }
                    } 

                    // The bench question is asked only when the method in effect after the
                    // previous prompt is not ByHoles and the file's bench choice differs from the
                    // current one.
                    if (Main.getConfiguration().VolumeMet != Configuration.volumeMethod.ByHoles && SaveFile.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench)
                    {
                        if (MessageBox.Show((SaveFile.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" : "Was used the hole's length to calculate the volume.\nDo you want to use it?"), "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            Main.getConfiguration().CalculateVolumeMethodUseBench = SaveFile.VolumeCalculationUseBench;
                            DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", SaveFile.VolumeCalculationUseBench == true ? 1 : 0);
                            Main.setUseBenchForVolume(SaveFile.VolumeCalculationUseBench);
                        }
                    }
                    // A Yes answer stores the file's feet/meters choice both in the database and
                    // in the in-memory configuration.
                    if(SaveFile.ShowCoordinatesInFeet != Main.getConfiguration().ShowCoordinatesInFeet)
                    {
                        if (MessageBox.Show("This file was saved showing the coordinates in "+ (SaveFile.ShowCoordinatesInFeet ? "feet" : "meters") + ".\nDo you want update your options to see your coordinates in "+(SaveFile.ShowCoordinatesInFeet ? "feet" : "meters")+"?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            DatabaseUpdate.updateConfiguration("showCoordinatesInFeet", SaveFile.ShowCoordinatesInFeet == true ? 1 : 0);
                            Main.getConfiguration().ShowCoordinatesInFeet = SaveFile.ShowCoordinatesInFeet;
                        }
                    }
            }
            catch (Exception ex)
            {

                // Re-enables drawing, which was switched off at the start, before the error
                // message is shown.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }



    }
}
