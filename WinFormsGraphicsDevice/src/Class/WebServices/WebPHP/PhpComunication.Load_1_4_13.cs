/*
 * Rebuilds the whole blast workspace from one PHPMainClass record. Incoming detonators and
 * explosives are merged by name into the global catalogues, charge rules are rebuilt, and then
 * boreholes are created with their decks, detonators and charges. After that come connections,
 * crest and toe points, cut-and-expand backups, geometric drawings, rock and blast details, rulers
 * and costs. The name pairs recorded during the merge are used to rewrite the explosive and
 * detonator names that later records point to. Order matters: charge rules must exist before each
 * hole's charge is calculated, boreholes before connections and rulers, and drawn points before
 * the lines and zones that find them by position.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Properties;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        // get all explosives, detonators, charge rules, first all explosives and detonators (verifies if exist by name and if not adds), charge rules, boreholes
        private void load_1_4_13(PHPMainClass MainPHP)
        {
            // Any exception (a missing detonator, explosive or borehole, or null JSON) stops the
            // load part-way, is shown by the catch below and leaves the workspace with whatever
            // was already replaced.
            try
            {
                // Drawing stays off for the whole load because the lists below are swapped out and
                // refilled. Only the catch below sets it back on.
                Main.canIBeDrawed = false;
                // Per-blast lists are replaced with empty ones before refilling, so nothing from
                // the previous blast survives. AllDetonators and AllExplosives are not reset here;
                // incoming items are merged into them instead.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Each record pairs an incoming name with the name its item is stored under in the
                // catalogue. Charge rules, boreholes and connections are rewritten through these
                // pairs further down.
                List<replacedName> detonatorsReplaced = new List<replacedName>();
                List<replacedName> explosivesReplaced = new List<replacedName>();
                List<string> spacingBurden = MainPHP.design.Split('-').ToList();
                
                // With fewer than two parts, such as an empty design string, the previous burden
                // and spacing values are kept. Any parts after the second are ignored.
                if(spacingBurden.Count >= 2)
                {
                    Main.TheoreticalBurden = Convert.ToDouble(spacingBurden[0]);
                    Main.TheoreticalSpacing = Convert.ToDouble(spacingBurden[1]);
                }

                //#################################### DETONATORS

                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // Detonators fill 0 to 20 of the progress bar. With 4 detonators, i = 3 gives
                    // (int)(60.0 / 4) = 15. An empty list never enters the loop, so the division
                    // never sees a zero count.
                    Main.getProgressBarItem().Value = (int)((20.0 * i) / MainPHP.detonators.Count);
                    PHPDetonator phpDetonator = MainPHP.detonators[i];

                    // Only names not already in the catalogue are added. When a name exists, the
                    // catalogue's own definition is kept, and that is what every later lookup by
                    // this name finds.
                    if (!Main.AllDetonators.Any(k => k.Name == phpDetonator.Name))
                    {
                        bool tryName = true;
                        int nrDetonator = 2;
                        string nameToReplace = phpDetonator.Name;

                        // Appends a counter starting at 2 to the original name, giving "name(2)",
                        // then "name(3)", for as long as the current name matches a catalogue
                        // detonator. The loop stops at the first free name.
                        while (tryName)
                        {
                            if (Main.AllDetonators.Any(k => k.Name == phpDetonator.Name))
                            {
                                phpDetonator.Name = nameToReplace + "(" + nrDetonator.ToString() + ")";
                                nrDetonator++;
                            }
                            else
                            {
                                tryName = false;
                            }
                        }

                        // The pair is recorded before the add, and phpDetonator.Name now holds the
                        // name actually stored.
                        detonatorsReplaced.Add(new replacedName { originalName = nameToReplace, replaced = phpDetonator.Name });

                        // Unrecognised type strings fall through to Cord. The surface time is read
                        // from the record's TimerSurface field.
                        Main.AllDetonators.Add(new Detonator()
                        {
                            Color = generalFunctions.stringToColorXNA(phpDetonator.Color),
                            Length = phpDetonator.Length,
                            Name = phpDetonator.Name,
                            Price = phpDetonator.Price,
                            Scatter = phpDetonator.Scatter,
                            TimeInhole = phpDetonator.TimeInhole,
                            TimeSurface = phpDetonator.TimerSurface,
                            TypeDetonator = phpDetonator.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : phpDetonator.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : phpDetonator.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : phpDetonator.Type == "Electronic" ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord,
                            Gramature = phpDetonator.gramature
                        });
                    }
                }

                //#################################### EXPLOSIVES

                List<Explosives> explosivesToImport = new List<Explosives>();

                // New explosives are collected in explosivesToImport and added only after the
                // loop. The name checks inside the loop therefore compare only against explosives
                // that were in the catalogue before this load.
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // Explosives fill 20 to 40 of the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)((20.0 * i) / MainPHP.explosives.Count);

                    PHPExplosive phpExplosive = MainPHP.explosives[i];
                  
                    if (!Main.AllExplosives.Any(k => k.ExplosiveName == phpExplosive.Name))
                    {
                        bool tryName = true;
                        int nrExplosive = 2;
                        string nameToReplace = phpExplosive.Name;

                        while (tryName)
                        {
                            if (Main.AllExplosives.Any(k => k.ExplosiveName == phpExplosive.Name))
                            {
                                phpExplosive.Name = nameToReplace + "(" + nrExplosive.ToString() + ")";
                                nrExplosive++;
                            }
                            else
                            {
                                tryName = false;
                            }
                        }

                        // The recorded pair is what charge rules and borehole charge names are
                        // mapped through below.
                        explosivesReplaced.Add(new replacedName { originalName = nameToReplace, replaced = phpExplosive.Name });

                        // Any type other than "bulk" or "cartridge" becomes booster.
                        explosivesToImport.Add(new Explosives()
                        {
                            Density = phpExplosive.Density,
                            ExplosiveName = phpExplosive.Name,
                            Length = phpExplosive.Length,
                            Price = phpExplosive.Price,
                            Rws = phpExplosive.Rws,
                            TypeExplosive = phpExplosive.Type == "bulk" ? Explosives.typeOfExplosive.bulk : phpExplosive.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                            Weight = phpExplosive.Weight,
                            Width = phpExplosive.Width,
                            Crushing = phpExplosive.Crushing,
                            EffectiveEnergy = phpExplosive.EfEnergy,
                            VoD = phpExplosive.VoD
                        });
                    }
                }

                // After this AddRange, the boreholes below can find the imported explosives by
                // name.
                Main.AllExplosives.AddRange(explosivesToImport);

                //#################################### CHARGE RULES

                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    // Charge rules report 30 to 50, overlapping the explosive and borehole ranges.
                    Main.getProgressBarItem().Value = 30 + (int)((20.0 * i) / MainPHP.chargeRules.Count);
                    // Rewrites the rule's explosive name inside the incoming record. This must
                    // happen before the records are converted into AllChargeRules below, or the
                    // converted rules would keep the incoming name.
                    if (explosivesReplaced.Any(k => k.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        MainPHP.chargeRules[i].ExplosiveName = explosivesReplaced.First(k => k.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                    }
                }

                //#################################### BOREHOLES

                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // This first borehole pass only renames explosives; the holes themselves are
                    // built in the next loop.
                    Main.getProgressBarItem().Value = 40 + (int)((20.0 * i) / MainPHP.boreholes.Count);
                    // ICE is rewritten here so the lookup that sets InputedChargeExplosive finds
                    // the stored explosive.
                    if (explosivesReplaced.Any(k => k.originalName == MainPHP.boreholes[i].ICE))
                    {
                        MainPHP.boreholes[i].ICE = explosivesReplaced.First(k => k.originalName == MainPHP.boreholes[i].ICE).replaced;
                    }
                }

                //#################################### REFRESH CHARGE RULES WITH REPLACED EXPLOSIVES TYPE

                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                //#################################### BOREHOLES LOAD

                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // Building holes fills 60 to 80 of the progress bar.
                    Main.getProgressBarItem().Value = 60 + (int)((20.0 * i) / MainPHP.boreholes.Count);
                    // The constructor receives An, Az, Di, St and Sd as angle, azimuth, diameter,
                    // stemming and subdrilling. The other fields are assigned afterwards.
                    Borehole b = new Borehole(
                    new DefaultBoreholeConfig()
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    }
                    );

                    // The charge explosive is taken by name. If that name is missing, the first
                    // bulk explosive is used. If there is no bulk explosive either, First throws
                    // and the catch ends the load.
                    b.InputedCharge = MainPHP.boreholes[i].IC;

                    b.InputedChargeExplosive = Main.AllExplosives.Any(k => k.ExplosiveName == MainPHP.boreholes[i].ICE)
                    ? Main.AllExplosives.First(k => k.ExplosiveName == MainPHP.boreholes[i].ICE)
                    : Main.AllExplosives.Where(k => k.TypeExplosive == Explosives.typeOfExplosive.bulk).First();

                    b.Label = MainPHP.boreholes[i].La;
                    b.Comment = MainPHP.boreholes[i].Co;
                    b.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    b.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                    // This is built from the same deck rows and in the same DP order as the charge
                    // list above, so the charge and void lists match index by index.
                    b.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                    // Only the value 1 counts as true; every other value gives false. The same
                    // rule applies to UBP, USP and CB below.
                    b.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    b.Number = MainPHP.boreholes[i].Nu;
                    b.LineNumber = MainPHP.boreholes[i].RN;
                    b.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The type text is matched case-insensitively through ToLower. Anything other
                    // than production, buffer or contour becomes Ghost.
                    b.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;
                    // BD holds a JSON list of points. An empty list gives an empty measure; JSON
                    // of "null" gives null, and Count then throws.
                    List<PHPVector3> boretrack = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    b.BoretrackMeasure = boretrack.Count == 0 ? new List<Vector3>() : boretrack.Select(var => new Vector3((float)var.X, (float)var.Y, (float)var.Z)).ToList();
                    b.BoretrackNumber = MainPHP.boreholes[i].BN;
                    b.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    b.GlobalId = MainPHP.boreholes[i].GId;
                    b.WaterColumn = MainPHP.boreholes[i].WC;
                    b.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    b.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    b.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    b.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                    b.Crushing = MainPHP.boreholes[i].CF;
                    b.DetonatingTime = MainPHP.boreholes[i].DT;
                    b.CalculateBurden = MainPHP.boreholes[i].CB == 1;
                    // Di is multiplied by 1000 and rounded, so 0.089 gives 89. When DiN is empty,
                    // that rounded number formatted with no decimals, "89", becomes the name.
                    b.Drilling = new Drilling()
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000, 0),
                        Name = MainPHP.boreholes[i].DiN == "" ? string.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };
                    // Called only after the boretrack measure, number and azimuth fields above are
                    // assigned.
                    b.calculateBoretrackShape();

                    // Each entry of the hole's deck JSON becomes one deck. Its connector and
                    // detonator are copies of catalogue detonators found by the names con and det;
                    // a name that is not in the catalogue gives null.
                    List<PHPHoleDeck> HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);

                    b.Deck = new List<deck>();

                    if (HoleDeckData.Count > 0)
                    {
                        for (int j = 0; j < HoleDeckData.Count; j++)
                        {
                            b.Deck.Add(new deck()
                            {
                                Connector = Main.AllDetonators.Any(det => det.Name == HoleDeckData[j].con) ? Main.AllDetonators.First(det => det.Name == HoleDeckData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(det => det.Name == HoleDeckData[j].det) ? Main.AllDetonators.First(det => det.Name == HoleDeckData[j].det).getCopy() : null,
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem = HoleDeckData[j].or
                            });

                            // Each deck's in-hole time is set to the deck's own dt on a copied
                            // detonator, so the shared definition is left unchanged. If the deck's
                            // detonator name is unknown, Detonator is null and nothing is set.
                            if (b.Deck.Last().Detonator != null)
                                b.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;

                        }
                    }

                    // DecksAux is reset to an empty list first, so a hole with no auxiliary decks
                    // still gets a list rather than keeping an older one.
                    List<PHPHoleDeckAux> HoleDeckDataAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);

                    b.DecksAux = new List<deckAux>();

                    if (HoleDeckDataAux.Count > 0)
                    {
                        b.DecksAux = HoleDeckDataAux.Select(dk => dk.toDeckAux()).ToList();
                    }
                    

                    // ExtraDetonators is assigned only when the JSON list has entries. Otherwise
                    // the hole keeps whatever value it already holds.
                    List<PHPExtraDetonator> ExtraDetonators = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);

                    if (ExtraDetonators.Count > 0)
                    {
                        b.ExtraDetonators = ExtraDetonators.Select(dk => dk.toExtraDetonator()).ToList();
                    }
                    
                    // An empty DN means no in-hole detonator is set, so InholeDetonator keeps its
                    // existing value.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // The name is mapped through the recorded detonator pairs before the
                        // catalogue lookup.
                        if (detonatorsReplaced.Any(k => k.originalName == MainPHP.boreholes[i].DN))
                        {
                            MainPHP.boreholes[i].DN = detonatorsReplaced.First(k => k.originalName == MainPHP.boreholes[i].DN).replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            Detonator dt = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // Non-electronic detonators are assigned straight from the catalogue,
                            // without the getCopy used for decks.
                            if (dt.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                b.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                // Electronic detonators get a new per-hole object. Its in-hole
                                // time equals this hole's DT and its surface time is 0.
                                b.InholeDetonator = new Detonator()
                                {
                                    Name = dt.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = dt.Price
                                };
                                b.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }

                    // Nominal time is the detonating time minus the in-hole delay. A hole at 142
                    // with a 100 in-hole delay gives 42. For the electronic case above, both
                    // values are DT, so the result is 0.
                    b.NominalDetonatingTime = b.InholeDetonator != null ? b.DetonatingTime - b.InholeDetonator.TimeInhole : b.DetonatingTime;

                    Main.getTerrain().BoreholesList.Add(b);
                    // The length is applied after the hole is added to the terrain list, through
                    // that list's last item.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);

                    // Uses AllChargeRules, which was rebuilt from the converted charge rules
                    // before this loop. That is why the rule conversion comes before the
                    // boreholes.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                //#################################### CONNECTIONS

                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // Connections fill 80 to 90 of the progress bar.
                    Main.getProgressBarItem().Value = 80 + (int)((10.0 * i) / MainPHP.connections.Count);
                    // Both end holes are found by Number among the holes loaded above. A missing
                    // number makes First throw, and the catch ends the load.
                    Connection c = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                    };

                    // This rewrite happens after the connection's Detonator has already been
                    // looked up by DN. It changes only the incoming record, not c.Detonator.
                    if (detonatorsReplaced.Any(k => k.originalName == MainPHP.connections[i].DN))
                    {
                        MainPHP.connections[i].DN = detonatorsReplaced.First(k => k.originalName == MainPHP.connections[i].DN).replaced;
                    }

                    Main.getTerrain().ListConnections.Add(c);
                    // update runs once the connection is in the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }


                //#################################### CREST AND TOE POINTS

                List<PHPVector3> crestPoints = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);

                // Each crest point becomes a marker sphere of radius 0.1 and a plain vector. The
                // two lists grow together, so they stay index-aligned; the toe loop below does the
                // same.
                for (int i = 0; i < crestPoints.Count; i++)
                {
                    Vector3 v = new Vector3((float)crestPoints[i].X, (float)crestPoints[i].Y, (float)crestPoints[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(v);
                }

                List<PHPVector3> toePoints = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);

                for (int i = 0; i < toePoints.Count; i++)
                {
                    Vector3 v = new Vector3((float)toePoints[i].X, (float)toePoints[i].Y, (float)toePoints[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                }

                //#################################### BACKUPS FOR CUT AND ADD

                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                // The backup gets fresh point, line and zone lists, which the geometric sections
                // below fill. Its bench values come from the blast's general information.
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);
                // The layer values are taken from this class's own fields, not from MainPHP.
                Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = layerIndex;
                Main.backupsForCutAndExpand.layerPoints = layerPoints;

                Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);

                //#################################### BOREHOLE OFFSET

                boreholesOffSetToSave boreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                // The offset backup is rebuilt only when Borehole1 has entries; otherwise
                // LineBoreholesOffSetBackup keeps its current value. BoreholeLineNumber,
                // Borehole2, BoreholeStart and BoreholeNumber are read at the same index, so each
                // must be at least as long as Borehole1.
                if (boreholesOffSet != null && boreholesOffSet.Borehole1 != null && boreholesOffSet.Borehole1.Count > 0)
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

                    // OffSet1 and OffSet2 are read in parallel. Each index adds one pair of
                    // vectors, and OffSet2 must be at least as long as OffSet1.
                    for (int i = 0; i < boreholesOffSet.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                        {
                            new Vector3(boreholesOffSet.OffSet1[i].X, boreholesOffSet.OffSet1[i].Y, boreholesOffSet.OffSet1[i].Z),
                            new Vector3(boreholesOffSet.OffSet2[i].X, boreholesOffSet.OffSet2[i].Y, boreholesOffSet.OffSet2[i].Z),
                        });
                    }
                }

                //#################################### GEOMETRICAL POINTS

                List<GeometricDrawsPoints> points = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                // Every drawn point becomes a DrawPoint of radius 0.3 with a fixed colour.
                for (int i = 0; i < points.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(points[i].Position.X, points[i].Position.Y, points[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = points[i].CircleRadio;
                    // Below a circle radius of 0.1, both circle vertex buffers are cleared before
                    // updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                //#################################### GEOMETRICAL LINES

                List<GeometricDrawLines> lines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                // Each line needs two points already loaded above. Its ends are matched by exact
                // position equality, and First throws when no point matches.
                for (int i = 0; i < lines.Count; i++)
                {
                    Vector3 v1 = new Vector3(lines[i].Position1.X, lines[i].Position1.Y, lines[i].Position1.Z);
                    Vector3 v2 = new Vector3(lines[i].Position2.X, lines[i].Position2.Y, lines[i].Position2.Z);
                    bool useArrow = lines[i].UseArrow;
                    DrawPoint d1 = Main.backupsForCutAndExpand.geometricalPoints.First(k => k.sphere.Position == v1);
                    DrawPoint d2 = Main.backupsForCutAndExpand.geometricalPoints.First(k => k.sphere.Position == v2);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(d1, d2, Main, useArrow));
                }

                //#################################### GEOMETRICAL POLYGONS

                List<GeometricalZoneStructure> polygons = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                // This sets the path once before the polygon loop, so it is loaded even when there
                // are no polygons.
                Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                for (int i = 0; i < polygons.Count; i++)
                {
                    // Polygon vertices are matched to loaded points within 0.01 rather than
                    // exactly. Every point within that distance is added, so two close points can
                    // both land in one zone.
                    List<DrawPoint> zonePoints = new List<DrawPoint>();
                    for(int j = 0; j < polygons[i].points.Count; j++)
                    {
                        for(int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position,
                                new Vector3((float)polygons[i].points[j].X, (float)polygons[i].points[j].Y, (float)polygons[i].points[j].Z)) < 0.01f)
                            {
                                zonePoints.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }

                    if (Main.backupsForCutAndExpand != null)
                    {
                        // The electronic path is deserialised again on every polygon.
                        Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                    }

                    // The zone is built from the positions of the matched points. The polygon's
                    // colour X, Y and Z are cast to int for red, green and blue.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(zonePoints.Select(x => x.sphere.Position).ToList(),
                        Main, zonePoints, polygons[i].label, new Color((int)polygons[i].color.X, (int)polygons[i].color.Y, (int)polygons[i].color.Z))
                    {
                        IsBlastVolume = polygons[i].isBlastVolume,
                        IsBlastVolumeExcluded = polygons[i].isBlastVolumeExcluded,
                        BlastVolume = polygons[i].blastVolume,
                        BlastVolumeExcluded = polygons[i].blastVolumeExcluded,
                        IsBlastVolumeToe= polygons[i].isBlastVolumeToe,
                        BlastVolumeToe= polygons[i].blastVolumeToe
                    });
                }

                //#################################### ROCK PROPERTIES, BLAST INFO, FRAGMENTATION LIST

                RockProperties rockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // The date text is built as month/day/year followed by the hour and parsed with
                // InvariantCulture, which reads the first field as the month.
                BlastInformation blastInfo = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, System.Globalization.CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName
                };

                List<Fragmentation> fragmentationList = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                Main.RockProperties = rockProperties;
                Main.BlastInformation = blastInfo;
                Main.ListFragmentation = fragmentationList;
                Main.eliminateListFragmentation = false;
                // The blast centre is stored as a two-item list, X then Y.
                Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                //#################################### ALL MEASURES IN BLAST CASE - RULERS

                List<rulerToSave> allMeasures = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are rebuilt against the boreholes loaded above, so this must follow the
                // borehole loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(allMeasures, Main.getTerrain().BoreholesList);

                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                // Unless both centre coordinates are greater than 0.1, the centre is cleared and
                // vibration centre calculation is switched off. For example, (0, 500) is cleared.
                if (!((Main.getTerrain().CenterOfBlast[0] > 0.1) && (Main.getTerrain().CenterOfBlast[1] > 0.1)))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }

                // Runs last, after all boreholes and connections are in place.
                LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Drawing is re-enabled after a failure, while the lists already replaced above
                // stay as they were. The message shows the exception text.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }
    } 
}
