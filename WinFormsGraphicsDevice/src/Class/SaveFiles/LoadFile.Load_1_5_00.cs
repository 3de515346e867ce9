/*
 * Restores a saved blast design from Main.SaveFilesOpenFile into the running session, replacing
 * the terrain's holes, connections, crest and toe, and merging the file's detonators and
 * explosives into the catalogues already in Main. Catalogue entries are merged first, and any file
 * name that clashes with a different existing entry gets a "(n)" suffix; the old-to-new name pairs
 * are then used to relink charge rules, holes and connections. Holes are rebuilt next, and later
 * steps look holes up by Number, so holes must be loaded before electronic links, surface
 * connections and rulers. Main.afterOpenFile runs between the geometry restore and the
 * blast-analysis, zone and ruler restore. Any exception stops the load and is reported in a
 * message box, with no rollback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using Microsoft.Xna.Framework;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        /// <summary>
        /// Reads only from Main.SaveFilesOpenFile and writes the result straight into Main and its
        /// terrain; this takes no arguments and returns nothing, so the open file must already be
        /// set on Main before it is called.
        /// </summary>
        private void load_1_5_00()
        {
            try
            {
                // Drawing is switched off while the terrain lists are being swapped; this method
                // switches it back on only in the catch block.
                Main.canIBeDrawed = false;
                // Holes, connections, charge rules and crest/toe lists are emptied before loading,
                // so the file's content replaces the current design rather than being added to it.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Local alias for the file data; several of its lists (hole explosive names,
                // detonator names) are rewritten in place below so later loops see the names used
                // in this session.
                saveFiles saveFile = Main.SaveFilesOpenFile;

                // An electronic tool is created if none exists and is always given Main; a fresh
                // one replaces it further down only when an electronic in-hole detonator is found.
                if (Main.ElectronicTool == null)
                    Main.ElectronicTool = new Controles.ElectronicTool();
                Main.ElectronicTool.setMain(Main);
                // Name maps from file name to session name: auxscalectron for detonators,
                // auxscalechar for explosives. An entry is recorded for every item added to a
                // catalogue, even when its name did not change.
                List<replacedName> auxscalectron = new List<replacedName>();
                List<replacedName> auxscalechar = new List<replacedName>();

                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                Main.TheoreticalBenchHigh = saveFile.TheoreticalBenchHigh;
                // The map information is copied through getCopy rather than shared with the file
                // object.
                Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();

                Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;
                // Detonators fill the progress bar from 0 to 20; for example with 4 detonators,
                // index 2 sets the bar to (int)(20.0 * 2 / 4) = 10.
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(20.0 * i / saveFile.Detonators.Count);
                    Detonator det = saveFile.Detonators[i];
                    // The non-electronic and electronic branches differ only in which fields
                    // decide that a file detonator is already in the catalogue.
                    if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)//if its not electronic
                    {
                        // A non-electronic detonator is reused when an existing one agrees on
                        // name, color, length, scatter, in-hole time, surface time and type; such
                        // a match is neither added nor recorded in auxscalectron, so later lookups
                        // by name find the catalogue entry.
                        if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Color == det.Color && x.Length == det.Length && x.Name == det.Name && x.Scatter == det.Scatter && x.TimeInhole == det.TimeInhole
                        && x.TimeSurface == det.TimeSurface && x.TypeDetonator == det.TypeDetonator))
                        {
                            bool ok = true;
                            // Suffix counter starts at 2, giving names such as "X(2)", "X(3)" for
                            // a base name X.
                            int cnt = 2;
                            string aux = det.Name;
                            // Keeps trying suffixes until no catalogue detonator has the current
                            // name. Example: if "X" and "X(2)" exist, the first pass sets "X(2)",
                            // the second finds it taken and sets "X(3)", and the third pass ends
                            // the loop.
                            while (ok)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == det.Name))
                                {
                                    det.Name = aux + "(" + cnt.ToString() + ")";
                                    cnt++;
                                    continue;
                                }
                                ok = false;
                            }
                            // Records the original file name against the final one, so hole and
                            // connection references to the file name can be redirected below.
                            auxscalectron.Add(new replacedName { originalName = aux, replaced = det.Name });
                            Main.AllDetonators.Add(det);
                        }
                    }
                    else
                        if (!Main.AllDetonators.Any(x => x.Name == det.Name && x.Length == det.Length && x.Scatter == det.Scatter && x.TypeDetonator == det.TypeDetonator))
                    {
                        //same problem of the Explosives
                        bool ok = true;
                        // Electronic detonators are matched on name, length, scatter and type
                        // only; times are not compared here, and each hole's own firing time is
                        // restored in the hole loop instead.
                        int cnt = 2;
                        string aux = det.Name;
                        while (ok)
                        {
                            // Same suffix search as for non-electronic detonators: "(2)", "(3)"
                            // and so on are tried until the name is free in the catalogue.
                            if (Main.AllDetonators.Any(x => x.Name == det.Name))
                            {
                                det.Name = aux + "(" + cnt.ToString() + ")";
                                cnt++;
                                continue;
                            }
                            ok = false;
                        }
                        // Both branches add to the same name map, so one lookup later covers
                        // electronic and non-electronic detonators.
                        auxscalectron.Add(new replacedName { originalName = aux, replaced = det.Name });
                        Main.AllDetonators.Add(det);
                    }
                }

                // New explosives are gathered in a local list first so they can be filtered before
                // joining the catalogue.
                List<Explosives> Allexp = new List<Explosives>();
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    // Explosives fill the progress bar from 20 to 40.
                    Main.getProgressBarItem().Value = (int)(20 + 20.0 * i / saveFile.Explosives.Count);
                    Explosives exp = saveFile.Explosives[i];
                    // An explosive counts as already known when an existing one has the same type
                    // and name and its density, length, weight and width each differ by less than
                    // 0.001.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - exp.Density) < 0.001 && Math.Abs(x.Length - exp.Length) < 0.001
                    && Math.Abs(x.Weight - exp.Weight) < 0.001 && Math.Abs(x.Width - exp.Width) < 0.001 && x.TypeExplosive == exp.TypeExplosive
                    && x.ExplosiveName == exp.ExplosiveName))
                    {
                        // Same "(n)" suffix search as for detonators, starting at 2 and checked
                        // against the explosive catalogue.
                        bool ok = true;
                        int cnt = 2;
                        string aux = exp.ExplosiveName;
                        while (ok)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.ExplosiveName))
                            {
                                exp.ExplosiveName = aux + "(" + cnt.ToString() + ")";
                                cnt++;
                                continue;
                            }
                            ok = false;
                        }
                        // auxscalechar and Allexp receive one entry each here in the same order,
                        // so index i of one lines up with index i of the other in the filter
                        // below.
                        auxscalechar.Add(new replacedName { originalName = aux, replaced = exp.ExplosiveName });
                        Allexp.Add(exp);
                    }
                }
                // Keeps a new explosive only if a file charge rule names it by its new or original
                // name (taken from auxscalechar at the same index), or a file hole with
                // InputedCharge greater than 0 names it. Example: file explosive "A" renamed
                // "A(2)" stays if some rule's explosive is named "A".
                Allexp = Allexp.Where((x, i) => (saveFile.ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName || p.Explosive.ExplosiveName == auxscalechar[i].originalName) || saveFile.Boreholes.Any(p => p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName && p.InputedCharge > 0))).ToList();
                // Only the filtered explosives reach the catalogue; dropped ones keep their entry
                // in auxscalechar, so rule renaming below still sees them.
                Main.AllExplosives.AddRange(Allexp);

                // Charge rules fill the progress bar from 40 to 60.
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(40 + 20.0 * i / saveFile.ChargeRules.Count);
                    // When a rule's explosive name was renamed during the merge, the rule's
                    // explosive object is renamed in place to match the catalogue; rules whose
                    // explosive matched an existing one keep their name.
                    if (auxscalechar.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Explosives aux = saveFile.ChargeRules[i].Explosive;
                        var b = auxscalechar.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        aux.ExplosiveName = b.replaced;
                    }
                }

                // The file's rules, now carrying session explosive names, replace the empty list
                // set at the start, and they are the rules used for every hole's charge
                // calculation below.
                Main.AllChargeRules = saveFile.ChargeRules;

                // Holes fill the progress bar from 60 to 80.
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(60 + 20.0 * i / saveFile.Boreholes.Count);
                    //solve original expname
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            //no one with that name
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else
                            if (!(Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))))
                            {
                                //same name but different explosive
                                //need to be created another explosives
                                var backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                                // Looks for the first free suffix from 2 upward. Example: if
                                // "ANFO(2)" already exists, the loop moves on and the hole's
                                // explosive becomes "ANFO(3)".
                                int backupNumber = 2;
                                while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber.ToString() + ")"))
                                    backupNumber++;
                                var newExplosiveName = backupExpName + "(" + backupNumber.ToString() + ")";

                                // Keeps the clashing name so that matching holes from this one
                                // onward can be found and renamed together.
                                var origName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;

                                // Every later file borehole sharing the clashing name is renamed too.
                                // Later holes then find the explosive added here by name and do
                                // not create duplicates.
                                for (int x = i; x < saveFile.Boreholes.Count; x++)
                                {
                                    // The rename changes the file hole data itself, so when the
                                    // loop reaches these holes their name already exists in the
                                    // catalogue.
                                    if (saveFile.Boreholes[x].InputedChargeExplosive.ExplosiveName == origName)
                                        saveFile.Boreholes[x].InputedChargeExplosive.ExplosiveName = newExplosiveName;
                                }
                                // The renamed explosive object from this hole is what joins the
                                // catalogue, and the later holes renamed above resolve to it by
                                // name.
                                Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                            }

                    // Builds a new session hole from the file's geometry; the remaining fields are
                    // copied one by one afterwards.
                    Borehole aux = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    }, true);
                    aux.Label = saveFile.Boreholes[i].Label;//v1.3
                    aux.Comment = saveFile.Boreholes[i].Comment;//v1.3
                    aux.Position = saveFile.Boreholes[i].Position;
                    aux.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    aux.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    aux.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    aux.Number = saveFile.Boreholes[i].Number;
                    aux.LineNumber = saveFile.Boreholes[i].LineNumber;
                    aux.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    aux.Type = saveFile.Boreholes[i].Type;
                    // Boretrack points are converted to single-precision Vector3 values for the
                    // session hole.
                    aux.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                    aux.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    aux.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    aux.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    aux.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    aux.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    aux.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    aux.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    aux.Crushing = saveFile.Boreholes[i].Crushing;
                    // Decks, auxiliary decks and extra detonators are copied with getCopy instead
                    // of sharing the file's objects.
                    aux.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    aux.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    aux.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    aux.GlobalId = saveFile.Boreholes[i].GlobalId;
                    aux.InputedCharge = saveFile.Boreholes[i].InputedCharge;
                    // An empty explosive name, or a name not in the catalogue, falls back to the
                    // first catalogue explosive not named "DECK"; if no such explosive exists
                    // First throws and the outer catch ends the load.
                    aux.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() :
                        (Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ?
                        Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First());
                    aux.Drilling = saveFile.Boreholes[i].Drilling;
                    aux.CalculateBurden = saveFile.Boreholes[i].CalculateBurden;

                    //for previous saves with no drilling name
                    if (aux.Drilling.Name == "")
                    {
                        // A missing drilling name is derived from the hole diameter. Example:
                        // Diameter 0.165 gives 0.165 * 1000 = 165, so Name "165", Diameter 165 and
                        // Price 0.
                        aux.Drilling = new TerrainClass.Drilling()
                        {
                            Name = string.Format("{0:0}", Math.Round((aux.Diameter * 1000f), 0)),
                            Diameter = (int)Math.Round((aux.Diameter * 1000f), 0),
                            Price = 0
                        };
                    }
                    // Runs after all boretrack fields above have been assigned.
                    aux.calculateBoretrackShape();

                    // An empty detonator name leaves the hole's in-hole detonator as the new hole
                    // was built.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // Redirects the file's detonator name to the name it got in the catalogue
                        // merge, if it was recorded there.
                        if (auxscalectron.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            saveFile.Boreholes[i].DetonatorName = auxscalectron.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName).replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            var aux1 = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // Non-electronic holes share the catalogue detonator object itself.
                            if (aux1.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                aux.InholeDetonator = aux1;
                            }
                            else
                            {
                                // Each electronic hole gets its own detonator object that carries
                                // this hole's firing time as TimeInhole with a surface time of 0,
                                // leaving the catalogue entry unchanged.
                                aux.InholeDetonator = new Detonator()
                                {
                                    Name = aux1.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = saveFile.Boreholes[i].DetonatingTime,
                                    Price = aux1.Price
                                };
                                aux.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }
                    // The hole is added before its length is applied, and both updateLength and
                    // the charge calculation act on the last hole in the list.
                    Main.getTerrain().BoreholesList.Add(aux);
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);

                    // Fills the hole's charge from its rule code and the rules assigned above,
                    // after the saved length has been applied.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                // The electronic tool is rebuilt only when at least one hole has an electronic
                // in-hole detonator; otherwise the tool set up at the start stays.
                if (Main.getTerrain().BoreholesList.Count > 0)
                    if (Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null))
                        if (Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                        {
                            Main.ElectronicTool = new Controles.ElectronicTool(Main);
                            Main.ElectronicTool.connectionInterHoles = new List<Controles.holesAndElectronic>();
                            // Saved links name holes by Number; each is resolved to the first hole
                            // with that Number, or null when none matches.
                            Main.ElectronicTool.connectionInterHoles = saveFile.ElectronicTool.connectionInterHoles.Select(x =>
                                new Controles.holesAndElectronic(true)
                                {
                                    loadingFile = true,
                                    b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                                    b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                                    Time1 = x.time1, Time2 = x.time2
                                }).ToList();
                            // Links with an unresolved end are discarded, so the tool only holds
                            // links between two existing holes.
                            Main.ElectronicTool.connectionInterHoles = Main.ElectronicTool.connectionInterHoles.Count == 0 ? new List<Controles.holesAndElectronic>() : Main.ElectronicTool.connectionInterHoles.Where(x => x.b1 != null && x.b2 != null).ToList();
                            // Inter-row links are resolved and filtered the same way as inter-hole
                            // links.
                            Main.ElectronicTool.connectionInterRows = saveFile.ElectronicTool.connectionInterRows.Select(x =>
                                new Controles.holesAndElectronic(true)
                                {
                                    loadingFile = true,
                                    b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null,
                                    b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null,
                                    Time1 = x.time1, Time2 = x.time2
                                }).ToList();
                            Main.ElectronicTool.connectionInterRows = Main.ElectronicTool.connectionInterRows.Count == 0 ? new List<Controles.holesAndElectronic>() : Main.ElectronicTool.connectionInterRows.Where(x => x.b1 != null && x.b2 != null).ToList();
                        }
                // Drag-connect links are restored whether or not electronic holes exist, with ends
                // resolved by hole Number.
                Main.ListAuxELectronicDragConnect = saveFile.AuxELectronicDragConnectSaveFile.listAuxELectronicDragConnect.Select(x => new Controles.auxELectronicDragConnect() { b1 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b1) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b1) : null, b2 = Main.getTerrain().BoreholesList.Any(p => p.Number == x.b2) ? Main.getTerrain().BoreholesList.First(p => p.Number == x.b2) : null, interval = x.interval }).ToList();
                // As with the electronic links, entries missing either hole are dropped.
                Main.ListAuxELectronicDragConnect = Main.ListAuxELectronicDragConnect.Count == 0 ? new List<Controles.auxELectronicDragConnect>() : Main.ListAuxELectronicDragConnect.Where(x => x.b1 != null && x.b2 != null).ToList();

                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Surface connections fill the progress bar from 80 to 90.
                    Main.getProgressBarItem().Value = (int)(80 + 10.0 * i / saveFile.Connections.Count);
                    // The connection's detonator name is redirected to the name it received in the
                    // catalogue merge.
                    if (auxscalectron.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var b = auxscalectron.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        saveFile.Connections[i].DetonatorName = b.replaced;
                    }
                    // Both holes and the detonator are looked up with First, so a connection
                    // naming a missing hole Number or detonator throws and ends the whole load
                    // through the outer catch.
                    Connection aux = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName)
                    };
                    Main.getTerrain().ListConnections.Add(aux);
                    // update runs on each connection once its holes and detonator are set.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Each crest point is stored twice, as a drawable sphere of radius 0.1 and as a
                // raw vector, keeping the two lists the same length and order; the toe loop below
                // does the same.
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
                // A new backup object replaces the previous one; its bench color comes from the
                // current configuration rather than from the file.
                Main.backupsForCutAndExpand = new General_Class.backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                Main.backupsForCutAndExpand.benchAzimuth = saveFile.BackupBench.benchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = saveFile.BackupBench.benchInclination;
                Main.backupsForCutAndExpand.benchLevel = saveFile.BackupBench.benchLevel;
                Main.backupsForCutAndExpand.connectionPath = saveFile.ElectronicPath;
                Main.backupsForCutAndExpand.ExtraChargeData = saveFile.ExtraChargeData;
                Main.backupsForCutAndExpand.layerConfiguration = saveFile.LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = saveFile.LayerIndex;
                Main.backupsForCutAndExpand.layerPoints = saveFile.LayerPoints;
                Main.backupsForCutAndExpand.VerticalLine = saveFile.BackupBench.VerticalLine;

                if(Main.backupsForCutAndExpand.electronicPolyTool==null)
                    Main.backupsForCutAndExpand.electronicPolyTool = new List<polyLineAux>();
                // The polyline tool list is rebuilt from copies of the file's polylines.
                Main.backupsForCutAndExpand.electronicPolyTool = saveFile.ElectronicPolyLinesTool.Select(x => x.getCopy()).ToList();
                // Offset lines are restored only when the file holds a non-empty Borehole1 list.
                if (saveFile.BoreholesOffSetToSave!=null && saveFile.BoreholesOffSetToSave.Borehole1 != null && saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    var borehole1 = saveFile.BoreholesOffSetToSave.Borehole1;
                    var borehole2 = saveFile.BoreholesOffSetToSave.Borehole2;
                    var boreholeStart = saveFile.BoreholesOffSetToSave.BoreholeStart;
                    var boreholeNum = saveFile.BoreholesOffSetToSave.BoreholeNumber;
                    var lineBoreholeNum = saveFile.BoreholesOffSetToSave.BoreholeLineNumber;
                    // Borehole2, BoreholeStart, BoreholeNumber and BoreholeLineNumber are read
                    // with the same index as Borehole1, so they are treated as parallel lists; a
                    // shorter list throws and ends the load.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(
                            new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber
                            {
                                boreholeLineNumber = lineBoreholeNum[i], v1 = new Vector3(borehole1[i].X, borehole1[i].Y, borehole1[i].Z),
                                v2 = new Vector3(borehole2[i].X, borehole2[i].Y, borehole2[i].Z), vStart = new Vector3(boreholeStart[i].X, boreholeStart[i].Y, boreholeStart[i].Z) ,
                                boreholeNumber = boreholeNum[i]
                            });
                    }
                    // Each offset becomes a two-point list of OffSet1[i] and OffSet2[i], with
                    // OffSet2 read in parallel to OffSet1.
                    for (int i = 0; i < saveFile.BoreholesOffSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() { new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i].X, saveFile.BoreholesOffSetToSave.OffSet1[i].Y, saveFile.BoreholesOffSetToSave.OffSet1[i].Z), new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i].X, saveFile.BoreholesOffSetToSave.OffSet2[i].Y, saveFile.BoreholesOffSetToSave.OffSet2[i].Z) });
                    }
                }

                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    // Geometric points are drawn with radius 0.3 and a fixed color; their saved
                    // circle radius is applied afterwards.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new Elements_Class.GeometricElements.DrawElements.DrawPoint(new Vector3((float)saveFile.GeometricPoints[i].Position.X,
                            (float)saveFile.GeometricPoints[i].Position.Y, (float)saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;//v1.3
                    // A circle radius under 0.1 clears both circle vertex buffers before
                    // updateCircle is called.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                // Errors in restoring lines are caught here, so a failing line stops only the
                // remaining lines and the rest of the load carries on.
                try
                {
                    //v1.3 
                    //Correction where it was not possible to load the old file
                    for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                    {
                        Vector3 v1 = new Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                        Vector3 v2 = new Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                        bool useArrow = saveFile.GeometricLines[i].UseArrow;
                        // A line is restored only when both ends lie within 0.15 of some loaded
                        // point; otherwise it is skipped.
                        if (Main.backupsForCutAndExpand.geometricalPoints.Any(x => true && Vector3.Distance(x.sphere.Position, v1) < 0.15)
                            && Main.backupsForCutAndExpand.geometricalPoints.Any(x => Vector3.Distance(x.sphere.Position, v2) < 0.15))
                        {

                            // The first point within 0.15 of each end is used, so each line is
                            // tied to existing point objects.
                            Elements_Class.GeometricElements.DrawElements.DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15);
                            Elements_Class.GeometricElements.DrawElements.DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15);
                            Main.backupsForCutAndExpand.geometricalLines.Add(new Elements_Class.GeometricElements.DrawElements.Line(p1, p2, Main, useArrow));
                        }
                    }
                }
                catch (Exception)
                {

                }


                // Runs after geometry, connections and points are in place, and before blast
                // analysis data, zones, rulers, extra costs and the option prompts are restored.
                Main.afterOpenFile();

                #region loadIblast
                //Load blast analysis information
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;
                Main.ListFragmentation = saveFile.ListFragmentation;
                // The fragmentation list was just taken from the file, and this flag is cleared
                // with it.
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;


                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    List<Elements_Class.GeometricElements.DrawElements.DrawPoint> auxPoints = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                    // Each saved zone vertex collects every loaded point within 0.01 of it; a
                    // vertex with no match adds nothing and one with several matches adds them
                    // all.
                    for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X,
                                saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01)
                            {
                                auxPoints.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // Zone color is stored as a vector, and its components are truncated to int
                    // for the red, green and blue channels.
                    int r = (int)saveFile.GeometricalZoneColor[i].X;
                    int g = (int)saveFile.GeometricalZoneColor[i].Y;
                    int b = (int)saveFile.GeometricalZoneColor[i].Z;
                    // Label and every blast-volume list are indexed with the zone's index i, so
                    // they are read in parallel to GeometricalZone.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new Elements_Class.GeometricElements.DrawElements.GeometricalZone(auxPoints.Select(x => x.sphere.Position).ToList(), Main,
                        saveFile.GeometricalZoneLabel[i], new Color(r, g, b), true, auxPoints)
                    {
                        BlastVolume = saveFile.GeometricalZoneBlastVolume[i],
                        BlastVolumeToe = saveFile.GeometricalZoneBlastVolumeToe[i],
                        BlastVolumeExcluded = saveFile.GeometricalZoneBlastVolumeExcluded[i],
                        IsBlastVolume = saveFile.GeometricalZoneIsBlastVolume[i],
                        IsBlastVolumeToe = saveFile.GeometricalZoneIsBlastVolumeToe[i],
                        IsBlastVolumeExcluded = saveFile.GeometricalZoneIsBlastVolumeExcluded[i]
                    });
                }
                // An electronic polyline tool is created only if the terrain has none.
                if (Main.getTerrain().PolyLinesToolElectronic == null)
                    Main.getTerrain().PolyLinesToolElectronic = new Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic(Main);

                #endregion
                // Rulers are rebuilt against the holes loaded above.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);


                // Extra costs are copied with getCopy instead of shared.
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();


                // Compares the saved volume method number with the current setting; the user is
                // asked only when they differ.
                if (saveFile.VolumeCalculationMethod != (int)Main.getConfiguration().VolumeMet)
                {
                    // Any saved number other than ByHoles or ConvexHull is shown as "Manual
                    // Polygon".
                    if (System.Windows.Forms.MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet.ToString() +
                        " to calculate the volume of the blast. The file was saved using the method: " + (saveFile.VolumeCalculationMethod == (int)General_Class.Configuration.volumeMethod.ByHoles ? "By Holes" : (saveFile.VolumeCalculationMethod == (int)General_Class.Configuration.volumeMethod.ConvexHull ? "Convex Hull" : "Manual Polygon")) + ".\n" +
                        "Do you want to change your actual method?", "Option", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Maps the saved number onto the enum the same way as the message:
                        // ByHoles, ConvexHull, and anything else becomes ManualPolygon.
                        Main.getConfiguration().VolumeMet = (General_Class.Configuration.volumeMethod)(saveFile.VolumeCalculationMethod == (int)General_Class.Configuration.volumeMethod.ByHoles ? (int)General_Class.Configuration.volumeMethod.ByHoles :
                                                                                         (saveFile.VolumeCalculationMethod == (int)General_Class.Configuration.volumeMethod.ConvexHull ? (int)General_Class.Configuration.volumeMethod.ConvexHull : (int)General_Class.Configuration.volumeMethod.ManualPolygon));
                        // On Yes the choice is written to the configuration object, the database
                        // and Main, so it also applies to later sessions.
                        Database.DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod);
                        Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
                    }
                }
                // Checked after the prompt above, so a method just switched to ByHoles skips the
                // bench question.
                if (Main.getConfiguration().VolumeMet != General_Class.Configuration.volumeMethod.ByHoles)
                {
                    if (saveFile.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench)
                    {
                        var aux2 = saveFile.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" : "Was used the hole's length to calculate the volume.\nDo you want to use it?";
                        if (System.Windows.Forms.MessageBox.Show(aux2, "Option", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                        {
                            Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
                            // The database stores the flag as 1 or 0.
                            Database.DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", saveFile.VolumeCalculationUseBench == true ? 1 : 0);
                            Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
                        }
                    }
                }

                // Prompts only when the saved feet/meters display setting differs from the current
                // one; on Yes it is saved to the database and the configuration.
                if (saveFile.ShowCoordinatesInFeet != Main.getConfiguration().ShowCoordinatesInFeet)
                {
                    if (System.Windows.Forms.MessageBox.Show("This file was saved showing the coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") +
                        ".\nDo you want update your options to see your coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + "?",
                        "Option", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        Database.DatabaseUpdate.updateConfiguration("showCoordinatesInFeet", saveFile.ShowCoordinatesInFeet == true ? 1 : 0);
                        Main.getConfiguration().ShowCoordinatesInFeet = saveFile.ShowCoordinatesInFeet;
                    }
                }

                Main.ListAuxDragFlow = saveFile.ListAuxDragFlow;
                Main.ListAuxDragFlow2 = saveFile.ListAuxDragFlow2;
            }
            catch (Exception ex)
            {
                // On any failure drawing is switched back on and the error message is shown;
                // whatever was loaded before the failure stays in Main.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
