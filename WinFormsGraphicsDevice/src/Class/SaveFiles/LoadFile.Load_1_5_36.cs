/*
 * Loads a saved blast design into the running session by replacing the terrain's holes,
 * connections, crest and toe, and merging the file's detonators and explosives into the libraries
 * already in memory. Name clashes in the libraries are settled by adding a "(n)" suffix. Each
 * clash is recorded so that charge rules, holes and connections can find the renamed entry. Holes
 * are built only after charge rules are in place, because each hole computes its charge cylinder
 * from them. Links between holes, electronic timing, rulers and drawing aids are then resolved
 * against the new hole list by hole Number. The user is asked about differing volume and unit
 * settings last.
 */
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
using WinFormsGraphicsDevice.Controles;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {                      

        /// <summary>
        /// Rebuilds the session from this.Main.SaveFilesOpenFile. Session lists are cleared first,
        /// then catalogs are merged, then holes are built against the merged catalogs, then links
        /// between holes are resolved by hole Number. Any exception stops the load wherever it
        /// happens, is shown to the user and turns drawing back on, so the session may be left half loaded.
        /// </summary>
        private void load_1_5_36()
        {
            try
            {
                // Drawing stays off while the session lists are swapped. This method turns it back
                // on only in the failure path.
                this.Main.canIBeDrawed = false;

                // Only terrain lists and charge rules are reset here. AllDetonators and
                // AllExplosives keep their current entries, and the file's entries are merged into
                // them.
                this.Main.getTerrain().BoreholesList = new List<Borehole>();
                this.Main.getTerrain().ListConnections = new List<Connection>();
                this.Main.AllChargeRules = new List<ChargeRule>();
                this.Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                this.Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                this.Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                this.Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                saveFiles saveFile = this.Main.SaveFilesOpenFile;

                // A tool is needed before the hole loop so that setMain has a target. It is
                // replaced further down when any loaded hole uses an electronic detonator.
                if (this.Main.ElectronicTool == null)
                {
                    this.Main.ElectronicTool = new ElectronicTool();
                }

                this.Main.ElectronicTool.setMain(this.Main);

                // Each list holds one pair per library entry that this load adds, mapping the name
                // in the file to the name used in the session. The name is unchanged when there
                // was no clash. The first list is for detonators and the second is for explosives.
                List<replacedName> replacedNames = new List<replacedName>();
                List<replacedName> replacedNamesExp = new List<replacedName>();

                this.Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                this.Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                this.Main.TheoreticalBenchHigh = saveFile.TheoreticalBenchHigh;

                this.Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();
                this.Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;

                #region Detonators

                // Detonators fill the first fifth of the progress bar. For example, with 5
                // detonators, x = 3 gives 20 * 3 / 5 = 12.
                for (int x = 0; x < saveFile.Detonators.Count; x++)
                {
                    this.Main.getProgressBarItem().Value = (int)(20 * x / (double)(saveFile.Detonators.Count));
                    Detonator detonator = saveFile.Detonators[x];

                    // Non-electronic detonators count as already present only when name, color,
                    // length, scatter, both times and type all match. Electronic ones are compared
                    // on name, length, scatter and type only, because their timing is set per
                    // hole.
                    if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        // A detonator that fully matches a library entry is skipped and gets no
                        // rename pair. Holes that name it still find it under the same name.
                        if (!this.Main.AllDetonators.Any(delegate (Detonator d)
                        {
                            return d.Name == detonator.Name && d.Color == detonator.Color && d.Length == detonator.Length && d.Name == detonator.Name && d.Scatter == detonator.Scatter && d.TimeInhole == detonator.TimeInhole && d.TimeSurface == detonator.TimeSurface && d.TypeDetonator == detonator.TypeDetonator;
                        }))
                        {
                            bool nameRepeat = true;
                            int countRepeat = 2;
                            string name = detonator.Name;

                            // The loop checks the detonator's current name on each pass. "X" is
                            // tried first, then "X(2)", then "X(3)", and so on, until no library
                            // entry has that name.
                            while (nameRepeat)
                            {
                                if (this.Main.AllDetonators.Any(delegate (Detonator d)
                                {
                                    return d.Name == detonator.Name;
                                }))
                                {
                                    detonator.Name = name + "(" + countRepeat.ToString() + ")";
                                    countRepeat++;
                                }
                                else
                                {
                                    nameRepeat = false;
                                }
                            }

                            replacedNames.Add(new replacedName
                            {
                                originalName = name,
                                replaced = detonator.Name
                            });

                            // The object from the save file itself is added to the library,
                            // carrying its possibly changed Name.
                            this.Main.AllDetonators.Add(detonator);
                        }
                    }
                    else
                    {
                        // Same clash handling as the non-electronic branch, using the shorter
                        // equality test described above.
                        if (!this.Main.AllDetonators.Any(delegate (Detonator d)
                        {
                            return d.Name == detonator.Name && d.Length == detonator.Length && d.Scatter == detonator.Scatter && d.TypeDetonator == detonator.TypeDetonator;
                        }))
                        {
                            bool nameRepeat = true;
                            int countRepeat = 2;
                            string name = detonator.Name;

                            while (nameRepeat)
                            {
                                if (this.Main.AllDetonators.Any(delegate (Detonator d)
                                {
                                    return d.Name == detonator.Name;
                                }))
                                {
                                    detonator.Name = name + "(" + countRepeat.ToString() + ")";
                                    countRepeat++;
                                }
                                else
                                {
                                    nameRepeat = false;
                                }
                            }

                            replacedNames.Add(new replacedName
                            {
                                originalName = name,
                                replaced = detonator.Name
                            });

                            this.Main.AllDetonators.Add(detonator);
                        }
                    }
                }

                #endregion

                #region Explosives

                // New explosives are gathered here rather than added at once, so they can be
                // filtered before they enter the library. The rename test therefore sees only
                // entries that were in the library before this load.
                List<Explosives> newExplosives = new List<Explosives>();

                for (int x = 0; x < saveFile.Explosives.Count; x++)
                {
                    // Explosives fill 20 to 40 on the progress bar.
                    this.Main.getProgressBarItem().Value = 20 + (int)(20 * x / (double)(saveFile.Explosives.Count));
                    var explosive = saveFile.Explosives[x];

                    // Numeric fields match within 0.001, so small rounding differences between the
                    // file and the library do not create a new entry. The name and type must match
                    // exactly.
                    if (!this.Main.AllExplosives.Any(delegate (Explosives e)
                    {
                        return Math.Abs(e.Density - explosive.Density) < 0.001d && Math.Abs(e.Length - explosive.Length) < 0.001d && Math.Abs(e.Weight - explosive.Weight) < 0.001d && Math.Abs(e.Width - explosive.Width) < 0.001d && e.TypeExplosive == explosive.TypeExplosive && e.ExplosiveName == explosive.ExplosiveName;
                    }))
                    {
                        bool nameRepeat = true;
                        int countRepeat = 2;
                        string explosiveName = explosive.ExplosiveName;

                        // Suffixes start at 2, as for detonators. The name clash is checked only
                        // against the library, not against other explosives added in this same
                        // loop.
                        while (nameRepeat)
                        {
                            if (this.Main.AllExplosives.Any(delegate (Explosives e)
                            {
                                return e.ExplosiveName == explosive.ExplosiveName;
                            }))
                            {
                                explosive.ExplosiveName = explosiveName + "(" + countRepeat.ToString() + ")";
                                countRepeat++;
                            }
                            else
                            {
                                nameRepeat = false;
                            }
                        }

                        replacedNamesExp.Add(new replacedName
                        {
                            originalName = explosiveName,
                            replaced = explosive.ExplosiveName
                        });

                        // newExplosives and replacedNamesExp are appended together, so index i in
                        // one matches index i in the other in the filter below.
                        newExplosives.Add(explosive);
                    }
                }

                // Only new explosives that are used are kept. Use means a charge rule names the
                // explosive by its new or original name, or a hole has a positive inputed charge
                // with that name. Unused ones are dropped, but their rename pairs stay in
                // replacedNamesExp.
                newExplosives = newExplosives.Where((Explosives x, int i) => saveFile.ChargeRules.Any((ChargeRule p) => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == replacedNamesExp[i].originalName) || saveFile.Boreholes.Any((boreholesFile p) => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0.0)).ToList();
                this.Main.AllExplosives.AddRange(newExplosives);

                #endregion

                #region Charge Rule

                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    // Charge rules fill 40 to 60 on the progress bar.
                    this.Main.getProgressBarItem().Value = 40 + (int)(20 * i / (double)(saveFile.ChargeRules.Count));

                    // Each rule's explosive is renamed in place to its session name, so rules and
                    // library agree. Rules for explosives that matched an existing entry need no
                    // change.
                    if (replacedNamesExp.Any((replacedName x) => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Explosives explosive = saveFile.ChargeRules[i].Explosive;
                        var replaced = replacedNamesExp.First((replacedName x) => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        explosive.ExplosiveName = replaced.replaced;
                    }
                }

                // The session now holds the save file's own rule list. This must happen before the
                // hole loop, because calculateChargeCylinder reads AllChargeRules.
                this.Main.AllChargeRules = saveFile.ChargeRules;

                #endregion

                #region Boreholes

                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    // Holes fill 60 to 80 on the progress bar.
                    this.Main.getProgressBarItem().Value = 60 + (int)(20 * i / (double)(saveFile.Boreholes.Count));

                    // A hole's inputed explosive is merged by name. It is added when no library
                    // entry has that name, and renamed when an entry with that name differs
                    // according to compareTwoExplosives. An empty name skips the merge and falls
                    // back to a default below.
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        if (!this.Main.AllExplosives.Any((Explosives x) => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            this.Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else if (!Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, this.Main.AllExplosives.First((Explosives x) => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                        {
                            string backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            int backupNumber = 2;

                            // Unlike the loops above, this one tests candidate names directly. For
                            // example, "ANFO" with "ANFO(2)" already in the library yields
                            // "ANFO(3)".
                            while (this.Main.AllExplosives.Any((Explosives x) => x.ExplosiveName == backupExpName + "(" + backupNumber + ")"))
                            {
                                backupNumber++;
                            }

                            string newName = backupExpName + "(" + backupNumber + ")";
                            string originalNameId = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;

                            // This and every later hole in the file that uses the clashing name is
                            // renamed to the new name, so later iterations find
                            // the new catalog entry.
                            for (int x = i; x < saveFile.Boreholes.Count; x++)
                            {
                                if (saveFile.Boreholes[x].InputedChargeExplosive.ExplosiveName == originalNameId)
                                {
                                    saveFile.Boreholes[x].InputedChargeExplosive.ExplosiveName = newName;
                                }
                            }
                            // Because the rename loop starts at i, this hole's explosive already
                            // carries newName when it is added to the library.
                            this.Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                    }

                    // Geometry that the constructor needs goes in through the config. All other
                    // saved fields are copied onto the instance afterwards.
                    Borehole borehole = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    }, true);

                    borehole.Label = saveFile.Boreholes[i].Label;
                    borehole.Comment = saveFile.Boreholes[i].Comment;
                    borehole.Position = saveFile.Boreholes[i].Position;

                    // The charge and void lists are assigned as the file's list objects. Decks,
                    // auxiliary decks and extra detonators below go through getCopy instead.
                    borehole.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    borehole.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    borehole.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    borehole.Number = saveFile.Boreholes[i].Number;
                    borehole.LineNumber = saveFile.Boreholes[i].LineNumber;
                    borehole.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    borehole.Type = saveFile.Boreholes[i].Type;
                    borehole.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select((boreholesFile.myVector3 x) => new Vector3(x.X, x.Y, x.Z)).ToList();
                    borehole.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    borehole.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    borehole.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    borehole.PositionBurden = new Vector3((float)saveFile.Boreholes[i].PositionBurden.X, (float)saveFile.Boreholes[i].PositionBurden.Y, (float)saveFile.Boreholes[i].PositionBurden.Z);
                    borehole.PositionSpacing = new Vector3((float)saveFile.Boreholes[i].PositionSpacing.X, (float)saveFile.Boreholes[i].PositionSpacing.Y, (float)saveFile.Boreholes[i].PositionSpacing.Z);
                    borehole.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    borehole.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    borehole.Crushing = saveFile.Boreholes[i].Crushing;
                    borehole.Deck = saveFile.Boreholes[i].Deck.Select((deck x) => x.getCopy()).ToList();
                    borehole.DecksAux = saveFile.Boreholes[i].DeckAux.Select((deckAux x) => x.getCopy()).ToList();
                    borehole.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select((ExtraDetonator x) => x.getCopy()).ToList();
                    borehole.GlobalId = saveFile.Boreholes[i].GlobalId;
                    borehole.InputedCharge = saveFile.Boreholes[i].InputedCharge;

                    // The hole is linked to the library explosive by name. When the name is empty
                    // or not found, it falls back to the first library entry not named "DECK".
                    // First throws if no such entry exists, and that aborts the load through the
                    // outer catch.
                    borehole.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? this.Main.AllExplosives.Where((Explosives x) => x.ExplosiveName != "DECK").First() : (this.Main.AllExplosives.Any((Explosives x) => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ? this.Main.AllExplosives.First((Explosives x) => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) : this.Main.AllExplosives.Where((Explosives x) => x.ExplosiveName != "DECK").First());

                    borehole.Drilling = saveFile.Boreholes[i].Drilling;
                    borehole.CalculateBurden = saveFile.Boreholes[i].CalculateBurden;

                    // A drilling with an empty name is rebuilt from the hole's diameter times
                    // 1000, rounded. For example, 0.165 gives the name "165" and Diameter 165,
                    // with Price 0.
                    if (borehole.Drilling.Name == "")
                    {
                        borehole.Drilling = new Drilling
                        {
                            Name = string.Format("{0:0}", Math.Round((double)(borehole.Diameter * 1000f))),
                            Diameter = (int)Math.Round((double)(borehole.Diameter * 1000f)),
                            Price = 0.0
                        };
                    }

                    // Runs after BoretrackMeasure and the related fields are set, since the shape
                    // is computed from them.
                    borehole.calculateBoretrackShape();

                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // The rename map is applied to the save file's own hole record, so the
                        // lookup below uses the session name.
                        if (replacedNames.Any((replacedName x) => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            saveFile.Boreholes[i].DetonatorName = replacedNames.First((replacedName x) => x.originalName == saveFile.Boreholes[i].DetonatorName).replaced;
                        }

                        // When no library detonator has this name, InholeDetonator keeps whatever
                        // the Borehole constructor set.
                        if (this.Main.AllDetonators.Any((Detonator x) => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            Detonator detonator = this.Main.AllDetonators.First((Detonator x) => x.Name == saveFile.Boreholes[i].DetonatorName);

                            // Non-electronic holes share the library detonator instance.
                            // Electronic holes get their own detonator, with the in-hole time
                            // taken from the hole's saved DetonatingTime and a surface time of 0.
                            if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                borehole.InholeDetonator = detonator;
                            }
                            else
                            {
                                borehole.InholeDetonator = new Detonator
                                {
                                    Name = detonator.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0.0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = detonator.Price
                                };
                                borehole.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }

                    this.Main.getTerrain().BoreholesList.Add(borehole);
                    // The length is applied after the hole is in the list. The charge cylinder is
                    // then recomputed from the hole's rule code against the loaded rules.
                    this.Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    ChargeRule.calculateChargeCylinder(this.Main.getTerrain().BoreholesList.Last().ChargeRuleCode, this.Main.getTerrain().BoreholesList.Last(), this.Main.AllChargeRules);
                }

                #endregion

                #region ElectronicTools

                // The electronic timing tool is rebuilt only when at least one loaded hole has an
                // electronic in-hole detonator. Otherwise the tool prepared above is kept, and the
                // file's electronic links are not read.
                if (this.Main.getTerrain().BoreholesList.Count > 0)
                {
                    if (this.Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null))
                    {
                        if (this.Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                        {
                            this.Main.ElectronicTool = new ElectronicTool(this.Main);
                            this.Main.ElectronicTool.connectionInterHoles = new List<holesAndElectronic>();

                            // Saved links name holes by Number and are resolved to the first hole
                            // with that Number. A link whose hole is not found gets null and is
                            // dropped on the next line.
                            this.Main.ElectronicTool.connectionInterHoles = saveFile.ElectronicTool.connectionInterHoles.Select(x => new holesAndElectronic(true)
                            {
                                loadingFile = true,
                                b1 = this.Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? this.Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                                b2 = this.Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? this.Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                                Time1 = x.time1,
                                Time2 = x.time2
                            }).ToList();
                            this.Main.ElectronicTool.connectionInterHoles = this.Main.ElectronicTool.connectionInterHoles.Count == 0 ? new List<holesAndElectronic>() : this.Main.ElectronicTool.connectionInterHoles.Where(x => x.b1 != null && x.b2 != null).ToList();

                            // Row links are resolved and filtered the same way as hole links.
                            this.Main.ElectronicTool.connectionInterRows = saveFile.ElectronicTool.connectionInterRows.Select(x => new holesAndElectronic(true)
                            {
                                loadingFile = true,
                                b1 = this.Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? this.Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                                b2 = this.Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? this.Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                                Time1 = x.time1,
                                Time2 = x.time2
                            }).ToList();
                            this.Main.ElectronicTool.connectionInterRows = this.Main.ElectronicTool.connectionInterRows.Count == 0 ? new List<holesAndElectronic>() : this.Main.ElectronicTool.connectionInterRows.Where(x => x.b1 != null && x.b2 != null).ToList();
                        }
                    }
                }

                // Drag-connect aids are always rebuilt, whether or not electronic detonators are
                // present. They use the same Number lookup, and links with a missing end are
                // dropped.
                this.Main.ListAuxELectronicDragConnect = saveFile.AuxELectronicDragConnectSaveFile.listAuxELectronicDragConnect.Select(x => new auxELectronicDragConnect
                {
                    b1 = this.Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? this.Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                    b2 = this.Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? this.Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                    interval = x.interval
                }).ToList();
                this.Main.ListAuxELectronicDragConnect = this.Main.ListAuxELectronicDragConnect.Count == 0 ? new List<auxELectronicDragConnect>() : this.Main.ListAuxELectronicDragConnect.Where(x => x.b1 != null && x.b2 != null).ToList();

                #endregion

                #region Connections

                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections fill 80 to 90 on the progress bar.
                    this.Main.getProgressBarItem().Value = 80 + (int)(10 * i / (double)(saveFile.Connections.Count));

                    // A renamed detonator is looked up below by its new library name.
                    if (replacedNames.Any((replacedName x) => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        connectionFile c = saveFile.Connections[i];
                        replacedName rName = replacedNames.First((replacedName x) => x.originalName == saveFile.Connections[i].DetonatorName);
                        c.DetonatorName = rName.replaced;
                    }
                    // Holes and detonator are found with First. A connection that names a missing
                    // hole Number or detonator throws, and the outer catch ends the load at that
                    // point.
                    Connection connection = new Connection(this.Main)
                    {
                        Borehole1 = this.Main.getTerrain().BoreholesList.First((Borehole x) => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = this.Main.getTerrain().BoreholesList.First((Borehole x) => x.Number == saveFile.Connections[i].Borehole2),
                        Main = this.Main,
                        Detonator = this.Main.AllDetonators.First((Detonator x) => x.Name == saveFile.Connections[i].DetonatorName)
                    };

                    this.Main.getTerrain().ListConnections.Add(connection);
                    // update runs after the connection is in the terrain list and its ends and
                    // detonator are set.
                    this.Main.getTerrain().ListConnections.Last().update();
                }

                #endregion

                #region Crest and Toe

                // The crest spheres and crest points are filled in step, so index g refers to the
                // same point in both lists. The toe lists below follow the same pattern.
                for (int g = 0; g < saveFile.Crest.Count; g++)
                {
                    this.Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(saveFile.Crest[g], 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.CrestColor));
                    this.Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[g]);
                }

                for (int g = 0; g < saveFile.Toe.Count; g++)
                {
                    this.Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(saveFile.Toe[g], 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.ToeColor));
                    this.Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[g]);
                }

                #endregion

                #region Backup for Cut & Expand

                // The cut-and-expand backup is created fresh, so nothing from the previous
                // session's bench, layers or drawing aids carries over. The bench color comes from
                // the current configuration, not from the file.
                this.Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                this.Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                this.Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                this.Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                this.Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
                this.Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                this.Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
                this.Main.backupsForCutAndExpand.connectionPath = saveFile.ElectronicPath;
                this.Main.backupsForCutAndExpand.ExtraChargeData = saveFile.ExtraChargeData;
                this.Main.backupsForCutAndExpand.layerConfiguration = saveFile.LayerConfiguration;
                this.Main.backupsForCutAndExpand.layerIndex = saveFile.LayerIndex;
                this.Main.backupsForCutAndExpand.layerPoints = saveFile.LayerPoints;
                this.Main.backupsForCutAndExpand.VerticalLine = saveFile.BackupBench.VerticalLine;

                if (this.Main.backupsForCutAndExpand.electronicPolyTool == null)
                {
                    this.Main.backupsForCutAndExpand.electronicPolyTool = new List<polyLineAux>();
                }
                // Replaces the empty list assigned just above with copies of the file's polylines.
                this.Main.backupsForCutAndExpand.electronicPolyTool = saveFile.ElectronicPolyLinesTool.Select((polyLineAux x) => x.getCopy()).ToList();

                // The offset backup is rebuilt only when the file holds at least one Borehole1
                // entry. The BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber lists
                // are read at the same index, so they must be at least as long.
                if (saveFile.BoreholesOffSetToSave != null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    this.Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    this.Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();

                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        this.Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                        {
                            boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                            v1 = new Vector3((float)saveFile.BoreholesOffSetToSave.Borehole1[i].X, (float)saveFile.BoreholesOffSetToSave.Borehole1[i].Y, (float)saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                            v2 = new Vector3((float)saveFile.BoreholesOffSetToSave.Borehole2[i].X, (float)saveFile.BoreholesOffSetToSave.Borehole2[i].Y, (float)saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                            vStart = new Vector3((float)saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, (float)saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, (float)saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                            boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i]
                        });
                    }

                    // Each offset pair becomes a two-point list made from OffSet1[i] and
                    // OffSet2[i].
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        this.Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                        {
                            new Vector3((float)saveFile.BoreholesOffSetToSave.OffSet1[i].X, (float)saveFile.BoreholesOffSetToSave.OffSet1[i].Y, (float)saveFile.BoreholesOffSetToSave.OffSet1[i].Z),
                            new Vector3((float)saveFile.BoreholesOffSetToSave.OffSet2[i].X, (float)saveFile.BoreholesOffSetToSave.OffSet2[i].Y, (float)saveFile.BoreholesOffSetToSave.OffSet2[i].Z),
                        });
                    }
                }

                // Each saved point becomes a DrawPoint with radius 0.3 and the point's saved
                // circle radius.
                for (int x = 0; x < saveFile.GeometricPoints.Count; x++)
                {
                    this.Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(saveFile.GeometricPoints[x].Position.X, saveFile.GeometricPoints[x].Position.Y, saveFile.GeometricPoints[x].Position.Z), 0.3f, this.Main.getXNA(), new Color(178, 58, 0)));
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[x].CircleRadio;

                    // A circle radius below 0.1 clears both circle vertex buffers before
                    // updateCircle runs.
                    if (this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                // An exception while rebuilding lines ends the line loop. Lines built before that
                // point are kept, and the rest of the load continues.
                try
                {
                    for (int j = 0; j < saveFile.GeometricLines.Count; j++)
                    {
                        Vector3 v1 = new Vector3(saveFile.GeometricLines[j].Position1.X, saveFile.GeometricLines[j].Position1.Y, saveFile.GeometricLines[j].Position1.Z);
                        Vector3 v2 = new Vector3(saveFile.GeometricLines[j].Position2.X, saveFile.GeometricLines[j].Position2.Y, saveFile.GeometricLines[j].Position2.Z);
                        bool arrow = saveFile.GeometricLines[j].UseArrow;

                        // Saved lines store positions rather than point references, so each end is
                        // matched to the first rebuilt point within 0.15. A line with either end
                        // unmatched is not restored.
                        if (this.Main.backupsForCutAndExpand.geometricalPoints.Any(delegate (DrawPoint x)
                        {
                            return Vector3.Distance(x.sphere.Position, v1) < 0.15f;
                        }) && this.Main.backupsForCutAndExpand.geometricalPoints.Any(delegate (DrawPoint x)
                        {
                            return Vector3.Distance(x.sphere.Position, v2) < 0.15f;
                        }))
                        {
                            DrawPoint p1 = this.Main.backupsForCutAndExpand.geometricalPoints.First(delegate (DrawPoint x)
                            {
                                return Vector3.Distance(x.sphere.Position, v1) < 0.15f;
                            });
                            DrawPoint p2 = this.Main.backupsForCutAndExpand.geometricalPoints.First(delegate (DrawPoint x)
                            {
                                return Vector3.Distance(x.sphere.Position, v2) < 0.15f;
                            });
                            this.Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, this.Main, arrow));
                        }
                    }
                }
                catch (Exception)
                {
                }

                #endregion

                // Called after holes, connections, crest, toe and the backup data are in place.
                // The fields assigned after this call are set only once it returns.
                this.Main.afterOpenFile();

                this.Main.RockProperties = saveFile.RockProperties;
                this.Main.BlastInformation = saveFile.BlastInformation;
                this.Main.ListFragmentation = saveFile.ListFragmentation;
                this.Main.eliminateListFragmentation = false;
                this.Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;

                // Geometrical Zone

                for (int id = 0; id < saveFile.GeometricalZone.Count; id++)
                {
                    // Zone vertices are matched to rebuilt points within 0.01. Every point inside
                    // that distance is added, so a vertex may add several points or none.
                    List<DrawPoint> listPoints = new List<DrawPoint>();

                    for (int l = 0; l < saveFile.GeometricalZone[id].Count; l++)
                    {
                        for (int p = 0; p < this.Main.backupsForCutAndExpand.geometricalPoints.Count; p++)
                        {
                            if (Vector3.Distance(this.Main.backupsForCutAndExpand.geometricalPoints[p].sphere.Position, new Vector3(saveFile.GeometricalZone[id][l].X, saveFile.GeometricalZone[id][l].Y, saveFile.GeometricalZone[id][l].Z)) < 0.01f)
                            {
                                listPoints.Add(this.Main.backupsForCutAndExpand.geometricalPoints[p]);
                            }
                        }
                    }

                    // The saved color is stored as a vector, and each component is truncated to an
                    // int before the Color is built.
                    int xp = (int)saveFile.GeometricalZoneColor[id].X;
                    int yp = (int)saveFile.GeometricalZoneColor[id].Y;
                    int zp = (int)saveFile.GeometricalZoneColor[id].Z;

                    // The zone label, color, volumes and flags come from parallel lists read at
                    // index id, so each of those lists must have an entry for every zone.
                    this.Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(listPoints.Select((DrawPoint x) => x.sphere.Position).ToList(), 
                                                                                              this.Main,
                                                                                              saveFile.GeometricalZoneLabel[id],
                                                                                              new Color(xp, yp, zp),
                                                                                              true,
                                                                                              listPoints)
                    {
                        BlastVolume = saveFile.GeometricalZoneBlastVolume[id],
                        BlastVolumeToe = saveFile.GeometricalZoneBlastVolumeToe[id],
                        BlastVolumeExcluded = saveFile.GeometricalZoneBlastVolumeExcluded[id],
                        IsBlastVolume = saveFile.GeometricalZoneIsBlastVolume[id],
                        IsBlastVolumeToe = saveFile.GeometricalZoneIsBlastVolumeToe[id],
                        IsBlastVolumeExcluded = saveFile.GeometricalZoneIsBlastVolumeExcluded[id]

                    });
                }                

                #region PolyLinesTool

                if (this.Main.getTerrain().PolyLinesToolElectronic == null)
                {
                    this.Main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(this.Main);
                }

                #endregion

                // Rulers are rebuilt against the loaded hole list, so this must run after the hole
                // loop.
                this.Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, this.Main.getTerrain().BoreholesList);
                this.Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();

                #region Cost options

                // The saved method code maps to a name as 0 By Holes, 1 Convex Hull, and any other
                // value Manual Polygon. Accepting applies that choice to the configuration, the
                // database and the main form. A code above 2 is stored as 2 in the configuration,
                // but the raw value is written to the database and the main form.
                if (saveFile.VolumeCalculationMethod != (int)this.Main.getConfiguration().VolumeMet)
                {
                    if (MessageBox.Show("You are using the method: " + this.Main.getConfiguration().VolumeMet.ToString() + " to calculate the volume of the blast. The file was saved using the method: " + (saveFile.VolumeCalculationMethod == 0 ? "By Holes" : (saveFile.VolumeCalculationMethod == 1 ? "Convex Hull" : "Manual Polygon")) + ".\n" + "Do you want to change your actual method?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.Main.getConfiguration().VolumeMet = (Configuration.volumeMethod)(saveFile.VolumeCalculationMethod == 0 ? 0 : saveFile.VolumeCalculationMethod == 1 ? 1 : 2);
                        DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod, "", 0f);
                        this.Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
                    }
                }

                // The bench-or-length question is asked only when the active method is not the one
                // with value 0. This test uses the method in effect after the prompt above.
                if (Main.getConfiguration().VolumeMet != 0)
                {
                    if (saveFile.VolumeCalculationUseBench != this.Main.getConfiguration().CalculateVolumeMethodUseBench)
                    {
                        if (MessageBox.Show(saveFile.VolumeCalculationUseBench == true ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" : "Was used the hole's length to calculate the volume.\nDo you want to use it?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            this.Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
                            // The flag is written to the database as 1 or 0, then applied to the
                            // configuration and the main form.
                            DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", (saveFile.VolumeCalculationUseBench == true ? 1 : 0), "", 0f);
                            this.Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
                        }
                    }
                }

                #region Coordinates in Feet
                // Declining leaves the user's unit setting as it is. The file's coordinates are
                // read the same way in either case.
                if (saveFile.ShowCoordinatesInFeet != this.Main.getConfiguration().ShowCoordinatesInFeet)
                {
                    if (MessageBox.Show("This file was saved showing the coordinates in " + (saveFile.ShowCoordinatesInFeet == true ? "feet" : "meters") + ".\n" + "Do you want update your options to see your coordinates in " + (saveFile.ShowCoordinatesInFeet == true ? "feet" : "meters") + "?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DatabaseUpdate.updateConfiguration("showCoordinatesInFeet", (saveFile.ShowCoordinatesInFeet == true ? 1 : 0), "", 0f);
                        this.Main.getConfiguration().ShowCoordinatesInFeet = saveFile.ShowCoordinatesInFeet;
                    }
                }
                #endregion

                // These two settings are applied without asking the user.
                this.Main.getConfiguration().UseVolumeTheoreticalyInputed = saveFile.UseVolumeInputed;
                this.Main.getConfiguration().VolumeTheoreticalyInputed = saveFile.VolumeInputed;

                #endregion

                #region Load Drags variables

                // The drag flow lists are taken over as the save file's own list objects.
                this.Main.ListAuxDragFlow = saveFile.ListAuxDragFlow;
                this.Main.ListAuxDragFlow2 = saveFile.ListAuxDragFlow2;

                #endregion

            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and drawing is turned back on, with no
                // rollback of what was already replaced.
                this.Main.canIBeDrawed = true;
                // The message shows only the exception text. Lists that were already replaced, and
                // entries already merged into the libraries, stay in place.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
