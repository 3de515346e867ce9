/*
 * Rebuilds the blast design held by Main from a PHPMainClass payload. Terrain lists and charge
 * rules are reset. Detonators and explosives are merged into the shared catalogs. Boreholes are
 * built with their decks, initiation and charge cylinders, followed by connections, crest and toe,
 * drawing backups, offsets and blast metadata, many of them deserialized from JSON strings with
 * Newtonsoft.Json. Order matters: catalogs come before the name lookups that use them, charge
 * rules before the charge cylinders, boreholes before connections, rulers and
 * LineBorehole.updateAll, and drawing points before the lines and zones that find them by
 * position. The progress bar moves through fixed bands from 0 to 90 as the stages run.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Properties;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
#region "Load db3 1.5.55"

        /// <summary>
        /// Loads the scene in place on Main and returns nothing. Within the try, any JSON field
        /// that fails to parse, and any lookup by name or number that finds no match, stops the
        /// load at that point.
        /// </summary>
        private void load_1_5_56(PHPMainClass MainPHP)
        {
            // Any exception ends the load and is shown to the user. Steps already run stay
            // applied and canIBeDrawed is set back to true.
            try
            {
                // Drawing is switched off while the shared lists are replaced and partly filled.
                Main.canIBeDrawed = false;
                // These lists are replaced rather than appended to, so only this payload's holes,
                // connections, rules and crest/toe points remain. AllDetonators and AllExplosives
                // are not cleared; they are merged into further down.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Each entry pairs a name read from the payload with the name the catalog entry
                // was added under. Charge rules, boreholes and connections are looked up through
                // these pairs further down.
                List<replacedName> replacedDetonators = new List<replacedName>();
                List<replacedName> replacedExplosives = new List<replacedName>();

                // The design string holds dash-separated fields by position: burden, spacing,
                // bench height, then an optional volume flag and volume. For example
                // "4-5-10-1-2000" sets all five values. Three or four fields set only the
                // theoretical values, and fewer than three change nothing.
                List<string> designString = MainPHP.design.Split('-').ToList();
                if (designString.Count >= 3)
                {
                    Main.TheoreticalBurden = NumberComaDotChoose.DotComaSelection(designString[0]);
                    Main.TheoreticalSpacing = NumberComaDotChoose.DotComaSelection(designString[1]);
                    Main.TheoreticalBenchHigh = NumberComaDotChoose.DotComaSelection(designString[2]);
                    if (designString.Count >= 5)
                    {
                        // Only the exact text "1" turns the inputted volume on; any other text
                        // turns it off.
                        Main.getConfiguration().UseVolumeTheoreticalyInputed = designString[3] == "1" ? true : false;
                        Main.getConfiguration().VolumeTheoreticalyInputed = NumberComaDotChoose.DotComaSelection(designString[4]);
                    }
                }

                // The detonator stage fills the progress bar band 0 to 20. For example, with 40
                // detonators at i = 10, the value is 20 * 10 / 40 = 5. An empty list skips the
                // loop, so there is never a division by zero.
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(((1.0 * 20) * i) / MainPHP.detonators.Count);
                    PHPDetonator d = MainPHP.detonators[i];
                    // A detonator whose name is already in the catalog is skipped, and later
                    // lookups by that name find the existing entry.
                    if (!Main.AllDetonators.Any(x => x.Name == d.Name))
                    {
                        bool resynch = true;
                        int idx = 2;
                        string original = d.Name;
                        // The loop appends "(2)", "(3)" and so on while the current name is in the
                        // catalog. Because the check above already found no clash, the first test
                        // fails and the name stays as read.
                        while (resynch)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == d.Name))
                            {
                                d.Name = original + "(" + idx + ")";
                                idx++;
                            }
                            else
                            {
                                resynch = false;
                            }
                        }
                        // The pair is recorded even when the name is unchanged, so lookups by the
                        // original name still succeed.
                        replacedDetonators.Add(new replacedName { originalName = original, replaced = d.Name });

                        // The type text is matched exactly and with case: "DualDelay",
                        // "SurfaceConnector", "InHoleDelay" and "Electronic" map to their types,
                        // and any other value becomes Cord.
                        Main.AllDetonators.Add(new Detonator
                        {
                            Color = generalFunctions.stringToColorXNA(d.Color),
                            Length = d.Length,
                            Name = d.Name,
                            Price = d.Price,
                            Scatter = d.Scatter,
                            TimeInhole = d.TimeInhole,
                            TimeSurface = d.TimerSurface,
                            TypeDetonator = (d.Type == "DualDelay") ? Detonator.typeOfDetonator.DualDelay : (d.Type == "SurfaceConnector") ? Detonator.typeOfDetonator.SurfaceConnector : (d.Type == "InHoleDelay") ? Detonator.typeOfDetonator.InHoleDelay : (d.Type == "Electronic") ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord,
                            Gramature = d.gramature,
                        });
                    }
                }

                // New explosives are buffered here and added only after the loop. The name check
                // below therefore compares against the catalog as it stood before this stage.
                List<Explosives> explosivesList = new List<Explosives>();
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // The explosive stage fills the band 20 to 40.
                    Main.getProgressBarItem().Value = (int)(20 + ((1.0 * 20) * i) / MainPHP.explosives.Count);

                    PHPExplosive e = MainPHP.explosives[i];

                    if (!Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                    {
                        bool resynch = true;
                        int idx = 2;
                        string original = e.Name;
                        while (resynch)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                            {
                                e.Name = original + "(" + idx + ")";
                                idx++;
                            }
                            else
                            {
                                resynch = false;
                            }
                        }

                        replacedExplosives.Add(new replacedName { originalName = original, replaced = e.Name });

                        // "bulk" and "cartridge" are matched exactly; any other type text becomes
                        // booster.
                        explosivesList.Add(new Explosives
                        {
                            Density = e.Density,
                            ExplosiveName = e.Name,
                            Length = e.Length,
                            Price = e.Price,
                            Rws = e.Rws,
                            TypeExplosive = (e.Type == "bulk") ? Explosives.typeOfExplosive.bulk : (e.Type == "cartridge") ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                            Weight = e.Weight,
                            Width = e.Width,
                            Crushing = e.Crushing,
                            EffectiveEnergy = e.EfEnergy,
                            VoD = e.VoD
                        });
                    }
                }
                Main.AllExplosives.AddRange(explosivesList);

                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    // The charge rule stage fills the band 30 to 50.
                    Main.getProgressBarItem().Value = (int)(30 + ((1.0 * 20) * i) / MainPHP.chargeRules.Count);

                    // Each rule's explosive name is replaced with its recorded catalog name. This
                    // must happen before the rules are converted below.
                    if (replacedExplosives.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        PHPChargeRule cr = MainPHP.chargeRules[i];
                        replacedName replacement = replacedExplosives.First(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName);
                        cr.ExplosiveName = replacement.replaced;
                    }
                }

                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // Renames the ICE value of each hole in the same way, in the band 40 to 60.
                    Main.getProgressBarItem().Value = (int)(40 + ((1.0 * 20) * i) / MainPHP.boreholes.Count);

                    if (replacedExplosives.Any(x => x.originalName == MainPHP.boreholes[i].ICE))
                    {
                        PHPBorehole phpBorehole = MainPHP.boreholes[i];
                        replacedName replacement = replacedExplosives.First(x => x.originalName == MainPHP.boreholes[i].ICE);
                        phpBorehole.ICE = replacement.replaced;
                    }
                }

                // All rules are converted at once after the renaming. They must be in place before
                // the borehole loop, because each hole's charge cylinder is calculated from
                // AllChargeRules.
                Main.AllChargeRules = MainPHP.chargeRules.Select(x => x.toChargeRule()).ToList();

                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // The borehole build stage fills the band 60 to 80.
                    Main.getProgressBarItem().Value = (int)(60 + ((1.0 * 20) * i) / MainPHP.boreholes.Count);

                    Borehole b = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd,
                    });

                    // A JSON literal null deserializes to null and is replaced by an empty list,
                    // so later code can iterate the list without a null check.
                    b.InputedChargeList = JsonConvert.DeserializeObject<List<InputedChargeAuxiliar>>(MainPHP.boreholes[i].InCh);
                    if (b.InputedChargeList == null)
                    {
                        b.InputedChargeList = new List<InputedChargeAuxiliar>();
                    }
                    b.Label = MainPHP.boreholes[i].La;
                    b.Label2 = MainPHP.boreholes[i].La2;
                    b.Comment = MainPHP.boreholes[i].Co;
                    b.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Decks belong to a hole by its number (BN), in deck order.
                    b.CylindricalChargeList = MainPHP.decks.Where(x => x.BN == MainPHP.boreholes[i].Nu).OrderBy(x => x.DP).Select(x => x.toCylindricalCharge()).ToList();
                    b.CylindricalVoidList = MainPHP.decks.Where(x => x.BN == MainPHP.boreholes[i].Nu).OrderBy(x => x.DP).Select(x => x.toCylindricalVoid()).ToList();
                    // The integer flags Fi, UBP, USP and CB count as true only when equal to 1.
                    b.FirstBorehole = MainPHP.boreholes[i].Fi == 1 ? true : false;
                    b.Number = MainPHP.boreholes[i].Nu;
                    b.LineNumber = MainPHP.boreholes[i].RN;
                    b.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The type is compared in lower case. Anything other than production, buffer
                    // or contour becomes Ghost.
                    b.Type = (MainPHP.boreholes[i].Ty.ToLower() == "production") ? Borehole.typeOfBorehole.Production : (MainPHP.boreholes[i].Ty.ToLower() == "buffer") ? Borehole.typeOfBorehole.Buffer : (MainPHP.boreholes[i].Ty.ToLower() == "contour") ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;
                    // The measured boretrack points are converted from PHPVector3 to
                    // single-precision Vector3.
                    List<PHPVector3> boretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    b.BoretrackMeasure = ((boretrackMeasure.Count == 0) ? new List<Vector3>() : boretrackMeasure.Select(x => new Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList());
                    b.BoretrackNumber = MainPHP.boreholes[i].BN;
                    b.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    b.GlobalId = MainPHP.boreholes[i].GId;
                    b.WaterColumn = MainPHP.boreholes[i].WC;
                    b.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    b.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    b.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1 ? true : false;
                    b.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1 ? true : false;
                    b.Crushing = MainPHP.boreholes[i].CF;
                    b.DetonatingTime = MainPHP.boreholes[i].DT;
                    b.CalculateBurden = MainPHP.boreholes[i].CB == 1 ? true : false;
                    // The diameter is stored in metres and converted to a whole number of
                    // millimetres here. For example, Di = 0.089 gives Diameter 89, and the name
                    // "89" is used when DiN is empty.
                    b.Drilling = new Drilling()
                    {
                        Diameter = (int)(Math.Round(1000 * MainPHP.boreholes[i].Di, 0)),
                        Name = (MainPHP.boreholes[i].DiN == "") ? String.Format("{0:0}", Math.Round(1000 * MainPHP.boreholes[i].Di, 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };
                    // Called once the position, angles and boretrack measurements have been
                    // assigned to the hole.
                    b.calculateBoretrackShape();
                    List<PHPHoleDeck> holeDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    b.Deck = new List<deck>();
                    // The stemming type must exactly match a stemmingType member name; otherwise
                    // Enum.Parse throws and the load stops.
                    b.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), MainPHP.boreholes[i].STy);
                    // For each deck, the connector and detonator are copies of the catalog entries
                    // named in the deck data. A name not found in the catalog leaves that slot
                    // null. These names are not passed through the detonator renaming pairs.
                    if (holeDeckData.Count > 0)
                    {
                        for (int j = 0; j < holeDeckData.Count; j++)
                        {
                            b.Deck.Add(new deck()
                            {
                                Connector = (Main.AllDetonators.Any(x => x.Name == holeDeckData[j].con)) ? Main.AllDetonators.First(x => x.Name == holeDeckData[j].con).getCopy() : null,
                                Detonator = (Main.AllDetonators.Any(x => x.Name == holeDeckData[j].det)) ? Main.AllDetonators.First(x => x.Name == holeDeckData[j].det).getCopy() : null,
                                detonatingTime = holeDeckData[j].dt,
                                Mode = holeDeckData[j].mo,
                                Ordem = holeDeckData[j].or,
                            });
                            // The copied detonator takes the deck's own detonating time as its
                            // in-hole delay.
                            if (b.Deck.Last().Detonator != null) b.Deck.Last().Detonator.TimeInhole = holeDeckData[j].dt;
                        }
                    }

                    // DecksAux defaults to an empty list. ExtraDetonators is set only when the
                    // JSON holds at least one entry; otherwise it keeps the value the Borehole
                    // constructor gave it.
                    List<PHPHoleDeckAux> decksAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    b.DecksAux = new List<deckAux>();
                    if (decksAux.Count > 0)
                    {
                        b.DecksAux = decksAux.Select(x => x.toDeckAux()).ToList();
                    }
                    List<PHPExtraDetonator> extraDetonators = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    if (extraDetonators.Count > 0)
                    {
                        b.ExtraDetonators = extraDetonators.Select(x => x.toExtraDetonator()).ToList();
                    }
                    // An empty DN leaves InholeDetonator unset. Otherwise the name is first mapped
                    // through the renaming pairs, then looked up in the catalog.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        if (replacedDetonators.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            PHPBorehole hole = MainPHP.boreholes[i];
                            replacedName replacement = replacedDetonators.First(x => x.originalName == MainPHP.boreholes[i].DN);
                            hole.DN = replacement.replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            Detonator detonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // A non-electronic hole uses the catalog detonator found by name. An
                            // electronic hole instead gets a new detonator whose in-hole time is
                            // the hole's own DT and whose surface time is zero.
                            if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                b.InholeDetonator = (Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN));
                            }
                            else
                            {
                                b.InholeDetonator = new Detonator()
                                {
                                    Name = detonator.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = detonator.Price
                                };
                                b.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }
                    // The nominal time is the firing time minus the in-hole delay. For example, DT
                    // 542 with a 475 in-hole delay gives 67. For an electronic hole, both values
                    // equal DT, so the result is 0.
                    b.NominalDetonatingTime = (b.InholeDetonator != null) ? b.DetonatingTime - b.InholeDetonator.TimeInhole : b.DetonatingTime;
                    Main.getTerrain().BoreholesList.Add(b);

                    // The length update and charge cylinder calculation run on the hole just added
                    // to BoreholesList. The calculation uses the hole's rule code against the
                    // rules loaded above.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // The connection stage fills the band 80 to 90.
                    Main.getProgressBarItem().Value = (int)(80 + ((1.0 * 10) * i) / MainPHP.connections.Count);

                    // Both boreholes are found by hole number among the holes loaded above, and
                    // the detonator is found by the stored DN name. If any of these is missing,
                    // First throws and the load stops.
                    Connection c = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN),
                    };
                    // The DN renaming runs after the detonator lookup for this connection.
                    if (replacedDetonators.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        PHPConnection pc = MainPHP.connections[i];
                        replacedName replacement = replacedDetonators.First(x => x.originalName == MainPHP.connections[i].DN);
                        pc.DN = replacement.replaced;
                    }

                    Main.getTerrain().ListConnections.Add(c);
                    // update is called on each connection once it is in ListConnections.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Each crest point is stored twice at the same index: as a Vector3 in Crest and as
                // a 0.1 radius sphere in the crest color in SphereCrest. Toe points follow the
                // same pattern.
                List<PHPVector3> crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < crest.Count; i++)
                {
                    Vector3 v = new Vector3((float)(crest[i].X), (float)(crest[i].Y), (float)(crest[i].Z));
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(v);
                }

                List<PHPVector3> toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < toe.Count; i++)
                {
                    Vector3 v = new Vector3((float)(toe[i].X), (float)(toe[i].Y), (float)(toe[i].Z));
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                }

                // A new backup object replaces any earlier one. Its point, line and zone lists are
                // created empty so the loops further down can add to them.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);
                Main.backupsForCutAndExpand.ExtraInitiationSystemData = JsonConvert.DeserializeObject<List<ExtraInitiationSystemData>>(MainPHP.extraInitiationSystem);
                // The layer values are copied from this class's LayerConfiguration, layerIndex and
                // layerPoints as they stand when the load runs.
                Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = layerIndex;
                Main.backupsForCutAndExpand.layerPoints = layerPoints;
                Main.backupsForCutAndExpand.electronicPolyTool = JsonConvert.DeserializeObject<List<polyLineAux>>(MainPHP.electronicPolyTool);

                Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);

                // Any failure reading the drag connection scheme is swallowed, so the load
                // continues and both drag flow lists keep their previous values.
                try
                {
                    AuxDragConnectionScheme dragConnectionScheme = JsonConvert.DeserializeObject<AuxDragConnectionScheme>(MainPHP.dragConnectionScheme);
                    Main.ListAuxDragFlow = dragConnectionScheme.ListAuxDragFlow;
                    Main.ListAuxDragFlow2 = dragConnectionScheme.ListAuxDragFlow2;
                }
                catch (Exception) { }

                boreholesOffSetToSave boreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                // The offset backup is rebuilt only when there is at least one Borehole1 entry. A
                // null result or an empty list leaves LineBoreholesOffSetBackup as it was.
                if (boreholesOffSet != null && boreholesOffSet.Borehole1 != null && boreholesOffSet.Borehole1.Count > 0)
                {

                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read by
                    // the same index as Borehole1, so each must be at least as long.
                    for (int i = 0; i < boreholesOffSet.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                        {
                            boreholeLineNumber = boreholesOffSet.BoreholeLineNumber[i],
                            v1 = new Vector3(boreholesOffSet.Borehole1[i].X, boreholesOffSet.Borehole1[i].Y, boreholesOffSet.Borehole1[i].Z),
                            v2 = new Vector3(boreholesOffSet.Borehole2[i].X, boreholesOffSet.Borehole2[i].Y, boreholesOffSet.Borehole2[i].Z),
                            vStart = new Vector3(boreholesOffSet.BoreholeStart[i].X, boreholesOffSet.BoreholeStart[i].Y, boreholesOffSet.BoreholeStart[i].Z),
                            boreholeNumber = boreholesOffSet.BoreholeNumber[i],
                        });
                    }
                    // Each OffSet1 entry is paired with the OffSet2 entry at the same index to
                    // form one two-point offset.
                    for (int i = 0; i < boreholesOffSet.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets
                            .Add(new List<Vector3>() {
                                new Vector3(boreholesOffSet.OffSet1[i].X,boreholesOffSet.OffSet1[i].Y,boreholesOffSet.OffSet1[i].Z),
                                new Vector3(boreholesOffSet.OffSet2[i].X,boreholesOffSet.OffSet2[i].Y,boreholesOffSet.OffSet2[i].Z),
                            });
                    }
                }

                // Each point is drawn with radius 0.3 in a fixed color, and its stored circle
                // radius is then applied.
                List<GeometricDrawsPoints> geometricalPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < geometricalPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(geometricalPoints[i].Position.X, geometricalPoints[i].Position.Y, geometricalPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricalPoints[i].CircleRadio;
                    // A circle radius below 0.1 clears both circle vertex buffers before
                    // updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                // The line endpoints are matched to points loaded above that lie within 0.01 of
                // them. If no point is within that distance, First throws, so points must be
                // loaded before lines.
                List<GeometricDrawLines> geometricalLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < geometricalLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(geometricalLines[i].Position1.X, geometricalLines[i].Position1.Y, geometricalLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(geometricalLines[i].Position2.X, geometricalLines[i].Position2.Y, geometricalLines[i].Position2.Z);
                    bool useArrow = geometricalLines[i].UseArrow;
                    DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.01f);
                    DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.01f);

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
                }

                List<GeometricalZoneStructure> geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int i = 0; i < geometricalZones.Count; i++)
                {

                    List<DrawPoint> points = new List<DrawPoint>();
                    // For each zone vertex, every loaded point within 0.01 is added. Two close
                    // points can both be added, and a vertex with no match adds nothing.
                    for (int j = 0; j < geometricalZones[i].points.Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)geometricalZones[i].points[j].X, (float)geometricalZones[i].points[j].Y, (float)geometricalZones[i].points[j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }

                    // The zone color is stored as a vector whose X, Y and Z are cast to integer
                    // red, green and blue.
                    Main.backupsForCutAndExpand.geometricalZones.Add(
                            new GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, points, geometricalZones[i].label, new Color((int)geometricalZones[i].color.X, (int)geometricalZones[i].color.Y, (int)geometricalZones[i].color.Z)) { IsBlastVolume = geometricalZones[i].isBlastVolume, IsBlastVolumeExcluded = geometricalZones[i].isBlastVolumeExcluded, BlastVolume = geometricalZones[i].blastVolume, BlastVolumeExcluded = geometricalZones[i].blastVolumeExcluded, IsBlastVolumeToe = geometricalZones[i].isBlastVolumeToe, BlastVolumeToe = geometricalZones[i].blastVolumeToe }
                        );
                }

                if (Main.backupsForCutAndExpand != null)
                {
                    Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                }

                // The rock properties and blast information are built first and assigned to Main
                // together below.
                RockProperties rp = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // The date text is built month first, as "month/day/year hour", and parsed with
                // the invariant culture. A day above 12 in the month position makes
                // Convert.ToDateTime throw.
                BlastInformation blastInformation = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName,
                    UseBlastingMat = MainPHP.blastInformation.useBlastMat == 1 ? true : false,
                };

                List<Fragmentation> listFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                Main.RockProperties = rp;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = listFragmentation;
                // The fragmentation list from the payload is kept rather than discarded.
                Main.eliminateListFragmentation = false;
                // The blast center is stored as an [X, Y] pair taken from the general information.
                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                List<rulerToSave> rulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);

                // Rulers are rebuilt against BoreholesList, so this must run after all holes are
                // loaded.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(rulers, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                // The center is kept only when both coordinates exceed 0.1. For example, (0, 0) or
                // (120.5, 0.05) clears the list and turns off the vibration center calculation.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1 && Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }

                // Runs once after every borehole, connection and ruler is in place.
                LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Drawing is switched back on before the error message is shown.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
