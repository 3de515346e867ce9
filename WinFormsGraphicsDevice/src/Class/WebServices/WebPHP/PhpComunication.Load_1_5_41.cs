/*
 * Rebuilds the blast scene held by Main from one PHPMainClass record that arrives with its nested
 * parts as JSON strings. Drawing is switched off, the hole, connection, charge rule and crest/toe
 * lists are reset, and the incoming detonators and explosives are merged into Main's catalogs,
 * with each name pair kept in a replacedName record. Explosive names in charge rules and holes,
 * and detonator names in holes, are rewritten through those records before use. Boreholes,
 * connections, crest and toe, drawing backups, rock and blast data follow in that order, because
 * later steps look up objects built earlier. Any exception ends the load in a message box.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {

        #region Load_1.5.41
        /// <summary>
        /// It load the PHP main class.
        /// </summary>
        /// <param name="MainPHP">Main PHP class</param>
        private void load_1_5_41(PHPMainClass MainPHP)
        {
            // Any exception in the load below ends it through the final catch, which shows it, leaving
            // whatever was rebuilt up to that point in place.
            try
            {
                //First: refresh all mine lists
                Main.canIBeDrawed = false;
                // Each scene list gets a fresh instance so nothing from the previous blast stays.
                // AllDetonators and AllExplosives are not reset: incoming entries are merged into
                // them below.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // Pairs of incoming name and stored name. Later steps read them to rewrite the
                // names that charge rules, holes and connections use to refer to catalog entries.
                List<replacedName> replacedDetonators = new List<replacedName>();
                List<replacedName> replacedExplosives = new List<replacedName>();

                // The design string holds dash-separated fields: burden, spacing and bench height,
                // then an optional volume flag and volume. For example, "3.5-4-10-1-250" sets
                // burden 3.5, spacing 4 and bench 10, turns the inputted volume on and sets it to
                // 250. With fewer than three fields the current values stay unchanged.
                List<String> design = MainPHP.design.Split('-').ToList();
                if (design.Count >= 3)
                {
                    Main.TheoreticalBurden = NumberComaDotChoose.DotComaSelection(design[0]);
                    Main.TheoreticalSpacing = NumberComaDotChoose.DotComaSelection(design[1]);
                    Main.TheoreticalBenchHigh = NumberComaDotChoose.DotComaSelection(design[2]);
                    if (design.Count >= 5)
                    {
                        // Only the exact text "1" turns the inputted volume on; any other value
                        // turns it off.
                        Main.getConfiguration().UseVolumeTheoreticalyInputed = design[3] == "1" ? true : false;
                        Main.getConfiguration().VolumeTheoreticalyInputed = NumberComaDotChoose.DotComaSelection(design[4]);
                    }
                }

                //Second: load the new list from database
                #region Detonators
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // Detonators fill 0 to 20 of the progress bar. For example, item 5 of 10 gives
                    // (int)(20.0 * 5 / 10) = 10. The bar reaches 20 only when the explosives loop
                    // starts.
                    Main.getProgressBarItem().Value = (int)(20.00 * (i) / (MainPHP.detonators.Count));

                    var detonator = MainPHP.detonators[i];
                    // An incoming detonator is added only when no catalog entry already has its
                    // name. Entries are added straight to AllDetonators, so a second incoming
                    // detonator with the same name is skipped.
                    if (!Main.AllDetonators.Any(x => x.Name == detonator.Name))
                    {
                        // Candidate names are tried as the original name followed by "(2)", "(3)"
                        // and so on, each checked against the catalog, until one is not found.
                        bool searching = true;
                        int count = 2;
                        string previousName = detonator.Name;
                        while (searching)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                            {
                                detonator.Name = previousName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                searching = false;
                            }
                        }
                        replacedDetonators.Add(new replacedName() { originalName = previousName, replaced = detonator.Name });
                        // The type text is matched exactly and case-sensitively against
                        // "DualDelay", "SurfaceConnector", "InHoleDelay" and "Electronic". Any
                        // other text, including an empty one, becomes Cord.
                        Main.AllDetonators.Add(new Detonator()
                        {
                            Color = generalFunctions.stringToColorXNA(detonator.Color),
                            Length = detonator.Length,
                            Name = detonator.Name,
                            Price = detonator.Price,
                            Scatter = detonator.Scatter,
                            TimeInhole = detonator.TimeInhole,
                            TimeSurface = detonator.TimerSurface,
                            TypeDetonator = detonator.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : detonator.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : detonator.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : detonator.Type == "Electronic" ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord,
                            Gramature = detonator.gramature
                        });
                    }
                }
                #endregion Detonators

                #region Explosives
                // New explosives are gathered here and added only after the loop. This means the
                // name check inside the loop compares only against the catalog as it was before
                // this load, so two incoming explosives with the same name are both kept.
                List<Explosives> AllExplosivesTemp = new List<Explosives>();
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // Explosives fill 20 to 40 of the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)(20.00 * (i) / (MainPHP.explosives.Count));
                    var Explosive = MainPHP.explosives[i];
                    if (!Main.AllExplosives.Any(x => x.ExplosiveName == Explosive.Name))
                    {
                        bool searching = true;
                        int count = 2;
                        string previousName = Explosive.Name;
                        while (searching)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == Explosive.Name))
                            {
                                Explosive.Name = previousName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                searching = false;
                            }
                        }
                        replacedExplosives.Add(new replacedName() { originalName = previousName, replaced = Explosive.Name });
                        // Only the exact texts "bulk" and "cartridge" are matched; any other type
                        // text becomes booster.
                        AllExplosivesTemp.Add(new Explosives()
                        {
                            Density = Explosive.Density,
                            ExplosiveName = Explosive.Name,
                            Length = Explosive.Length,
                            Price = Explosive.Price,
                            Rws = Explosive.Rws,
                            TypeExplosive = Explosive.Type == "bulk" ? Explosives.typeOfExplosive.bulk : Explosive.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                            Weight = Explosive.Weight,
                            Width = Explosive.Width,
                            Crushing = Explosive.Crushing,
                            EffectiveEnergy = Explosive.EfEnergy,
                            VoD = Explosive.VoD
                        });
                    }
                }
                Main.AllExplosives.AddRange(AllExplosivesTemp);
                #endregion Explosives

                #region ChargeRules
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    // Charge rules report 30 to 50 on the bar, which overlaps the explosive range.
                    Main.getProgressBarItem().Value = 30 + (int)(20.00 * (i) / (MainPHP.chargeRules.Count));
                    // Each rule's explosive name is mapped to the name stored in the catalog. This
                    // has to happen before the rules are converted at the end of the next loop.
                    if (replacedExplosives.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        MainPHP.chargeRules[i].ExplosiveName = replacedExplosives.First(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                    }
                }
                #endregion ChargeRules

                #region Boreholes
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20.00 * (i) / (MainPHP.boreholes.Count));
                    // Each hole's inputted charge explosive (ICE) is renamed the same way. This
                    // must run before the hole loop below, which looks the name up in
                    // AllExplosives.
                    if (replacedExplosives.Any(x => x.originalName == MainPHP.boreholes[i].ICE))
                    {
                        MainPHP.boreholes[i].ICE = replacedExplosives.First(x => x.originalName == MainPHP.boreholes[i].ICE).replaced;
                    }
                }
                // The rule list is built before any hole is created, because the last step of each
                // hole iteration computes that hole's charge from Main.AllChargeRules.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // Building the holes fills 60 to 80 of the bar.
                    Main.getProgressBarItem().Value = 60 + (int)(20.00 * (i) / (MainPHP.boreholes.Count));
                    Borehole newBorehole = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    });
                    newBorehole.InputedCharge = MainPHP.boreholes[i].IC;
                    // If the named explosive is missing, the first bulk explosive in the catalog
                    // is used. If the catalog has no bulk explosive, First throws and the load
                    // stops in the outer catch.
                    newBorehole.InputedChargeExplosive = Main.AllExplosives.Any(x => x.ExplosiveName == MainPHP.boreholes[i].ICE) ? Main.AllExplosives.First(x => x.ExplosiveName == MainPHP.boreholes[i].ICE) : Main.AllExplosives.Where(x => x.TypeExplosive == Explosives.typeOfExplosive.bulk).First();
                    newBorehole.Label = MainPHP.boreholes[i].La;
                    newBorehole.Label2 = MainPHP.boreholes[i].La2;
                    newBorehole.Comment = MainPHP.boreholes[i].Co;
                    newBorehole.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    newBorehole.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                    // This uses the same filter and ordering as the charge list, so the charge at
                    // index n and the void at index n come from the same deck row.
                    newBorehole.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                    // Integer flags in the record are read as true only when they equal 1, both
                    // here and in the UBP, USP and CB fields below.
                    newBorehole.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    newBorehole.Number = MainPHP.boreholes[i].Nu;
                    newBorehole.LineNumber = MainPHP.boreholes[i].RN;
                    newBorehole.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The type is compared in lower case, so "Production" and "PRODUCTION" both
                    // match. Anything that is not production, buffer or contour becomes Ghost.
                    newBorehole.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production :
                                       MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer :
                                       MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;

                    // BD holds the measured boretrack points as JSON. The doubles are narrowed to
                    // float to build the XNA vectors.
                    List<PHPVector3> vector3s = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    newBorehole.BoretrackMeasure = vector3s.Count == 0 ? new List<Vector3>() : vector3s.Select(x => new Vector3((float)(x.X), (float)(x.Y), (float)(x.Z))).ToList();
                    newBorehole.BoretrackNumber = MainPHP.boreholes[i].BN;
                    newBorehole.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    newBorehole.GlobalId = MainPHP.boreholes[i].GId;
                    newBorehole.WaterColumn = MainPHP.boreholes[i].WC;
                    newBorehole.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    newBorehole.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    newBorehole.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    newBorehole.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                    newBorehole.Crushing = MainPHP.boreholes[i].CF;
                    newBorehole.DetonatingTime = MainPHP.boreholes[i].DT;
                    newBorehole.CalculateBurden = MainPHP.boreholes[i].CB == 1;
                    // Di is in metres, and the drilling diameter is stored in millimetres. For
                    // example, Di 0.115 gives a diameter of 115, and with an empty DiN the name
                    // also becomes "115".
                    newBorehole.Drilling = new Drilling()
                    {
                        Diameter = (int)(Math.Round(MainPHP.boreholes[i].Di * 1000, 0)),
                        Name = MainPHP.boreholes[i].DiN == "" ? String.Format("{0:0}", (Math.Round(MainPHP.boreholes[i].Di * 1000, 0))) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };
                    // This runs once the boretrack points, number and azimuth above have been set.
                    newBorehole.calculateBoretrackShape();
                    List<PHPHoleDeck> HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    newBorehole.Deck = new List<deck>();
                    // Enum.Parse matches STy against the stemmingType names case-sensitively. An
                    // unknown name throws and ends the load.
                    newBorehole.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), MainPHP.boreholes[i].STy);
                    if (HoleDeckData.Count > 0)
                    {
                        for (int j = 0; j < HoleDeckData.Count; j++)
                        {
                            // The connector and detonator are each taken through getCopy of the
                            // first catalog entry with the deck's name, or left null when no entry
                            // has that name.
                            newBorehole.Deck.Add(new deck()
                            {
                                Connector = Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].con) ? Main.AllDetonators.First(x => x.Name == HoleDeckData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].det) ? Main.AllDetonators.First(x => x.Name == HoleDeckData[j].det).getCopy() : null,
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem = HoleDeckData[j].or
                            });
                            if (newBorehole.Deck.Last().Detonator != null)
                            {
                                // The deck's detonating time overwrites TimeInhole on the object
                                // getCopy returned, not on the catalog entry that was looked up.
                                newBorehole.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                            }
                        }
                    }
                    List<PHPHoleDeckAux> dataAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    // DecksAux defaults to an empty list when the JSON array is empty.
                    newBorehole.DecksAux = new List<deckAux>();
                    if (dataAux.Count > 0)
                    {
                        newBorehole.DecksAux = dataAux.Select(dk => dk.toDeckAux()).ToList();
                    }

                    List<PHPExtraDetonator> extraDetonatorsData = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    // ExtraDetonators is assigned only when the JSON holds at least one entry;
                    // otherwise the hole keeps whatever it had after construction.
                    if (extraDetonatorsData.Count > 0)
                    {
                        newBorehole.ExtraDetonators = extraDetonatorsData.Select(dk => dk.toExtraDetonator()).ToList();
                    }

                    // An empty DN means no in-hole detonator is set here. A name that is not in
                    // the catalog after renaming is also ignored.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        if (replacedDetonators.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            MainPHP.boreholes[i].DN = replacedDetonators.First(x => x.originalName == MainPHP.boreholes[i].DN).replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            Detonator detonatorTmp = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // A non-electronic detonator is used as the catalog entry itself. An
                            // electronic one gets its own instance whose in-hole time is the
                            // hole's DT, so each hole carries its own programmed delay.
                            if (detonatorTmp.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                newBorehole.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                newBorehole.InholeDetonator = new Detonator()
                                {
                                    Name = (detonatorTmp.Name),
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = detonatorTmp.Price
                                };
                                newBorehole.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }
                    // The nominal time is the detonating time minus the in-hole delay. For
                    // example, DT 517 with a 500 in-hole detonator gives 17. An electronic
                    // detonator, whose in-hole time equals DT, always gives 0. With no in-hole
                    // detonator the nominal time equals DT.
                    newBorehole.NominalDetonatingTime = newBorehole.InholeDetonator != null ? newBorehole.DetonatingTime - newBorehole.InholeDetonator.TimeInhole : newBorehole.DetonatingTime;
                    Main.getTerrain().BoreholesList.Add(newBorehole);
                    // The length is set only after the hole is in BoreholesList. Then its charge
                    // is computed from its charge rule code against the rules loaded above.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                #endregion Boreholes

                #region connections
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // Connections fill 80 to 90 of the bar.
                    Main.getProgressBarItem().Value = 80 + (int)(10.00 * (i) / (MainPHP.connections.Count));
                    // Both holes are found by Number among the holes just built, and the detonator
                    // by name in the catalog. A missing hole or detonator makes First throw, which
                    // ends the load.
                    Connection newConnection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                    };
                    if (replacedDetonators.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        MainPHP.connections[i].DN = replacedDetonators.First(x => x.originalName == MainPHP.connections[i].DN).replaced;
                    }
                    Main.getTerrain().ListConnections.Add(newConnection);
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Each crest point is stored twice: as a 0.1-radius sphere in the crest colour and
                // as a plain vector, so the two lists stay the same length and in the same order.
                List<PHPVector3> vectorsCrest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < vectorsCrest.Count; i++)
                {
                    Vector3 crest = new Vector3((float)(vectorsCrest[i].X), (float)(vectorsCrest[i].Y), (float)(vectorsCrest[i].Z));
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(crest, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(crest);
                }

                // Toe points are rebuilt the same way as crest points, using the toe colour.
                List<PHPVector3> vectorsToe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < vectorsToe.Count; i++)
                {
                    Vector3 toe = new Vector3((float)(vectorsToe[i].X), (float)(vectorsToe[i].Y), (float)(vectorsToe[i].Z));
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(toe, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(toe);
                }


                #endregion connections

                // A new backup object replaces the previous one, and its point, line and zone
                // lists start empty before the geometry below fills them.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);
                // The layer data comes from this class's LayerConfiguration, layerIndex and
                // layerPoints members as they are when this line runs.
                Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = layerIndex;
                Main.backupsForCutAndExpand.layerPoints = layerPoints;
                Main.backupsForCutAndExpand.electronicPolyTool = JsonConvert.DeserializeObject<List<polyLineAux>>(MainPHP.electronicPolyTool);
                Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);
                // The drag connection scheme has its own try, so a failure to read it leaves
                // ListAuxDragFlow and ListAuxDragFlow2 unchanged and the load continues.
                try
                {
                    AuxDragConnectionScheme auxDragConnectionSchemePhp = JsonConvert.DeserializeObject<AuxDragConnectionScheme>(MainPHP.dragConnectionScheme);
                    Main.ListAuxDragFlow = auxDragConnectionSchemePhp.ListAuxDragFlow;
                    Main.ListAuxDragFlow2 = auxDragConnectionSchemePhp.ListAuxDragFlow2;
                }
                catch (Exception) { }
                boreholesOffSetToSave boreholesOffSetFile = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                // The offset backup is rebuilt only when the record has at least one Borehole1
                // entry; otherwise LineBoreholesOffSetBackup is left as it was.
                if (boreholesOffSetFile != null && boreholesOffSetFile.Borehole1 != null && boreholesOffSetFile.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read at
                    // the same index as Borehole1, so they need at least as many entries as
                    // Borehole1.
                    for (int i = 0; i < boreholesOffSetFile.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = boreholesOffSetFile.BoreholeLineNumber[i],
                            v1 = new Vector3(boreholesOffSetFile.Borehole1[i].X, boreholesOffSetFile.Borehole1[i].Y, boreholesOffSetFile.Borehole1[i].Z),
                            v2 = new Vector3(boreholesOffSetFile.Borehole2[i].X, boreholesOffSetFile.Borehole2[i].Y, boreholesOffSetFile.Borehole2[i].Z),
                            vStart = new Vector3(boreholesOffSetFile.BoreholeStart[i].X, boreholesOffSetFile.BoreholeStart[i].Y, boreholesOffSetFile.BoreholeStart[i].Z),
                            boreholeNumber = boreholesOffSetFile.BoreholeNumber[i]
                        });
                    }

                    // OffSet2 is read at the same index as OffSet1, and each pair becomes one
                    // two-vector entry.
                    for (int i = 0; i < boreholesOffSetFile.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() { new Vector3(boreholesOffSetFile.OffSet1[i].X, boreholesOffSetFile.OffSet1[i].Y, boreholesOffSetFile.OffSet1[i].Z),
                                                                                         new Vector3(boreholesOffSetFile.OffSet2[i].X, boreholesOffSetFile.OffSet2[i].Y, boreholesOffSetFile.OffSet2[i].Z) });
                    }
                }
                List<GeometricDrawsPoints> points = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < points.Count; i++)
                {
                    // Each point is drawn with radius 0.3 in a fixed colour.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(points[i].Position.X, points[i].Position.Y, points[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = points[i].CircleRadio;
                    // A circle radius below 0.1 clears both circle vertex buffers before
                    // updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                List<GeometricDrawLines> lines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < lines.Count; i++)
                {
                    Vector3 v1 = new Vector3(lines[i].Position1.X, lines[i].Position1.Y, lines[i].Position1.Z);
                    Vector3 v2 = new Vector3(lines[i].Position2.X, lines[i].Position2.Y, lines[i].Position2.Z);
                    bool useArrow = lines[i].UseArrow;
                    // Line ends are matched to the points loaded just above by exact float
                    // equality on X, Y and Z. If no point matches, First throws and the load
                    // stops.
                    DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position.X == v1.X && x.sphere.Position.Y == v1.Y && x.sphere.Position.Z == v1.Z);
                    DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position.X == v2.X && x.sphere.Position.Y == v2.Y && x.sphere.Position.Z == v2.Z);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
                }

                List<GeometricalZoneStructure> zones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int i = 0; i < zones.Count; i++)
                {
                    List<DrawPoint> pointList = new List<DrawPoint>();
                    // Each zone corner is matched to every drawing point closer than 0.01. A
                    // corner with no close point adds nothing, and one with several close points
                    // adds each of them.
                    for (int j = 0; j < zones[i].points.Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)(zones[i].points[j].X), (float)(zones[i].points[j].Y), (float)(zones[i].points[j].Z))) < 0.01f)
                            {
                                pointList.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The colour vector's components are cast to int for the XNA Color.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(pointList.Select(x => x.sphere.Position).ToList(), Main, pointList, zones[i].label, new Color((int)(zones[i].color.X), (int)(zones[i].color.Y), (int)(zones[i].color.Z)))
                    {
                        IsBlastVolume = zones[i].isBlastVolume,
                        IsBlastVolumeExcluded = zones[i].isBlastVolumeExcluded,
                        BlastVolume = zones[i].blastVolume,
                        BlastVolumeExcluded = zones[i].blastVolumeExcluded,
                        IsBlastVolumeToe = zones[i].isBlastVolumeToe,
                        BlastVolumeToe = zones[i].blastVolumeToe
                    });
                }

                if (Main.backupsForCutAndExpand != null)
                {
                    Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                }

                RockProperties rockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };
                // The date text is built month first, as month/day/year followed by the hour, and
                // parsed with the invariant culture. A malformed part throws and ends the load.
                BlastInformation blastInformation = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName,
                    UseBlastingMat = MainPHP.blastInformation.useBlastMat == 1
                };
                // The rock, blast and fragmentation objects are assigned to Main together after
                // all three are built.
                List<Fragmentation> fragmentationList = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);
                Main.RockProperties = rockProperties;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = fragmentationList;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
                List<rulerToSave> rulersList = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are rebuilt against the holes loaded above, so this must run after the
                // hole loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(rulersList, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);
                // A blast centre with either coordinate at or below 0.1 is treated as unset. For
                // example, (0, 0) is cleared, and the vibration options stop computing from a
                // centre.
                if ((Main.getTerrain().CenterOfBlast[0] <= 0.1 || Main.getTerrain().CenterOfBlast[1] <= 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                // Line data is refreshed once, after every hole and connection is in place.
                LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Drawing, which was turned off when the load began, is turned back on before the
                // error is shown. Anything already rebuilt stays in place.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion Load_1.5.41

    }
}
