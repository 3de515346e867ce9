/*
 * Rebuilds the whole blast design in the shared Main object from one PHPMainClass received from
 * the web service, in a fixed order where later steps look up what earlier steps created.
 * Detonator and explosive catalogues are merged first, and a list of incoming-to-stored names is
 * kept for each. Those name lists then rewrite references in charge rules, boreholes and
 * connections before they are resolved. Holes are built next, and connections, rulers and line
 * updates find holes by number only after all holes exist. The saved drawing backup is rebuilt
 * from points first, because lines and zones locate their points among those already loaded. A
 * lookup that finds nothing (any First call) throws and sends control to the catch, leaving the
 * design partly loaded.
 */
using Calvobex.GoogleMap.Data;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using Line = WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {

        /// <summary>
        /// Replaces the current design with the one received from the web service. This covers
        /// holes, connections, charge rules and crest/toe, plus the backup drawings, rock, blast
        /// and measure data. Any exception ends the load and is shown to the user, so everything assigned before
        /// the failing step stays in place.
        /// </summary>
        private void load_1_4_41(PHPMainClass MainPHP)
        {
            try
            {
                // Drawing is turned off first so that no frame renders the lists while they are
                // being replaced. Only the catch below turns it back on.
                Main.canIBeDrawed = false;
                // The old lists are dropped by assigning new empty ones, not by clearing, so the
                // load never appends to a previous design.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // Each entry pairs the name a catalogue item arrived with and the name it is
                // stored under; holes and connections are later rewritten through these maps
                // before their names are looked up.
                List<replacedName> detonatorsReplaced = new List<replacedName>();
                List<replacedName> explosivesReplaced = new List<replacedName>();

                // The design string holds burden, spacing and bench height separated by '-', e.g.
                // "3.5-4-10" gives 3.5, 4 and 10. Parts after the third are ignored, and with
                // fewer than three parts the current theoretical values are kept.
                List<String> splitDesign = MainPHP.design.Split('-').ToList();
                if (splitDesign.Count >= 3)
                {
                    Main.TheoreticalBurden = NumberComaDotChoose.DotComaSelection(splitDesign[0]);
                    Main.TheoreticalSpacing = NumberComaDotChoose.DotComaSelection(splitDesign[1]);
                    Main.TheoreticalBenchHigh = NumberComaDotChoose.DotComaSelection(splitDesign[2]);
                }

                // Detonators fill the progress bar from 0 to 20: with 10 detonators, i = 5 gives
                // 20*5/10 = 10.
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)((double)(20 * i) / MainPHP.detonators.Count);
                    PHPDetonator tmpDtnr = MainPHP.detonators[i];
                    // An incoming detonator whose name is already in the catalogue is not added;
                    // references to that name then resolve to the existing entry.
                    if (!Main.AllDetonators.Any(x => x.Name == tmpDtnr.Name))
                    {
                        Boolean changeName = true;
                        int contNameIgual = 2;
                        String previousName = tmpDtnr.Name;
                        while (changeName)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == tmpDtnr.Name))
                            {
                                tmpDtnr.Name = previousName + "(" + contNameIgual.ToString() + ")";
                                contNameIgual++;
                            }
                            else
                            {
                                changeName = false;
                            }
                        }
                        // The record is added even when the name is unchanged, so the later
                        // lookups in detonatorsReplaced find every newly added detonator.
                        detonatorsReplaced.Add(new replacedName
                        {
                            originalName = previousName,
                            replaced = tmpDtnr.Name
                        });
                        // The Type string maps exactly (case-sensitive) to DualDelay,
                        // SurfaceConnector, InHoleDelay or Electronic; any other text, including
                        // an empty one, becomes Cord.
                        Main.AllDetonators.Add(new Detonator()
                        {
                            Color = generalFunctions.stringToColorXNA(tmpDtnr.Color),
                            Length = tmpDtnr.Length,
                            Name = tmpDtnr.Name,
                            Price = tmpDtnr.Price,
                            Scatter = tmpDtnr.Scatter,
                            TimeInhole = tmpDtnr.TimeInhole,
                            TimeSurface = tmpDtnr.TimerSurface,
                            TypeDetonator = tmpDtnr.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : (tmpDtnr.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : (tmpDtnr.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : (tmpDtnr.Type == "Electronic" ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord))),
                            Gramature = tmpDtnr.gramature,
                        });
                    }
                }

                // New explosives are gathered here and appended only after the loop, so the name
                // checks below compare only against explosives that existed before this load, not
                // against earlier items of the same batch.
                List<Explosives> _AllExplosives = new List<Explosives>();
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // Explosives advance the bar from 20 to 40.
                    Main.getProgressBarItem().Value = 20 + (int)((double)(20 * i) / MainPHP.explosives.Count);
                    PHPExplosive tmpEpl = MainPHP.explosives[i];
                    if (!Main.AllExplosives.Any(x => x.ExplosiveName == tmpEpl.Name))
                    {
                        Boolean changeName = true;
                        int contNameIgual = 2;
                        String previousName = tmpEpl.Name;
                        while (changeName)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == tmpEpl.Name))
                            {
                                tmpEpl.Name = previousName + "(" + contNameIgual.ToString() + ")";
                                contNameIgual++;
                            }
                            else
                            {
                                changeName = false;
                            }
                        }
                        explosivesReplaced.Add(new replacedName
                        {
                            originalName = previousName,
                            replaced = tmpEpl.Name
                        });
                        // Type "bulk" and "cartridge" map to those kinds (case-sensitive); every
                        // other value becomes booster.
                        _AllExplosives.Add(new Explosives()
                        {
                            Density = tmpEpl.Density,
                            ExplosiveName = tmpEpl.Name,
                            Length = tmpEpl.Length,
                            Price = tmpEpl.Price,
                            Rws = tmpEpl.Rws,
                            TypeExplosive = tmpEpl.Type == "bulk" ? Explosives.typeOfExplosive.bulk : (tmpEpl.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster),
                            Weight = tmpEpl.Weight,
                            Width = tmpEpl.Width,
                            Crushing = tmpEpl.Crushing,
                            EffectiveEnergy = tmpEpl.EfEnergy,
                            VoD = tmpEpl.VoD,
                        });
                    }
                }
                // The incoming explosives are only now visible in Main.AllExplosives, which the
                // hole loop below relies on when it resolves each hole's ICE name.
                Main.AllExplosives.AddRange(_AllExplosives);

                // Charge rule explosive names are rewritten to stored names here, before the rules
                // are converted, so the converted rules carry the catalogue names.
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    // This stage reports 30 to 50 on the bar, so it overlaps the ranges of the
                    // stages before and after it.
                    Main.getProgressBarItem().Value = 30 + (int)((double)(20 * i) / MainPHP.chargeRules.Count);
                    if (explosivesReplaced.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        PHPChargeRule tmpPHPChargeRule = MainPHP.chargeRules[i];
                        tmpPHPChargeRule.ExplosiveName = explosivesReplaced.First(x => x.originalName == tmpPHPChargeRule.ExplosiveName).replaced;
                    }
                }

                // Each hole's input-charge explosive name (ICE) is rewritten to its stored name
                // before the hole loop resolves it.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)((double)(20 * i) / MainPHP.boreholes.Count);
                    if (explosivesReplaced.Any(x => x.originalName == MainPHP.boreholes[i].ICE))
                    {
                        PHPBorehole tmpPHPBorehole = MainPHP.boreholes[i];
                        tmpPHPBorehole.ICE = explosivesReplaced.First(x => x.originalName == tmpPHPBorehole.ICE).replaced;
                    }
                }

                // The charge rule list is replaced by the converted incoming rules only; it has to
                // be in place before calculateChargeCylinder runs for each hole below.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                // Holes fill the bar from 60 to 80. Each PHP hole becomes one Borehole, added in
                // the incoming order.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)((double)(20 * i) / MainPHP.boreholes.Count);
                    // Angle, azimuth, diameter, stemming and subdrilling go in through the config
                    // object; every other field is assigned after construction.
                    Borehole nBorehole = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    });

                    nBorehole.InputedCharge = MainPHP.boreholes[i].IC;

                    // The explosive is found by the rewritten ICE name; when none matches, the
                    // first explosive with Rws equal to 1 is used, and if there is none either,
                    // First throws and the load stops.
                    nBorehole.InputedChargeExplosive = Main.AllExplosives.Any(x => x.ExplosiveName == MainPHP.boreholes[i].ICE) ? Main.AllExplosives.First(x => x.ExplosiveName == MainPHP.boreholes[i].ICE) : Main.AllExplosives.Where(x => x.Rws == 1).First();
                    nBorehole.Label = MainPHP.boreholes[i].La;
                    nBorehole.Comment = MainPHP.boreholes[i].Co;
                    nBorehole.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    nBorehole.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                    nBorehole.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                    // Flags arrive as integers: only 1 means true, any other value gives false.
                    // UBP, USP and CB below follow the same rule.
                    nBorehole.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    nBorehole.Number = MainPHP.boreholes[i].Nu;
                    nBorehole.LineNumber = MainPHP.boreholes[i].RN;
                    nBorehole.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The type is compared in lower case, so "Production" and "production" both
                    // match; any text other than production, buffer or contour makes the hole a
                    // Ghost.
                    nBorehole.Type = ((MainPHP.boreholes[i].Ty.ToLower() == "production") ? Borehole.typeOfBorehole.Production : (MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : (MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost)));
                    // BD holds the measured boretrack as a JSON array of points; an empty array
                    // gives an empty list.
                    var boretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    nBorehole.BoretrackMeasure = boretrackMeasure.Count == 0 ? new List<Vector3>() : boretrackMeasure.Select(f => f.toVector3()).ToList();
                    nBorehole.BoretrackNumber = MainPHP.boreholes[i].BN;
                    nBorehole.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    nBorehole.GlobalId = MainPHP.boreholes[i].GId;
                    nBorehole.WaterColumn = MainPHP.boreholes[i].WC;
                    nBorehole.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    nBorehole.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    nBorehole.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    nBorehole.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                    nBorehole.Crushing = MainPHP.boreholes[i].CF;
                    nBorehole.DetonatingTime = MainPHP.boreholes[i].DT;
                    nBorehole.CalculateBurden = MainPHP.boreholes[i].CB == 1;

                    // The drill size is Di multiplied by 1000 and rounded: Di = 0.089 gives
                    // Diameter 89, and when DiN is empty the name becomes "89".
                    nBorehole.Drilling = new Drilling()
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000, 0),
                        Name = MainPHP.boreholes[i].DiN == "" ? String.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP,
                    };

                    // Runs after position, angle, azimuth and the measured boretrack are set on
                    // the hole.
                    nBorehole.calculateBoretrackShape();
                    // De is a JSON array with one object per initiation deck of this hole; the
                    // deck list is reset first, so an empty array leaves the hole with no decks.
                    List<PHPHoleDeck> holeDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    nBorehole.Deck = new List<deck>();
                    if (holeDeckData.Count > 0)
                    {
                        for (int j = 0; j < holeDeckData.Count; j++)
                        {
                            // Connector and detonator are found by exact name in the catalogue and
                            // stored through getCopy; a name that is not found gives null for that
                            // slot.
                            nBorehole.Deck.Add(new deck
                            {
                                Connector = Main.AllDetonators.Any(x => x.Name == holeDeckData[j].con) ? Main.AllDetonators.First(x => x.Name == holeDeckData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(x => x.Name == holeDeckData[j].det) ? Main.AllDetonators.First(x => x.Name == holeDeckData[j].det).getCopy() : null,
                                detonatingTime = holeDeckData[j].dt,
                                Mode = holeDeckData[j].mo,
                                Ordem = holeDeckData[j].or
                            });
                            // The deck's own delay (dt) becomes the in-hole time of its detonator,
                            // so two decks using the same catalogue detonator can carry different
                            // times.
                            if (nBorehole.Deck.Last().Detonator != null)
                            {
                                nBorehole.Deck.Last().Detonator.TimeInhole = holeDeckData[j].dt;
                            }
                        }
                    }

                    // Auxiliary decks come from the DeA JSON array; an empty array leaves the
                    // empty list set just above.
                    var decksAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    nBorehole.DecksAux = new List<deckAux>();

                    if (decksAux.Count > 0)
                    {
                        nBorehole.DecksAux = decksAux.Select(dk => dk.toDeckAux()).ToList();
                    }

                    // When ED holds no extra detonators, ExtraDetonators keeps the value it had
                    // after construction.
                    var extraDetonator = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    if (extraDetonator.Count > 0)
                    {
                        nBorehole.ExtraDetonators = extraDetonator.Select(dk => dk.toExtraDetonator()).ToList();
                    }

                    // An empty DN means no in-hole detonator is assigned here, and InholeDetonator
                    // keeps its value from construction.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // The hole's detonator name is rewritten through the name map before the
                        // catalogue lookup.
                        if (detonatorsReplaced.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            PHPBorehole tmpPHPBorehole = MainPHP.boreholes[i];
                            tmpPHPBorehole.DN = detonatorsReplaced.First(x => x.originalName == tmpPHPBorehole.DN).replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            Detonator detonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // Non-electronic holes point at the catalogue object itself;
                            // electronic holes get their own Detonator whose in-hole time is this
                            // hole's DT, with surface time 0.
                            if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                nBorehole.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                nBorehole.InholeDetonator = new Detonator()
                                {
                                    Name = detonator.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = detonator.Price,
                                };
                                nBorehole.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }

                    // The nominal time is the firing time minus the in-hole delay. Example: DT 517
                    // with a 500 in-hole detonator gives 17. For an electronic hole DT equals
                    // TimeInhole, so the result is 0. With no in-hole detonator it equals
                    // DetonatingTime.
                    nBorehole.NominalDetonatingTime = nBorehole.InholeDetonator != null ? nBorehole.DetonatingTime - nBorehole.InholeDetonator.TimeInhole : nBorehole.DetonatingTime;
                    Main.getTerrain().BoreholesList.Add(nBorehole);
                    // The length is applied after the hole is in the terrain list, and the charge
                    // is then computed from the hole's rule code against the rule list built
                    // above.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                // Connections fill the bar from 80 to 90. Both holes are found by Number, so every
                // B1 and B2 must match a loaded hole, or First throws and the load stops.
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)((double)(10 * i) / MainPHP.connections.Count);
                    Connection nConnection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                    };
                    if (detonatorsReplaced.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        PHPConnection tmpPHPConnection = MainPHP.connections[i];
                        tmpPHPConnection.DN = detonatorsReplaced.First(x => x.originalName == tmpPHPConnection.DN).replaced;
                    }

                    Main.getTerrain().ListConnections.Add(nConnection);
                    // update runs after the connection is in the terrain list and has both holes
                    // and its detonator set.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Crest and toe come as JSON point arrays. Each point is stored twice, as a
                // 0.1-radius sphere in the crest or toe colour and as a plain Vector3, so both
                // lists keep the same index order.
                List<PHPVector3> crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < crest.Count; i++)
                {
                    Vector3 v = new Vector3((float)crest[i].X, (float)crest[i].Y, (float)crest[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(v);
                };
                List<PHPVector3> toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < toe.Count; i++)
                {

                    Vector3 v = new Vector3((float)toe[i].X, (float)toe[i].Y, (float)toe[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                };

                // A new backup object replaces any earlier one, and its three geometry lists start
                // empty before the points, lines and zones below are added.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);

                // The layer data is copied from this instance's own fields as they are when the
                // load runs, not from MainPHP.
                Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = layerIndex;
                Main.backupsForCutAndExpand.layerPoints = layerPoints;

                Main.backupsForCutAndExpand.electronicPolyTool = JsonConvert.DeserializeObject<List<polyLineAux>>(MainPHP.electronicPolyTool);
                Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);
                // The offset JSON holds parallel lists. Borehole1 sets the count, and
                // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read at the
                // same index, so each must be at least as long.
                boreholesOffSetToSave boreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                if (boreholesOffSet != null)
                {
                    // With no Borehole1 entries, LineBoreholesOffSetBackup is not touched and
                    // keeps whatever it held before.
                    if (boreholesOffSet.Borehole1 != null && boreholesOffSet.Borehole1.Count > 0)
                    {
                        Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                        for (int i = 0; i < boreholesOffSet.Borehole1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                            {
                                boreholeLineNumber = boreholesOffSet.BoreholeLineNumber[i],
                                v1 = new Vector3(boreholesOffSet.Borehole1[i].X, boreholesOffSet.Borehole1[i].Y, boreholesOffSet.Borehole1[i].Z),
                                v2 = new Vector3(boreholesOffSet.Borehole2[i].X, boreholesOffSet.Borehole2[i].Y, boreholesOffSet.Borehole2[i].Z),
                                vStart = new Vector3(boreholesOffSet.BoreholeStart[i].X, boreholesOffSet.BoreholeStart[i].Y, boreholesOffSet.BoreholeStart[i].Z),
                                boreholeNumber = boreholesOffSet.BoreholeNumber[i]
                            });
                        }
                        // OffSet1 and OffSet2 are paired by index, and each pair becomes one
                        // two-point list.
                        for (int i = 0; i < boreholesOffSet.OffSet1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>
                            {
                                new Vector3(boreholesOffSet.OffSet1[i].X, boreholesOffSet.OffSet1[i].Y, boreholesOffSet.OffSet1[i].Z),
                                new Vector3(boreholesOffSet.OffSet2[i].X, boreholesOffSet.OffSet2[i].Y, boreholesOffSet.OffSet2[i].Z),
                            });
                        }
                    }
                }
                // Drawing points are loaded before lines and zones, because both of those find
                // their points in this list.
                List<GeometricDrawsPoints> geometricalPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int j = 0; j < geometricalPoints.Count; j++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(geometricalPoints[j].Position.X, geometricalPoints[j].Position.Y, geometricalPoints[j].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricalPoints[j].CircleRadio;
                    // For a circle radius under 0.1 both circle vertex buffers are set to null
                    // before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                // Each line end is matched to a loaded point by exact Vector3 equality of the
                // sphere position; if any end has no exact match, First throws and the load stops.
                List<GeometricDrawLines> geometricalLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int j = 0; j < geometricalLines.Count; j++)
                {
                    Vector3 v1 = new Vector3(geometricalLines[j].Position1.X, geometricalLines[j].Position1.Y, geometricalLines[j].Position1.Z);
                    Vector3 v2 = new Vector3(geometricalLines[j].Position2.X, geometricalLines[j].Position2.Y, geometricalLines[j].Position2.Z);
                    bool useArrow = geometricalLines[j].UseArrow;
                    DrawPoint d1 = Main.backupsForCutAndExpand.geometricalPoints.First(p => p.sphere.Position == v1);
                    DrawPoint d2 = Main.backupsForCutAndExpand.geometricalPoints.First(p => p.sphere.Position == v2);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(d1, d2, Main, useArrow));
                }
                // Each zone corner is compared with every loaded point and accepted within a
                // distance of 0.01. A corner near two points adds both, and a corner near none is
                // left out. The zone outline follows the corner order.
                List<GeometricalZoneStructure> geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int j = 0; j < geometricalZones.Count; j++)
                {
                    List<DrawPoint> points = new List<DrawPoint>();
                    for (int k = 0; k < geometricalZones[j].points.Count; k++)
                    {
                        for (int kk = 0; kk < Main.backupsForCutAndExpand.geometricalPoints.Count; kk++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[kk].sphere.Position, new Vector3((float)(geometricalZones[j].points[k].X), (float)(geometricalZones[j].points[k].Y), (float)(geometricalZones[j].points[k].Z))) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[kk]);
                            }
                        }
                    }
                    // The zone colour comes from the X, Y and Z of the stored vector, cast to int
                    // as red, green and blue.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(pt => pt.sphere.Position).ToList(), Main, points, geometricalZones[j].label, new Color((int)geometricalZones[j].color.X, (int)geometricalZones[j].color.Y, (int)geometricalZones[j].color.Z))
                    {
                        IsBlastVolume = geometricalZones[j].isBlastVolume,
                        IsBlastVolumeExcluded = geometricalZones[j].isBlastVolumeExcluded,
                        BlastVolume = geometricalZones[j].blastVolume,
                        BlastVolumeExcluded = geometricalZones[j].blastVolumeExcluded,
                        IsBlastVolumeToe = geometricalZones[j].isBlastVolumeToe,
                        BlastVolumeToe = geometricalZones[j].blastVolumeToe,
                    });
                }

                if (Main.backupsForCutAndExpand != null)
                {
                    Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                }

                // Rock properties and blast information are built into locals here and assigned to
                // Main further down.
                RockProperties rockProp = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young,
                };
                // The date text is built as month/day/year followed by the hour and parsed with
                // the invariant culture, so the month always comes first.
                BlastInformation blastInformation = new BlastInformation
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName,
                };
                List<Fragmentation> listFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                // Rock, blast and fragmentation data are assigned only after all three have been
                // read without error.
                Main.RockProperties = rockProp;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = listFragmentation;
                Main.eliminateListFragmentation = false;

                // The blast centre is kept only when both X and Y are above 0.1. For example (0,
                // 500) is cleared, and vibration centre calculation is switched off.
                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                List<rulerToSave> rulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are rebuilt against the hole list, so they must be loaded after all
                // holes.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(rulers, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1) || !(Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                // Runs last, once all holes and connections are in place.
                LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Drawing is turned back on so the partly loaded design can still be shown, and
                // the exception text is put in the message.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
