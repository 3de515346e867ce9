/*
 * Rebuilds a saved blast project from the 1.5.56 file format (Main.SaveFilesOpenFile) into the
 * shared Main state. Borehole, connection, charge-rule and crest/toe collections are replaced,
 * while detonators and explosives are merged into Main's existing libraries; a clashing entry that
 * differs from the library is renamed with a "(n)" suffix and the original/new name pair is
 * recorded. Those pair lists are then applied to charge rules, boreholes and connections. The
 * order of steps matters: libraries first, then charge rules, then boreholes, then anything that
 * refers to boreholes by Number (electronic links, drag links, connections, rulers). Geometric
 * points, lines and zones are rebuilt afterwards by matching positions within small distances, and
 * a few configuration options are offered to the user through Yes/No dialogs.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Microsoft.Xna.Framework;
using Color = Microsoft.Xna.Framework.Color;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Controles;
using System.Net.Http;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using System.Web.Configuration;
using System.Web;

namespace WinFormsGraphicsDevice.Class.SaveFiles
{
    public partial class LoadFile
    {
        //version 1.5.56
        private void load_1_5_56()
        {
            // Any exception anywhere in this loader is caught by the outer catch. That catch
            // sets canIBeDrawed back to true and shows the error, so a partly loaded project can remain in Main.
            try
            {
                // Drawing is switched off before the terrain lists below are swapped for new empty
                // ones; on the success path this method does not set the flag back itself.
                Main.canIBeDrawed = false;
                // These collections are replaced outright, while Main.AllDetonators and
                // Main.AllExplosives are kept and only extended by the loops below.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // Later steps change objects inside saveFile in place: detonator and explosive
                // names, borehole and connection detonator names, and the GeometricPoints,
                // GeometricLines and GeometricalZone lists.
                saveFiles saveFile = Main.SaveFilesOpenFile;

                // An existing ElectronicTool is reused here; it is replaced with a new instance
                // further down only if at least one loaded hole has an electronic in-hole
                // detonator.
                if (Main.ElectronicTool == null)
                {
                    Main.ElectronicTool = new ElectronicTool();
                }
                Main.ElectronicTool.setMain(Main);
                // Each list holds one originalName/replaced pair for every detonator or explosive
                // taken from the file as new, even when no rename was needed, in which case both
                // names are the same.
                List<replacedName> ReplacedDetonatorsName = new List<replacedName>();
                List<replacedName> ReplacedExplosivesName = new List<replacedName>();
                Main.TheoreticalBurden = saveFile.TheoreticalBurden;
                Main.TheoreticalSpacing = saveFile.TheoreticalSpacing;
                Main.TheoreticalBenchHigh = saveFile.TheoreticalBenchHigh;
                // Main receives the result of getCopy rather than the saveFile object itself.
                Main.MapInformationAndStructures = saveFile.MapInformationAndStructures.getCopy();

                Main.getTerrain().AzimuthReference = saveFile.AzimuthReference;

                //adiconar detonadores a lista de detronadores da pastas
                List<Explosives> OnlyUsedExplosives;
                // The progress bar spans 0–90 over five loops: detonators 0–20, explosives 20–40,
                // charge rules 40–60, boreholes 60–80 and connections 80–90.
                for (int i = 0; i < saveFile.Detonators.Count; i++)
                {
                    // Example: with 10 detonators, i = 5 gives (int)(20.0 * 5 / 10) = 10.
                    Main.getProgressBarItem().Value = (int)(20.0 * i / saveFile.Detonators.Count);
                    Detonator detonat = saveFile.Detonators[i];
                    // Non-electronic detonators are matched on name, colour, length, scatter, both
                    // times and type; electronic ones only on name, length, scatter and type,
                    // because their delay is stored per hole as DetonatingTime.
                    if (detonat.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                    {
                        // When an identical detonator is already in the library, nothing is added
                        // or recorded, and holes and connections later find that library entry by
                        // its name.
                        if (!Main.AllDetonators.Any(x => x.Name == detonat.Name && x.Color == detonat.Color && x.Length == detonat.Length && x.Name == detonat.Name && x.Scatter == detonat.Scatter && x.TimeInhole == detonat.TimeInhole && x.TimeSurface == detonat.TimeSurface && x.TypeDetonator == detonat.TypeDetonator))
                        {
                            // Renaming starts from the unchanged name: if "A" is taken it tries
                            // "A(2)", then "A(3)", and so on until the name is free in
                            // AllDetonators.
                            bool searchIt = true;
                            int l = 2;
                            string backupDetName = detonat.Name;
                            while (searchIt)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == detonat.Name))
                                {
                                    //this detonator has the same as the other detonator
                                    detonat.Name = backupDetName + "(" + l + ")";
                                    l++;
                                }
                                else
                                {
                                    searchIt = false;
                                }
                            }
                            // The saveFile detonator object itself, possibly renamed, goes into
                            // the library, and its pair lets holes and connections that still
                            // carry the original name be redirected.
                            ReplacedDetonatorsName.Add(new replacedName() { originalName = backupDetName, replaced = detonat.Name });
                            Main.AllDetonators.Add(detonat);
                        }
                    }
                    else
                    {
                        // Same rename-and-add path as above, with the shorter identity check used
                        // for electronic detonators.
                        if (!Main.AllDetonators.Any(x => x.Name == detonat.Name && x.Length == detonat.Length && x.Scatter == detonat.Scatter && x.TypeDetonator == detonat.TypeDetonator))
                        {
                            bool searchIt = true;
                            int l = 2;
                            string backupDetName = detonat.Name;
                            while (searchIt)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == detonat.Name))
                                {
                                    //this detonator has the same as the other detonator
                                    detonat.Name = backupDetName + "(" + l + ")";
                                    l++;
                                }
                                else
                                {
                                    searchIt = false;
                                }
                            }
                            ReplacedDetonatorsName.Add(new replacedName() { originalName = backupDetName, replaced = detonat.Name });
                            Main.AllDetonators.Add(detonat);
                        }
                    }
                }
                //verificar quais explosivos sao usados e guardas na lista "OnlyUsedExplosives"
                OnlyUsedExplosives = new List<Explosives>();
                for (int i = 0; i < saveFile.Explosives.Count; i++)
                {
                    // Explosives fill the 20–40 band of the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / saveFile.Explosives.Count);
                    Explosives explo = saveFile.Explosives[i];
                    // Numeric properties count as equal within 0.001, so float rounding in a saved
                    // file does not produce a duplicate library entry.
                    if (!Main.AllExplosives.Any(x => Math.Abs(x.Density - explo.Density) < 0.001 && Math.Abs(x.Length - explo.Length) < 0.001 && Math.Abs(x.Weight - explo.Weight) < 0.001 && Math.Abs(x.Width - explo.Width) < 0.001 && x.TypeExplosive == explo.TypeExplosive && x.ExplosiveName == explo.ExplosiveName))
                    {
                        // Same suffix search as for detonators: "Emulsion" taken leads to
                        // "Emulsion(2)", and if that is also taken, "Emulsion(3)".
                        bool findSame = true;
                        int j = 2;
                        string backupExpName = explo.ExplosiveName;
                        while (findSame)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == explo.ExplosiveName))
                            {
                                //this explosive has the same name as another explosive
                                explo.ExplosiveName = backupExpName + "(" + j + ")";
                                j++;
                            }
                            else
                            {
                                findSame = false;
                            }
                        }
                        // One pair is added for each candidate in OnlyUsedExplosives at the same
                        // index, and the index-based Where that follows relies on this alignment
                        // to read ReplacedExplosivesName[i].
                        ReplacedExplosivesName.Add(new replacedName() { originalName = backupExpName, replaced = explo.ExplosiveName });
                        OnlyUsedExplosives.Add(explo);
                    }
                }
                // Candidates are kept only if a saved charge rule uses them, or a saved borehole
                // uses them with InputedCharge > 0. This stops unused explosives in the file from
                // growing the library. The filter compares the already-renamed names. Charge-rule
                // explosive names are remapped only in the next loop, so charge rules are also
                // matched by the explosive's original name.
                OnlyUsedExplosives = OnlyUsedExplosives.Where((x, i) => saveFile.ChargeRules.Any(p => (p.Explosive.ExplosiveName == x.ExplosiveName) || (p.Explosive.ExplosiveName == ReplacedExplosivesName[i].originalName)) || saveFile.Boreholes.Any(p => (p.InputedChargeExplosive.ExplosiveName == x.ExplosiveName) && (p.InputedCharge > 0))).ToList();
                // The pairs of candidates removed by the filter stay in ReplacedExplosivesName, so
                // charge rules may still be remapped to those names.
                Main.AllExplosives.AddRange(OnlyUsedExplosives);

                //verificar as charge rule que tem explosivos repetidos renomer eles no detonador da carga rule
                for (int i = 0; i < saveFile.ChargeRules.Count; i++)
                {
                    // Charge rules fill the 40–60 band of the progress bar.
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / saveFile.ChargeRules.Count);
                    // Only the first pair with a matching original name is used; the rule's
                    // explosive object gets the replacement name, which may equal the original.
                    if (ReplacedExplosivesName.Any(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName))
                    {
                        Explosives ruleExplosive = saveFile.ChargeRules[i].Explosive;
                        replacedName replace = ReplacedExplosivesName.First(x => x.originalName == saveFile.ChargeRules[i].Explosive.ExplosiveName);
                        ruleExplosive.ExplosiveName = replace.replaced;
                    }
                }

                // The charge-rule list from the file becomes Main's list itself and must be set
                // before the borehole loop, because calculateChargeCylinder reads
                // Main.AllChargeRules for each hole.
                Main.AllChargeRules = saveFile.ChargeRules;
                // Each saved hole is rebuilt as a new Borehole, with its inputed-charge explosive
                // and detonator resolved against the libraries by name.
                for (int i = 0; i < saveFile.Boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / saveFile.Boreholes.Count);
                    // An empty explosive name means the hole has no inputed-charge explosive of
                    // its own and falls back to the default pick further down.
                    if (saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName != "")
                    {
                        // Matching here is by name only: an unknown name adds the hole's explosive
                        // object to the library, and a known name whose properties differ (per
                        // compareTwoExplosives) triggers a rename.
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName))
                        {
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                        else if (!Explosives.compareTwoExplosives(saveFile.Boreholes[i].InputedChargeExplosive, Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName)))
                        {
                            //mudar nome do buraco e de todos os buracos que tem o nome do explosivo
                            string backupExpName = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            // The bare name is already known to be taken here, so the search
                            // starts at "(2)"; with "ANFO(2)" already present it settles on
                            // "ANFO(3)".
                            int backupNumber = 2;
                            while (Main.AllExplosives.Any(x => x.ExplosiveName == backupExpName + "(" + backupNumber + ")"))
                            {
                                backupNumber++;
                            }
                            string newName = backupExpName + "(" + backupNumber + ")";
                            string backupExpName2 = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName;
                            // All holes from i onward sharing the old name are renamed together,
                            // so later holes use the new library entry; holes before i keep the
                            // entry they were already matched to.
                            for (int u = i; u < saveFile.Boreholes.Count; u++)
                            {
                                if (saveFile.Boreholes[u].InputedChargeExplosive.ExplosiveName == backupExpName2)
                                {
                                    saveFile.Boreholes[u].InputedChargeExplosive.ExplosiveName = newName;
                                }
                            }
                            // After this, later holes with the new name are found in the library
                            // and compared against this explosive in turn.
                            Main.AllExplosives.Add(saveFile.Boreholes[i].InputedChargeExplosive);
                        }
                    }

                    // Only these five geometry values go through the constructor; every other
                    // field is copied onto the new hole afterwards.
                    DefaultBoreholeConfig defaultBorehole = new DefaultBoreholeConfig()
                    {
                        Angle = saveFile.Boreholes[i].Angle,
                        Azimuth = saveFile.Boreholes[i].Azimuth,
                        Diameter = saveFile.Boreholes[i].Diameter,
                        Stemming = saveFile.Boreholes[i].Stemming,
                        Subdrilling = saveFile.Boreholes[i].Subdrilling
                    };
                    Borehole boreholeAux = new Borehole(defaultBorehole, true);
                    boreholeAux.Label = saveFile.Boreholes[i].Label;
                    boreholeAux.Label2 = saveFile.Boreholes[i].Label2;
                    boreholeAux.Comment = saveFile.Boreholes[i].Comment;
                    boreholeAux.Position = saveFile.Boreholes[i].Position;
                    // The charge and void lists are assigned as they are, so the hole shares them
                    // with saveFile, whereas Deck, DecksAux and ExtraDetonators below go through
                    // getCopy per item.
                    boreholeAux.CylindricalChargeList = saveFile.Boreholes[i].CylindricalCharge1;
                    boreholeAux.CylindricalVoidList = saveFile.Boreholes[i].CylindricalVoid1;
                    boreholeAux.FirstBoreholeLoad = saveFile.Boreholes[i].First;
                    boreholeAux.Number = saveFile.Boreholes[i].Number;
                    boreholeAux.LineNumber = saveFile.Boreholes[i].LineNumber;
                    boreholeAux.ChargeRuleCode = saveFile.Boreholes[i].ChargeRule;
                    boreholeAux.Type = saveFile.Boreholes[i].Type;
                    // Saved boretrack points are converted to XNA Vector3 before
                    // calculateBoretrackShape runs.
                    boreholeAux.BoretrackMeasure = saveFile.Boreholes[i].Boretrack.Select(x => new Vector3(x.X, x.Y, x.Z)).ToList();
                    boreholeAux.BoretrackNumber = saveFile.Boreholes[i].BoretrackNumber;
                    boreholeAux.BoretrackAzimuth = saveFile.Boreholes[i].BoretrackAzimuth;
                    boreholeAux.WaterColumn = saveFile.Boreholes[i].WaterColumn;
                    boreholeAux.PositionBurden = new Vector3(saveFile.Boreholes[i].PositionBurden.X, saveFile.Boreholes[i].PositionBurden.Y, saveFile.Boreholes[i].PositionBurden.Z);
                    boreholeAux.PositionSpacing = new Vector3(saveFile.Boreholes[i].PositionSpacing.X, saveFile.Boreholes[i].PositionSpacing.Y, saveFile.Boreholes[i].PositionSpacing.Z);
                    boreholeAux.UseBurdenVectorPosition = saveFile.Boreholes[i].UseBurdenPosition;
                    boreholeAux.UseSpacingVectorPostion = saveFile.Boreholes[i].UseSpacingPosition;
                    boreholeAux.Crushing = saveFile.Boreholes[i].Crushing;
                    boreholeAux.Deck = saveFile.Boreholes[i].Deck.Select(x => x.getCopy()).ToList();
                    boreholeAux.DecksAux = saveFile.Boreholes[i].DeckAux.Select(x => x.getCopy()).ToList();
                    boreholeAux.ExtraDetonators = saveFile.Boreholes[i].ExtraDetonators.Select(x => x.getCopy()).ToList();
                    boreholeAux.GlobalId = saveFile.Boreholes[i].GlobalId;

                    boreholeAux.InputedCharge = saveFile.Boreholes[i].InputedCharge;
                    // If the name is empty or not in the library, the first explosive not named
                    // "DECK" is used; if every library explosive is "DECK", First throws and the
                    // outer catch ends the load.
                    boreholeAux.InputedChargeExplosive = saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName == "" ? Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First() : Main.AllExplosives.Any(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) ? Main.AllExplosives.First(x => x.ExplosiveName == saveFile.Boreholes[i].InputedChargeExplosive.ExplosiveName) : Main.AllExplosives.Where(x => x.ExplosiveName != "DECK").First();
                    boreholeAux.StemType = saveFile.Boreholes[i].StemType;
                    boreholeAux.Drilling = saveFile.Boreholes[i].Drilling;
                    boreholeAux.CalculateBurden = saveFile.Boreholes[i].CalculateBurden;
                    boreholeAux.InputedChargeList = saveFile.Boreholes[i].InputedChargeList;
                    // A drilling entry without a name is rebuilt from the hole diameter: Diameter
                    // 0.1651 gives 165.1, rounded to 165, so Name "165" and Diameter 165, with
                    // price 0.
                    if (boreholeAux.Drilling.Name == "")
                    {
                        boreholeAux.Drilling = new Drilling()
                        {
                            Name = $"{Math.Round(boreholeAux.Diameter * 1000, 0):0}",
                            Diameter = (int)Math.Round(boreholeAux.Diameter * 1000, 0),
                            Price = 0.0
                        };
                    }
                    // Runs after all boretrack fields have been copied, since the shape is
                    // computed from them.
                    boreholeAux.calculateBoretrackShape();
                    // A hole with no detonator name, or with a name not found in AllDetonators,
                    // gets no InholeDetonator assigned here.
                    if (saveFile.Boreholes[i].DetonatorName != "")
                    {
                        // The saved hole's name is rewritten to the renamed library name before
                        // the lookup, so a renamed detonator is still found.
                        if (ReplacedDetonatorsName.Any(x => x.originalName == saveFile.Boreholes[i].DetonatorName))
                        {
                            var detonatorName = saveFile.Boreholes[i];
                            replacedName replace = ReplacedDetonatorsName.First(x => x.originalName == saveFile.Boreholes[i].DetonatorName);
                            detonatorName.DetonatorName = replace.replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == saveFile.Boreholes[i].DetonatorName))
                        {
                            Detonator det2 = Main.AllDetonators.First(x => x.Name == saveFile.Boreholes[i].DetonatorName);
                            // Non-electronic holes share the library Detonator instance; each
                            // electronic hole gets its own Detonator whose TimeInhole is that
                            // hole's saved DetonatingTime, keeping a separate delay per hole.
                            if (det2.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                boreholeAux.InholeDetonator = det2;
                            }
                            else
                            {
                                boreholeAux.InholeDetonator = new Detonator()
                                {
                                    Name = det2.Name, TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0.0, TimeInhole = saveFile.Boreholes[i].DetonatingTime, Price = det2.Price
                                };
                                boreholeAux.DetonatingTime = saveFile.Boreholes[i].DetonatingTime;
                            }
                        }
                    }

                    // updateLength and calculateChargeCylinder run on the hole only after it has
                    // been added to BoreholesList.
                    Main.getTerrain().BoreholesList.Add(boreholeAux);
                    // The saved field name is spelled "Lenght"; the saved length is applied after
                    // construction.
                    Main.getTerrain().BoreholesList.Last().updateLength(saveFile.Boreholes[i].Lenght);
                    // The charge is computed from the hole's ChargeRuleCode against the rule list
                    // set earlier.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                // The electronic tool is rebuilt only when at least one loaded hole has an
                // electronic in-hole detonator; otherwise the instance from the start is left in
                // place.
                if (Main.getTerrain().BoreholesList.Count > 0)
                {
                    if (Main.getTerrain().BoreholesList.Any(x => x.InholeDetonator != null))
                    {
                        if (Main.getTerrain().BoreholesList.Where(x => x.InholeDetonator != null).Any(x => x.InholeDetonator.TypeDetonator == Detonator.typeOfDetonator.Electronic))
                        {
                            Main.ElectronicTool = new ElectronicTool(Main);
                            Main.ElectronicTool.connectionInterHoles = new List<holesAndElectronic>();
                            // Saved links refer to holes by Number; each end resolves to the first
                            // hole with that Number, or to null if none exists.
                            Main.ElectronicTool.connectionInterHoles = saveFile.ElectronicTool.connectionInterHoles.Select(x => new holesAndElectronic(true) { loadingFile = true, b1 = Main.getTerrain().BoreholesList.Any(p => (p.Number == x.b1)) ? Main.getTerrain().BoreholesList.First(p => (p.Number == x.b1)) : null, b2 = Main.getTerrain().BoreholesList.Any(p => (p.Number == x.b2)) ? Main.getTerrain().BoreholesList.First(p => (p.Number == x.b2)) : null, Time1 = x.time1, Time2 = x.time2 }).ToList();
                            // Links with an unresolved end are dropped; an empty list simply stays
                            // empty.
                            Main.ElectronicTool.connectionInterHoles = Main.ElectronicTool.connectionInterHoles.Count == 0 ? new List<holesAndElectronic>() : Main.ElectronicTool.connectionInterHoles.Where(x => (x.b1 != null && x.b2 != null)).ToList();
                            Main.ElectronicTool.connectionInterRows = saveFile.ElectronicTool.connectionInterRows.Select(x => new holesAndElectronic(true) { loadingFile = true, b1 = Main.getTerrain().BoreholesList.Any(p => (p.Number == x.b1)) ? Main.getTerrain().BoreholesList.First(p => (p.Number == x.b1)) : null, b2 = Main.getTerrain().BoreholesList.Any(p => (p.Number == x.b2)) ? Main.getTerrain().BoreholesList.First(p => (p.Number == x.b2)) : null, Time1 = x.time1, Time2 = x.time2 }).ToList();
                            Main.ElectronicTool.connectionInterRows = Main.ElectronicTool.connectionInterRows.Count == 0 ? new List<holesAndElectronic>() : Main.ElectronicTool.connectionInterRows.Where(x => (x.b1 != null && x.b2 != null)).ToList();
                        }
                    }

                }

                // Drag links are rebuilt whether or not any electronic detonator exists, using the
                // same Number lookup and dropping links with a missing end.
                Main.ListAuxELectronicDragConnect = saveFile.AuxELectronicDragConnectSaveFile.listAuxELectronicDragConnect.Select(x => new auxELectronicDragConnect() { b1 = Main.getTerrain().BoreholesList.Any(p => (p.Number == x.b1)) ? Main.getTerrain().BoreholesList.First(p => (p.Number == x.b1)) : null, b2 = Main.getTerrain().BoreholesList.Any(p => (p.Number == x.b2)) ? Main.getTerrain().BoreholesList.First(p => (p.Number == x.b2)) : null, interval = x.interval }).ToList();
                Main.ListAuxELectronicDragConnect = Main.ListAuxELectronicDragConnect.Count == 0 ? new List<auxELectronicDragConnect>() : Main.ListAuxELectronicDragConnect.Where(x => (x.b1!=null && x.b2 != null)).ToList();

                //adicionar ligações as lista de ligações
                for (int i = 0; i < saveFile.Connections.Count; i++)
                {
                    // Connections fill the 80–90 band of the progress bar.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / saveFile.Connections.Count);
                    //check if renamed
                    if (ReplacedDetonatorsName.Any(x => x.originalName == saveFile.Connections[i].DetonatorName))
                    {
                        var detonatorConnName = saveFile.Connections[i];
                        replacedName replace = ReplacedDetonatorsName.First(x => x.originalName == saveFile.Connections[i].DetonatorName);
                        detonatorConnName.DetonatorName = replace.replaced;
                    }
                    // Unlike the electronic links, a connection whose hole Number or detonator
                    // name is not found makes First throw, and the outer catch then stops the rest
                    // of the load.
                    Connection cx = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == saveFile.Connections[i].Borehole2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == saveFile.Connections[i].DetonatorName),
                    };
                    Main.getTerrain().ListConnections.Add(cx);
                    // update runs on the connection only after it has been added to
                    // ListConnections.
                    Main.getTerrain().ListConnections.Last().update();
                }
                // The sphere list and the vector list are filled in step, so their indexes stay
                // aligned; each crest point gets a 0.1 sphere in CrestColor.
                for (int i = 0; i < saveFile.Crest.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Sphere(saveFile.Crest[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(saveFile.Crest[i]);
                }
                // The toe lists are filled the same way, using ToeColor.
                for (int i = 0; i < saveFile.Toe.Count; i++)
                {
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Sphere(saveFile.Toe[i], 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(saveFile.Toe[i]);
                }

                // A new backup object replaces the old one, and its point and line lists are
                // filled from the file below.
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
                Main.backupsForCutAndExpand.ExtraInitiationSystemData = saveFile.ExtraInitiationSystemData;
                Main.backupsForCutAndExpand.layerConfiguration = saveFile.LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = saveFile.LayerIndex;
                Main.backupsForCutAndExpand.layerPoints = saveFile.LayerPoints;
                Main.backupsForCutAndExpand.VerticalLine = saveFile.BackupBench.VerticalLine;
                if (Main.backupsForCutAndExpand.electronicPolyTool == null)
                {
                    Main.backupsForCutAndExpand.electronicPolyTool = new List<polyLineAux>();
                }
                Main.backupsForCutAndExpand.electronicPolyTool = saveFile.ElectronicPolyLinesTool.Select(x => x.getCopy()).ToList();
                // The offset backup is built only when Borehole1 is present and non-empty.
                if (saveFile.BoreholesOffSetToSave != null)
                {
                    if (saveFile.BoreholesOffSetToSave.Borehole1 != null)
                    {
                        if (saveFile.BoreholesOffSetToSave.Borehole1.Count > 0)
                        {
                            Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                            // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are
                            // read by the same index i, so each must be at least as long as
                            // Borehole1, or the outer catch ends the load.
                            for (int i = 0; i < saveFile.BoreholesOffSetToSave.Borehole1.Count; i++)
                            {
                                Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                                {
                                    boreholeLineNumber = saveFile.BoreholesOffSetToSave.BoreholeLineNumber[i],
                                    v1 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole1[i].X, saveFile.BoreholesOffSetToSave.Borehole1[i].Y, saveFile.BoreholesOffSetToSave.Borehole1[i].Z),
                                    v2 = new Vector3(saveFile.BoreholesOffSetToSave.Borehole2[i].X, saveFile.BoreholesOffSetToSave.Borehole2[i].Y, saveFile.BoreholesOffSetToSave.Borehole2[i].Z),
                                    vStart = new Vector3(saveFile.BoreholesOffSetToSave.BoreholeStart[i].X, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Y, saveFile.BoreholesOffSetToSave.BoreholeStart[i].Z),
                                    boreholeNumber = saveFile.BoreholesOffSetToSave.BoreholeNumber[i]
                                });
                            }
                            // Each offSets entry is a two-vector pair taken from OffSet1 and
                            // OffSet2 at the same index, so OffSet2 must be at least as long as
                            // OffSet1.
                            for (int i2 = 0; i2 < saveFile.BoreholesOffSetToSave.OffSet1.Count; i2++)
                            {
                                Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> { new Vector3(saveFile.BoreholesOffSetToSave.OffSet1[i2].X, saveFile.BoreholesOffSetToSave.OffSet1[i2].Y,
                                saveFile.BoreholesOffSetToSave.OffSet1[i2].Z), new Vector3(saveFile.BoreholesOffSetToSave.OffSet2[i2].X, saveFile.BoreholesOffSetToSave.OffSet2[i2].Y, saveFile.BoreholesOffSetToSave.OffSet2[i2].Z)});
                            }
                        }
                    }

                }
                // Points with CircleRadio below 0.1 are plain points, and those at 0.1 or more are
                // kept as saved.
                List<GeometricDrawsPoints> Centrality = saveFile.GeometricPoints.Where(x => x.CircleRadio < 0.1).ToList();
                List<GeometricDrawsPoints> UtmAndTriangle = saveFile.GeometricPoints.Where(x => x.CircleRadio >= 0.1).ToList();
                var geoCentrality = Centrality.Select(x => new Vector3(x.Position.X, x.Position.Y, x.Position.Z)).ToList();
                // Distinct on XNA Vector3 compares by value, so only plain points at exactly the
                // same position are merged.
                geoCentrality = geoCentrality.Distinct().ToList();
                // The list is rebuilt with circle points first and the de-duplicated plain points
                // after them, each with CircleRadio reset to 0.
                saveFile.GeometricPoints = new List<GeometricDrawsPoints>(UtmAndTriangle);
                if (geoCentrality.Count > 0)
                {
                    saveFile.GeometricPoints.AddRange(geoCentrality.Select(x => new GeometricDrawsPoints()
                    {
                        CircleRadio = 0.0f,
                        Position = new GeometricDrawsPoints.myVector3()
                        {
                            X = x.X,
                            Y = x.Y,
                            Z = x.Z
                        }
                    }).ToList());
                }

                // If the user declines more than 1000 points, the lines are dropped too, since
                // lines can only attach to loaded points.
                if (saveFile.GeometricPoints.Count > 1000)
                {
                    if (MessageBox.Show($"A total of {saveFile.GeometricPoints.Count} spheres will be imported.\nThis operation can slow down the process. Do you want to import the spheres?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        saveFile.GeometricPoints = new List<GeometricDrawsPoints>();
                        saveFile.GeometricLines = new List<GeometricDrawLines>();
                    }
                }

                // Each point becomes a DrawPoint of size 0.3 in a fixed colour, with its saved
                // radius applied before updateCircle.
                for (int i = 0; i < saveFile.GeometricPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint(new Microsoft.Xna.Framework.Vector3(saveFile.GeometricPoints[i].Position.X, saveFile.GeometricPoints[i].Position.Y, saveFile.GeometricPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = saveFile.GeometricPoints[i].CircleRadio;
                    // For plain points both vertex buffers are cleared before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                // Any exception while loading lines is swallowed here, so lines added so far are
                // kept and the rest of the load continues.
                try
                {
                    if (saveFile.GeometricLines.Count > 100)
                    {
                        if (MessageBox.Show($"A total of {saveFile.GeometricLines.Count} lines will be imported.\nThis operation can slow down the process. Do you want to import the lines?", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            saveFile.GeometricLines = new List<GeometricDrawLines>();
                        }
                    }

                    for (int i = 0; i < saveFile.GeometricLines.Count; i++)
                    {
                        Vector3 v1 = new Microsoft.Xna.Framework.Vector3(saveFile.GeometricLines[i].Position1.X, saveFile.GeometricLines[i].Position1.Y, saveFile.GeometricLines[i].Position1.Z);
                        Vector3 v2 = new Microsoft.Xna.Framework.Vector3(saveFile.GeometricLines[i].Position2.X, saveFile.GeometricLines[i].Position2.Y, saveFile.GeometricLines[i].Position2.Z);
                        bool hasArrow = saveFile.GeometricLines[i].UseArrow;
                        // Both ends of a line must lie within 0.15 of a loaded point, and a line
                        // whose ends have no such point is skipped; for example, an end at (1,0,0)
                        // snaps to a point at (1.1,0,0).
                        if (Main.backupsForCutAndExpand.geometricalPoints.Any(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f) && Main.backupsForCutAndExpand.geometricalPoints.Any(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f))
                        {
                            // If several points are within range, the first in list order is used.
                            DrawPoint samePoint1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.15f);
                            DrawPoint samePoint2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.15f);
                            Main.backupsForCutAndExpand.geometricalLines.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line(samePoint1, samePoint2, Main, hasArrow));
                        }

                    }
                }
                catch (Exception)
                {

                }
                // afterOpenFile runs before rock properties, fragmentation, centre of blast,
                // zones, rulers, extra costs and floating holes are assigned from the file below.
                Main.afterOpenFile();
                Main.RockProperties = saveFile.RockProperties;
                Main.BlastInformation = saveFile.BlastInformation;

                Main.ListFragmentation = saveFile.ListFragmentation;
                Main.eliminateListFragmentation = false;

                // The saved blast centre is put back on the terrain.
                Main.getTerrain().CenterOfBlast = saveFile.CenterBlast;


                // Repeated vertices are removed from each zone as defined by MyVector3 equality.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    saveFile.GeometricalZone[i] = saveFile.GeometricalZone[i].Distinct().ToList();
                }

                // Each zone is rebuilt from the loaded geometric points; the zone's index i also
                // indexes the parallel colour, label and blast-volume lists.
                for (int i = 0; i < saveFile.GeometricalZone.Count; i++)
                {
                    //check if there are more than 2 closed to each other
                    List<DrawPoint.MyVector3> ZonePoints = saveFile.GeometricalZone[i];
                    bool canAdd = true;
                    // Only zones with more than 100 vertices are thinned; smaller zones are used
                    // as they are.
                    if (ZonePoints.Count > 100)
                    {
                        List<DrawPoint.MyVector3> closedPoints = new List<DrawPoint.MyVector3>();
                        // Every vertex within 0.01 of the first vertex is removed, including the
                        // first itself at distance 0, which is then put back once at the head; for
                        // example, (0.005,0,0) is dropped when the first vertex is (0,0,0).
                        closedPoints = ZonePoints.Select(x => new
                        {
                            x,
                            distance = Math.Pow(Math.Pow(x.X - ZonePoints.First().X, 2) + Math.Pow(x.Y - ZonePoints.First().Y, 2) + Math.Pow(x.Z - ZonePoints.First().Z, 2), 0.5)
                        }).Where(x => x.distance > 0.01).Select(x => x.x).ToList();
                        List<DrawPoint.MyVector3> ConcatList = new List<DrawPoint.MyVector3>();
                        ConcatList.Add(ZonePoints.First());
                        ConcatList.AddRange(closedPoints);
                        // A thinned zone with fewer than 3 vertices is skipped entirely, and i
                        // still advances, so the parallel lists stay aligned.
                        if (ConcatList.Count < 3)
                        {
                            canAdd = false;
                        }
                        else
                        {
                            saveFile.GeometricalZone[i] = ConcatList;
                        }
                    }
                    if (canAdd)
                    {
                        List<DrawPoint> points = new List<DrawPoint>();
                        // For each vertex, every loaded point within 0.01 is added, so a vertex
                        // can contribute no point or several; if the points were declined earlier,
                        // the zone can end up with none.
                        for (int j = 0; j < saveFile.GeometricalZone[i].Count; j++)
                        {
                            for (int z = 0; z < Main.backupsForCutAndExpand.geometricalPoints.Count; z++)
                            {
                                if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[z].sphere.Position, new Vector3(saveFile.GeometricalZone[i][j].X, saveFile.GeometricalZone[i][j].Y, saveFile.GeometricalZone[i][j].Z)) < 0.01f)
                                {
                                    points.Add(Main.backupsForCutAndExpand.geometricalPoints[z]);
                                }
                            }
                        }

                        // The colour is stored as X/Y/Z components, each cast to int for red,
                        // green and blue.
                        int Red = (int)saveFile.GeometricalZoneColor[i].X;
                        int Green = (int)saveFile.GeometricalZoneColor[i].Y;
                        int Blue = (int)saveFile.GeometricalZoneColor[i].Z;
                        // The zone's label, colour and blast-volume fields all come from lists
                        // indexed by the same i.
                        Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, saveFile.GeometricalZoneLabel[i], new Color(Red, Green, Blue), true, points)
                        {
                            BlastVolume = saveFile.GeometricalZoneBlastVolume[i],
                            BlastVolumeToe = saveFile.GeometricalZoneBlastVolumeToe[i],
                            BlastVolumeExcluded = saveFile.GeometricalZoneBlastVolumeExcluded[i],
                            IsBlastVolume = saveFile.GeometricalZoneIsBlastVolume[i],
                            IsBlastVolumeToe = saveFile.GeometricalZoneIsBlastVolumeToe[i],
                            IsBlastVolumeExcluded = saveFile.GeometricalZoneIsBlastVolumeExcluded[i]
                        });
                    }
                }

                // The polyline tool is created only when the terrain has none.
                if (Main.getTerrain().PolyLinesToolElectronic == null)
                {
                    Main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(Main);
                }

                // Rulers are resolved against the rebuilt BoreholesList, so they must be loaded
                // after the holes.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(saveFile.AllRules, Main.getTerrain().BoreholesList);
                // Extra costs are copied item by item through getCopy.
                Main.getTerrain().ExtraCosts = saveFile.AllExtraCosts.Select(x => x.getCopy()).ToList();

                // The saved method is an int: the message shows 0 as "By Holes", 1 as "Convex
                // Hull" and anything else as "Manual Polygon".
                if (saveFile.VolumeCalculationMethod != ((int)Main.getConfiguration().VolumeMet))
                {
                    if (MessageBox.Show("You are using the method: " + Main.getConfiguration().VolumeMet + " to calculate the volume of the blast." + " The file was saved using the method: " + (saveFile.VolumeCalculationMethod == 0 ? "By Holes" : saveFile.VolumeCalculationMethod == 1 ? "Convex Hull" : "Manual Polygon") + ".\nDo you want to change your actual method?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Any saved value other than 0 or 1 is mapped to 2 for the configuration
                        // field.
                        Main.getConfiguration().VolumeMet = (Configuration.volumeMethod)(saveFile.VolumeCalculationMethod == 0 ? 0 : saveFile.VolumeCalculationMethod == 1 ? 1 : 2);
                        DatabaseUpdate.updateConfiguration("VolumeMet", saveFile.VolumeCalculationMethod, "", 0.0f);

                        Main.setVolumeMethod(saveFile.VolumeCalculationMethod);
                    }
                }
                // The bench-or-length question is asked only when the current method is not 0 and
                // the saved choice differs from the current one.
                if (Main.getConfiguration().VolumeMet != 0)
                {
                    if (saveFile.VolumeCalculationUseBench != Main.getConfiguration().CalculateVolumeMethodUseBench)
                    {
                        if (MessageBox.Show(saveFile.VolumeCalculationUseBench ? "Was used the bench bottom to calculate the volume.\nDo you want to use it?" : "Was used the hole's length to calculate the volume.\nDo you want to use it?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            Main.getConfiguration().CalculateVolumeMethodUseBench = saveFile.VolumeCalculationUseBench;
                            DatabaseUpdate.updateConfiguration("calculateVolumeUseBench", saveFile.VolumeCalculationUseBench ? 1 : 0, "", 0.0f);

                            Main.setUseBenchForVolume(saveFile.VolumeCalculationUseBench);
                        }
                    }
                }

                // Accepting the saved units writes the choice to the database and to the in-memory
                // configuration.
                if (saveFile.ShowCoordinatesInFeet != Main.getConfiguration().ShowCoordinatesInFeet)
                {
                    if (MessageBox.Show("This file was saved showing the coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + ".\nDo you want update your options to see your coordinates in " + (saveFile.ShowCoordinatesInFeet ? "feet" : "meters") + "?", "Option", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DatabaseUpdate.updateConfiguration("showCoordinatesInFeet", saveFile.ShowCoordinatesInFeet ? 1 : 0, "", 0.0f);
                        Main.getConfiguration().ShowCoordinatesInFeet = saveFile.ShowCoordinatesInFeet;
                    }
                }

                // The inputed volume settings are taken from the file without asking the user.
                Main.getConfiguration().UseVolumeTheoreticalyInputed = saveFile.UseVolumeInputed;
                Main.getConfiguration().VolumeTheoreticalyInputed = saveFile.VolumeInputed;
                Main.ListAuxDragFlow = saveFile.ListAuxDragFlow;
                Main.ListAuxDragFlow2 = saveFile.ListAuxDragFlow2;

                // Floating holes from the file are used as they are, and each is mounted against
                // Main.
                Main.getTerrain().FloatingHoles = saveFile.FloatingHoles;
                Main.getTerrain().FloatingHoles.ForEach(x =>
                {
                    x.mountIt(Main);
                });
            }
            catch (Exception ex)
            {
                // This is the only place in the method that sets canIBeDrawed back to true.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
