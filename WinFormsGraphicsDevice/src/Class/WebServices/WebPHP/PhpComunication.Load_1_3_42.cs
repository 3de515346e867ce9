/*
 * Turns one web payload of a blast design into the application's in-memory model held by Main, as
 * one loader method of the PhpComunication partial class. Products come first: detonators and
 * explosives not yet in Main's catalogs are added, and name pairs are recorded so charge rules,
 * boreholes and connections can be pointed at the stored names. Boreholes are then built from the
 * payload rows, with their per-hole decks, boretracks and extra detonators decoded from nested
 * JSON strings through Newtonsoft.Json. After that come the connections, crest and toe, the
 * drawing backups, rock and blast information, rulers and costs. The order matters: later steps
 * look up objects by name, number or position, so those objects must already have been created by
 * earlier steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Rebuilds the whole design model from one web payload: clears boreholes, connections,
        /// charge rules and crest/toe, then merges products and rebuilds everything else. Any
        /// exception ends the load and is shown to the user, so a failure partway leaves the model
        /// partly cleared and partly filled.
        /// </summary>
        private void load_1_3_42(PHPMainClass MainPHP)
        {
            try
            {
                // Drawing stays off for the whole load; only the catch below turns it back on, so
                // after a successful load the caller re-enables it.
                Main.canIBeDrawed = false;
                // New list objects replace the old ones rather than clearing them, so any other
                // reference to the previous lists keeps its old contents.
                Main.getTerrain().BoreholesList = new List<Elements_Class.Borehole.Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<Elements_Class.Borehole.ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Microsoft.Xna.Framework.Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Microsoft.Xna.Framework.Vector3>();
                // Each list holds a payload-name to stored-name pair for every detonator or
                // explosive added in this load. Later steps search these lists to rewrite the
                // names that charge rules, boreholes and connections refer to.
                List<replacedName> detoList = new List<replacedName>();
                List<replacedName> xplList = new List<replacedName>();

                // The design string holds burden and spacing separated by '-', e.g. "4.5-5.2"
                // gives burden 4.5 and spacing 5.2. Any parts past the second are ignored.
                List<string> designSplit = MainPHP.design.Split('-').ToList();
                if (designSplit.Count >= 2)
                {
                    Main.TheoreticalBurden = System.Convert.ToDouble(designSplit[0]);
                    Main.TheoreticalSpacing = System.Convert.ToDouble(designSplit[1]);
                }

                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // The detonator pass fills progress 0–19. For example, with 5 detonators and i
                    // = 2 the value is (int)(20 * 0.4) = 8.
                    Main.getProgressBarItem().Value = (int)(20 * (i / (double)MainPHP.detonators.Count));

                    PHPDetonator mainDetonator = MainPHP.detonators[i];

                    // A detonator whose name is already in Main.AllDetonators is not added, and
                    // later lookups by that name find the existing catalog entry. Each new
                    // detonator is added inside this loop, so a second payload row with the same
                    // name is skipped.
                    if (!Main.AllDetonators.Any(q => q.Name == mainDetonator.Name))
                    {
                        bool continueWork = true;
                        int counter = 2;
                        string mainName = mainDetonator.Name;
                        while (continueWork)
                        {
                            if (Main.AllDetonators.Any(q => q.Name == mainDetonator.Name))
                            {
                                mainDetonator.Name = mainName + "(" + counter + ")";
                                counter++;
                            }
                            else
                            {
                                continueWork = false;
                            }
                        }
                        // Records the payload name together with the name the detonator is stored
                        // under. Boreholes and connections use this pair later.
                        detoList.Add(new replacedName() { originalName = mainName, replaced = mainDetonator.Name });

                        // The type string is compared case-sensitively against four names. Any
                        // other value, including a different letter case, becomes Cord. The
                        // surface time comes from the payload's TimerSurface field.
                        Main.AllDetonators.Add(new Detonator() {
                            Color = generalFunctions.stringToColorXNA(mainDetonator.Color),
                            Length = mainDetonator.Length,
                            Name = mainDetonator.Name,
                            Price = mainDetonator.Price,
                            Scatter = mainDetonator.Scatter,
                            TimeInhole = mainDetonator.TimeInhole,
                            TimeSurface = mainDetonator.TimerSurface,
                            TypeDetonator = mainDetonator.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay :
                                            mainDetonator.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector :
                                           (mainDetonator.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay :
                                           (mainDetonator.Type == "Electronic" ? Detonator.typeOfDetonator.Electronic :
                                            Detonator.typeOfDetonator.Cord)),
                            Gramature = mainDetonator.gramature
                        });
                    }
                }

                // New explosives are collected here and appended only after the loop. Because of
                // that, the name check below sees the explosive catalog only as it stood before
                // this load.
                List<Explosives> newExplosives = new List<Explosives>();

                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // The explosive pass fills progress 20–39.
                    Main.getProgressBarItem().Value = 20 + (int)(20 * (i / (double)MainPHP.explosives.Count));

                    PHPExplosive mainExplosive = MainPHP.explosives[i];

                    if (!Main.AllExplosives.Any(q => q.ExplosiveName == mainExplosive.Name))
                    {
                        bool continueWork = true;
                        int counter = 2;
                        string mainName = mainExplosive.Name;
                        while (continueWork)
                        {
                            if (Main.AllExplosives.Any(q => q.ExplosiveName == mainExplosive.Name))
                            {
                                mainExplosive.Name = mainName + "(" + counter + ")";
                                counter++;
                            }
                            else
                            {
                                continueWork = false;
                            }
                        }
                        xplList.Add(new replacedName() { originalName = mainName, replaced = mainExplosive.Name });

                        // The type must be exactly "bulk" or "cartridge". Any other string becomes
                        // booster.
                        newExplosives.Add(new Explosives()
                        {
                            Density = mainExplosive.Density, ExplosiveName = mainExplosive.Name, Length = mainExplosive.Length,
                            Price = mainExplosive.Price, Rws = mainExplosive.Rws,
                            TypeExplosive = mainExplosive.Type == "bulk" ? Explosives.typeOfExplosive.bulk :
                                            mainExplosive.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge :
                                            Explosives.typeOfExplosive.booster,
                            Weight = mainExplosive.Weight, Width = mainExplosive.Width,
                            Crushing = mainExplosive.Crushing, EffectiveEnergy = mainExplosive.EfEnergy, VoD = mainExplosive.VoD
                        });
                    }
                }

                // From this point the new explosives can be found by name when boreholes pick
                // their inputed-charge explosive.
                Main.AllExplosives.AddRange(newExplosives);

                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    // The charge-rule pass sets progress 30–49, a band that overlaps the explosive
                    // and borehole passes.
                    Main.getProgressBarItem().Value = 30 + (int)(20 * (i / (double)MainPHP.chargeRules.Count));

                    // When a rule names an explosive that was added in this load, its
                    // ExplosiveName is replaced with the stored name from the first matching pair.
                    if (xplList.Any(q => q.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        PHPChargeRule mainChargeRule = MainPHP.chargeRules[i];
                        mainChargeRule.ExplosiveName = xplList.First(q => q.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                    }
                }

                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // The same name rewrite is applied to each borehole's inputed-charge explosive
                    // (ICE). This must finish before the explosive lookup in the build loop below.
                    Main.getProgressBarItem().Value = 40 + (int)(20 * (i / (double)MainPHP.boreholes.Count));

                    if (xplList.Any(q => q.originalName == MainPHP.boreholes[i].ICE))
                    {
                        PHPBorehole phpBorehole = MainPHP.boreholes[i];
                        phpBorehole.ICE = xplList.First(q => q.originalName == MainPHP.boreholes[i].ICE).replaced;
                    }
                }

                // The charge rules are converted only after their explosive names were rewritten.
                // This replaces the empty list set at the start of the load.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // The borehole build pass fills progress 60–79.
                    Main.getProgressBarItem().Value = 60 + (int)(20 * (i / (double)MainPHP.boreholes.Count));

                    // Angle, azimuth, diameter, stemming and subdrilling go in through the
                    // constructor's config. Every other field is assigned after the object is
                    // created.
                    Elements_Class.Borehole.Borehole myBorehole = new Elements_Class.Borehole.Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    });

                    myBorehole.InputedCharge = MainPHP.boreholes[i].IC;
                    // If no explosive matches ICE, the first bulk explosive in the catalog is used
                    // instead. When the catalog has no bulk explosive, First throws, and the load
                    // ends in the catch.
                    myBorehole.InputedChargeExplosive = Main.AllExplosives.Any(q => q.ExplosiveName == MainPHP.boreholes[i].ICE) ?
                                                            Main.AllExplosives.First(q => q.ExplosiveName == MainPHP.boreholes[i].ICE) :
                                                            Main.AllExplosives.Where(q => q.TypeExplosive == Explosives.typeOfExplosive.bulk).First();
                    myBorehole.Label = MainPHP.boreholes[i].La;
                    myBorehole.Comment = MainPHP.boreholes[i].Co;
                    myBorehole.Position = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    myBorehole.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                    // The void list uses the same filter and order as the charge list, so index k
                    // of both lists comes from the same deck row.
                    myBorehole.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                    // Only the value 1 counts as true here. The same rule applies to the burden
                    // and spacing vector flags below.
                    myBorehole.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    myBorehole.Number = MainPHP.boreholes[i].Nu;
                    myBorehole.LineNumber = MainPHP.boreholes[i].RN;
                    myBorehole.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The type is matched case-insensitively through ToLower. Unknown strings
                    // become Ghost, and a null Ty throws.
                    myBorehole.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Elements_Class.Borehole.Borehole.typeOfBorehole.Production :
                                      MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Elements_Class.Borehole.Borehole.typeOfBorehole.Buffer :
                                      MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Elements_Class.Borehole.Borehole.typeOfBorehole.Contour :
                                      Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost;

                    // BD is a JSON array of points. Each point is cast to float for the measured
                    // boretrack.
                    List<PHPVector3> myVector3List = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);

                    myBorehole.BoretrackMeasure = myVector3List.Count == 0 ? new List<Microsoft.Xna.Framework.Vector3>() : myVector3List.Select(q => new Microsoft.Xna.Framework.Vector3((float)q.X, (float)q.Y,(float)q.Z)).ToList();
                    myBorehole.BoretrackNumber = MainPHP.boreholes[i].BN;
                    myBorehole.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    myBorehole.GlobalId = MainPHP.boreholes[i].GId;
                    myBorehole.WaterColumn = MainPHP.boreholes[i].WC;
                    myBorehole.PositionBurden = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    myBorehole.PositionSpacing = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    myBorehole.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    myBorehole.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                    myBorehole.Crushing = MainPHP.boreholes[i].CF;
                    myBorehole.DetonatingTime = MainPHP.boreholes[i].DT;
                    // The diameter is scaled by 1000 and rounded with Math.Round's default to-even
                    // rule, e.g. Di 0.1143 gives 114. An empty DiN makes the name "114".
                    myBorehole.Drilling = new Drilling()
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000.0, 0),
                        Name = MainPHP.boreholes[i].DiN == "" ? string.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000.0, 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };

                    // Runs after the position, boretrack measure, number and azimuth have been
                    // assigned above.
                    myBorehole.calculateBoretrackShape();

                    // De is a JSON array of deck records. Connector and detonator are found by
                    // name through getCopy, and stay null when no catalog name matches.
                    List<PHPHoleDeck> holeDeckData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    myBorehole.Deck = new List<Elements_Class.Borehole.deck>();
                    // With an empty array the hole keeps the empty deck list created just above.
                    if (holeDeckData.Count > 0)
                    {
                        for (int j = 0; j < holeDeckData.Count; j++)
                        {
                            myBorehole.Deck.Add(new Elements_Class.Borehole.deck() { Connector = Main.AllDetonators.Any(q => q.Name == holeDeckData[j].con) ? Main.AllDetonators.First(q => q.Name == holeDeckData[j].con).getCopy() : null, Detonator = Main.AllDetonators.Any(q => q.Name == holeDeckData[j].det) ? Main.AllDetonators.First(q => q.Name == holeDeckData[j].det).getCopy() : null, detonatingTime = holeDeckData[j].dt, Mode = holeDeckData[j].mo, Ordem = holeDeckData[j].or });
                            if (myBorehole.Deck.Last().Detonator != null)
                            {
                                // The deck detonator's in-hole time is set from the deck's dt
                                // value rather than from the catalog value.
                                myBorehole.Deck.Last().Detonator.TimeInhole = holeDeckData[j].dt;
                            }
                        }
                    }

                    List<PHPHoleDeckAux> HoleDeckDataAux = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    myBorehole.DecksAux = new List<deckAux>();
                    if (HoleDeckDataAux.Count > 0)
                    {
                        // An empty DeA array leaves the empty list created just above.
                        myBorehole.DecksAux = HoleDeckDataAux.Select(dk => dk.toDeckAux()).ToList();
                    }

                    List<PHPExtraDetonator> ExtraDetonatorData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    // ExtraDetonators is assigned only when ED holds at least one entry. Otherwise
                    // it keeps whatever value the Borehole object already had.
                    if (ExtraDetonatorData.Count > 0)
                    {
                        myBorehole.ExtraDetonators = ExtraDetonatorData.Select(dk => dk.toExtraDetonator()).ToList();
                    }



                    // An empty DN leaves InholeDetonator unassigned here.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // The payload's DN is rewritten to the stored name before the catalog
                        // lookup.
                        if (detoList.Any(q => q.originalName == MainPHP.boreholes[i].DN))
                        {
                            PHPBorehole phpBorehole = MainPHP.boreholes[i];
                            phpBorehole.DN = detoList.First(q => q.originalName == MainPHP.boreholes[i].DN).replaced;
                        }

                        if (Main.AllDetonators.Any(q => q.Name == MainPHP.boreholes[i].DN))
                        {
                            Detonator detonator = Main.AllDetonators.First(q => q.Name == MainPHP.boreholes[i].DN);

                            // A non-electronic in-hole detonator is the catalog object itself. An
                            // electronic one gets its own Detonator carrying the hole's DT as
                            // in-hole time, with surface time 0.
                            if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                myBorehole.InholeDetonator = Main.AllDetonators.First(q => q.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                myBorehole.InholeDetonator = new Detonator()
                                {
                                    Name = detonator.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = detonator.Price
                                };
                                // This sets DetonatingTime to the same DT value it was given
                                // earlier.
                                myBorehole.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }

                    // Nominal time is the detonating time minus the in-hole delay. With DT 542 and
                    // a non-electronic TimeInhole of 500 the result is 42. An electronic detonator
                    // has TimeInhole equal to DT, so its result is 0.
                    myBorehole.NominalDetonatingTime = myBorehole.InholeDetonator != null ? myBorehole.DetonatingTime - myBorehole.InholeDetonator.TimeInhole : myBorehole.DetonatingTime;

                    Main.getTerrain().BoreholesList.Add(myBorehole);
                    // The length is applied after the hole joins the terrain list and before its
                    // charge cylinder is calculated from ChargeRuleCode and the rules loaded
                    // above.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // The connection pass fills progress 80–89.
                    Main.getProgressBarItem().Value = 80 + (int)(10 * (i / (double)MainPHP.connections.Count));

                    Connection myConnection = new Connection(Main);
                    // Both ends are matched by borehole Number using First. A connection that
                    // names a hole not built above throws, and the load ends in the catch.
                    myConnection.Borehole1 = Main.getTerrain().BoreholesList.First(q => q.Number == MainPHP.connections[i].B1);
                    myConnection.Borehole2 = Main.getTerrain().BoreholesList.First(q => q.Number == MainPHP.connections[i].B2);
                    myConnection.Main = Main;
                    // The detonator is looked up by the payload's DN as it stands. The rewrite
                    // just after changes only the payload record.
                    myConnection.Detonator = Main.AllDetonators.First(q => q.Name == MainPHP.connections[i].DN);
                    if (detoList.Any(q => q.originalName == MainPHP.connections[i].DN))
                    {
                        PHPConnection phpConnection = MainPHP.connections[i];
                        phpConnection.DN = detoList.First(q => q.originalName == MainPHP.connections[i].DN).replaced;
                    }

                    Main.getTerrain().ListConnections.Add(myConnection);
                    // update runs only after the connection has its two boreholes, Main and its
                    // detonator.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Crest is a JSON point array. Each point adds a 0.1-radius sphere in CrestColor
                // and the same raw vector, so SphereCrest and Crest stay index-aligned.
                List<PHPVector3> myVectorCrest = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);

                for (int i = 0; i < myVectorCrest.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 v = new Microsoft.Xna.Framework.Vector3((float)myVectorCrest[i].X, (float)myVectorCrest[i].Y, (float)myVectorCrest[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Elements_Class.Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(v);
                }

                // Toe is handled the same way as crest, using ToeColor.
                List<PHPVector3> myVectorToe = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);

                for (int i = 0; i < myVectorToe.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 v = new Microsoft.Xna.Framework.Vector3((float)myVectorToe[i].X, (float)myVectorToe[i].Y, (float)myVectorToe[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Elements_Class.Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                }

                // The cut-and-expand backup is rebuilt from scratch. Its geometry lists start
                // empty and are filled below, and the bench colour comes from the configuration,
                // not from the payload.
                Main.backupsForCutAndExpand = new Class.General_Class.backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<Elements_Class.GeometricElements.DrawElements.GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                // The extra-charge data is decoded straight from the payload's JSON string.
                Main.backupsForCutAndExpand.ExtraChargeData = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Controles.ExtraChargeData>>(MainPHP.extraCharge);

                boreholesOffSetToSave boreholesOffSet = Newtonsoft.Json.JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                // Offsets are restored only when the decoded object has at least one Borehole1
                // entry. Otherwise LineBoreholesOffSetBackup keeps its previous value.
                if (boreholesOffSet != null && boreholesOffSet.Borehole1 != null && boreholesOffSet.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();

                    // The Borehole1, Borehole2, BoreholeStart, BoreholeNumber and
                    // BoreholeLineNumber arrays are read by the same index. Each must be at least
                    // as long as Borehole1, or indexing throws.
                    for (int i = 0; i < boreholesOffSet.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = boreholesOffSet.BoreholeLineNumber[i],
                            v1 = new Microsoft.Xna.Framework.Vector3(boreholesOffSet.Borehole1[i].X, boreholesOffSet.Borehole1[i].Y, boreholesOffSet.Borehole1[i].Z),
                            v2 = new Microsoft.Xna.Framework.Vector3(boreholesOffSet.Borehole2[i].X, boreholesOffSet.Borehole2[i].Y, boreholesOffSet.Borehole2[i].Z),
                            vStart = new Microsoft.Xna.Framework.Vector3(boreholesOffSet.BoreholeStart[i].X, boreholesOffSet.BoreholeStart[i].Y, boreholesOffSet.BoreholeStart[i].Z),
                            boreholeNumber = boreholesOffSet.BoreholeNumber[i]
                        });
                    }


                    // OffSet1 and OffSet2 are paired by index. Each pair becomes one two-point
                    // list in offSets.
                    for (int i = 0; i < boreholesOffSet.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Microsoft.Xna.Framework.Vector3>()
                        {
                            new Microsoft.Xna.Framework.Vector3(boreholesOffSet.OffSet1[i].X, boreholesOffSet.OffSet1[i].Y, boreholesOffSet.OffSet1[i].Z),
                            new Microsoft.Xna.Framework.Vector3(boreholesOffSet.OffSet2[i].X, boreholesOffSet.OffSet2[i].Y, boreholesOffSet.OffSet2[i].Z)
                        });
                    }
                }

                // Geometric points are loaded before lines and zones, because both of those find
                // their points by position.
                List<GeometricDrawsPoints> ptList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);


                for (int i = 0; i < ptList.Count; i++)
                {
                    // Each point gets a 0.3-radius marker in a fixed colour, followed by the
                    // stored circle radius.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new Elements_Class.GeometricElements.DrawElements.DrawPoint(new Microsoft.Xna.Framework.Vector3(ptList[i].Position.X, ptList[i].Position.Y, ptList[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178,58,0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = ptList[i].CircleRadio;

                    // A radius below 0.1 clears both circle vertex buffers before updateCircle
                    // runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                List<GeometricDrawLines> lnList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);

                for (int i = 0; i < lnList.Count; i++)
                {
                    {
                        Microsoft.Xna.Framework.Vector3 v1 = new Microsoft.Xna.Framework.Vector3(lnList[i].Position1.X, lnList[i].Position1.Y, lnList[i].Position1.Z);
                        Microsoft.Xna.Framework.Vector3 v2 = new Microsoft.Xna.Framework.Vector3(lnList[i].Position2.X, lnList[i].Position2.Y, lnList[i].Position2.Z);
                        bool useArrow = lnList[i].UseArrow;

                        // Line ends are matched by exact position, with distance equal to 0. An
                        // end with no identical point throws and ends the load.
                        Elements_Class.GeometricElements.DrawElements.DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(q => Microsoft.Xna.Framework.Vector3.Distance(q.sphere.Position, v1) == 0);
                        Elements_Class.GeometricElements.DrawElements.DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(q => Microsoft.Xna.Framework.Vector3.Distance(q.sphere.Position, v2) == 0);

                        Main.backupsForCutAndExpand.geometricalLines.Add(new Elements_Class.GeometricElements.DrawElements.Line(p1, p2, Main, useArrow));
                    }
                }

                // zoneInfo holds each zone's corner points, label and colour.
                List<GeometricalZoneStructure> geometricalZones = Newtonsoft.Json.JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                // The electronic path is also decoded here, so it is set even when there are no
                // zones.
                Main.backupsForCutAndExpand.connectionPath = Newtonsoft.Json.JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);

                for (int i = 0; i < geometricalZones.Count; i++)
                {
                    List<Elements_Class.GeometricElements.DrawElements.DrawPoint> myListPoints = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                    for (int j = 0; j < geometricalZones[i].points.Count; j++)
                    {
                        for (int w = 0; w < Main.backupsForCutAndExpand.geometricalPoints.Count; w++)
                        {
                            // Zone points match within 0.01. Every geometric point that close is
                            // added, so a zone corner with no nearby point is dropped, and two
                            // close points are both added.
                            if (Microsoft.Xna.Framework.Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[w].sphere.Position, new Microsoft.Xna.Framework.Vector3((float)geometricalZones[i].points[j].X, (float)geometricalZones[i].points[j].Y, (float)geometricalZones[i].points[j].Z)) < 0.01f)
                            {
                                myListPoints.Add(Main.backupsForCutAndExpand.geometricalPoints[w]);
                            }
                        }
                    }

                    if (Main.backupsForCutAndExpand != null)
                    {
                        // The electronic path is reassigned on every zone pass.
                        Main.backupsForCutAndExpand.connectionPath = Newtonsoft.Json.JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                    }
                    // The zone colour's X, Y and Z components are cast to int to form the RGB
                    // channels.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new Elements_Class.GeometricElements.DrawElements.GeometricalZone(myListPoints.Select(q => q.sphere.Position).ToList(), Main, myListPoints, geometricalZones[i].label, new Microsoft.Xna.Framework.Color((int)geometricalZones[i].color.X, (int)geometricalZones[i].color.Y, (int)geometricalZones[i].color.Z)));
                }

                RockProperties myRock = new RockProperties(Main)
                {
                    Compressive =  MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // The date text is built month first and parsed with the invariant culture. Month
                // and day therefore keep their places whatever the machine's culture is.
                BlastInformation myBlastInformation = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, System.Globalization.CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName
                };

                // The fragmentation records are decoded from JSON and stored in Main below.
                List<Fragmentation> myFragmentation = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                Main.RockProperties = myRock;
                Main.BlastInformation = myBlastInformation;
                Main.ListFragmentation = myFragmentation;
                // Together with the assignment above, this installs the loaded fragmentation list
                // on Main.
                Main.eliminateListFragmentation = false;
                // The blast centre is first set from the payload's X and Y.
                Main.getTerrain().CenterOfBlast = new List<double>() {MainPHP.blastGeneralInformation.CenterX , MainPHP.blastGeneralInformation.CenterY };
                
                
                // Rulers are rebuilt against the new borehole list, so this step must run after
                // all boreholes exist.
                List<rulerToSave> allRulers = Newtonsoft.Json.JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(allRulers, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                // Unless both coordinates exceed 0.1, the centre is removed and centre calculation
                // is turned off. For example, (0, 0) and (1500.2, 0.05) are both cleared.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1 && Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }

                // Runs once, after all boreholes, connections and offsets are in place.
                LineBorehole.updateAll(Main);
                

                
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Drawing is turned back on so the partly loaded model can be shown. The exception
                // is not rethrown, so the method returns normally after the message box.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
