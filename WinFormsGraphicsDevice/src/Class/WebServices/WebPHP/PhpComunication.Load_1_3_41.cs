/*
 * Rebuilds the blast planner held in Main from one fetched PHPMainClass record, reading plain
 * fields and a series of JSON strings with Newtonsoft.Json. Detonators and explosives whose names
 * are absent from Main's catalogues are added, and the name lists built there are used to rewrite
 * explosive and detonator names in charge rules, boreholes and connections before those are built.
 * Boreholes come next, then connections between them, crest and toe points, and the cut-and-expand
 * backup of geometric points, lines and zones. Rock, blast, fragmentation, centre, ruler and cost
 * data come last. Order matters: charge rules must exist before boreholes, boreholes before
 * connections and rulers, and geometric points before the lines and zones that look them up by
 * position.
 */
using System;
using System.Linq;


namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        #region new

        /// <summary>
        /// Rebuilds the planner state from one fetched design: boreholes, connections, charge rules
        /// and crest/toe lists are replaced, while detonators and explosives are merged into the
        /// existing catalogues. Any exception anywhere ends the load and is shown to the user, so
        /// a failure part-way leaves whatever was already rebuilt in place.
        /// </summary>
        private void load_1_3_41(PHPMainClass MainPHP)
        {
            try
            {
                // Drawing is switched off while the lists are swapped out. Only the catch below sets
                // it back on, so after a successful load the caller re-enables it.
                Main.canIBeDrawed = false;
                // Each list is replaced by a new one rather than cleared, so anything still
                // holding the old list keeps the old contents.
                Main.getTerrain().BoreholesList = new System.Collections.Generic.List<Elements_Class.Borehole.Borehole>();
                Main.getTerrain().ListConnections = new System.Collections.Generic.List<Elements_Class.DetonatorAndConnections.Connection>();
                Main.AllChargeRules = new System.Collections.Generic.List<Elements_Class.Borehole.ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new System.Collections.Generic.List<Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new System.Collections.Generic.List<Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector3>();

                // Each entry pairs a name as it appears in the fetched data with the name it has
                // in Main's catalogue. These lists drive the rewrite passes over charge rules,
                // boreholes and connections further down.
                System.Collections.Generic.List<replacedName> replacedDetonatorName = new System.Collections.Generic.List<replacedName>();
                System.Collections.Generic.List<replacedName> replacedExplosivesName = new System.Collections.Generic.List<replacedName>();

                System.Collections.Generic.List<string> designSplitted = MainPHP.design.Split('-').ToList();

                if (designSplitted.Count >= 2)
                {
                    Main.TheoreticalBurden = System.Convert.ToDouble(designSplitted[0]);
                    Main.TheoreticalSpacing = System.Convert.ToDouble(designSplitted[1]);
                }


                // Only detonators whose name is absent from Main.AllDetonators are added. A
                // fetched detonator whose name already exists is skipped entirely, so references
                // to that name resolve to the existing catalogue entry. Because each new one is
                // added at once, a later fetched entry with the same name is also skipped.
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // The progress bar is filled in bands: detonators 0 to 20, explosives 20 to
                    // 40, charge rules 30 to 50, the borehole name pass 40 to 60, borehole
                    // building 60 to 80 and connections 80 to 90. For example, detonator 5 of 10
                    // gives 20 * 5 / 10 = 10. The division only runs inside the loop, so the count
                    // is never zero there.
                    Main.getProgressBarItem().Value = (int)((20) * (double)i / MainPHP.detonators.Count);
                    PHPDetonator phpDetonator = MainPHP.detonators[i];
                    if (!Main.AllDetonators.Any(x => x.Name == phpDetonator.Name))
                    {
                        bool failed = true;
                        int count = 2;
                        string original = phpDetonator.Name;
                        while (failed)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == phpDetonator.Name))
                            {
                                phpDetonator.Name = original + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                failed = false;
                            }
                        }

                       

                        replacedDetonatorName.Add(new replacedName()
                        {
                            originalName = original,
                            replaced = phpDetonator.Name
                        });

                        // The type string must match exactly, case included: "DualDelay",
                        // "SurfaceConnector", "InHoleDelay" and "Electronic" map to their enum
                        // values, and any other text, including an empty one, becomes Cord. The
                        // source field TimerSurface feeds TimeSurface.
                        Main.AllDetonators.Add(new Elements_Class.DetonatorAndConnections.Detonator()
                        {
                            Color = General_Class.generalFunctions.stringToColorXNA(phpDetonator.Color),
                            Length = phpDetonator.Length,
                            Name = phpDetonator.Name,
                            Price = phpDetonator.Price,
                            Scatter = phpDetonator.Scatter,
                            TimeInhole = phpDetonator.TimeInhole,
                            TimeSurface = phpDetonator.TimerSurface,
                            TypeDetonator = phpDetonator.Type == "DualDelay" ? Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.DualDelay : (phpDetonator.Type == "SurfaceConnector" ? Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.SurfaceConnector : (phpDetonator.Type == "InHoleDelay" ? Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.InHoleDelay : (phpDetonator.Type == "Electronic" ? Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic : Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Cord))),
                            Gramature = phpDetonator.gramature
                        });
                    }
                }

                // New explosives are collected here and added to the catalogue in one step after
                // the loop, so the name test below checks only the explosives that were already in
                // Main.AllExplosives.
                System.Collections.Generic.List<Elements_Class.Explosives> newExplosives = new System.Collections.Generic.List<Elements_Class.Explosives>();
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // The explosive band starts at 20, so explosive 3 of 6 sets 20 + 20 * 3 / 6 =
                    // 30.
                    Main.getProgressBarItem().Value = 20 + (int)((20) * (double)i / MainPHP.explosives.Count);
                    PHPExplosive phpExplosive = MainPHP.explosives[i];
                    if (!Main.AllExplosives.Any(x => x.ExplosiveName == phpExplosive.Name))
                    {
                        bool failed = true;
                        int count = 2;
                        string original = phpExplosive.Name;
                        while (failed)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == phpExplosive.Name))
                            {
                                phpExplosive.Name = original + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                failed = false;
                            }
                        }
                         

                        replacedExplosivesName.Add(new replacedName()
                        {
                            originalName = original,
                            replaced = phpExplosive.Name
                        });


                        // The type string is matched exactly: "bulk" and "cartridge" map to their
                        // enum values, and anything else becomes booster.
                        newExplosives.Add(new Elements_Class.Explosives()
                        {
                            Density = phpExplosive.Density,
                            ExplosiveName = phpExplosive.Name,
                            Length = phpExplosive.Length,
                            Price = phpExplosive.Price,
                            Rws = phpExplosive.Rws,
                            TypeExplosive = phpExplosive.Type == "bulk" ? Elements_Class.Explosives.typeOfExplosive.bulk : (phpExplosive.Type == "cartridge" ? Elements_Class.Explosives.typeOfExplosive.cartridge : Elements_Class.Explosives.typeOfExplosive.booster),
                            Weight = phpExplosive.Weight,
                            Width = phpExplosive.Width,
                            Crushing = phpExplosive.Crushing,
                            EffectiveEnergy = phpExplosive.EfEnergy,
                            VoD = phpExplosive.VoD
                        });
                    }
                }
                // An explosive named exactly "Explosive(Default)" in the fetched data is never
                // added to the catalogue, although its entry stays in replacedExplosivesName.
                // Names that only contain that text are kept.
                newExplosives = newExplosives.Where(x => x.ExplosiveName != "Explosive(Default)").ToList();
                Main.AllExplosives.AddRange(newExplosives);
                

                // The explosive names in the fetched charge rules are rewritten through the
                // explosive name list, using the first matching entry. This must run before the
                // conversion to Main.AllChargeRules below, because toChargeRule reads the
                // rewritten name.
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 30 + (int)((20) * (double)i / MainPHP.chargeRules.Count);
                    if (replacedExplosivesName.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        var phpChargeRule = MainPHP.chargeRules[i];
                        var replacement = replacedExplosivesName.First(x => x.originalName == phpChargeRule.ExplosiveName);
                        phpChargeRule.ExplosiveName = replacement.replaced;
                    }
                }


                // Each borehole's explosive name (ICE) is rewritten in the same way. This pass
                // runs before the building loop, which looks ICE up in Main.AllExplosives.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)((20) * (double)i / MainPHP.boreholes.Count);
                    if (replacedExplosivesName.Any(x => x.originalName == MainPHP.boreholes[i].ICE))
                    {
                        var phpBorehole = MainPHP.boreholes[i];
                        var replacement = replacedExplosivesName.First(x => x.originalName == phpBorehole.ICE);
                        phpBorehole.ICE = replacement.replaced;
                    }
                }

                // Main.AllChargeRules is replaced with the converted fetched rules. It has to be
                // filled before the borehole loop, because calculateChargeCylinder reads it for
                // each borehole.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();


                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)((20) * (double)i / MainPHP.boreholes.Count);

                    // The constructor receives angle, azimuth, diameter, stemming and subdrilling.
                    // Every other borehole field is set after construction, in the order below.
                    Elements_Class.Borehole.Borehole borehole = new Elements_Class.Borehole.Borehole(

                      new Elements_Class.Borehole.DefaultBoreholeConfig()
                      {
                          Angle = MainPHP.boreholes[i].An,
                          Azimuth = MainPHP.boreholes[i].Az,
                          Diameter = MainPHP.boreholes[i].Di,
                          Stemming = MainPHP.boreholes[i].St,
                          Subdrilling = MainPHP.boreholes[i].Sd
                      });

                    borehole.InputedCharge = MainPHP.boreholes[i].IC;
                   
                    // The explosive is found by exact name. If no catalogue entry matches, the
                    // first explosive whose name does not contain "Explosive(Default)" is used
                    // instead. If the catalogue has no such explosive, First throws and the load
                    // ends in the catch.
                    borehole.InputedChargeExplosive = Main.AllExplosives.Any(x => x.ExplosiveName == MainPHP.boreholes[i].ICE) ? Main.AllExplosives.First(x => x.ExplosiveName == MainPHP.boreholes[i].ICE) : Main.AllExplosives.Where(x => !x.ExplosiveName.Contains("Explosive(Default)")).First();

                    borehole.Label = MainPHP.boreholes[i].La;
                    borehole.Comment = MainPHP.boreholes[i].Co;
                    borehole.Position = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);

                    // Each borehole gets the decks of its number (BN), in deck order.
                    borehole.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();

                    // Voids are built from the same decks as the charges, filtered and ordered the
                    // same way, so both lists line up index for index.
                    borehole.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                    borehole.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    borehole.Number = MainPHP.boreholes[i].Nu;
                    borehole.LineNumber = MainPHP.boreholes[i].RN;
                    borehole.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // Ty is compared in lower case, so "Production" and "production" both match.
                    // Any text other than production, buffer or contour gives Ghost.
                    borehole.Type = (MainPHP.boreholes[i].Ty.ToLower() == "production" ? Elements_Class.Borehole.Borehole.typeOfBorehole.Production : (MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Elements_Class.Borehole.Borehole.typeOfBorehole.Buffer : (MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Elements_Class.Borehole.Borehole.typeOfBorehole.Contour : Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost)));

                    // BD is a JSON array of points. If it deserializes to null, the Count check
                    // throws and the load ends in the catch. An empty array gives a new empty
                    // list, and otherwise each double coordinate is narrowed to float.
                    System.Collections.Generic.List<PHPVector3> boretrackMeasure = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    borehole.BoretrackMeasure = boretrackMeasure.Count == 0 ? new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector3>() : boretrackMeasure.Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                    borehole.BoretrackNumber = MainPHP.boreholes[i].BN;
                    borehole.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    borehole.GlobalId = MainPHP.boreholes[i].GId;

                    borehole.WaterColumn = MainPHP.boreholes[i].WC;
                    borehole.PositionBurden = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    borehole.PositionSpacing = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    borehole.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    borehole.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                    borehole.Crushing = MainPHP.boreholes[i].CF;

                    borehole.DetonatingTime = MainPHP.boreholes[i].DT;
                  
                    // Di is treated as metres and stored as whole millimetres: 0.115 gives 115.
                    // When DiN is empty, the name is that number as text, "115". Otherwise DiN is
                    // used unchanged.
                    borehole.Drilling = new TerrainClass.Drilling()
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000, 0),
                        Name = MainPHP.boreholes[i].DiN == "" ? (string.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0))) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };

                    // Called only after the boretrack measure, number and azimuth above have been
                    // set for this borehole.
                    borehole.calculateBoretrackShape();
                    

                    // De is a JSON list of hole decks. Deck is always replaced with a fresh list,
                    // even when the JSON list is empty.
                    System.Collections.Generic.List<PHPHoleDeck> HoleDeckData = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    borehole.Deck = new System.Collections.Generic.List<Elements_Class.Borehole.deck>();
                    if (HoleDeckData.Count > 0)
                    {
                        for (int j = 0; j < HoleDeckData.Count; j++)
                        {
                            // Connector and detonator are looked up in the catalogue by exact name
                            // and copied with getCopy. A name that is not found leaves that member
                            // null.
                            borehole.Deck.Add(new Elements_Class.Borehole.deck()
                            {
                                Connector = Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].con) ? (Main.AllDetonators.First(x => x.Name == HoleDeckData[j].con).getCopy()) : null,
                                Detonator = Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].det) ? (Main.AllDetonators.First(x => x.Name == HoleDeckData[j].det).getCopy()) : null,
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem = HoleDeckData[j].or
                            });
                            // The deck detonator is a copy, so overwriting its in-hole time does
                            // not change the catalogue entry. When the name is not found,
                            // Detonator is null and the time is not set.
                            if (borehole.Deck.Last().Detonator != null)
                                borehole.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                        }
                    }
                    
                    // DeA is a JSON list of auxiliary decks. An empty list leaves DecksAux as the
                    // fresh empty list set just above.
                    System.Collections.Generic.List<PHPHoleDeckAux> decksAux = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    borehole.DecksAux = new System.Collections.Generic.List<Elements_Class.Borehole.deckAux>();
                    if (decksAux.Count > 0)
                    {
                        borehole.DecksAux = decksAux.Select(dk => dk.toDeckAux()).ToList();
                    }


                    // Unlike Deck and DecksAux, ExtraDetonators is assigned only when the ED list
                    // has entries. Otherwise it keeps whatever value the new borehole started
                    // with.
                    System.Collections.Generic.List<PHPExtraDetonator> extraDetonators = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    if (extraDetonators.Count > 0)
                    {
                        borehole.ExtraDetonators = extraDetonators.Select(dk => dk.toExtraDetonator()).ToList();
                    }



                    // An empty DN means the borehole has no in-hole detonator, and InholeDetonator
                    // keeps the value it started with.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // DN is rewritten through the detonator name list before the catalogue
                        // lookup, so the lookup uses the catalogue name.
                        if (replacedDetonatorName.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            var phpBorehole = MainPHP.boreholes[i];
                            var replacement = replacedDetonatorName.First(x => x.originalName == phpBorehole.DN);
                            phpBorehole.DN = replacement.replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            var dt = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            if (dt.TypeDetonator != Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                            {
                                // A non-electronic in-hole detonator is the catalogue object
                                // itself, not a copy. Changes made through one borehole's
                                // InholeDetonator are therefore seen by every borehole and
                                // catalogue user that shares it.
                                borehole.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                // An electronic detonator gets its own object for each borehole,
                                // whose in-hole time is that borehole's detonating time DT. Only
                                // name, type and price are taken from the catalogue entry, and the
                                // surface time is zero.
                                borehole.InholeDetonator = new Elements_Class.DetonatorAndConnections.Detonator
                                {
                                    Name = dt.Name,
                                    TypeDetonator = Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = dt.Price
                                };
                                borehole.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }

                    // The nominal time is the detonating time minus the in-hole delay. For
                    // example, DT 500 with a 400 in-hole delay gives 100. For an electronic
                    // detonator TimeInhole equals DT, so the nominal time is 0. Without an in-hole
                    // detonator the nominal time equals DT.
                    borehole.NominalDetonatingTime = borehole.InholeDetonator != null ? borehole.DetonatingTime - borehole.InholeDetonator.TimeInhole : borehole.DetonatingTime;

                    Main.getTerrain().BoreholesList.Add(borehole);

                    // The length is applied only after the borehole is in the terrain list. The
                    // charge cylinder is then computed from its charge rule code against
                    // Main.AllChargeRules, which was built above.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    Elements_Class.Borehole.ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);

                }

                for (int i = 0; i < MainPHP.connections.Count; i++)
                { 

                    Main.getProgressBarItem().Value = 80 + (int)((10) * (double)i / MainPHP.connections.Count);
                    // Both boreholes are found by their number and the detonator by its exact
                    // name. If any of these is missing, First throws and the load ends in the
                    // catch, leaving the boreholes loaded but only the connections up to that
                    // point.
                    Elements_Class.DetonatorAndConnections.Connection con = new Elements_Class.DetonatorAndConnections.Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                    };


                    if (replacedDetonatorName.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        var phpConnection = MainPHP.connections[i];
                        var replacement = replacedDetonatorName.First(x => x.originalName == phpConnection.DN);
                        phpConnection.DN = replacement.replaced;
                    }

                    // update is called on each connection only after it has been added to the
                    // terrain's connection list.
                    Main.getTerrain().ListConnections.Add(con);
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Crest is a JSON list of points. Each point is stored twice, as a raw vector and
                // as a 0.1-radius sphere in the crest colour, so SphereCrest and Crest grow in
                // step index for index.
                System.Collections.Generic.List<PHPVector3> crest = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < crest.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 vector = new Microsoft.Xna.Framework.Vector3((float)crest[i].X, (float)crest[i].Y, (float)crest[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Elements_Class.Sphere(vector, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(vector);
                }

                // Toe is handled exactly like crest, using the toe colour and the SphereToe and
                // Toe lists.
                System.Collections.Generic.List<PHPVector3> toe = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);

                for (int i = 0; i < toe.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 vector = new Microsoft.Xna.Framework.Vector3((float)toe[i].X, (float)toe[i].Y, (float)toe[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Elements_Class.Sphere(vector, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(vector);
                }

                // The cut-and-expand backup is rebuilt from scratch, and its three geometric lists
                // start empty. They are filled below from the fetched point, line and zone JSON.
                Main.backupsForCutAndExpand = new General_Class.backupsForCutAndExpand();

                Main.backupsForCutAndExpand.geometricalLines = new System.Collections.Generic.List<Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new System.Collections.Generic.List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new System.Collections.Generic.List<Elements_Class.GeometricElements.DrawElements.GeometricalZone>();

                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                // The bench colour comes from the current configuration. Azimuth, inclination and
                // level come from the fetched blast data.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;

                // The offset JSON holds parallel arrays read by the same index i.
                // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber must each be at
                // least as long as Borehole1, and OffSet2 as long as OffSet1. When the JSON is
                // null or Borehole1 is empty, LineBoreholesOffSetBackup keeps its previous value.
                SaveFiles.boreholesOffSetToSave boreholesOffSet = Newtonsoft.Json.JsonConvert.DeserializeObject<SaveFiles.boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                if (boreholesOffSet != null && boreholesOffSet.Borehole1 != null && boreholesOffSet.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new System.Collections.Generic.List<Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    for (int i = 0; i < boreholesOffSet.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = boreholesOffSet.BoreholeLineNumber[i],
                            v1 = new Microsoft.Xna.Framework.Vector3(boreholesOffSet.Borehole1[i].X, boreholesOffSet.Borehole1[i].Y, boreholesOffSet.Borehole1[i].Z),
                            v2 = new Microsoft.Xna.Framework.Vector3(boreholesOffSet.Borehole2[i].X, boreholesOffSet.Borehole2[i].Y, boreholesOffSet.Borehole2[i].Z),
                            vStart = new Microsoft.Xna.Framework.Vector3(boreholesOffSet.BoreholeStart[i].X, boreholesOffSet.BoreholeStart[i].Y, boreholesOffSet.BoreholeStart[i].Z),

                            boreholeNumber = boreholesOffSet.BoreholeNumber[i],
                        });
                    }

                    for (int i = 0; i < boreholesOffSet.OffSet1.Count; i++)
                    {
                        // Each offset entry is a pair of points, OffSet1[i] then OffSet2[i].
                        // offSets is not created here, so this step depends on the
                        // LineBoreholesOffSet constructor having created it.
                        Main.LineBoreholesOffSetBackup.offSets.Add(new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector3>()
                        {
                        new Microsoft.Xna.Framework.Vector3(boreholesOffSet.OffSet1[i].X, boreholesOffSet.OffSet1[i].Y, boreholesOffSet.OffSet1[i].Z),
                        new Microsoft.Xna.Framework.Vector3(boreholesOffSet.OffSet2[i].X, boreholesOffSet.OffSet2[i].Y, boreholesOffSet.OffSet2[i].Z)
                        });
                    }
                }

                System.Collections.Generic.List<SaveFiles.GeometricDrawsPoints> geometricalPoints = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<SaveFiles.GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);

                for (int i = 0; i < geometricalPoints.Count; i++)
                {
                    // Each point is drawn with radius 0.3 in a fixed colour. Points must be loaded
                    // before lines and zones, which find their points by position in this list.
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new Elements_Class.GeometricElements.DrawElements.DrawPoint(new Microsoft.Xna.Framework.Vector3(geometricalPoints[i].Position.X, geometricalPoints[i].Position.Y, geometricalPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));

                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricalPoints[i].CircleRadio;
                    // When the stored circle radius is below 0.1, both circle vertex buffers are
                    // set to null before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                System.Collections.Generic.List<SaveFiles.GeometricDrawLines> geometricalLines = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<SaveFiles.GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);

                for (int i = 0; i < geometricalLines.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 v1 = new Microsoft.Xna.Framework.Vector3(geometricalLines[i].Position1.X, geometricalLines[i].Position1.Y, geometricalLines[i].Position1.Z);
                    Microsoft.Xna.Framework.Vector3 v2 = new Microsoft.Xna.Framework.Vector3(geometricalLines[i].Position2.X, geometricalLines[i].Position2.Y, geometricalLines[i].Position2.Z);
                    bool useArrow = geometricalLines[i].UseArrow;

                    // Each line end is matched to the first stored point within 0.01 of its
                    // position. If either end has no match, First throws and the load ends in the
                    // catch.
                    Elements_Class.GeometricElements.DrawElements.DrawPoint first = Main.backupsForCutAndExpand.geometricalPoints.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v1) < 0.01f);
                    Elements_Class.GeometricElements.DrawElements.DrawPoint second = Main.backupsForCutAndExpand.geometricalPoints.First(x => Microsoft.Xna.Framework.Vector3.Distance(x.sphere.Position, v2) < 0.01f);

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Elements_Class.GeometricElements.DrawElements.Line(first, second, Main, useArrow));
                }


                // zoneInfo holds the zone definitions. The electronic path JSON is deserialized
                // straight into the backup.
                System.Collections.Generic.List<GeometricalZoneStructure> geometricalZones = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                Main.backupsForCutAndExpand.connectionPath = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<SaveFiles.editPathToSave>>(MainPHP.electronicPath);

                for (int i = 0; i < geometricalZones.Count; i++)
                {
                    System.Collections.Generic.List<Elements_Class.GeometricElements.DrawElements.DrawPoint> points = new System.Collections.Generic.List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();

                    // Zone points are matched to stored points within 0.01, like line ends. A zone
                    // point with no match is skipped instead of failing, and a zone point that
                    // matches several stored points adds each of them.
                    for (int j = 0; j < geometricalZones[i].points.Count; j++)
                    {

                        for (int z = 0; z < Main.backupsForCutAndExpand.geometricalPoints.Count; z++)
                        {

                            if (Microsoft.Xna.Framework.Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[z].sphere.Position, new Microsoft.Xna.Framework.Vector3((float)geometricalZones[i].points[j].X, (float)geometricalZones[i].points[j].Y, (float)geometricalZones[i].points[j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[z]);
                            }
                        }
                    }


                    // The electronic path is assigned again for every zone.
                    if (Main.backupsForCutAndExpand != null)
                    {
                        Main.backupsForCutAndExpand.connectionPath = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<SaveFiles.editPathToSave>>(MainPHP.electronicPath);
                    }

                    // The zone colour is stored as a vector whose X, Y and Z are cast to the red,
                    // green and blue components.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new Elements_Class.GeometricElements.DrawElements.GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, points, geometricalZones[i].label, new Microsoft.Xna.Framework.Color((int)geometricalZones[i].color.X, (int)geometricalZones[i].color.Y, (int)geometricalZones[i].color.Z)));
                }
                // Rock properties are copied field by field from the fetched data and assigned to
                // Main further down, together with the blast and fragmentation data.
                TerrainClass.RockProperties rockProperties = new TerrainClass.RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                General_Class.BlastInformation blastInformation = new General_Class.BlastInformation();
                blastInformation.Comments = MainPHP.blastInformation.Comments;
                blastInformation.Country = MainPHP.blastInformation.Country;
                // The date is assembled as month/day/year plus hour and parsed with the invariant
                // culture, which reads month first.
                blastInformation.Date = System.Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, System.Globalization.CultureInfo.InvariantCulture);

                blastInformation.DbResponsible = MainPHP.blastInformation.DbResponsible;
                blastInformation.Location = MainPHP.blastInformation.Location;
                blastInformation.Shotfirer = MainPHP.blastInformation.Shotfirer;
                blastInformation.SiteName = MainPHP.blastInformation.SiteName;

                // Rock properties, blast information and fragmentation data are assigned to Main
                // together, after all three have been built. eliminateListFragmentation is then
                // reset to false.
                System.Collections.Generic.List<TerrainClass.Fragmentation> ListFragmentationData = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<TerrainClass.Fragmentation>>(MainPHP.fragmentationAnalise.json);
                Main.RockProperties = rockProperties;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = ListFragmentationData;
                Main.eliminateListFragmentation = false;

                // The centre is stored as a two-item list, X then Y.
                Main.getTerrain().CenterOfBlast = new System.Collections.Generic.List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                System.Collections.Generic.List<SaveFiles.rulerToSave> rulers = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<SaveFiles.rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are rebuilt against the finished borehole list, so this step has to run
                // after all boreholes are loaded.
                Main.getTerrain().RulerList = SaveFiles.rulerToSave.toBeLoaded(rulers, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<General_Class.ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                // If either coordinate is not above 0.1, for example (0, 250), the centre list is
                // emptied and automatic centre calculation is turned off. Writing the test as !(x
                // > 0.1) also catches NaN, for which every comparison is false.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1) || !(Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                // Borehole lines are updated only once boreholes, connections and rulers are all
                // in place. CanTryFindTimes is then set to false.
                Elements_Class.LinesOfBoreholes.LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Re-enabling drawing here lets the partly rebuilt state be shown, and the message
                // reports only the exception text.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
