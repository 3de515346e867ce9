/*
 * Rebuilds the open blast design on Main from a deserialised PHP payload. It first empties the
 * terrain's hole, connection, charge-rule and crest/toe lists. It then merges payload detonators
 * and explosives into the shared libraries and rewrites explosive names in the payload's rules and
 * holes through a name map. After that it builds rules, holes, connections, geometry and blast
 * metadata from the payload. Many payload fields are JSON text, parsed here with Newtonsoft.Json.
 * A progress bar item is stepped through fixed ranges as each stage runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using Newtonsoft.Json;
using Control = System.Windows.Forms.Control;


namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Rebuilds the open design from a web-service payload, replacing boreholes, connections,
        /// charge rules and crest/toe lines in place. The whole body sits in a try whose catch
        /// shows the error, so any failure part-way leaves whatever has already been loaded in
        /// place.
        /// </summary>
        private void load_1_3_48(PHPMainClass MainPHP)
        {
            try
            {
                // Drawing stays off for the whole load. Only the catch below sets it back on.
                Main.canIBeDrawed = false;

                // The terrain collections are replaced with new empty lists before anything is
                // read, so nothing from the design that was open before survives. The detonator
                // and explosive libraries are not cleared and are only added to below.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // These two maps pair each payload name with the name it was stored under in the
                // library. Later stages use them to rewrite references held in the payload's
                // rules, holes and connections.
                List<replacedName> replacedDetonatorName = new List<replacedName>();
                List<replacedName> replacedExplosiveName = new List<replacedName>();

                var designs = MainPHP.design.Split(new[] { '-' }).ToList();
                if (designs.Count >= 2){
                    Main.TheoreticalBurden = Convert.ToDouble(designs[0]);
                    Main.TheoreticalSpacing = Convert.ToDouble(designs[1]);
                }
                

                // This stage fills the first fifth of the progress bar. The cast truncates, so
                // with 10 detonators item 5 gives 20 * 0.5 = 10, and the bar never reaches 20
                // inside this loop.
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(((20.0 * (i / (double)(MainPHP.detonators.Count)))));
                    var detonator = MainPHP.detonators[i];

                    // A payload detonator whose name already exists in the library is skipped
                    // entirely. The library's own entry, with its own times and price, is what the
                    // holes and connections below will find.
                    if (Main.AllDetonators.Any(e => e.Name == detonator.Name)) continue;

                    var searching = true;
                    var count = 2;
                    var baseName = detonator.Name;
                    while (searching)
                    {
                        if (Main.AllDetonators.Any(e => e.Name == detonator.Name))
                        {
                            detonator.Name = baseName + "(" + count.ToString() + ")";
                            count++;
                        }
                        else
                        {
                            searching = false;
                        }
                    }

                    // A pair is recorded for every detonator that gets added, so later lookups by
                    // original name find it.
                    replacedDetonatorName.Add(new replacedName
                    {
                        originalName = baseName,
                        replaced = detonator.Name
                    });

                    // The Type text is matched exactly against four names, and any other value,
                    // including a different letter case, becomes Cord. The surface time comes from
                    // the payload's TimerSurface field.
                    Main.AllDetonators.Add(new Detonator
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

                
                
                // New explosives are collected here and only appended to the library after the
                // loop. The name checks inside the loop therefore compare only against the library
                // as it stood before this payload.
                var newExplosives = new List<Explosives>();
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // The explosives use the progress range from 20 to 40. The charge-rule stage
                    // below starts at 30, so the two ranges overlap.
                    Main.getProgressBarItem().Value = 20 + (int)(((20.0 * (i / (double)(MainPHP.explosives.Count)))));
                    var explosive = MainPHP.explosives[i];

                    if (!Main.AllExplosives.Any(e => e.ExplosiveName == explosive.Name))
                    {

                        var searching = true;
                        var count = 2;
                        var baseName = explosive.Name;
                        while (searching)
                        {
                            if (Main.AllExplosives.Any(e => e.ExplosiveName == explosive.Name))
                            {
                                explosive.Name = baseName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                searching = false;
                            }
                        }

                        replacedExplosiveName.Add(new replacedName
                        {
                            originalName = baseName,
                            replaced = explosive.Name
                        });

                        newExplosives.Add(new Explosives
                        {
                            Density = explosive.Density,
                            ExplosiveName = explosive.Name,
                            Length = explosive.Length,
                            Price = explosive.Price,
                            Rws = explosive.Rws,
                            TypeExplosive = explosive.Type == "bulk" ? Explosives.typeOfExplosive.bulk : explosive.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                            Weight = explosive.Weight,
                            Width = explosive.Width,
                            Crushing = explosive.Crushing,
                            EffectiveEnergy = explosive.EfEnergy,
                            VoD = explosive.VoD
                        });
                    }
                }

                Main.AllExplosives.AddRange(newExplosives);

                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 30 + (int)(((20.0 * (i / (double)(MainPHP.chargeRules.Count)))));

                    // This pass changes the payload's own charge-rule objects in place. The
                    // toChargeRule conversion at the rule-list assignment then sees the library
                    // names instead of the originals.
                    if (replacedExplosiveName.Any(e => e.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        var phpChargeRule = MainPHP.chargeRules[i];
                        var replacement = replacedExplosiveName.First(e => e.originalName == MainPHP.chargeRules[i].ExplosiveName);
                        phpChargeRule.ExplosiveName = replacement.replaced;
                    }
                }

                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(((20.0 * (i / (double)(MainPHP.boreholes.Count)))));

                    // Each hole's ICE (its input charge explosive name) is rewritten in the
                    // payload through the same map. The lookup into the explosive library when the
                    // hole is built then matches the stored name.
                    if (replacedExplosiveName.Any(e => e.originalName == MainPHP.boreholes[i].ICE))
                    {
                        var phpBorehole = MainPHP.boreholes[i];
                        var replacement = replacedExplosiveName.First(e => e.originalName == MainPHP.boreholes[i].ICE);
                        phpBorehole.ICE = replacement.replaced;
                    }
                }

                // This replaces the rule list that was cleared at the top.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                // This second pass over the holes builds the Borehole objects and advances the bar
                // from 60 towards 80. It runs after the rule list is rebuilt, which the
                // charge-cylinder step at the end of each iteration reads.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(((20.0 * (i / (double)(MainPHP.boreholes.Count)))));

                    // Angle, azimuth, diameter, stemming and subdrilling go in through the config
                    // object at construction. Every other property is set afterwards.
                    var borehole = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    });

                    borehole.InputedCharge = MainPHP.boreholes[i].IC;
                    // If the named explosive is not in the library, the first booster in the
                    // library is used instead. If there is no booster either, First throws and the
                    // load stops in the catch.
                    borehole.InputedChargeExplosive = Main.AllExplosives.Any(e => e.ExplosiveName == MainPHP.boreholes[i].ICE) ? Main.AllExplosives.First(e => e.ExplosiveName == MainPHP.boreholes[i].ICE) : Main.AllExplosives.First(e => e.TypeExplosive == Explosives.typeOfExplosive.booster);

                    borehole.Label = MainPHP.boreholes[i].La;
                    borehole.Comment = MainPHP.boreholes[i].Co;
                    borehole.Position = new Vector3((MainPHP.boreholes[i].PX), (MainPHP.boreholes[i].PY), (MainPHP.boreholes[i].PZ));

                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    borehole.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();

                    borehole.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                    
                    borehole.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    borehole.Number = MainPHP.boreholes[i].Nu;
                    borehole.LineNumber = MainPHP.boreholes[i].RN;
                    borehole.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The hole type is compared in lower case, so "Buffer" and "BUFFER" both
                    // match. Any unrecognised text becomes Ghost.
                    borehole.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;
                    // BD holds the measured boretrack as a JSON array of points, which are
                    // converted to float vectors. An empty array gives an empty list.
                    var boretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    borehole.BoretrackMeasure = boretrackMeasure.Count == 0 ? new List<Vector3>() : boretrackMeasure.Select(x => new Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                    borehole.BoretrackNumber = MainPHP.boreholes[i].BN;
                    borehole.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    borehole.GlobalId = MainPHP.boreholes[i].GId;
                    borehole.WaterColumn = MainPHP.boreholes[i].WC;
                    borehole.PositionBurden = new Vector3((MainPHP.boreholes[i].PBX), (MainPHP.boreholes[i].PBY), (MainPHP.boreholes[i].PBZ));
                    borehole.PositionSpacing = new Vector3((MainPHP.boreholes[i].PSX), (MainPHP.boreholes[i].PSY), (MainPHP.boreholes[i].PSZ));
                    borehole.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    borehole.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                    borehole.Crushing = MainPHP.boreholes[i].CF;
                    borehole.DetonatingTime = MainPHP.boreholes[i].DT;
                    // The drilling diameter is Di scaled by 1000 and rounded: Di 0.089 gives 89.
                    // When DiN is empty, that number formatted with no decimals, "89", becomes the
                    // name.
                    borehole.Drilling = new Drilling
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000, 0),
                        Name = MainPHP.boreholes[i].DiN == "" ? string.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };

                    // The boretrack shape is calculated only after the boretrack measure, number
                    // and azimuth have been assigned above.
                    borehole.calculateBoretrackShape();

                    // De is a JSON list of in-hole decks. Each deck is matched to library
                    // detonators by name for its connector and detonator, and a name not in the
                    // library leaves that slot null.
                    var HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);

                    borehole.Deck = new List<deck>();

                    if (HoleDeckData.Count > 0)
                    {
                        for (int j = 0; j < HoleDeckData.Count; j++)
                        {
                            // Both slots take getCopy() of the library entry rather than the entry
                            // itself, before the deck's time is written into the detonator's
                            // TimeInhole.
                            borehole.Deck.Add(new deck
                            {
                                Connector = Main.AllDetonators.Any(e => e.Name == HoleDeckData[j].con) ? Main.AllDetonators.First(e => e.Name == HoleDeckData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(e => e.Name == HoleDeckData[j].det) ? Main.AllDetonators.First(e => e.Name == HoleDeckData[j].det).getCopy() : null,
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem = HoleDeckData[j].or
                            });

                            // Detonator is null when the deck's det name is not in the library,
                            // and the time is then kept only in detonatingTime.
                            if (borehole.Deck.Last().Detonator != null)
                                borehole.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                        }
                    }

                    // DeA holds auxiliary deck data as JSON. An empty array leaves the new empty
                    // list in place.
                    var HoleDeckAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);

                    borehole.DecksAux = new List<deckAux>();

                    if (HoleDeckAux.Count > 0)
                    {
                        borehole.DecksAux = HoleDeckAux.Select(dk => dk.toDeckAux()).ToList();

                    }
                    // ED holds extra detonators as JSON. When the array is empty, ExtraDetonators
                    // is not assigned here and keeps whatever the Borehole constructor set.
                    var extraDetonatorsList = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);

                    if (extraDetonatorsList.Count > 0)
                    {
                        borehole.ExtraDetonators = extraDetonatorsList.Select(dk => dk.toExtraDetonator()).ToList();
                    }

                    // An empty DN means the hole has no in-hole detonator from the payload.
                    // InholeDetonator is then left as the constructor set it, and the nominal time
                    // below falls back to DetonatingTime.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // The hole's detonator name is first mapped through the detonator name
                        // pairs, then looked up in the library.
                        if (replacedDetonatorName.Any(e => e.originalName == MainPHP.boreholes[i].DN))
                        {
                            var phpBorehole = MainPHP.boreholes[i];
                            var replacement = replacedDetonatorName.First(e => e.originalName == MainPHP.boreholes[i].DN);
                            phpBorehole.DN = replacement.replaced;
                        }

                        if (Main.AllDetonators.Any(e => e.Name == MainPHP.boreholes[i].DN))
                        {
                            var detonator = Main.AllDetonators.First(e => e.Name == MainPHP.boreholes[i].DN);

                            // Non-electronic detonators are assigned straight from the library
                            // lookup. An electronic one gets a new Detonator per hole whose
                            // in-hole time is the hole's own DT, with surface time zero.
                            if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                borehole.InholeDetonator = Main.AllDetonators.First(e => e.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                borehole.InholeDetonator = new Detonator() { 
                                    Name=detonator.Name,
                                    TypeDetonator= Detonator.typeOfDetonator.Electronic,
                                    TimeSurface=0d,
                                    TimeInhole= MainPHP.boreholes[i].DT,
                                    Price=detonator.Price
                                };

                                borehole.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }
                    
                    // The nominal time is the hole's detonating time minus the in-hole delay. For
                    // example, DT 500 with a 400 in-hole delay gives 100. For an electronic
                    // detonator TimeInhole equals DT, so the result is 0.
                    borehole.NominalDetonatingTime = borehole.InholeDetonator!=null? borehole.DetonatingTime - borehole.InholeDetonator.TimeInhole :borehole.DetonatingTime;

                    Main.getTerrain().BoreholesList.Add(borehole);
                    // The length from the payload is applied after the hole is in the terrain
                    // list.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);

                    // Charge cylinders are computed from the hole's rule code against
                    // AllChargeRules. This is why that list had to be rebuilt from the payload
                    // before this loop.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                // Connections fill the progress range from 80 to 90.
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)(((10.0 * (i / (double)(MainPHP.connections.Count)))));
                    // Both ends are found by hole number among the holes just loaded, and the
                    // detonator by name in the library. A number or name with no match makes First
                    // throw into the catch.
                    var connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(e => e.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(e => e.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(e => e.Name == MainPHP.connections[i].DN),
                    };

                    if (replacedDetonatorName.Any(e => e.originalName == MainPHP.connections[i].DN))
                    {
                        var phpConnection = MainPHP.connections[i];
                        var replacement = replacedDetonatorName.First(e => e.originalName == MainPHP.connections[i].DN);
                        phpConnection.DN = replacement.replaced;
                    }

                    Main.getTerrain().ListConnections.Add(connection);
                    // update() is called on each connection once it is in the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Each crest point is stored twice, as a vector and as a drawable sphere of radius
                // 0.1 in the crest colour. The two lists stay index-aligned. The toe points below
                // are handled the same way.
                var jsonCrest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < jsonCrest.Count; i++)
                {
                    var v = new Vector3((float)jsonCrest[i].X, (float)jsonCrest[i].Y, (float)jsonCrest[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(v);
                }
                var jsonToe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < jsonToe.Count; i++)
                {
                    var v = new Vector3((float)jsonToe[i].X, (float)jsonToe[i].Y, (float)jsonToe[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                }


                // A fresh backup object replaces any earlier one. Its geometry lists start empty
                // and are filled from the payload below.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();

                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);
                // The layer configuration, index and points are members of this partial class that
                // this method does not set, and they are stored as they stand.
                Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = layerIndex;
                Main.backupsForCutAndExpand.layerPoints = layerPoints;

                var boreholeOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);

                // The offset backup is rebuilt only when the saved JSON has at least one Borehole1
                // entry. The other per-hole lists are read at the same index, so they must be at
                // least as long as Borehole1.
                if (boreholeOffSet!=null && boreholeOffSet.Borehole1!=null && boreholeOffSet.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    for (int i = 0; i < boreholeOffSet.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber { v1 = new Vector3(boreholeOffSet.Borehole1[i].X, boreholeOffSet.Borehole1[i].Y, boreholeOffSet.Borehole1[i].Z), boreholeLineNumber = boreholeOffSet.BoreholeLineNumber[i], v2 = new Vector3(boreholeOffSet.Borehole2[i].X, boreholeOffSet.Borehole2[i].Y, boreholeOffSet.Borehole2[i].Z), vStart = new Vector3(boreholeOffSet.BoreholeStart[i].X, boreholeOffSet.BoreholeStart[i].Y, boreholeOffSet.BoreholeStart[i].Z), boreholeNumber = boreholeOffSet.BoreholeNumber[i] });
                    }
                    // Each OffSet1/OffSet2 pair at the same index becomes one two-point list.
                    for (int i = 0; i < boreholeOffSet.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> { new Vector3(boreholeOffSet.OffSet1[i].X, boreholeOffSet.OffSet1[i].Y, boreholeOffSet.OffSet1[i].Z), new Vector3(boreholeOffSet.OffSet2[i].X, boreholeOffSet.OffSet2[i].Y, boreholeOffSet.OffSet2[i].Z) });
                    }
                }

                // Drawing points are rebuilt with a 0.3 size and a fixed RGB colour of 178, 58, 0.
                // A circle radius below 0.1 clears both circle vertex buffers before updateCircle
                // runs.
                var points = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < points.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(points[i].Position.X, points[i].Position.Y, points[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = points[i].CircleRadio;
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                var geometricalLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < geometricalLines.Count; i++)
                {
                    var v1 = new Vector3(geometricalLines[i].Position1.X, geometricalLines[i].Position1.Y, geometricalLines[i].Position1.Z);
                    var v2 = new Vector3(geometricalLines[i].Position2.X, geometricalLines[i].Position2.Y, geometricalLines[i].Position2.Z);
                    var useArrow = geometricalLines[i].UseArrow;
                    // Line ends are re-linked to the points just loaded by position, within 0.01.
                    // A line end with no point that close makes First throw.
                    var draw1 = Main.backupsForCutAndExpand.geometricalPoints.First(e => Vector3.Distance(e.sphere.Position, v1) < 0.01f);
                    var draw2 = Main.backupsForCutAndExpand.geometricalPoints.First(e => Vector3.Distance(e.sphere.Position, v2) < 0.01f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(draw1, draw2, Main, useArrow));
                }

                // Zones and the electronic connection path are both read from JSON strings on the
                // payload.
                var geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);

                // Each zone collects every loaded point within 0.01 of each of its saved vertices.
                // Two points that close to one vertex both get added, and a vertex with no match
                // adds nothing.
                for (int index = 0; index < geometricalZones.Count; index++)
                {
                    var drawPoints = new List<DrawPoint>();
                    for (int j = 0; j < geometricalZones[index].points.Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)geometricalZones[index].points[j].X, (float)geometricalZones[index].points[j].Y, (float)geometricalZones[index].points[j].Z)) < 0.01f)
                            {
                                drawPoints.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The connection path is deserialised again on every zone.
                    if(Main.backupsForCutAndExpand!=null)
                        Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);

                    // The zone colour is stored as a vector whose X, Y and Z are cast to int for
                    // red, green and blue.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(drawPoints.Select(e => e.sphere.Position).ToList(), Main, drawPoints, geometricalZones[index].label, new Color((int)geometricalZones[index].color.X, (int)geometricalZones[index].color.Y, (int)geometricalZones[index].color.Z)));
                }

                var rockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young,
                };


                var blastInformation = new BlastInformation
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, System.Globalization.CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName
                };

                // The fragmentation list is taken from its JSON string as is. The flag set below
                // keeps this list from being cleared.
                var fragmentationInformation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                Main.RockProperties = rockProperties;
                
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = fragmentationInformation;
                Main.eliminateListFragmentation = false;
                
                // The blast centre is read as X and Y. It is kept only if both are above 0.1: a
                // centre of (0, 250) is cleared and turns off automatic centre calculation for
                // vibration.
                Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                var jsonRuler = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are rebuilt against the loaded holes list, so this must follow the hole
                // loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(jsonRuler, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1 && Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                
                // Borehole lines are refreshed once, after all holes and connections exist.
                LineBorehole.updateAll(Main);

                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                Main.canIBeDrawed = true;
                // Only the exception message is shown, and the partly loaded design stays on
                // screen.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
