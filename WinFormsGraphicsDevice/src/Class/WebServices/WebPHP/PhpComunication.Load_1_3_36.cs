/*
 * Rebuilds the loaded blast in the shared Main object from a PHPMainClass record: boreholes,
 * connections, crest and toe, drawn points, lines and zones, rock, blast and fragmentation data.
 * Detonators and explosives from the record are merged into Main's existing libraries. Charge
 * rules, boreholes and connections then refer to library entries by name, with renamed names taken
 * from replacedName pairs. The order of the steps matters: libraries and name rewrites come first,
 * then charge rules, then boreholes, and only then connections, rulers and zones that look
 * boreholes or points up. Any exception stops the load part-way and shows an error box.
 */
using System.Collections.Generic;
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System.Linq;
using System;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Steps run in a fixed order, each filling state a later step reads, and the progress bar
        /// advances through bands of 0-20, 20-40, 30-50, 40-60, 60-80 and 80-90 as the loops run.
        /// </summary>
        private void load_1_3_36(PHPMainClass MainPHP)
        {
            // One try covers the whole load. A failing First, a JSON field that deserializes to
            // null, or a bad date jumps straight to the catch, and nothing set before that point
            // is rolled back.
            try
            {
                // Drawing is switched off while the scene is half built; in this method only the
                // catch switches it back on.
                Main.canIBeDrawed = false;
                // Boreholes, connections, charge rules and crest/toe lists are replaced, so the
                // load overwrites the scene. AllDetonators and AllExplosives are not cleared and
                // are merged into instead.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Each pair maps a name as written in the record to the name the item carries in
                // the library. The charge rule, borehole and connection references below are
                // rewritten through these pairs.
                List<replacedName> replacedDetonatorNames = new List<replacedName>();
                List<replacedName> replacedExplosiveNames = new List<replacedName>();

                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // Integer progress within the 0-20 band, for example i = 5 of 10 detonators
                    // gives 20 * 5 / 10 = 10. The division is only reached inside the loop, so an
                    // empty list never divides by zero.
                    Main.getProgressBarItem().Value = 20 * i / MainPHP.detonators.Count;
                    PHPDetonator d = MainPHP.detonators[i];
                    // Only detonators whose name is absent from the library are added. A record
                    // detonator with a name already in the library is skipped, and later lookups
                    // by that name resolve to the library's own entry.
                    if (!Main.AllDetonators.Any(v => v.Name == d.Name))
                    {
                        bool segue = true;
                        int count = 2;
                        string originalName = d.Name;
                        while (segue)
                        {
                            if (Main.AllDetonators.Any(v => v.Name == d.Name))
                            {
                                d.Name = originalName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                segue = false;
                            }
                        }
                        // The pair is recorded even when the name is unchanged, in which case both
                        // fields hold the same text.
                        replacedDetonatorNames.Add(new replacedName() { originalName = originalName, replaced = d.Name });
                        // Type matching is exact and case-sensitive: "DualDelay",
                        // "SurfaceConnector", "InHoleDelay" and "Electronic" map to their kinds,
                        // and any other text becomes Cord.
                        Main.AllDetonators.Add(new Class.Elements_Class.DetonatorAndConnections.Detonator()
                        {
                            Color = WinFormsGraphicsDevice.Class.General_Class.generalFunctions.stringToColorXNA(d.Color),
                            Length = d.Length,
                            Name = d.Name,
                            Price = d.Price,
                            Scatter = d.Scatter,
                            TimeInhole = d.TimeInhole,
                            TimeSurface = d.TimerSurface,
                            TypeDetonator = d.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : d.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : d.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : d.Type == "Electronic" ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord,
                            Gramature = d.gramature
                        });
                    }
                }

                // New explosives are gathered here and appended in one AddRange after the loop.
                // The name check below looks only at Main.AllExplosives, so two record rows
                // sharing a name not yet in the library are both added.
                List<Class.Elements_Class.Explosives> newExplosives = new List<Class.Elements_Class.Explosives>();
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = 20 + 20 * i / MainPHP.explosives.Count;
                    PHPExplosive e = MainPHP.explosives[i];
                    // Same skip-if-present rule as for detonators: an existing explosive name
                    // keeps the library entry.
                    if (!Main.AllExplosives.Any(v=>v.ExplosiveName==e.Name))
                    {
                        bool segue = true;
                        int count = 2;
                        string originalName = e.Name;
                        while (segue)
                        {
                            if (Main.AllExplosives.Any(v => v.ExplosiveName == e.Name))
                            {
                                e.Name = originalName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                segue = false;
                            }
                        }
                        replacedExplosiveNames.Add(new replacedName() { originalName = originalName, replaced = e.Name });
                        // Type matching is exact: "bulk" and "cartridge" map to their kinds and
                        // any other text becomes booster.
                        newExplosives.Add(new Class.Elements_Class.Explosives()
                        {
                            Density = e.Density,
                            ExplosiveName = e.Name,
                            Length = e.Length,
                            Price = e.Price,
                            Rws = e.Rws,
                            TypeExplosive = e.Type == "bulk" ? Explosives.typeOfExplosive.bulk : e.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                            Weight = e.Weight,
                            Width = e.Width,
                            Crushing = e.Crushing
                        });
                    }
                }

                newExplosives = newExplosives.Where(v => newExplosives.Any(v2 => v2.ExplosiveName == v.ExplosiveName)).ToList();
                // From here on, AllExplosives holds both the old library and the new entries,
                // which the borehole explosive lookup relies on.
                Main.AllExplosives.AddRange(newExplosives);

                // Charge rule explosive names are rewritten before the rules are converted at the
                // Select below, so the built rules carry library names.
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 30 + 20 * i / MainPHP.chargeRules.Count;
                    if (replacedExplosiveNames.Any(v=>v.originalName== MainPHP.chargeRules[i].ExplosiveName))
                    {
                        MainPHP.chargeRules[i].ExplosiveName = replacedExplosiveNames.First(v=>v.originalName== MainPHP.chargeRules[i].ExplosiveName).replaced;
                    }
                }

                // A separate pass rewrites each borehole's inputed-charge explosive name (ICE)
                // before any borehole is built, because the lookup against AllExplosives uses the
                // rewritten name.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + 20 * i / MainPHP.boreholes.Count;
                    if (replacedExplosiveNames.Any(v => v.originalName == MainPHP.boreholes[i].ICE))
                    {
                        MainPHP.boreholes[i].ICE = replacedExplosiveNames.First(v => v.originalName == MainPHP.boreholes[i].ICE).replaced;
                    }
                }
                
                // This builds the whole charge rule set from the service rows in one pass.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                // Builds one Borehole per record row and adds it to the terrain. This needs
                // AllChargeRules, the explosive library and the renamed ICE values from the passes
                // above.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + 20 * i / MainPHP.boreholes.Count;
                    Borehole b;
                    // The config supplies angle, azimuth, diameter, stemming and subdrilling at
                    // construction; the remaining fields are assigned afterwards.
                    b = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    });

                    b.InputedCharge = MainPHP.boreholes[i].IC;
                    
                    // If no explosive carries the ICE name, the else branch takes First of an
                    // empty sequence, which throws and aborts the whole load into the catch.
                    b.InputedChargeExplosive = this.Main.AllExplosives.Any(v=>v.ExplosiveName==MainPHP.boreholes[i].ICE) ? this.Main.AllExplosives.First(v => v.ExplosiveName == MainPHP.boreholes[i].ICE) : this.Main.AllExplosives.Where(v => false).First();

                    b.Label = MainPHP.boreholes[i].La;

                    b.Comment = MainPHP.boreholes[i].Co;

                    b.Position = new Vector3(MainPHP.boreholes[i].PX,
                        MainPHP.boreholes[i].PY,
                         MainPHP.boreholes[i].PZ);
                    
                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    b.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();

                    // The void list uses the same filter and DP order as the charge list, so index
                    // k of both lists comes from the same deck row.
                    b.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();

                    // Only the value 1 counts as true; any other number gives false. UBP and USP
                    // below follow the same rule.
                    b.FirstBorehole = MainPHP.boreholes[i].Fi==1;
                    
                    b.Number = MainPHP.boreholes[i].Nu;

                    b.LineNumber = MainPHP.boreholes[i].RN;

                    b.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    
                    // Type text is compared in lower case: production, buffer and contour map to
                    // their kinds, and anything else becomes Ghost.
                    b.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;

                    // BD holds the measured boretrack as a JSON array of points. An empty array
                    // gives an empty list, and coordinates are narrowed to float for the XNA
                    // vector.
                    List<PHPVector3> boretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    b.BoretrackMeasure = boretrackMeasure.Count == 0 ? new List<Vector3>() : boretrackMeasure.Select(v => new Vector3(
                        (float)v.X,
                        (float)v.Y,
                        (float)v.Z)).ToList();
                    
                    b.BoretrackNumber = MainPHP.boreholes[i].BN;
                    b.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    b.GlobalId = MainPHP.boreholes[i].GId;
                    b.WaterColumn = MainPHP.boreholes[i].WC;

                    b.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX,
                        MainPHP.boreholes[i].PBY,
                        MainPHP.boreholes[i].PBZ);

                    b.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX,
                        MainPHP.boreholes[i].PSY,
                        MainPHP.boreholes[i].PSZ);

                    b.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    b.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;

                    b.Crushing = MainPHP.boreholes[i].CF;

                    b.DetonatingTime = MainPHP.boreholes[i].DT;

                    // Di is multiplied by 1000 and rounded for the integer diameter, for example
                    // 0.1143 gives 114.3 and so 114. When DiN is empty, that number formatted
                    // without decimals, "114", becomes the name.
                    b.Drilling = new TerrainClass.Drilling()
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000d, 0),
                        Name = MainPHP.boreholes[i].DiN == "" ? String.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000d, 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };

                    // Called after the boretrack measure, number and azimuth are assigned, so it
                    // runs on the loaded values.
                    b.calculateBoretrackShape();
                    
                    // De holds the hole's deck list as JSON. Each deck's connector and detonator
                    // are resolved by exact library name, and a name not in the library leaves
                    // that slot null.
                    List<PHPHoleDeck> HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    b.Deck = new List<deck>();
                    if (HoleDeckData.Count > 0)
                    {
                        for (int j = 0; j < HoleDeckData.Count; j++)
                        {
                            // The deck takes getCopy() of the library detonator rather than the
                            // library object itself.
                            b.Deck.Add(new deck() 
                            { 
                                Connector = Main.AllDetonators.Any(v=>v.Name== HoleDeckData[j].con) ? Main.AllDetonators.First(v => v.Name == HoleDeckData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(v => v.Name == HoleDeckData[j].det) ? Main.AllDetonators.First(v => v.Name == HoleDeckData[j].det).getCopy() : null,
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem=HoleDeckData[j].or
                            });
                            // The deck's own delay dt overwrites TimeInhole on the object the deck
                            // holds, but only when a detonator was found.
                            if (b.Deck.Last().Detonator != null)
                                b.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                        }
                    }

                    // Auxiliary decks from DeA. An empty JSON array leaves the fresh empty list.
                    List<PHPHoleDeckAux> HoleDeckAuxiliarData = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    b.DecksAux = new List<deckAux>();
                    if (HoleDeckAuxiliarData.Count > 0)
                    {
                        b.DecksAux = HoleDeckAuxiliarData.Select(dk => dk.toDeckAux()).ToList();
                    }

                    List<PHPExtraDetonator> ExtraDetonatorsPHPCLASS = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    // When ED is an empty array, ExtraDetonators is not assigned and keeps
                    // whatever the new Borehole holds.
                    if (ExtraDetonatorsPHPCLASS.Count > 0)
                    {
                        // Extra detonators look up the detonator by exact name. First throws if
                        // the name is not in the library.
                        b.ExtraDetonators = ExtraDetonatorsPHPCLASS.Select(dk => dk.toExtraDetonator()).ToList();
                    }

                    
                    // An empty DN means no in-hole detonator, and InholeDetonator is left as
                    // constructed. Otherwise the name is first mapped through the rename pairs.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        if (replacedDetonatorNames.Any(v=>v.originalName== MainPHP.boreholes[i].DN))
                        {
                            MainPHP.boreholes[i].DN= replacedDetonatorNames.First(v => v.originalName == MainPHP.boreholes[i].DN).replaced;
                        }
                        
                        if (Main.AllDetonators.Any(v=>v.Name== MainPHP.boreholes[i].DN))
                        {
                            Detonator detonator = Main.AllDetonators.First(v => v.Name == MainPHP.boreholes[i].DN);
                            // A non-electronic in-hole detonator is the library object itself and
                            // is shared by every hole that names it.
                            if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                b.InholeDetonator = Main.AllDetonators.First(v => v.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                // An electronic detonator gets a fresh object per hole, with the
                                // hole's own DT as in-hole time and surface time 0, so each hole
                                // keeps its own programmed delay.
                                b.InholeDetonator = new Detonator() { Name = detonator.Name, TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = MainPHP.boreholes[i].DT,Price=detonator.Price };
                                b.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }
                    
                    // Nominal time is the firing time minus the in-hole delay. For example DT 517
                    // with a 500 in-hole detonator gives 17. For an electronic detonator, DT minus
                    // the same DT gives 0.
                    b.NominalDetonatingTime = b.InholeDetonator != null ? b.DetonatingTime - b.InholeDetonator.TimeInhole : b.DetonatingTime;

                    Main.getTerrain().BoreholesList.Add(b);
                    
                    // The length is applied after the hole is in BoreholesList, and the charge is
                    // computed last from its ChargeRuleCode against the rules built above.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                // Connections are rebuilt only after every borehole exists. Both ends are found by
                // hole Number and the detonator by exact name, and any miss throws into the catch.
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + 10 * i / MainPHP.connections.Count;
                    Connection connection;
                    connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(v => v.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(v => v.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(v => v.Name == MainPHP.connections[i].DN)
                    };
                    if (replacedDetonatorNames.Any(v=>v.originalName== MainPHP.connections[i].DN))
                    {
                        MainPHP.connections[i].DN = replacedDetonatorNames.First(v => v.originalName == MainPHP.connections[i].DN).replaced;
                    }
                    Main.getTerrain().ListConnections.Add(connection);
                    // update() runs on each connection once it is in ListConnections.
                    Main.getTerrain().ListConnections.Last().update();
                }
                // Crest points come from JSON. Each point gets a 0.1 sphere in the crest colour
                // and a position entry at the same index, keeping SphereCrest and Crest parallel;
                // toe follows the same pattern below.
                List<PHPVector3> crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < crest.Count; i++)
                {
                    Vector3 pos = new Vector3((float)crest[i].X, (float)crest[i].Y, (float)crest[i].Z);
                    this.Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(pos, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.CrestColor));
                    this.Main.getTerrain().CrestAndToe.Crest.Add(pos);
                }
                List<PHPVector3> toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int j = 0; j < toe.Count; j++)
                {
                    Vector3 pos = new Vector3((float)toe[j].X, (float)toe[j].Y, (float)toe[j].Z);
                    this.Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(pos, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.ToeColor));
                    this.Main.getTerrain().CrestAndToe.Toe.Add(pos);
                }
                // The cut-and-expand backup is replaced by a fresh object with empty point, line
                // and zone lists before the drawn geometry is loaded into it.
                this.Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                this.Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                this.Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                this.Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();

                this.Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                this.Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
                this.Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                this.Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                // The offset backup is built only when the JSON holds at least one Borehole1
                // entry. BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read
                // at the same index j, so they must be at least as long as Borehole1.
                boreholesOffSetToSave offsets = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                if (offsets != null && offsets.Borehole1 != null && offsets.Borehole1.Count > 0)
                {
                    this.Main.LineBoreholesOffSetBackup = new Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                    this.Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    for (int j = 0; j < offsets.Borehole1.Count; j++)
                    {
                        this.Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = offsets.BoreholeLineNumber[j],
                            v1 = new Vector3(offsets.Borehole1[j].X, offsets.Borehole1[j].Y, offsets.Borehole1[j].Z),
                            v2 = new Vector3(offsets.Borehole2[j].X, offsets.Borehole2[j].Y, offsets.Borehole2[j].Z),
                            vStart = new Vector3(offsets.BoreholeStart[j].X, offsets.BoreholeStart[j].Y, offsets.BoreholeStart[j].Z),
                            boreholeNumber = offsets.BoreholeNumber[j]
                        });
                    }
                    // Each offSets entry pairs OffSet1[j] with OffSet2[j] as a two-point list.
                    for (int j = 0; j < offsets.OffSet1.Count; j++)
                    {
                        this.Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() { new Vector3(offsets.OffSet1[j].X, offsets.OffSet1[j].Y, offsets.OffSet1[j].Z), new Vector3(offsets.OffSet2[j].X, offsets.OffSet2[j].Y, offsets.OffSet2[j].Z) });
                    }
                }

                // Drawn points are loaded before lines and zones, because both of those find their
                // points by position in this list.
                List<GeometricDrawsPoints> loadedGeometricalDrawPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < loadedGeometricalDrawPoints.Count; i++)
                {
                    this.Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(loadedGeometricalDrawPoints[i].Position.X, loadedGeometricalDrawPoints[i].Position.Y, loadedGeometricalDrawPoints[i].Position.Z), 0.3f, this.Main.getXNA(), new Color(178, 58, 0)));
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = loadedGeometricalDrawPoints[i].CircleRadio;
                    // A circle radius below 0.1 clears both circle vertex buffers before
                    // updateCircle runs.
                    if (this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                List<GeometricDrawLines> loadedGeometricalDrawLines = JsonConvert.DeserializeObject< List < GeometricDrawLines > > (MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < loadedGeometricalDrawLines.Count; i++)
                {
                    Vector3 v1, v2;
                    v1 = new Vector3(loadedGeometricalDrawLines[i].Position1.X, loadedGeometricalDrawLines[i].Position1.Y, loadedGeometricalDrawLines[i].Position1.Z);
                    v2=new Vector3(loadedGeometricalDrawLines[i].Position2.X, loadedGeometricalDrawLines[i].Position2.Y, loadedGeometricalDrawLines[i].Position2.Z);
                    bool useArrow = loadedGeometricalDrawLines[i].UseArrow;
                    // Each line end binds to the first stored point within 0.01 of it. A line
                    // whose end matches no point makes First throw and aborts the load.
                    DrawPoint dp1 = this.Main.backupsForCutAndExpand.geometricalPoints.First(v => Vector3.Distance(v.sphere.Position, v1) < 0.01f);
                    DrawPoint dp2 = this.Main.backupsForCutAndExpand.geometricalPoints.First(v => Vector3.Distance(v.sphere.Position, v2) < 0.01f);
                    this.Main.backupsForCutAndExpand.geometricalLines.Add(new Line(dp1, dp2, this.Main, useArrow));
                }

                // Zones are rebuilt from their vertex positions. Every stored point within 0.01 of
                // a vertex is added, in stored order, and a vertex with no match adds nothing
                // rather than failing.
                List<GeometricalZoneStructure> loadedGeometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                this.Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                for (int i = 0; i < loadedGeometricalZones.Count; i++)
                {
                    List<DrawPoint> pointsTMP = new List<DrawPoint>();
                    for (int j = 0; j < loadedGeometricalZones[i].points.Count; j++)
                    {
                        for (int k = 0; k < this.Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(this.Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)loadedGeometricalZones[i].points[j].X,
                                (float)loadedGeometricalZones[i].points[j].Y,
                                (float)loadedGeometricalZones[i].points[j].Z)) < 0.01f)
                            {
                                pointsTMP.Add(this.Main.backupsForCutAndExpand.geometricalPoints[k]);
                                continue;
                            }
                        }
                    }
                    if (this.Main.backupsForCutAndExpand != null)
                    {
                        this.Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                    }
                    // The zone colour comes from the X, Y and Z components cast to int as red,
                    // green and blue.
                    this.Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(pointsTMP.Select(v=>v.sphere.Position).ToList(), this.Main, pointsTMP, loadedGeometricalZones[i].label, new Color((int)loadedGeometricalZones[i].color.X, (int)loadedGeometricalZones[i].color.Y, (int)loadedGeometricalZones[i].color.Z)));
                }

                RockProperties rp = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // The date string is assembled as month/day/year followed by the hour and parsed
                // with the invariant culture, so the month comes first whatever the machine's
                // locale.
                BlastInformation blastInformation = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, System.Globalization.CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName
                };

                // The fragmentation list is taken as deserialized, and eliminateListFragmentation
                // is set to false.
                List<Fragmentation> ListFragmentation2 = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);
                Main.RockProperties = rp;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = ListFragmentation2;
                Main.eliminateListFragmentation = false;
                // The blast centre is stored as a two-element list of X and Y.
                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
                List<rulerToSave> rulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are reattached to boreholes, so this must run after BoreholesList is
                // complete.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(rulers, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);
                // The centre is kept only when both coordinates exceed 0.1. For example (0, 0) or
                // (500, 0.05) clears the list and turns off automatic centre calculation in the
                // vibration options.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1 && Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                // Borehole lines are updated only once holes, connections and offsets are all in
                // place.
                Class.Elements_Class.LinesOfBoreholes.LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // On failure drawing is re-enabled so the partly loaded scene is shown, and the
                // exception message is reported to the user.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
