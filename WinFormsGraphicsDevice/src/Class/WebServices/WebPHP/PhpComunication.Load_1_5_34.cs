/*
 * Rebuilds a blast design in Main and its terrain from a PHPMainClass record, in a fixed order
 * because later steps look up what earlier steps created. Theoretical design values come first.
 * Detonators and explosives are then added to the catalogs, and a local name map lets charge
 * rules, boreholes and connections point at the names actually stored. Charge rules must exist
 * before boreholes, since each borehole computes its charge cylinder from Main.AllChargeRules, and
 * boreholes must exist before connections, rulers and LineBorehole.updateAll, which find them by
 * number or take the whole list. Geometric points, lines and zones, crest and toe, offsets, rock
 * data, blast information and fragmentation follow, many deserialised from JSON strings in the
 * record, while the progress bar moves stage by stage from 0 towards 90.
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
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Carregar a 1.5.34
        /// </summary>
        /// <param name="MainPHP"></param>
        private void load_1_5_34(PHPMainClass MainPHP)
        {
            // Any exception below lands in the catch at the end, which shows it, so the load stops at
            // the first failure and keeps whatever was already assigned to Main and the terrain.
            try
            {
                // Drawing is switched off before the terrain lists are replaced; only the catch below
                // switches it back on.
                Main.canIBeDrawed = false;

                // iniciar
                Main.getTerrain().BoreholesList = new List<Borehole>();
                // The connection, charge rule and crest/toe lists get new empty lists so the loops
                // below append onto empty lists; the detonator and explosive catalogs are not
                // reset and keep their existing entries.
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                /// <summary>
                /// Passo 1 
                /// ir buscar os detonadores tendo em conta que estes nomes não se podem repetir
                /// </summary>         

                List<replacedName> replaceddets = new List<replacedName>();
                // replaceddets and replacedexps pair each added item's incoming name with the name
                // it was stored under; later steps look up a reference by originalName and, on a
                // hit, rewrite it to the stored name.
                List<replacedName> replacedexps = new List<replacedName>();

                // The design string holds dash-separated fields: burden, spacing and bench height,
                // optionally followed by a use-volume flag and a volume. For "3.5-4-10-1-250" the
                // first three fields set 3.5, 4 and 10, "1" turns UseVolumeTheoreticalyInputed on
                // and 250 becomes VolumeTheoreticalyInputed. With fewer than three fields nothing
                // is set; with three or four fields only the first three are read.
                List<String> designSplit = MainPHP.design.Split('-').ToList();
                if (designSplit.Count >= 3)
                {
                    Main.TheoreticalBurden = NumberComaDotChoose.DotComaSelection(designSplit[0]);
                    Main.TheoreticalSpacing = NumberComaDotChoose.DotComaSelection(designSplit[1]);
                    Main.TheoreticalBenchHigh = NumberComaDotChoose.DotComaSelection(designSplit[2]);
                    if (designSplit.Count >= 5)
                    {
                        // Only the exact text "1" turns the flag on; any other value, such as
                        // "true" or "0", turns it off.
                        Main.getConfiguration().UseVolumeTheoreticalyInputed = designSplit[3] == "1" ? true : false;
                        Main.getConfiguration().VolumeTheoreticalyInputed = NumberComaDotChoose.DotComaSelection(designSplit[4]);
                    }
                }

                /// <summary>
                /// Detonadores
                /// </summary>
                for (int k = 0; k < MainPHP.detonators.Count; k++)
                {
                    //porcentagem de leitura
                    Main.getProgressBarItem().Value = (int)(20 * ((double)k / MainPHP.detonators.Count));
                    //

                    PHPDetonator d = MainPHP.detonators[k];
                    // A detonator is only added when no catalog entry has its name yet; an
                    // incoming detonator whose name already exists is skipped, and later lookups
                    // by that name find the entry already in the catalog.
                    if (!Main.AllDetonators.Any(x => x.Name == d.Name))
                    {
                        bool continuar = true;
                        int count = 2;
                        string originalName = d.Name;
                        // While the current name is taken, the loop appends "(2)", "(3)" and so on
                        // to the original name, stopping at the first free one; that name is what
                        // gets stored and recorded.
                        while (continuar)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == d.Name))
                            {
                                d.Name = originalName + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                continuar = false;
                            }
                        }
                        replaceddets.Add(new replacedName() { originalName = originalName, replaced = d.Name });

                        // The type text is matched exactly against "DualDelay",
                        // "SurfaceConnector", "InHoleDelay" and "Electronic"; any other text,
                        // including a different letter case, becomes Cord. TimeSurface is read
                        // from the record's TimerSurface field.
                        Main.AllDetonators.Add(new Detonator()
                        {
                            Color = generalFunctions.stringToColorXNA(d.Color),
                            Length = d.Length,
                            Name = d.Name,
                            Price = d.Price,
                            Scatter = d.Scatter,
                            TimeInhole = d.TimeInhole,
                            TimeSurface = d.TimerSurface,
                            TypeDetonator = d.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay :
                                            d.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector :
                                            d.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : d.Type == "Electronic" ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord,
                            Gramature = d.gramature// #102 detonador simples
                        });
                    }
                }
                /// <summary>
                /// Depois dos detonadores, vou ler os explosivos
                /// </summary>
                List<Explosives> explosives = new List<Explosives>();

                // Explosives are gathered in the local list and only added to Main.AllExplosives
                // after the loop, so the name check inside the loop sees the catalog as it was
                // before this load, not the explosives read earlier in the same loop; two incoming
                // explosives sharing one name are both added.
                for (int k = 0; k < MainPHP.explosives.Count; k++)
                {
                    //porcentagem de leitura
                    Main.getProgressBarItem().Value = 20 + (int)(20 * ((double)k / MainPHP.explosives.Count));
                    //

                    PHPExplosive e = MainPHP.explosives[k];
                    if (!Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                    {
                        bool continuar = true;
                        int count = 2;
                        string originalName = e.Name;
                        while (continuar)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                            {
                                e.Name = originalName + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                continuar = false;
                            }
                        }
                        replacedexps.Add(new replacedName() { originalName = originalName, replaced = e.Name });
                        // The type text "bulk" or "cartridge", in exactly that case, picks that
                        // type; anything else becomes booster.
                        explosives.Add(new Explosives()
                        {
                            Density = e.Density,
                            ExplosiveName = e.Name,
                            Length = e.Length,
                            Price = e.Price,
                            Rws = e.Rws,
                            TypeExplosive = e.Type == "bulk" ? Explosives.typeOfExplosive.bulk : e.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                            Weight = e.Weight,
                            Width = e.Width,
                            Crushing = e.Crushing,
                            EffectiveEnergy = e.EfEnergy,
                            VoD = e.VoD
                        });
                    }
                }
                // Adding the new explosives here, before the borehole loop, is what lets the ICE
                // lookup and the fallback search there find them.
                Main.AllExplosives.AddRange(explosives);

                /// <summary>
                /// Charge rules
                /// </summary>
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    //porcentagem de leitura
                    Main.getProgressBarItem().Value = 30 + (int)(20 * ((double)i / MainPHP.chargeRules.Count));
                    //

                    if (replacedexps.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        // Charge rules still carry the incoming explosive names; each name with an
                        // entry in replacedexps is rewritten to the stored name before the records
                        // are converted, so lookups by ExplosiveName find the catalog entry. Only
                        // the first matching map entry is used.
                        var replacement = replacedexps.First(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName);
                        MainPHP.chargeRules[i].ExplosiveName = replacement.replaced;
                    }
                }
                // This pass only rewrites each borehole's ICE name in the same way; the boreholes
                // themselves are built in the next loop. It drives the progress bar through 40 to
                // 60, overlapping the charge-rule pass, which used 30 to 50.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    //porcentagem de leitura
                    Main.getProgressBarItem().Value = 40 + (int)(20 * ((double)i / MainPHP.boreholes.Count));
                    //

                    if (replacedexps.Any(x => x.originalName == MainPHP.boreholes[i].ICE))
                    {
                        var replacement = replacedexps.First(x => x.originalName == MainPHP.boreholes[i].ICE);
                        MainPHP.boreholes[i].ICE = replacement.replaced;
                    }
                }
                // Main.AllChargeRules is built from the rewritten records and must be in place
                // before the borehole loop, because ChargeRule.calculateChargeCylinder reads it
                // for each borehole.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();
                /// <summary>
                /// Boreholes
                /// </summary>
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    //porcentagem de leitura
                    Main.getProgressBarItem().Value = 60 + (int)(20 * ((double)i / MainPHP.boreholes.Count));
                    //

                    Borehole b = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    });
                    b.InputedCharge = MainPHP.boreholes[i].IC;
                    // The explosive named by ICE is used when the catalog has it; otherwise the
                    // first explosive whose density is within 0.1 of 0.85 and whose length is
                    // within 0.01 of 1.0 is taken, so density 0.9 with length 1.005 qualifies. If
                    // none qualifies, First throws and the outer catch ends the load before this
                    // borehole is added.
                    b.InputedChargeExplosive = Main.AllExplosives.Any(x => x.ExplosiveName == MainPHP.boreholes[i].ICE) ? Main.AllExplosives.First(x => x.ExplosiveName == MainPHP.boreholes[i].ICE) :
                                               Main.AllExplosives.Where(x => Math.Abs(x.Density - 0.85d) < 0.1 && Math.Abs(x.Length - 1.0d) < 0.01).First();
                    b.Label = MainPHP.boreholes[i].La;
                    b.Comment = MainPHP.boreholes[i].Co;
                    b.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    b.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                    // Both lists come from the same deck rows, filtered by BN equal to the hole's
                    // Nu and sorted by DP, so the charge and the void at one index belong to the
                    // same deck row; a hole without deck rows gets two empty lists.
                    b.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                    // Fi, UBP, USP and CB are integer flags: only 1 means true, any other value
                    // false.
                    b.FirstBorehole = (MainPHP.boreholes[i].Fi == 1) ? true : false;
                    b.Number = MainPHP.boreholes[i].Nu;
                    b.LineNumber = MainPHP.boreholes[i].RN;
                    b.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // Ty is compared in lower case, so "Production" and "PRODUCTION" both give
                    // Production; any text other than production, buffer or contour gives Ghost.
                    b.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production :
                             MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer :
                             MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour :
                             Borehole.typeOfBorehole.Ghost;
                    // BD holds the measured boretrack as a JSON array of points; an empty array
                    // gives an empty list, otherwise each point's X, Y and Z are cast to float.
                    var bdJSON = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    b.BoretrackMeasure = bdJSON.Count == 0 ? new List<Vector3>() : bdJSON.Select(x => new Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                    b.BoretrackNumber = MainPHP.boreholes[i].BN;
                    b.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    b.GlobalId = MainPHP.boreholes[i].GId;
                    b.WaterColumn = MainPHP.boreholes[i].WC;
                    b.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    b.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    b.UseBurdenVectorPosition = (MainPHP.boreholes[i].UBP == 1) ? true : false;
                    b.UseSpacingVectorPostion = (MainPHP.boreholes[i].USP == 1) ? true : false;
                    b.Crushing = MainPHP.boreholes[i].CF;
                    // DT is the hole's total firing time; NominalDetonatingTime is derived from it
                    // further down once the in-hole detonator is known.
                    b.DetonatingTime = MainPHP.boreholes[i].DT;
                    b.CalculateBurden = (MainPHP.boreholes[i].CB == 1) ? true : false;
                    // The drilling diameter is Di scaled by 1000 and rounded to a whole number, so
                    // Di 0.0889 gives 89. When DiN is empty the name is that rounded number as
                    // text, "89"; otherwise DiN is used as the name.
                    b.Drilling = new Drilling()
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000.0, 0),
                        Name = (MainPHP.boreholes[i].DiN == "") ? String.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000.0, 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };
                    // Called after BoretrackMeasure, BoretrackNumber, BoretrackAzimuth and
                    // Drilling have been assigned for this hole.
                    b.calculateBoretrackShape();
                    // De is a JSON array of hole decks; for each deck the connector and the
                    // detonator are looked up by name in the catalog and taken through getCopy,
                    // with null when a name has no match.
                    var HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    b.Deck = new List<deck>();
                    if (HoleDeckData.Count > 0)
                    {
                        for (int j = 0; j < HoleDeckData.Count; j++)
                        {
                            b.Deck.Add(new deck()
                            {
                                Connector = Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].con) ? Main.AllDetonators.First(x => x.Name == HoleDeckData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].det) ? Main.AllDetonators.First(x => x.Name == HoleDeckData[j].det).getCopy() : null,
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem = HoleDeckData[j].or
                            });
                            // The deck's own time dt overwrites the TimeInhole of the deck's
                            // detonator, so a deck with dt 25 gets a detonator with TimeInhole 25
                            // whatever the catalog value; the connector is left as looked up.
                            if (b.Deck.Last().Detonator != null)
                                b.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                        }
                    }

                    var HoleDeckDataAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    // DecksAux starts empty and is replaced only when DeA holds entries, so an
                    // empty array leaves an empty list.
                    b.DecksAux = new List<deckAux>();
                    if (HoleDeckDataAux.Count > 0)
                    {
                        b.DecksAux = HoleDeckDataAux.Select(dk => dk.toDeckAux()).ToList();
                    }
                    var extraDetonators = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    // ExtraDetonators is assigned only when ED holds entries; with an empty array
                    // the borehole keeps the value it had after construction.
                    if (extraDetonators.Count > 0)
                    {
                        b.ExtraDetonators = extraDetonators.Select(dk => dk.toExtraDetonator()).ToList();
                    }
                    // DN names the in-hole detonator; an empty DN skips this block and leaves
                    // InholeDetonator as it was after construction.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // The incoming name is first mapped through replaceddets, so a recorded
                        // name is swapped for the stored one before the catalog lookup.
                        if (replaceddets.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            var replacement = replaceddets.First(x => x.originalName == MainPHP.boreholes[i].DN);
                            MainPHP.boreholes[i].DN = replacement.replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            var dt = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // A non-electronic detonator is the catalog object itself, so every
                            // hole naming it shares one instance. An electronic one gets a new
                            // Detonator per hole with a surface time of 0 and the hole's DT as its
                            // in-hole time.
                            b.InholeDetonator = dt.TypeDetonator != Detonator.typeOfDetonator.Electronic ?
                                                Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN) : new Detonator()
                                                {
                                                    Name = dt.Name,
                                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                                    TimeSurface = 0.0d,
                                                    TimeInhole = MainPHP.boreholes[i].DT, //como nao guardo o tempo de inhole, tenho que ir buscar ao detonatingtime
                                                    Price = dt.Price
                                                };
                            //Como nao foi guardado o tempo subsurface, fica definido, como no electronic
                            b.DetonatingTime = MainPHP.boreholes[i].DT; //como nao guardo o tempo de inhole, tenho que ir buscar ao detonatingtime
                        }
                    }
                    // NominalDetonatingTime is the total time minus the in-hole delay: DT 542 with
                    // an in-hole TimeInhole of 500 gives 42, and an electronic detonator, whose
                    // TimeInhole was set to DT, gives 0. Without an in-hole detonator it equals
                    // DetonatingTime.
                    b.NominalDetonatingTime = b.InholeDetonator != null ? b.DetonatingTime - b.InholeDetonator.TimeInhole : b.DetonatingTime;
                    Main.getTerrain().BoreholesList.Add(b);
                    // The hole is added to the terrain first, then its length is set from Le, and
                    // only then is its charge cylinder calculated from its ChargeRuleCode against
                    // Main.AllChargeRules, so the charge calculation uses the updated length.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                /// <summary>
                /// Ligações
                /// </summary>
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {//porcentagem de leitura
                    // Connections fill 80 to 90 of the progress bar; this method does not take it
                    // further.
                    Main.getProgressBarItem().Value = 80 + (int)(10 * ((double)i / MainPHP.connections.Count));
                    //

                    Connection c = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                    };
                    // The two end holes were found by Number among the holes loaded above and the
                    // detonator by DN as read; First throws when any of them has no match, which
                    // ends the load. The DN rewrite below changes only the input record, after the
                    // connection's detonator has been chosen.
                    if (replaceddets.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        var replacement = replaceddets.First(x => x.originalName == MainPHP.connections[i].DN);
                        MainPHP.connections[i].DN = replacement.replaced;
                    }
                    Main.getTerrain().ListConnections.Add(c);
                    Main.getTerrain().ListConnections.Last().update(); // este é diferente dos outros, tenho que garantir um update aos lines
                }

                /// <summary>
                /// crest and toe
                /// </summary>
                var crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                // Each crest point is stored twice, as a raw Vector3 and as a sphere of radius 0.1
                // in the crest colour for drawing; the toe loop below does the same with the toe
                // colour, so each pair of lists stays index-aligned.
                for (int i = 0; i < crest.Count; i++)
                {
                    Vector3 v = new Vector3((float)crest[i].X, (float)crest[i].Y, (float)crest[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(v);
                }

                var toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < toe.Count; i++)
                {
                    Vector3 v = new Vector3((float)toe[i].X, (float)toe[i].Y, (float)toe[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                }

                /// <summary>
                /// Informações para o backup Layer
                /// </summary>
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                // The backup gets fresh point, line and zone lists that the geometry loops further
                // down fill; bench values come from blastGeneralInformation and the bench colour
                // from the current configuration.
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);
                // The layer configuration, index and points are taken from this object's fields
                // LayerConfiguration, layerIndex and layerPoints, not from MainPHP.
                Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = layerIndex;
                Main.backupsForCutAndExpand.layerPoints = layerPoints;
                Main.backupsForCutAndExpand.electronicPolyTool = JsonConvert.DeserializeObject<List<polyLineAux>>(MainPHP.electronicPolyTool);
                // MapInformationAndStructures is replaced outright by the deserialised object.
                Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);

                //portos já inseridos para ir buscar do php
                try
                {
                    // This step has its own catch that ignores any failure, such as an unreadable
                    // or null scheme, so ListAuxDragFlow and ListAuxDragFlow2 then keep their
                    // previous values and the load goes on.
                    var dragSchemeTemporary = JsonConvert.DeserializeObject<AuxDragConnectionScheme>(MainPHP.dragConnectionScheme);
                    Main.ListAuxDragFlow = dragSchemeTemporary.ListAuxDragFlow;
                    Main.ListAuxDragFlow2 = dragSchemeTemporary.ListAuxDragFlow2;
                }
                catch (Exception)
                {

                }

                /// <summary>
                /// ver se tenho algum offset que tenha sido guardado
                /// </summary>
                boreholesOffSetToSave offSetToSave = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);

                // An offset backup is only built when the saved JSON holds at least one Borehole1
                // entry; otherwise LineBoreholesOffSetBackup keeps its previous value.
                if (offSetToSave != null && offSetToSave.Borehole1 != null && offSetToSave.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read at
                    // the same index as Borehole1, so each needs at least as many entries; a
                    // shorter list throws and the outer catch ends the load.
                    for (int i = 0; i < offSetToSave.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = offSetToSave.BoreholeLineNumber[i],
                            v1 = new Vector3(offSetToSave.Borehole1[i].X, offSetToSave.Borehole1[i].Y, offSetToSave.Borehole1[i].Z),
                            v2 = new Vector3(offSetToSave.Borehole2[i].X, offSetToSave.Borehole2[i].Y, offSetToSave.Borehole2[i].Z),
                            vStart = new Vector3(offSetToSave.BoreholeStart[i].X, offSetToSave.BoreholeStart[i].Y, offSetToSave.BoreholeStart[i].Z),
                            boreholeNumber = offSetToSave.BoreholeNumber[i]
                        });
                    }

                    // OffSet1 and OffSet2 form pairs at the same index, each pair stored as a
                    // two-element list; the number of pairs follows OffSet1.
                    for (int i = 0; i < offSetToSave.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                    {
                        new Vector3(offSetToSave.OffSet1[i].X,offSetToSave.OffSet1[i].Y,offSetToSave.OffSet1[i].Z),
                        new Vector3(offSetToSave.OffSet2[i].X,offSetToSave.OffSet2[i].Y,offSetToSave.OffSet2[i].Z)
                    });
                    }
                }

                /// <summary>
                /// recuperar informação ouro cut and expand
                /// </summary>

                //##332 recuperar ponto branco
                var singlePoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                // Each saved point becomes a DrawPoint of size 0.3 in the colour (178, 58, 0) at
                // the saved position, then takes its saved circle radius.
                for (int i = 0; i < singlePoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(
                        new Vector3(
                    singlePoints[i].Position.X,
                        singlePoints[i].Position.Y,
                        singlePoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = singlePoints[i].CircleRadio;
                    // A radius below 0.1, such as 0.05 or 0, clears both circle vertex buffers
                    // before updateCircle is called; a radius of 0.1 or more keeps them.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;

                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                // recuperar linha
                var geometricalLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                // Lines are rebuilt after the points because each end is found among the loaded
                // points by exact Vector3 equality with the saved position; an end with no exactly
                // equal point makes First throw and ends the load.
                for (int i = 0; i < geometricalLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(geometricalLines[i].Position1.X, geometricalLines[i].Position1.Y, geometricalLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(geometricalLines[i].Position2.X, geometricalLines[i].Position2.Y, geometricalLines[i].Position2.Z);
                    bool useArrow = geometricalLines[i].UseArrow;
                    DrawPoint point1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v1);
                    DrawPoint point2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v2);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(point1, point2, Main, useArrow));
                }

                // recuperar zonas geometricas
                var geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                // Zone corners are matched to loaded points by a distance below 0.01 rather than
                // exact equality. A corner near several points adds each of them and a corner near
                // none is skipped, so a zone can hold more or fewer points than were saved; the
                // zone's vertex list is built from the matched points' positions.
                for (int i = 0; i < geometricalZones.Count; i++)
                {
                    List<DrawPoint> pointsAux1 = new List<DrawPoint>();
                    for (int j = 0; j < geometricalZones[i].points.Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)geometricalZones[i].points[j].X, (float)geometricalZones[i].points[j].Y, (float)geometricalZones[i].points[j].Z)) < 0.01f)
                            {
                                pointsAux1.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The colour components are the saved X, Y and Z cast to int, so 120.7 becomes
                    // 120.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(
                pointsAux1.Select(x => x.sphere.Position).ToList(), Main, pointsAux1, geometricalZones[i].label,
                    new Color((int)geometricalZones[i].color.X, (int)geometricalZones[i].color.Y, (int)geometricalZones[i].color.Z))
                    {
                        IsBlastVolume = geometricalZones[i].isBlastVolume,
                        IsBlastVolumeExcluded = geometricalZones[i].isBlastVolumeExcluded,
                        BlastVolume = geometricalZones[i].blastVolume,
                        BlastVolumeExcluded = geometricalZones[i].blastVolumeExcluded,
                        IsBlastVolumeToe = geometricalZones[i].isBlastVolumeToe,
                        BlastVolumeToe = geometricalZones[i].blastVolumeToe
                    });
                }


                if (Main.backupsForCutAndExpand != null)
                {
                    // connectionPath is read from electronicPath into the backup created above.
                    Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                }

                /// <summary>
                /// rock Properties
                /// </summary>
                RockProperties rockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };


                /// <summary>
                /// Informações úteis para apresentar no relatorio do massive
                /// </summary>
                BlastInformation blastInformation = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName
                };


                /// <summary>
                /// Frgmentação
                /// </summary>
                List<Fragmentation> listFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                /// <summary>
                /// Informação a atribuir
                /// </summary>
                Main.RockProperties = rockProperties;
                // Rock properties, blast information and fragmentation are assigned to Main only
                // here, after all three were built. The blast date was parsed from month, day,
                // year and hour joined as "month/day/year hour" with the invariant culture, so the
                // month comes first.
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = listFragmentation;
                // eliminateListFragmentation is set to false alongside the freshly loaded
                // ListFragmentation.
                Main.eliminateListFragmentation = false;

                // CenterOfBlast holds CenterX and CenterY in that order; it is tested further
                // down, after the rulers and extra costs are loaded.
                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                /// <summary>
                /// lista de  rulers
                /// </summary>
                List<rulerToSave> rulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are rebuilt against BoreholesList, so they can only be loaded after the
                // borehole loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(rulers, Main.getTerrain().BoreholesList);


                /// <summary>
                /// Extra costs
                /// </summary>
                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                // Both coordinates must be above 0.1: a centre of (0, 250), or one with a negative
                // or NaN coordinate, clears the list and turns off calculateCenter in the
                // vibration options.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1) || !(Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                // Runs once boreholes and connections are in place; CanTryFindTimes is set to
                // false afterwards.
                LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // On failure drawing is turned back on and the message is shown, while everything
                // assigned before the failing step stays in Main and the terrain.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }
    }
}
