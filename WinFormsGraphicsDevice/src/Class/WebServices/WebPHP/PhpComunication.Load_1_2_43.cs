/*
 * Loads a blast design held in a PHPMainClass into the running model, replacing the terrain's
 * boreholes, connections, charge rules and crest/toe points. Detonators and explosives join the
 * existing catalogues only when their names are absent. Each one added is recorded as a name pair,
 * which charge rules, borehole DN names and connections consult later. Boreholes are then built
 * with their decks, aux decks and extra detonators, and connections are linked to them by borehole
 * number. Crest, toe, cut-and-expand backups, offset lines, geometric points, lines and zones,
 * rock and blast information, fragmentation and rulers come after that.
 */
using dllWeldetixFileServer;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Connection = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Connection;
using ChargeRule = WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule;
using Detonator = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        private void load_1_2_43(PHPMainClass MainPHP)
        {
            // Any exception ends the load at that step and is shown to the user. Whatever was already
            // replaced stays in place.
            try
            {
                // Drawing is switched off before the borehole, connection, rule and crest/toe
                // lists are swapped for empty ones. Only the catch below turns it back on.
                this.Main.canIBeDrawed = false;
                // The new borehole list must exist before the borehole loop, the connection
                // lookups and the ruler loading below, which all read it through getTerrain().
                this.Main.getTerrain().BoreholesList = new List<Borehole>();
                this.Main.getTerrain().ListConnections = new List<Connection>();
                // Emptied here, then replaced with the file's converted rules before any borehole
                // computes its charge against it.
                this.Main.AllChargeRules = new List<ChargeRule>();
                this.Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                this.Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                this.Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                this.Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Pairs of original and stored names for each detonator and explosive added to the
                // catalogues. Charge rules, boreholes and connections are looked up in them by
                // their original name.
                List<replacedName> allDetonatorReplaced = new List<replacedName>();
                List<replacedName> allexplosiveReplaced = new List<replacedName>();

                Borehole b;
                replacedName replacement;

                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // The progress bar moves through bands: 0–20 detonators, 20–40 explosives,
                    // 40–60 charge rules, 60–80 boreholes and 80–90 connections. Here, i=3 of 4
                    // gives (int)(60.0/4)=15. An empty list never enters the loop, so there is no
                    // division by zero.
                    this.Main.getProgressBarItem().Value = (int)((20.0 * i) / MainPHP.detonators.Count);
                    PHPDetonator d = MainPHP.detonators[i];
                    /*Vamos a comprobar que el detonador no existe*/
                    if (!this.Main.AllDetonators.Any(x => x.Name == d.Name))
                    {
                        // This block is entered only when no catalogue entry has the name, so the
                        // loop's first check finds no match and the name is kept. A detonator
                        // whose name already exists is not added, and later name lookups resolve
                        // to the existing entry.
                        bool check = true;
                        int count = 2;
                        string oldName = d.Name;
                        while (check)
                        {
                            if (this.Main.AllDetonators.Any(x => x.Name == d.Name))
                            {
                                // Suffixes start at 2, giving "X(2)", then "X(3)" and so on, while
                                // a match exists.
                                d.Name = oldName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                check = false;
                            }
                        }

                        // When the loop exits on its first check, as it does here, the pair maps
                        // the name to itself.
                        allDetonatorReplaced.Add(new replacedName { originalName = oldName, replaced = d.Name });

                        // Type matching is case-sensitive. Any string other than "DualDelay",
                        // "SurfaceConnector" or "InHoleDelay" becomes Electronic. The surface time
                        // is read from the TimerSurface field.
                        this.Main.AllDetonators.Add(new Detonator
                        {
                            Color = generalFunctions.stringToColorXNA(d.Color),
                            Length = d.Length,
                            Name = d.Name,
                            Price = d.Price,
                            Scatter = d.Scatter,
                            TimeInhole = d.TimeInhole,
                            TimeSurface = d.TimerSurface,
                            TypeDetonator = (d.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : (d.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : (d.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : Detonator.typeOfDetonator.Electronic)))
                        });
                    }
                }



                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // Same banding as the detonators, offset by 20. For example, i=1 of 2 gives
                    // (int)(20+10.0)=30.
                    this.Main.getProgressBarItem().Value = (int)(20 + (20.0 * i) / MainPHP.explosives.Count);
                    PHPExplosive e = MainPHP.explosives[i];
                    /*Vamos a comprobar que el explosivo no existe*/
                    if (!this.Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                    {
                        // Reached only for a name absent from the catalogue, so as above the name
                        // is kept and the pair maps it to itself.
                        bool check = true;
                        int count = 2;
                        string oldName = e.Name;
                        while (check)
                        {
                            if (this.Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                            {
                                e.Name = oldName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                check = false;
                            }
                        }

                        allexplosiveReplaced.Add(new replacedName { originalName = oldName, replaced = e.Name });

                        // Matching is case-sensitive: "bulk" and "cartridge" map to their types,
                        // and any other string becomes booster.
                        this.Main.AllExplosives.Add(new Explosives
                        {
                            Density = e.Density,
                            ExplosiveName = e.Name,
                            Length = e.Length,
                            Price = e.Price,
                            Rws = e.Rws,
                            TypeExplosive = (e.Type == "bulk") ? Explosives.typeOfExplosive.bulk : ((e.Type == "cartridge") ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster),
                            Weight = e.Weight,
                            Width = e.Width,
                            Crushing = e.Crushing
                        });
                    }
                }

                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = (int)(40 + (20.0 * i) / MainPHP.chargeRules.Count);
                    // A rule naming the original name of an added explosive gets the recorded name
                    // before conversion. A rule whose explosive was already in the catalogue keeps
                    // its name as written.
                    if (allexplosiveReplaced.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        PHPChargeRule pcr = MainPHP.chargeRules[i];
                        replacement = allexplosiveReplaced.First(x => x.originalName == pcr.ExplosiveName);
                        pcr.ExplosiveName = replacement.replaced;
                    }
                }
                // Replaces the whole rule list with the file's rules. It must run before the
                // borehole loop, because calculateChargeCylinder at the end of each borehole reads
                // AllChargeRules.
                this.Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = (int)(60 + (20.0 * i) / MainPHP.boreholes.Count);
                    // Angle, azimuth, diameter, stemming and subdrilling go in through the default
                    // config. The remaining fields are assigned one by one below.
                    b = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    });

                    b.Label = MainPHP.boreholes[i].La;
                    b.Comment = MainPHP.boreholes[i].Co;

                    b.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);

                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    b.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();

                    // Built from the same rows, with the same filter and DP ordering, so index k
                    // of the void list and index k of the charge list come from the same deck row.
                    b.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();

                    // Only the value 1 sets the flag; 0 or any other number leaves it false. UBP
                    // and USP below follow the same rule.
                    b.FirstBorehole = (MainPHP.boreholes[i].Fi == 1);
                    b.Number = MainPHP.boreholes[i].Nu;
                    b.LineNumber = MainPHP.boreholes[i].RN;
                    b.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The type text is lower-cased before comparing, so "Buffer" and "buffer" both
                    // match. Any unknown text becomes Ghost. A null Ty throws, which ends the load
                    // through the catch.
                    b.Type = (MainPHP.boreholes[i].Ty.ToLower() == "production") ? Borehole.typeOfBorehole.Production : ((MainPHP.boreholes[i].Ty.ToLower() == "buffer") ? Borehole.typeOfBorehole.Buffer : ((MainPHP.boreholes[i].Ty.ToLower() == "contour") ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost));
                    // BD holds the measured boretrack as a JSON list of points. An empty list
                    // gives an empty measure list.
                    List<PHPVector3> boretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    b.BoretrackMeasure = (boretrackMeasure.Count == 0) ? new List<Vector3>() : boretrackMeasure.Select(l => l.toVector3()).ToList();
                    b.BoretrackNumber = MainPHP.boreholes[i].BN;
                    b.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    b.WaterColumn = MainPHP.boreholes[i].WC;
                    b.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    b.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    b.UseBurdenVectorPosition = (MainPHP.boreholes[i].UBP == 1);
                    b.UseSpacingVectorPostion = (MainPHP.boreholes[i].USP == 1);
                    b.Crushing = MainPHP.boreholes[i].CF;

                    // Di is in metres and is stored as a whole number of millimetres. For example,
                    // Di=0.0889 gives 88.9, rounded to 89. When DiN is empty, the name falls back
                    // to that number formatted as "89".
                    b.Drilling = new Drilling
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000.0, 0),
                        Name = (MainPHP.boreholes[i].DiN == "") ? string.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000.0, 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };
                    // Runs after the boretrack measure, number, azimuth and drilling fields have
                    // all been set on the hole.
                    b.calculateBoretrackShape();

                    // De is a JSON list with one entry per detonation deck. Decks are rebuilt from
                    // it in list order.
                    List<PHPHoleDeck> HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    b.Deck = new List<deck>();

                    if (HoleDeckData.Count > 0)
                    {
                        for (int j = 0; j < HoleDeckData.Count; j++)
                        {
                            // Each deck gets the hole's DN detonator as its connector and the
                            // deck's own det as its detonator. Both are getCopy results from the
                            // catalogue entry, and a name with no catalogue match gives null. DN
                            // is read here before the renaming step further down.
                            b.Deck.Add(new deck
                            {
                                Connector = this.Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN) ? this.Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN).getCopy() : null,
                                Detonator = this.Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].det) ? this.Main.AllDetonators.First(x => x.Name == HoleDeckData[j].det).getCopy() : null,
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem = HoleDeckData[j].or
                            });
                            // The deck detonator's in-hole time is overwritten with the deck's own
                            // dt, so the catalogue value does not carry over.
                            if (b.Deck.Last().Detonator != null)
                                b.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                        }
                    }

                    List<PHPHoleDeckAux> HoleDeckDataAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    // Stays an empty list when DeA holds no entries.
                    b.DecksAux = new List<deckAux>();
                    if (HoleDeckDataAux.Count > 0)
                    {
                        b.DecksAux = HoleDeckDataAux.Select(dk => dk.toDeckAux()).ToList();
                    }

                    List<PHPExtraDetonator> ExtraDetonators = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    // Assigned only when the list has entries; otherwise the value set by the
                    // Borehole constructor stays.
                    if (ExtraDetonators.Count > 0)
                    {
                        b.ExtraDetonators = ExtraDetonators.Select(dk => dk.toExtraDetonator()).ToList();
                    }

                    // An empty DN leaves the hole without an in-hole detonator from this step.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // The row's DN is rewritten to the recorded name, so the catalogue lookup
                        // below uses the stored name.
                        if (allDetonatorReplaced.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            PHPBorehole pb = MainPHP.boreholes[i];
                            replacement = allDetonatorReplaced.First(x => x.originalName == pb.DN);
                            pb.DN = replacement.replaced;
                        }
                        if (this.Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            Detonator dn = this.Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // An electronic detonator gets a fresh Detonator for this hole,
                            // carrying the row's own delay DT as its in-hole time and a surface
                            // time of 0. DT is also stored as the hole's detonating time. Any
                            // other type takes the catalogue entry itself.
                            if (dn.TypeDetonator == Detonator.typeOfDetonator.Electronic)
                            {
                                b.InholeDetonator = new Detonator
                                {
                                    Name = dn.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = dn.Price
                                };
                                b.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                            else
                            {
                                b.InholeDetonator = this.Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                        }


                    }

                    // The hole is added first and then sized to the row's length Le. Its charge
                    // cylinder is computed only after that, by looking up its ChargeRuleCode in
                    // AllChargeRules, so the charge uses the final length.
                    this.Main.getTerrain().BoreholesList.Add(b);
                    this.Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(this.Main.getTerrain().BoreholesList.Last().ChargeRuleCode, this.Main.getTerrain().BoreholesList.Last(), this.Main.AllChargeRules);
                }

                for (int c = 0; c < MainPHP.connections.Count; c++)
                {
                    // Connections use a 10-point band, 80–90, so the bar never reaches 100 in this
                    // method.
                    this.Main.getProgressBarItem().Value = (int)(80 + (10.0 * c) / MainPHP.connections.Count);
                    // Both ends are found by borehole Number and the detonator by name. A missing
                    // hole or name makes First throw, and the catch stops the load there.
                    // Boreholes and connections already added stay in place.
                    Connection con = new Connection(this.Main)
                    {
                        Borehole1 = this.Main.getTerrain().BoreholesList.First(m => m.Number == MainPHP.connections[c].B1),
                        Borehole2 = this.Main.getTerrain().BoreholesList.First(m => m.Number == MainPHP.connections[c].B2),
                        Main = this.Main,
                        Detonator = this.Main.AllDetonators.First(m => m.Name == MainPHP.connections[c].DN)
                    };
                    if (allDetonatorReplaced.Any(i => i.originalName == MainPHP.connections[c].DN))
                    {
                        PHPConnection pc = MainPHP.connections[c];
                        replacement = allDetonatorReplaced.First(i => i.originalName == pc.DN);
                        pc.DN = replacement.replaced;
                    }
                    this.Main.getTerrain().ListConnections.Add(con);
                    // update() runs on the connection once it is in the terrain list.
                    this.Main.getTerrain().ListConnections.Last().update();
                }

                // Each crest point is stored twice: as a sphere of radius 0.1 in the crest colour
                // and as a plain vector. The two lists stay index-parallel.
                List<PHPVector3> crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < crest.Count; i++)
                {
                    Vector3 v = new Vector3((float)crest[i].X, (float)crest[i].Y, (float)crest[i].Z);
                    this.Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.CrestColor));
                    this.Main.getTerrain().CrestAndToe.Crest.Add(v);
                }

                // Toe points follow the same pattern as the crest, drawn in the toe colour.
                List<PHPVector3> toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < toe.Count; i++)
                {
                    Vector3 v = new Vector3((float)toe[i].X, (float)toe[i].Y, (float)toe[i].Z);
                    this.Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.ToeColor));
                    this.Main.getTerrain().CrestAndToe.Toe.Add(v);
                }

                /*AHORA EMPIEZAN LAS PROPIEDADES QUE SE APLICAN DESDE EL CUT AND EXPAND*/
                this.Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                this.Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                this.Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                this.Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                this.Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                this.Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
                this.Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                this.Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;

                boreholesOffSetToSave boreholesoffset = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                // The offset backup is rebuilt only when the JSON gives a non-empty Borehole1
                // list. Otherwise the previous LineBoreholesOffSetBackup is left as it was.
                if (boreholesoffset != null && boreholesoffset.Borehole1 != null && boreholesoffset.Borehole1.Count > 0)
                {
                    this.Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    this.Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read
                    // with the same index as Borehole1, so each must be at least as long. A
                    // shorter one throws and the catch ends the load.
                    for (int i = 0; i < boreholesoffset.Borehole1.Count; i++)
                    {
                        this.Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                        {
                            boreholeLineNumber = boreholesoffset.BoreholeLineNumber[i],
                            v1 = new Vector3(boreholesoffset.Borehole1[i].X, boreholesoffset.Borehole1[i].Y, boreholesoffset.Borehole1[i].Z),
                            v2 = new Vector3(boreholesoffset.Borehole2[i].X, boreholesoffset.Borehole2[i].Y, boreholesoffset.Borehole2[i].Z),
                            vStart = new Vector3(boreholesoffset.BoreholeStart[i].X, boreholesoffset.BoreholeStart[i].Y, boreholesoffset.BoreholeStart[i].Z),
                            boreholeNumber = boreholesoffset.BoreholeNumber[i]
                        });
                    }
                    // OffSet1 and OffSet2 are paired by index, and each pair becomes one two-point
                    // list in offSets.
                    for (int i = 0; i < boreholesoffset.OffSet1.Count; i++)
                    {
                        this.Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> {
                            new Vector3(boreholesoffset.OffSet1[i].X, boreholesoffset.OffSet1[i].Y, boreholesoffset.OffSet1[i].Z),
                            new Vector3(boreholesoffset.OffSet2[i].X, boreholesoffset.OffSet2[i].Y, boreholesoffset.OffSet2[i].Z)
                        });
                    }
                }

                List<GeometricDrawsPoints> geometricPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < geometricPoints.Count; i++)
                {
                    // Every point is drawn with radius 0.3 and a fixed colour. Its stored circle
                    // radius is applied afterwards.
                    this.Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(geometricPoints[i].Position.X, geometricPoints[i].Position.Y, geometricPoints[i].Position.Z), 0.3f, this.Main.getXNA(), new Color(178, 58, 0)));
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricPoints[i].CircleRadio;
                    // A radius below 0.1 counts as no circle, so both vertex buffers are cleared
                    // before updateCircle runs.
                    if (this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                List<GeometricDrawLines> geometricLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < geometricLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(geometricLines[i].Position1.X, geometricLines[i].Position1.Y, geometricLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(geometricLines[i].Position2.X, geometricLines[i].Position2.Y, geometricLines[i].Position2.Z);
                    bool useArrow = geometricLines[i].UseArrow;
                    // Line ends are matched to the points loaded above by exact vector equality,
                    // not by tolerance. A line end that matches no point makes First throw.
                    var p1 = this.Main.backupsForCutAndExpand.geometricalPoints.First(j => j.sphere.Position == v1);
                    var p2 = this.Main.backupsForCutAndExpand.geometricalPoints.First(j => j.sphere.Position == v2);
                    this.Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, this.Main, useArrow));
                }

                List<GeometricalZoneStructure> geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int i = 0; i < geometricalZones.Count; i++)
                {
                    List<DrawPoint> points = new List<DrawPoint>();
                    for (int h = 0; h < geometricalZones[i].points.Count; h++)
                    {
                        for (int g = 0; g < this.Main.backupsForCutAndExpand.geometricalPoints.Count; g++)
                        {
                            // Zone corners are matched to points within a distance of 0.01. Every
                            // point inside that tolerance is added, so two loaded points close to
                            // one corner both join the zone, in the order of the zone's own point
                            // list.
                            if (Vector3.Distance(this.Main.backupsForCutAndExpand.geometricalPoints[g].sphere.Position, new Vector3((float)geometricalZones[i].points[h].X, (float)geometricalZones[i].points[h].Y, (float)geometricalZones[i].points[h].Z)) < 0.01f)
                            {
                                points.Add(this.Main.backupsForCutAndExpand.geometricalPoints[g]);
                            }
                        }
                    }
                    // The zone colour is stored as a vector, and its X, Y and Z values are
                    // truncated to int channels.
                    this.Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(j => j.sphere.Position).ToList(), this.Main, points, geometricalZones[i].label, new Color((int)geometricalZones[i].color.X, (int)geometricalZones[i].color.Y, (int)geometricalZones[i].color.Z)));
                }

                // Rock and blast information are built first and assigned to Main further down,
                // after the fragmentation JSON has been parsed. A parse failure there leaves
                // Main's previous values in place.
                RockProperties rockProp = new RockProperties(this.Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                BlastInformation blastInformation = new BlastInformation
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.Date),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName
                };

                List<Fragmentation> fragmentations = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                this.Main.RockProperties = rockProp;
                this.Main.BlastInformation = blastInformation;
                this.Main.ListFragmentation = fragmentations;
                this.Main.eliminateListFragmentation = false;

                // The blast centre is stored as an [X, Y] pair. It is checked below, once the
                // rulers have been loaded.
                this.Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                List<rulerToSave> rulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);

                // Rulers are resolved against the borehole list built above, so they must load
                // after the boreholes.
                this.Main.getTerrain().RulerList = rulerToSave.toBeLoaded(rulers, this.Main.getTerrain().BoreholesList);

                // The centre is kept only when both coordinates exceed 0.1. For example, (0, 500)
                // is cleared and automatic centre calculation for vibration is switched off. NaN
                // also fails the test, because the check is written as a negated comparison.
                if (!(this.Main.getTerrain().CenterOfBlast[0] > 0.1) || !(this.Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    this.Main.getTerrain().CenterOfBlast.Clear();
                    this.Main.MyVibrationOptions.calculateCenter = false;
                }


                // Runs last, once boreholes, connections and rulers are all in place.
                LineBorehole.updateAll(this.Main);
            }
            catch (Exception ex)
            {
                // Drawing is switched back on here, on failure, and the user sees the exception's
                // message.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
