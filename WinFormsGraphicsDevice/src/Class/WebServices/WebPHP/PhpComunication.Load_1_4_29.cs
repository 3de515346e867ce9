/*
 * Restores a blast design from a deserialized web payload into the shared Main object: the
 * terrain's hole, connection and crest/toe lists are emptied, the payload's detonators and
 * explosives are merged into Main's catalogs, and then boreholes are built with their decks and
 * in-hole detonators. Holes are then joined by connections, and the geometry, zones, rock, blast
 * and fragmentation data are restored. Many payload fields are JSON strings that are deserialized
 * on the spot. Cross-references use exact name matches for catalog entries, the hole Number for
 * decks and connections, and position distance for drawn points. The progress bar is moved from 0
 * toward 90 across the phases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Net.Http;// tasks
using System.Net.Http.Headers;
using System.Globalization;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Class.General_Class;
using Microsoft.Xna.Framework;
using GeometricalZoneStructure = WinFormsGraphicsDevice.Class.WebServices.WebPHP.GeometricalZoneStructure;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.SaveFiles;
using static WinFormsGraphicsDevice.Class.TerrainClass.Drilling;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Linq;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {

        /// <summary>
        /// Rebuilds the whole design from one saved web payload. Order matters: detonators and
        /// explosives first, then charge rules and holes that look them up by name, then
        /// connections that look up holes by Number, then geometry and blast data. An exception in
        /// the inner block is swallowed; any other ends the load and is shown to the user. A
        /// partial load leaves whatever was already rebuilt.
        /// </summary>
        private void load_1_4_29(PHPMainClass MainPHP)
        {
            // Any exception escaping the inner blast-data block lands in the catch at the end,
            // which re-enables drawing and reports the message; there is no rollback of lists
            // already replaced.
            try
            {
                // Drawing is turned off while the terrain lists are swapped out; only the failure
                // path below sets it back to true.
                this.Main.canIBeDrawed = false;
                // Fresh lists replace the terrain's holes, connections, charge rules and crest/toe
                // points, so loaded data never mixes with what was on screen before.
                this.Main.getTerrain().BoreholesList = new List<Borehole>();
                this.Main.getTerrain().ListConnections = new List<Connection>();
                this.Main.AllChargeRules = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule>();
                this.Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                this.Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                this.Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                this.Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Each entry pairs a name as written in the payload with the name the item got in
                // Main's catalog; later steps rewrite payload references through these lists
                // before looking anything up.
                List<replacedName> allReplacedDetonators = new List<replacedName>();
                List<replacedName> allReplacedExplosives = new List<replacedName>();

                List<string> designInformation = MainPHP.design.Split('-').ToList();

                // Payloads with fewer than three parts leave the theoretical values as they were.
                if (designInformation.Count >= 3)//to dont break old files
                {
                    // Burden, spacing and bench height are read in that fixed order from the first
                    // three parts.
                    this.Main.TheoreticalBurden = Convert.ToDouble(designInformation[0]);
                    this.Main.TheoreticalSpacing = Convert.ToDouble(designInformation[1]);
                    this.Main.TheoreticalBenchHigh = Convert.ToDouble(designInformation[2]);
                }

                // Detonators cover the 0–20 band of the progress bar.
                for (int index = 0; index < MainPHP.detonators.Count; index++)
                {
                    // For example, index 5 of 10 detonators sets the bar to 20*5/10 = 10.
                    this.Main.getProgressBarItem().Value = (int)((20d * index) / MainPHP.detonators.Count);

                    PHPDetonator auxDetonator = MainPHP.detonators[index];

                    //tem de ter valores diferentes no nome,isto vai alterar se isto não for verdade

                    if (!this.Main.AllDetonators.Any(det => det.Name == auxDetonator.Name))
                    {
                        //iterar o auxDetonator->Name
                        bool doWhileLoop = true;
                        // Suffix numbering starts at 2, so a clashing name becomes Name(2), then
                        // Name(3), until no catalog entry has it.
                        int count = 2;
                        // The payload object's Name is changed in place, so the unsuffixed name is
                        // kept here to build each candidate.
                        string originalName = auxDetonator.Name;

                        // The loop ends as soon as the candidate name is absent from
                        // AllDetonators.
                        while (doWhileLoop)
                        {
                            if (this.Main.AllDetonators.Any(det => det.Name == auxDetonator.Name))
                            {
                                auxDetonator.Name = originalName + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                doWhileLoop = false;
                            }
                        }

                        // A pair is recorded for every detonator added here, so later lookups by
                        // payload name can be redirected.
                        allReplacedDetonators.Add(new replacedName() { originalName = originalName, replaced = auxDetonator.Name });

                        // Only detonators that pass the name check enter the catalog; a payload
                        // detonator whose name already exists is not added, and later lookups by
                        // that name find the existing entry.
                        this.Main.AllDetonators.Add(new Detonator()
                        {
                            Color = WinFormsGraphicsDevice.Class.General_Class.generalFunctions.stringToColorXNA(auxDetonator.Color),
                            Length = auxDetonator.Length,
                            Name = auxDetonator.Name,
                            Price = auxDetonator.Price,
                            Scatter = auxDetonator.Scatter,
                            TimeInhole = auxDetonator.TimeInhole,
                            TimeSurface = auxDetonator.TimerSurface,
                            TypeDetonator = auxDetonator.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : auxDetonator.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : auxDetonator.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : auxDetonator.Type == "Electronic" ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord,
                            Gramature = auxDetonator.gramature,
                        });
                    }
                }

                // New explosives are collected apart and appended after the loop, so every name
                // check in the loop runs against the catalog as it was before this load.
                List<Explosives> auxExplosivesList = new List<Explosives>();

                // Explosives cover the 20–40 band of the progress bar.
                for (int index = 0; index < MainPHP.explosives.Count; index++)
                {
                    this.Main.getProgressBarItem().Value = (int)(20 + ((20d * index) / MainPHP.explosives.Count));

                    PHPExplosive auxExplosive = MainPHP.explosives[index];

                    //tem de ter valores diferentes no nome,isto vai alterar se isto não for verdade

                    if (!this.Main.AllExplosives.Any(exp => exp.ExplosiveName == auxExplosive.Name))
                    {
                        // Same renaming scheme as for detonators: the name gets "(2)", "(3)" and
                        // so on until it is unused in AllExplosives.
                        bool doWhileLoop = true;
                        int count = 2;
                        string originalName = auxExplosive.Name;

                        while (doWhileLoop)
                        {
                            if (this.Main.AllExplosives.Any(exp => exp.ExplosiveName == auxExplosive.Name))
                            {
                                auxExplosive.Name = originalName + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                doWhileLoop = false;
                            }
                        }
                        // The pair is stored so charge rules and holes that name this explosive
                        // can be pointed at its catalog name.
                        allReplacedExplosives.Add(new replacedName() { originalName = originalName, replaced = auxExplosive.Name });


                        // The type string maps "bulk" and "cartridge" exactly; any other text
                        // becomes booster.
                        auxExplosivesList.Add(new Explosives()
                        {
                            Density = auxExplosive.Density,
                            ExplosiveName = auxExplosive.Name,
                            Length = auxExplosive.Length,
                            Price = auxExplosive.Price,
                            Rws = auxExplosive.Rws,
                            TypeExplosive = auxExplosive.Type == "bulk" ? Explosives.typeOfExplosive.bulk : auxExplosive.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                            Weight = auxExplosive.Weight,
                            Width = auxExplosive.Width,
                            Crushing = auxExplosive.Crushing,
                            EffectiveEnergy = auxExplosive.EfEnergy,
                            VoD = auxExplosive.VoD
                        });
                    }
                }

                // Appended only now, after every payload explosive has been checked.
                this.Main.AllExplosives.AddRange(auxExplosivesList);


                // Charge rules are rewritten before conversion at the AllChargeRules assignment,
                // so each rule refers to the explosive name that exists in the catalog.
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    // This band runs from 30 to 50 and overlaps the explosive band.
                    this.Main.getProgressBarItem().Value = (int)(30 + ((20d * i) / MainPHP.chargeRules.Count));

                    PHPChargeRule phpChargeRule = MainPHP.chargeRules[i];

                    // Only the first matching pair is used; names with no pair keep their text.
                    if (allReplacedExplosives.Any(a => a.originalName == phpChargeRule.ExplosiveName))
                    {
                        phpChargeRule.ExplosiveName = allReplacedExplosives.First(a => a.originalName == phpChargeRule.ExplosiveName).replaced;
                    }
                }

                // Each hole's ICE (the explosive for its input charge) is remapped the same way
                // before the holes are built.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // Remapping uses the 40–60 band.
                    this.Main.getProgressBarItem().Value = (int)(40 + ((20d * i) / MainPHP.boreholes.Count));

                    PHPBorehole phpBorehole = MainPHP.boreholes[i];

                    if (allReplacedExplosives.Any(a => a.originalName == phpBorehole.ICE))
                    {
                        phpBorehole.ICE = allReplacedExplosives.First(a => a.originalName == phpBorehole.ICE).replaced;
                    }
                }

                // Built after the ExplosiveName rewrite above, and before any hole is built,
                // because calculateChargeCylinder at the end of each hole iteration reads this
                // list.
                this.Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                //Bulk of information about single configurations
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {

                    // Building holes uses the 60–80 band.
                    this.Main.getProgressBarItem().Value = (int)(60 + ((20d * i) / MainPHP.boreholes.Count));

                    // A default config from angle, azimuth, diameter, stemming and subdrilling
                    // seeds the hole; the initializer then sets the rest. Decks are matched by BN
                    // equal to the hole's Nu and sorted by DP. Type matching ignores case, and
                    // unknown text becomes Ghost. BD is a JSON list of points, and an empty list
                    // yields an empty track. Diameter Di is scaled by 1000 and rounded, so 0.089
                    // gives 89, and an empty DiN names the drilling "89". If ICE matches no
                    // explosive, the first explosive whose name contains "nitrate" is used; with
                    // none, First throws and the outer catch ends the load.
                    this.Main.getTerrain().BoreholesList.Add(new Borehole(new Elements_Class.Borehole.DefaultBoreholeConfig() { Angle = MainPHP.boreholes[i].An, Azimuth = MainPHP.boreholes[i].Az, Diameter = MainPHP.boreholes[i].Di, Stemming = MainPHP.boreholes[i].St, Subdrilling = MainPHP.boreholes[i].Sd })
                    {
                        InputedCharge = MainPHP.boreholes[i].IC,
                        InputedChargeExplosive = this.Main.AllExplosives.Any(exp => exp.ExplosiveName == MainPHP.boreholes[i].ICE) ? this.Main.AllExplosives.First(exp => exp.ExplosiveName == MainPHP.boreholes[i].ICE) : this.Main.AllExplosives.Where(exp => exp.ExplosiveName.ToLower().Contains("nitrate")).First(),
                        Label = MainPHP.boreholes[i].La,
                        Comment = MainPHP.boreholes[i].Co,
                        Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ),
                        CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList(),
                        CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList(),
                        FirstBorehole = MainPHP.boreholes[i].Fi == 1,
                        Number = MainPHP.boreholes[i].Nu,
                        LineNumber = MainPHP.boreholes[i].RN,
                        ChargeRuleCode = MainPHP.boreholes[i].CR,
                        Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost,
                        BoretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD).Count == 0 ? new List<Vector3>() : JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD).Select(v3 => new Vector3((float)v3.X, (float)v3.Y, (float)v3.Z)).ToList(),
                        BoretrackNumber = MainPHP.boreholes[i].BN,
                        BoretrackAzimuth= MainPHP.boreholes[i].BA,
                        GlobalId = MainPHP.boreholes[i].GId,
                        WaterColumn = MainPHP.boreholes[i].WC,
                        PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ),
                        PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ),
                        UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1,
                        UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1,
                        Crushing = MainPHP.boreholes[i].CF,
                        DetonatingTime = MainPHP.boreholes[i].DT,
                        CalculateBurden = MainPHP.boreholes[i].CB == 1,
                        Drilling = new Drilling() { Diameter=(int)Math.Round(MainPHP.boreholes[i].Di * 1000,0), Name=MainPHP.boreholes[i].DiN=="" ? String.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)):MainPHP.boreholes[i].DiN,Price=MainPHP.boreholes[i].DiP},
                    });

                    // Called right after construction so the track shape is computed from the
                    // BoretrackMeasure list just assigned.
                    this.Main.getTerrain().BoreholesList.Last().calculateBoretrackShape();

                    //decks calculator
                    List<PHPHoleDeck> HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);

                    // Deck starts empty so a hole with an empty De list still has a non-null deck
                    // list.
                    this.Main.getTerrain().BoreholesList.Last().Deck = new List<Elements_Class.Borehole.deck>();

                    // De is a JSON list; each element becomes one deck in the same order.
                    if (HoleDeckData.Count > 0)
                    {

                        for (int j = 0; j < HoleDeckData.Count; j++)
                        {
                            // Connector and detonator are found by exact name and added through
                            // getCopy, so each deck gets its own object; an unknown name leaves
                            // the field null.
                            this.Main.getTerrain().BoreholesList.Last().Deck.Add(new Elements_Class.Borehole.deck()
                            {
                                Connector = this.Main.AllDetonators.Any(det => det.Name == HoleDeckData[j].con) ? this.Main.AllDetonators.First(det => det.Name == HoleDeckData[j].con).getCopy() : null,
                                Detonator = this.Main.AllDetonators.Any(det => det.Name == HoleDeckData[j].det) ? this.Main.AllDetonators.First(det => det.Name == HoleDeckData[j].det).getCopy() : null,
                                detonatingTime = HoleDeckData[j].dt,

                                Mode = HoleDeckData[j].mo,

                                Ordem = HoleDeckData[j].or
                            });

                            // The deck time also overrides the in-hole time of the detonator copy.
                            // If dn matched no detonator, Detonator is null and nothing is set.
                            if (this.Main.getTerrain().BoreholesList.Last().Deck.Last().Detonator != null)
                                this.Main.getTerrain().BoreholesList.Last().Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                        }
                    }

                    //decks aux calculator
                    List<PHPHoleDeckAux> HoleDeckAuxData = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);

                    // Set to an empty list first and replaced only when DeA holds entries.
                    this.Main.getTerrain().BoreholesList.Last().DecksAux = new List<Elements_Class.Borehole.deckAux>();

                    if (HoleDeckAuxData.Count > 0)
                    {
                        this.Main.getTerrain().BoreholesList.Last().DecksAux = HoleDeckAuxData.Select(php => php.toDeckAux()).ToList();
                    }

                    //extra detonator
                    List<PHPExtraDetonator> ExtraDetonatorData = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);

                    // With no extra detonators in ED, ExtraDetonators keeps whatever value the
                    // Borehole constructor gave it.
                    if (ExtraDetonatorData.Count > 0)
                    {
                        this.Main.getTerrain().BoreholesList.Last().ExtraDetonators = ExtraDetonatorData.Select(ed => ed.toExtraDetonator()).ToList();
                    }

                    // An empty DN means the hole gets no in-hole detonator here and
                    // InholeDetonator keeps its constructed value.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        //see if it is a replaced detonator
                        if (allReplacedDetonators.Any(a => a.originalName == MainPHP.boreholes[i].DN))
                        {
                            // The payload record is rewritten so the lookups below use the catalog
                            // name.
                            MainPHP.boreholes[i].DN = allReplacedDetonators.First(a => a.originalName == MainPHP.boreholes[i].DN).replaced;
                        }

                        // A DN that still matches no catalog entry is ignored.
                        if (this.Main.AllDetonators.Any(det => det.Name == MainPHP.boreholes[i].DN))
                        {
                            Detonator dt = this.Main.AllDetonators.First(det => det.Name == MainPHP.boreholes[i].DN);
                            // Non-electronic holes are given the catalog entry found by name.
                            if (dt.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                // The same First lookup as dt, so this is the entry dt already
                                // refers to.
                                this.Main.getTerrain().BoreholesList.Last().InholeDetonator = this.Main.AllDetonators.First(det => det.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                // An electronic detonator is built per hole, with its in-hole time
                                // set to the hole's DT and no surface delay, so each hole carries
                                // its own programmed time.
                                this.Main.getTerrain().BoreholesList.Last().InholeDetonator = new Detonator()
                                {
                                    Name = dt.Name,
                                    TypeDetonator = dt.TypeDetonator,
                                    TimeSurface = 0.0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = dt.Price
                                };
                                // DetonatingTime is set again to DT so it equals the in-hole time
                                // just given.
                                this.Main.getTerrain().BoreholesList.Last().DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }


                    // Nominal time is the firing time less the in-hole delay. For example, a DT of
                    // 525 with a 500 in-hole delay gives 25. For an electronic hole both values
                    // are DT, giving 0, and a hole without an in-hole detonator keeps its full
                    // DetonatingTime.
                    this.Main.getTerrain().BoreholesList.Last().NominalDetonatingTime = this.Main.getTerrain().BoreholesList.Last().InholeDetonator != null ? this.Main.getTerrain().BoreholesList.Last().DetonatingTime - this.Main.getTerrain().BoreholesList.Last().InholeDetonator.TimeInhole : this.Main.getTerrain().BoreholesList.Last().DetonatingTime;

                    // The stored length Le is applied before the charge is computed.
                    this.Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    // Charge cylinders come from the hole's ChargeRuleCode and the AllChargeRules
                    // list built earlier, using the hole as it stands after its length update.
                    WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule.calculateChargeCylinder(this.Main.getTerrain().BoreholesList.Last().ChargeRuleCode, this.Main.getTerrain().BoreholesList.Last(), this.Main.AllChargeRules);
                }

                //Connections
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // Connections use the 80–90 band; with 4 connections, index 2 sets 80 + 10*2/4
                    // = 85.
                    this.Main.getProgressBarItem().Value = (int)(80 + ((10d * i) / MainPHP.connections.Count));

                    // Both holes are found by Number and the detonator by exact name, all with
                    // First, so any missing match throws and the outer catch ends the load with
                    // the holes already built.
                    Connection newCon = new Connection(this.Main)
                    {
                        Borehole1 = this.Main.getTerrain().BoreholesList.First(brq => brq.Number == MainPHP.connections[i].B1),
                        Borehole2 = this.Main.getTerrain().BoreholesList.First(brq => brq.Number == MainPHP.connections[i].B2),
                        Main = this.Main,
                        Detonator = this.Main.AllDetonators.First(a => a.Name == MainPHP.connections[i].DN)
                    };

                    // The DN rewrite changes only the payload record; newCon already holds the
                    // detonator chosen above.
                    if (allReplacedDetonators.Any(a => a.originalName == MainPHP.connections[i].DN))
                    {
                        MainPHP.connections[i].DN = allReplacedDetonators.First(a => a.originalName == MainPHP.connections[i].DN).replaced;
                    }

                    // update runs on the entry just added, now that both holes and the detonator
                    // are set.
                    this.Main.getTerrain().ListConnections.Add(newCon);
                    this.Main.getTerrain().ListConnections.Last().update();

                }

                //read BLASTS
                try
                {

                    // Crest points each get a 0.1-radius sphere in the crest colour plus the raw
                    // vector, so SphereCrest and Crest stay index-aligned.
                    List<PHPVector3> positions = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);

                    for (int i = 0; i < positions.Count; i++)
                    {
                        Vector3 v = new Vector3((float)positions[i].X, (float)positions[i].Y, (float)positions[i].Z);
                        this.Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.CrestColor));
                        this.Main.getTerrain().CrestAndToe.Crest.Add(v);
                    }

                    // Toe points follow the same pattern, keeping SphereToe and Toe aligned by
                    // index.
                    positions = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                    for (int i = 0; i < positions.Count; i++)
                    {
                        Vector3 v = new Vector3((float)positions[i].X, (float)positions[i].Y, (float)positions[i].Z);
                        this.Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.ToeColor));
                        this.Main.getTerrain().CrestAndToe.Toe.Add(v);
                    }

                    // A fresh backup object with empty point, line and zone lists receives all
                    // drawn geometry; the lists must exist before the loops below add to them.
                    this.Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                    this.Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                    this.Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                    this.Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();

                    //read general information

                    this.Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                    // The bench colour comes from the program configuration, not from the payload.
                    this.Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
                    this.Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                    // Bench azimuth, inclination and level come from the blast's general
                    // information.
                    this.Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;

                    // Extra charge data is deserialized straight from the extraCharge JSON string.
                    this.Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);

                    // These three values come from fields of this PhpComunication instance, not
                    // from MainPHP.
                    this.Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                    this.Main.backupsForCutAndExpand.layerIndex = layerIndex;
                    this.Main.backupsForCutAndExpand.layerPoints = layerPoints;
                    // The electronic poly tool and the map structures are also stored as JSON
                    // strings in the payload.
                    this.Main.backupsForCutAndExpand.electronicPolyTool = JsonConvert.DeserializeObject<List<polyLineAux>>(MainPHP.electronicPolyTool);
                    this.Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);

                    // The offset JSON holds parallel lists; entry i of BoreholeLineNumber,
                    // Borehole1, Borehole2, BoreholeStart and BoreholeNumber together describe one
                    // hole.
                    boreholesOffSetToSave loadOffSetBoreholes = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                    // A null object, a null Borehole1 or an empty Borehole1 leaves
                    // LineBoreholesOffSetBackup unchanged.
                    if (loadOffSetBoreholes != null)
                    {
                        if (loadOffSetBoreholes.Borehole1 != null)
                        {
                            if (loadOffSetBoreholes.Borehole1.Count > 0)
                            {
                                // The backup is rebuilt from scratch with an empty list before the
                                // parallel entries are added.
                                this.Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                                this.Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();

                                for (int i = 0; i < loadOffSetBoreholes.Borehole1.Count; i++)
                                {
                                    // Shorter companion lists make index i run out of range and
                                    // the remaining blast data is skipped by the inner catch.
                                    this.Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber() { boreholeLineNumber = loadOffSetBoreholes.BoreholeLineNumber[i], v1 = new Vector3(loadOffSetBoreholes.Borehole1[i].X, loadOffSetBoreholes.Borehole1[i].Y, loadOffSetBoreholes.Borehole1[i].Z), v2 = new Vector3(loadOffSetBoreholes.Borehole2[i].X, loadOffSetBoreholes.Borehole2[i].Y, loadOffSetBoreholes.Borehole2[i].Z), vStart = new Vector3(loadOffSetBoreholes.BoreholeStart[i].X, loadOffSetBoreholes.BoreholeStart[i].Y, loadOffSetBoreholes.BoreholeStart[i].Z), boreholeNumber=loadOffSetBoreholes.BoreholeNumber[i] });
                                }

                                //offSet
                                for (int i = 0; i < loadOffSetBoreholes.OffSet1.Count; i++)
                                {
                                    // Each offset is a two-point list built from OffSet1[i] and
                                    // OffSet2[i]; offSets itself is not created here, so it has to
                                    // exist once LineBoreholesOffSet is constructed.
                                    this.Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() { new Vector3(loadOffSetBoreholes.OffSet1[i].X, loadOffSetBoreholes.OffSet1[i].Y, loadOffSetBoreholes.OffSet1[i].Z), new Vector3(loadOffSetBoreholes.OffSet2[i].X, loadOffSetBoreholes.OffSet2[i].Y, loadOffSetBoreholes.OffSet2[i].Z) });

                                }
                            }
                        }
                    }

                    //geometrical draws
                    List<GeometricDrawsPoints> GeometricDrawsPointsList = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                    // Points are restored before lines and zones, because both find their end
                    // points by position in this list.
                    for (int i = 0; i < GeometricDrawsPointsList.Count; i++)
                    {
                        // Every point is drawn with a 0.3 radius and a fixed orange-brown colour,
                        // whatever was saved.
                        this.Main.backupsForCutAndExpand.geometricalPoints.Add(new Elements_Class.GeometricElements.DrawElements.DrawPoint(new Vector3(GeometricDrawsPointsList[i].Position.X, GeometricDrawsPointsList[i].Position.Y, GeometricDrawsPointsList[i].Position.Z), 0.3f, this.Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                        // circleRadio is the radius of the circle drawn around the point.
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = GeometricDrawsPointsList[i].CircleRadio;

                        // A radius under 0.1 counts as no circle; both vertex buffers are cleared
                        // before updateCircle runs.
                        if (this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1)
                        {
                            this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                            this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                        }

                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                    }

                    // Lines store only the coordinates of their ends, not references to points.
                    List<GeometricDrawLines> GeometricDrawLinesList = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                    for (int i = 0; i < GeometricDrawLinesList.Count; i++)
                    {
                        Vector3 v1 = new Vector3(GeometricDrawLinesList[i].Position1.X, GeometricDrawLinesList[i].Position1.Y, GeometricDrawLinesList[i].Position1.Z);
                        Vector3 v2 = new Vector3(GeometricDrawLinesList[i].Position2.X, GeometricDrawLinesList[i].Position2.Y, GeometricDrawLinesList[i].Position2.Z);
                        bool useArrow = GeometricDrawLinesList[i].UseArrow;

                        // An end matches the first point within EPSILON; if none is that close,
                        // First throws and the inner catch drops the rest of the blast data.
                        DrawPoint dp1 = this.Main.backupsForCutAndExpand.geometricalPoints.First(a => Vector3.Distance(v1, a.sphere.Position) < Class.TalroFen.Misc.EPSILON);
                        DrawPoint dp2 = this.Main.backupsForCutAndExpand.geometricalPoints.First(a => Vector3.Distance(v2, a.sphere.Position) < Class.TalroFen.Misc.EPSILON);

                        // useArrow is passed as saved so a line's arrow setting is kept.
                        this.Main.backupsForCutAndExpand.geometricalLines.Add(new Line(dp1, dp2, this.Main, useArrow));
                    }

                    // Zones also store coordinates, which are matched to existing points with a
                    // fixed 0.01 tolerance.
                    List<GeometricalZoneStructure> GeometricZoneList = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                    // connectionPath is filled here so it is set even when there are no zones.
                    this.Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                    for (int i = 0; i < GeometricZoneList.Count; i++)
                    {
                        // Points are added in zone-point order; a zone point close to two draw
                        // points adds both, and one close to none adds nothing.
                        List<DrawPoint> dpListAux = new List<DrawPoint>();

                        for (int j = 0; j < GeometricZoneList[i].points.Count; j++)
                        {
                            for (int h = 0; h < this.Main.backupsForCutAndExpand.geometricalPoints.Count; h++)
                            {
                                if (Vector3.Distance(this.Main.backupsForCutAndExpand.geometricalPoints[h].sphere.Position, new Vector3((float)GeometricZoneList[i].points[j].X, (float)GeometricZoneList[i].points[j].Y, (float)GeometricZoneList[i].points[j].Z)) < 0.01f)
                                {
                                    dpListAux.Add(this.Main.backupsForCutAndExpand.geometricalPoints[h]);
                                }
                            }

                        }

                        // This is always true here, since the backup was created above.
                        // connectionPath is set again on every zone iteration.
                        if (this.Main.backupsForCutAndExpand != null)
                        {
                            this.Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                        }

                        // The zone polygon is built from the matched points' positions, and the
                        // colour vector's X, Y and Z are cast to int as red, green and blue.
                        this.Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(dpListAux.Select(VectorElement=>VectorElement.sphere.Position).ToList(), this.Main, dpListAux, GeometricZoneList[i].label, new Microsoft.Xna.Framework.Color((int)GeometricZoneList[i].color.X, (int)GeometricZoneList[i].color.Y, (int)GeometricZoneList[i].color.Z))
                        {
                            IsBlastVolume = GeometricZoneList[i].isBlastVolume,
                            IsBlastVolumeExcluded = GeometricZoneList[i].isBlastVolumeExcluded,
                            BlastVolume = GeometricZoneList[i].blastVolume,
                            BlastVolumeExcluded= GeometricZoneList[i].blastVolumeExcluded,
                            IsBlastVolumeToe = GeometricZoneList[i].isBlastVolumeToe,
                            BlastVolumeToe = GeometricZoneList[i].blastVolumeToe,
                        });
                    }

                    // Rock properties are rebuilt from the payload and bound to Main.
                    this.Main.RockProperties = new TerrainClass.RockProperties(this.Main) { Compressive = MainPHP.rockProperties.Compressive, Density = MainPHP.rockProperties.density, RockFactor = MainPHP.rockProperties.RockFator, RockName = MainPHP.rockProperties.RockName, Young = MainPHP.rockProperties.Young };
                    // Month, day, year and hour are joined as "M/D/Y H" and parsed with the
                    // invariant culture, so the month always comes first.
                    this.Main.BlastInformation = new General_Class.BlastInformation() { Comments = MainPHP.blastInformation.Comments, Country = MainPHP.blastInformation.Country, Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, CultureInfo.InvariantCulture), DbResponsible = MainPHP.blastInformation.DbResponsible, Location = MainPHP.blastInformation.Location, Shotfirer = MainPHP.blastInformation.Shotfirer, SiteName = MainPHP.blastInformation.SiteName };

                    // Fragmentation results are restored, and the flag is cleared so the restored
                    // list is kept.
                    this.Main.ListFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);
                    this.Main.eliminateListFragmentation = false;

                    // The centre holds X then Y.
                    this.Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                    // Rulers are rebound to holes from the freshly built BoreholesList, so this
                    // must run after the hole loop.
                    List<rulerToSave> rulerListWithOutReference = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                    this.Main.getTerrain().RulerList = rulerToSave.toBeLoaded(rulerListWithOutReference, this.Main.getTerrain().BoreholesList);

                    this.Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                    // If either coordinate is 0.1 or less, the centre is treated as unset: (0, 0)
                    // or (500, 0.05) both clear the list and turn off automatic centre calculation
                    // for vibration.
                    if (!(this.Main.getTerrain().CenterOfBlast[0] > 0.1 && this.Main.getTerrain().CenterOfBlast[1] > 0.1))
                    {
                        this.Main.getTerrain().CenterOfBlast.Clear();
                        this.Main.MyVibrationOptions.calculateCenter = false;
                    }

                    // Lines of holes are refreshed last, once holes, connections and geometry are
                    // all in place.
                    LineBorehole.updateAll(this.Main);

                    // Time searching stays off for the loaded design.
                    this.Main.CanTryFindTimes = false;
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
                // Only this failure path re-enables drawing; everything rebuilt before the
                // exception stays in Main.
                Main.canIBeDrawed = true;
                // The exception text is shown in an error dialog and the method returns without
                // rethrowing.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }
    }
}
