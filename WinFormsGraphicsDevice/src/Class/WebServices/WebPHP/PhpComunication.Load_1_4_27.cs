/*
 * Rebuilds the open blast project from a PHPMainClass payload whose parts arrive partly as objects
 * and partly as JSON strings. Detonators and explosives are merged into the application-wide lists
 * by name first, because charge rules, boreholes, decks and connections then find those items by
 * name. Connections then find boreholes by Number, and drawn lines and zones find earlier-loaded
 * points by position. Results go straight into Main, its terrain and its cut-and-expand backup,
 * and the progress bar moves through fixed bands. Any exception ends the load inside the catch,
 * which turns drawing back on and reports the message.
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
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Works only through side effects on Main. MainPHP is also changed in place: names from
        /// the rename pairs are written back into its charge rules, boreholes and connections
        /// before they are read.
        /// </summary>
        private void load_1_4_27(PHPMainClass MainPHP)
        {
            try
            {
                // Drawing is switched off while the project's lists are being swapped, and the
                // earlier boreholes, connections, charge rules and crest/toe data are dropped. If
                // any step below throws, the catch below ends the load and shows the error. Whatever was
                // already replaced stays that way.
                Main.canIBeDrawed = false;
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                List<replacedName> allreplacedDetonators = new List<replacedName>();
                List<replacedName> allreplacedExplosives = new List<replacedName>();

                var designSplit = MainPHP.design.Split('-').ToList();
                if (designSplit.Count >= 3)
                {
                    Main.TheoreticalBurden = Convert.ToDouble(designSplit[0]);
                    Main.TheoreticalSpacing = Convert.ToDouble(designSplit[1]);
                    Main.TheoreticalBenchHigh = Convert.ToDouble(designSplit[2]);
                }

                // Detonator progress runs from 0 toward 20. With 10 detonators, i = 5 sets 20 * 5
                // / 10 = 10.
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(20 * (double)i / MainPHP.detonators.Count);

                    var phpDetonator = MainPHP.detonators[i];            
                    // A detonator whose name is already in Main.AllDetonators is skipped, so later
                    // lookups by that name find the existing entry and not the incoming one.
                    if (Main.AllDetonators.Any(x => x.Name == phpDetonator.Name) == false)
                    {
                        var searching = true;
                        var count = 2;
                        var first= phpDetonator.Name;
                        // A taken name would gain a counter, as in "X", then "X(2)", then "X(3)".
                        // This block runs only when no detonator has the name, so the first check
                        // is false, the loop ends on its first pass, and the pair below maps the
                        // name to itself.
                        while (searching)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == phpDetonator.Name) == true)
                            {
                                phpDetonator.Name = first + '(' + count.ToString() + ')';
                                count++;
                            }
                            else { searching = false; }
                        }
                        // Records the original and final name, so that references by name in
                        // boreholes and connections can be rewritten to the name that was actually
                        // added.
                        allreplacedDetonators.Add(new replacedName() { originalName= first , replaced = phpDetonator.Name  });
                        // Type strings are compared case-sensitively. Any value other than
                        // DualDelay, SurfaceConnector, InHoleDelay or Electronic becomes Cord.
                        // TimeSurface is taken from the field TimerSurface, and the colour string
                        // goes through stringToColorXNA.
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
                // New explosives are gathered here and appended in one step after the loop. The
                // name checks inside the loop therefore only see explosives that were present
                // before this load.
                List<Explosives> listExplosives = new List<Explosives>();

                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // Explosive progress runs from 20 toward 40.
                    Main.getProgressBarItem().Value = 20 + (int)(20 * (double)i / MainPHP.explosives.Count);
                    var explosive = MainPHP.explosives[i];
                    if (Main.AllExplosives.Any(x => x.ExplosiveName == explosive.Name) == false)
                    {
                        var searching = true;
                        var count = 2;
                        var first = explosive.Name;
                        while (searching)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == explosive.Name) == true)
                            {
                                explosive.Name = first + '(' + count.ToString() + ')';
                                count++;
                            }
                            else { searching = false; }
                        }
                        allreplacedExplosives.Add(new replacedName() { originalName = first, replaced = explosive.Name });
                        // Only the exact strings "bulk" and "cartridge" match. Any other type text
                        // becomes booster. EffectiveEnergy is taken from EfEnergy.
                        listExplosives.Add(new Explosives()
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
                Main.AllExplosives.AddRange(listExplosives);
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 30 + (int)(20 * (double)i / MainPHP.chargeRules.Count);
                    if (allreplacedExplosives.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName) == true)
                    {
                        var phpChargeRule = MainPHP.chargeRules[i];
                        var replacement = allreplacedExplosives.First(x => x.originalName == phpChargeRule.ExplosiveName);
                        phpChargeRule.ExplosiveName = replacement.replaced;
                    }
                }
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20 * (double)i / MainPHP.boreholes.Count);
                    if (allreplacedExplosives.Any(x => x.originalName == MainPHP.boreholes[i].ICE) == true)
                    {
                        var phpBorehole = MainPHP.boreholes[i];
                        var replacement = allreplacedExplosives.First(x => x.originalName == phpBorehole.ICE);
                        phpBorehole.ICE = replacement.replaced;
                    }
                }
                // Replaces the empty rule list set at the start. This has to come before the
                // borehole loop, because calculateChargeCylinder near the end of that loop is
                // passed Main.AllChargeRules.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();
             
                // Borehole progress runs from 60 toward 80. Each PHP borehole becomes one
                // Borehole, which is added to the terrain at the end of its pass.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20 * (double)i / MainPHP.boreholes.Count);
                    var bor = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    });
                    bor.InputedCharge = MainPHP.boreholes[i].IC;
                    // Looks up the inputed charge explosive by name in Main.AllExplosives, which
                    // by now also holds the explosives added by this load.
                    bor.InputedChargeExplosive = Main.AllExplosives.Any(x => x.ExplosiveName == MainPHP.boreholes[i].ICE) ? Main.AllExplosives.First(x => x.ExplosiveName == MainPHP.boreholes[i].ICE) : Main.AllExplosives.Where(x => false).First();
                    bor.Label = MainPHP.boreholes[i].La;
                    bor.Comment = MainPHP.boreholes[i].Co;
                    bor.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Each borehole gets the decks of its number (BN), in deck order.
                    bor.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                    // Voids use the same BN filter and DP order as the charges, so the n-th void
                    // and the n-th charge come from the same deck. FirstBorehole is true only when
                    // Fi equals 1.
                    bor.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();                    bor.FirstBorehole = MainPHP.boreholes[i].Fi == 1 ? true : false;
                    bor.Number = MainPHP.boreholes[i].Nu;
                    bor.LineNumber = MainPHP.boreholes[i].RN;
                    bor.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The type is compared in lower case, so "Production" and "BUFFER" both match.
                    // Any other text, including an empty string, becomes Ghost.
                    bor.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;
                    // BD is a JSON array of points. Each coordinate is narrowed to float to build
                    // the measured boretrack.
                    var boretrack = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    bor.BoretrackMeasure = boretrack.Count == 0 ? new List<Vector3>() : boretrack.Select(x => new Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                    bor.BoretrackNumber = MainPHP.boreholes[i].BN;
                    bor.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    bor.GlobalId = MainPHP.boreholes[i].GId;
                    bor.WaterColumn = MainPHP.boreholes[i].WC;
                    bor.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    bor.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    bor.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1 ? true : false;
                    bor.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1 ? true : false;
                    bor.Crushing = MainPHP.boreholes[i].CF;
                    bor.DetonatingTime = MainPHP.boreholes[i].DT;
                    bor.CalculateBurden = MainPHP.boreholes[i].CB == 1 ? true : false;
                    // The diameter is multiplied by 1000 and rounded, so Di = 0.115 gives 115.
                    // When DiN is empty the name becomes "115"; otherwise DiN is used as the name.
                    bor.Drilling = new Drilling() { Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000, 0), Name = MainPHP.boreholes[i].DiN == "" ? string.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)) : MainPHP.boreholes[i].DiN, Price = MainPHP.boreholes[i].DiP };
                    bor.calculateBoretrackShape();
                    // De is a JSON list with one deck per entry, kept in stored order. The con and
                    // det names are looked up in Main.AllDetonators, and a name with no match
                    // leaves that slot null.
                    var _deckDataArray = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    bor.Deck = new List<deck>();
                    if (_deckDataArray.Count > 0)
                    {

                        for (int j = 0; j < _deckDataArray.Count; j++)
                        {
                            bor.Deck.Add(new deck()
                            {
                                Connector = Main.AllDetonators.Any(x => x.Name == _deckDataArray[j].con) ? Main.AllDetonators.First(x => x.Name == _deckDataArray[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(x => x.Name == _deckDataArray[j].det) ? Main.AllDetonators.First(x => x.Name == _deckDataArray[j].det).getCopy() : null,
                                detonatingTime = _deckDataArray[j].dt,
                                Mode = _deckDataArray[j].mo,
                                Ordem = _deckDataArray[j].or
                            });
                            // The deck's dt overwrites TimeInhole on the detonator object held by
                            // this deck, which is the result of getCopy.
                            if (bor.Deck.Last().Detonator != null)
                                bor.Deck.Last().Detonator.TimeInhole = _deckDataArray[j].dt;
                        }                        
                    }
                    
                    // DeA entries are converted with toDeckAux. An empty array leaves the fresh
                    // empty list set just above.
                    var _decksAuxDataArray = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    bor.DecksAux = new List<deckAux>();
                    if (_decksAuxDataArray.Count > 0)
                    {
                        bor.DecksAux = _decksAuxDataArray.Select(dk => dk.toDeckAux()).ToList();
                    }
                    // ExtraDetonators is assigned only when the JSON list has entries. Otherwise
                    // the borehole keeps the value it got at construction.
                    var _extraDetonators = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    if (_extraDetonators.Count > 0)
                    {
                        bor.ExtraDetonators = _extraDetonators.Select(dk => dk.toExtraDetonator()).ToList();
                    }
                    // An empty DN leaves InholeDetonator as it was at construction. Otherwise the
                    // name is first mapped through the detonator rename pairs and then looked up.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        if (allreplacedDetonators.Any(x => x.originalName == MainPHP.boreholes[i].DN) == true)
                        {
                            var phpBorehole = MainPHP.boreholes[i];
                            var replacement = allreplacedDetonators.First(x => x.originalName == phpBorehole.DN);
                            phpBorehole.DN = replacement.replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN) == true)
                        {
                            var det = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // A non-electronic detonator is assigned as the list entry itself, so
                            // every borehole naming it holds the same object. An electronic one
                            // gets a new Detonator per borehole, whose TimeInhole is that
                            // borehole's DT.
                            if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                bor.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                bor.InholeDetonator = new Detonator() { Name = det.Name, TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = MainPHP.boreholes[i].DT, Price = det.Price };
                                bor.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }
                    // With DT = 117 and a non-electronic in-hole detonator of 100, the nominal
                    // time is 17. For an electronic detonator TimeInhole equals DT, so the nominal
                    // time is 0. With no in-hole detonator, the nominal time equals DT.
                    bor.NominalDetonatingTime = bor.InholeDetonator != null ? bor.DetonatingTime - bor.InholeDetonator.TimeInhole : bor.DetonatingTime;
                    Main.getTerrain().BoreholesList.Add(bor);
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);

                }
                // Connection progress runs from 80 toward 90. B1 and B2 are looked up by Number
                // among the boreholes loaded above. First throws when nothing matches, which ends
                // the load in the catch.
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)(10 * (double)i / MainPHP.connections.Count);
                    Connection connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                    };
                    if (allreplacedDetonators.Any(x => x.originalName == MainPHP.connections[i].DN) == true)
                    {
                        var phpConnection = MainPHP.connections[i];
                        var replacement = allreplacedDetonators.First(x => x.originalName == phpConnection.DN);
                        phpConnection.DN = replacement.replaced;
                    }
                    Main.getTerrain().ListConnections.Add(connection);
                    // update runs on each connection right after it is added to the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }
                // Each crest point is stored both as a vector and as a sphere of radius 0.1 in
                // CrestColor, so Crest and SphereCrest stay index-aligned.
                List<PHPVector3> _CrestDataArray = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < _CrestDataArray.Count; i++)
                {
                    Vector3 v = new Vector3((float)_CrestDataArray[i].X,
                             (float)_CrestDataArray[i].Y,
                             (float)_CrestDataArray[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f,
                                          Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(v);
                }
                // The toe points are handled the same way, using ToeColor, so Toe and SphereToe
                // stay aligned.
                List<PHPVector3> _ToeDataArray = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < _ToeDataArray.Count; i++)
                {
                    Vector3 v = new Vector3((float)_ToeDataArray[i].X,
                             (float)_ToeDataArray[i].Y,
                             (float)_ToeDataArray[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f,
                                           Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                }
                // Starts a fresh cut-and-expand backup. Its point, line and zone lists are filled
                // below, and the bench values come from blastGeneralInformation, except the
                // colour, which comes from the configuration.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<Elements_Class.GeometricElements.DrawElements.GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);
                // The layer fields are copied from this class's own LayerConfiguration, layerIndex
                // and layerPoints.
                Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = layerIndex;
                Main.backupsForCutAndExpand.layerPoints = layerPoints;
                Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);
                var _offSetBoreholes = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                // The offset backup is rebuilt only when Borehole1 has entries. A null result or
                // an empty list leaves LineBoreholesOffSetBackup as it was.
                if (_offSetBoreholes != null && _offSetBoreholes.Borehole1 != null && _offSetBoreholes.Borehole1.Count > 0)
                {

                    Main.LineBoreholesOffSetBackup = new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // Borehole1's count drives the index into BoreholeLineNumber, Borehole2,
                    // BoreholeStart and BoreholeNumber as well, so each of those lists needs at
                    // least as many entries.
                    for (int i = 0; i < _offSetBoreholes.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = _offSetBoreholes.BoreholeLineNumber[i],
                            v1 = new Vector3(_offSetBoreholes.Borehole1[i].X, _offSetBoreholes.Borehole1[i].Y, _offSetBoreholes.Borehole1[i].Z),
                            v2 = new Vector3(_offSetBoreholes.Borehole2[i].X, _offSetBoreholes.Borehole2[i].Y, _offSetBoreholes.Borehole2[i].Z),
                            vStart = new Vector3(_offSetBoreholes.BoreholeStart[i].X, _offSetBoreholes.BoreholeStart[i].Y, _offSetBoreholes.BoreholeStart[i].Z),
                            boreholeNumber = _offSetBoreholes.BoreholeNumber[i],
                        });
                    }
                    // Each OffSet1[i] and OffSet2[i] pair becomes one two-point list. OffSet2
                    // needs at least as many entries as OffSet1.
                    for (int i = 0; i < _offSetBoreholes.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() {
                        new Vector3(_offSetBoreholes.OffSet1[i].X, _offSetBoreholes.OffSet1[i].Y, _offSetBoreholes.OffSet1[i].Z),
                        new Vector3(_offSetBoreholes.OffSet2[i].X, _offSetBoreholes.OffSet2[i].Y, _offSetBoreholes.OffSet2[i].Z) });
                    }
                }

                // Points are loaded before lines and zones, because those find their points in
                // this list by position. Each point is drawn with size 0.3 in a fixed colour.
                var _geometricalDrawsPointsToSave = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < _geometricalDrawsPointsToSave.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint(new Vector3(_geometricalDrawsPointsToSave[i].Position.X, _geometricalDrawsPointsToSave[i].Position.Y, _geometricalDrawsPointsToSave[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = _geometricalDrawsPointsToSave[i].CircleRadio;
                    // A circle radius below 0.1 clears both circle vertex buffers before
                    // updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                var _geometricalDrawLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < _geometricalDrawLines.Count; i++)
                {
                    var v1 = new Vector3(_geometricalDrawLines[i].Position1.X, _geometricalDrawLines[i].Position1.Y, _geometricalDrawLines[i].Position1.Z);
                    var v2 = new Vector3(_geometricalDrawLines[i].Position2.X, _geometricalDrawLines[i].Position2.Y, _geometricalDrawLines[i].Position2.Z);
                    var useArrow = _geometricalDrawLines[i].UseArrow;
                    // Each line end is matched to the first loaded point within 0.01 of it. If
                    // none is that close, First throws and the load ends in the catch.
                    var one = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.01f);
                    var two = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.01f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line(one, two, Main, useArrow));
                }
                var _geometricalZoneInfo = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                // For each zone vertex, every loaded point within 0.01 is collected. A vertex with
                // no near point is dropped, and a vertex near two points adds both. The colour's
                // X, Y and Z are cast to int for red, green and blue.
                for (int w = 0; w < _geometricalZoneInfo.Count; w++)
                {
                    var points = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                    for (int j = 0; j < _geometricalZoneInfo[w].points.Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)_geometricalZoneInfo[w].points[j].X, (float)_geometricalZoneInfo[w].points[j].Y, (float)_geometricalZoneInfo[w].points[j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    if (Main.backupsForCutAndExpand != null) Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                    Main.backupsForCutAndExpand.geometricalZones.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, points, _geometricalZoneInfo[w].label, new Color((int)_geometricalZoneInfo[w].color.X, (int)_geometricalZoneInfo[w].color.Y, (int)_geometricalZoneInfo[w].color.Z))
                    {
                        // The blast-volume flags and values for the zone, the excluded part and
                        // the toe are copied as stored.
                        IsBlastVolume = _geometricalZoneInfo[w].isBlastVolume,
                        IsBlastVolumeExcluded = _geometricalZoneInfo[w].isBlastVolumeExcluded,
                        BlastVolume = _geometricalZoneInfo[w].blastVolume,
                        BlastVolumeExcluded = _geometricalZoneInfo[w].blastVolumeExcluded,
                        IsBlastVolumeToe = _geometricalZoneInfo[w].isBlastVolumeToe,
                        BlastVolumeToe = _geometricalZoneInfo[w].blastVolumeToe
                    });
                }
                var _rockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };
                // The date text is built as month/day/year followed by the hour and parsed with
                // the invariant culture, which reads the first number as the month.
                var _blastInformation = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName
                };
                var _listFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                Main.RockProperties = _rockProperties;
                Main.BlastInformation = _blastInformation;
                Main.ListFragmentation = _listFragmentation;
                // Once the loaded fragmentation list is in place, eliminateListFragmentation is
                // set to false.
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
                var _RulerDataArray = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);

                // Rulers are rebuilt against BoreholesList, so they have to be loaded after the
                // boreholes.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(_RulerDataArray, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);
                // The negated comparisons also catch NaN. If either coordinate is not above 0.1,
                // the centre list is emptied and calculateCenter is turned off.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1) || !(Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                // Runs after the boreholes and connections are in place, since it is passed Main,
                // which now holds them.
                Elements_Class.LinesOfBoreholes.LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Turns drawing back on and shows ex.Message in an error box. Nothing is rethrown,
                // so the caller is not told the load failed.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }
    }
}
