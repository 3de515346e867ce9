/*
 * Rebuilds the in-memory blast model from a PHPMainClass that holds flat fields and JSON strings.
 * Detonators and explosives are merged into the existing libraries by name, while boreholes,
 * connections, charge rules, crest and toe are replaced with new lists. The order of steps
 * matters: libraries and charge rules come first, then boreholes (which look up detonators and
 * rules), then connections (which look up boreholes), and later rulers and line updates. A
 * progress bar on Main is advanced through the library and borehole stages. Any exception stops
 * the load partway and is reported in a message box.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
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
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Fills Main's terrain, libraries, geometry backups and blast information from MainPHP.
        /// Every JSON field it deserializes into a list is then read with Count or indexed, so a
        /// JSON "null" there throws and ends the load in the catch below.
        /// </summary>
        private void load_1_5_67(PHPMainClass MainPHP)
        {
            // Any failure while loading ends the load and is shown to the user. The lists already replaced above
            // stay in their partly filled state.
            try
            {
                // The draw flag is cleared before any terrain list is replaced. On success this
                // method leaves it false; only the catch at the end sets it back to true.
                this.Main.canIBeDrawed = false;
                // Boreholes, connections and charge rules are discarded and rebuilt from MainPHP.
                // AllDetonators and AllExplosives are not cleared; file entries are merged into
                // them further down.
                this.Main.getTerrain().BoreholesList = new List<Borehole>();
                this.Main.getTerrain().ListConnections = new List<Connection>();
                this.Main.AllChargeRules = new List<ChargeRule>();


                // Points
                this.Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                // SphereCrest and Crest are filled in the same order as parallel lists, and so are
                // SphereToe and Toe.
                this.Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                this.Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                this.Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // These two lists pair each library name read from the file with the name it was
                // stored under. Charge rules, boreholes and connections refer to detonators and
                // explosives by name, so their names are passed through these maps.
                List<replacedName> detonatorsReplacedNames = new List<replacedName>();
                List<replacedName> explosivesReplacedNames = new List<replacedName>();

                // bench design
                var designs = MainPHP.design.Split('-').ToList();
                // design is a dash-separated string. Example: "2.5-3-10" sets burden 2.5, spacing
                // 3 and bench height 10. With fewer than three parts, the theoretical values keep
                // whatever they held before.
                if (designs.Count >= 3)
                {
                    this.Main.TheoreticalBurden = NumberComaDotChoose.DotComaSelection(designs[0]);
                    this.Main.TheoreticalSpacing = NumberComaDotChoose.DotComaSelection(designs[1]);
                    this.Main.TheoreticalBenchHigh = NumberComaDotChoose.DotComaSelection(designs[2]);
                    // A fourth and fifth part are optional. Example: "2.5-3-10-1-500" also turns
                    // on the user-entered volume and sets it to 500. Any fourth part other than
                    // exactly "1" turns it off.
                    if (designs.Count >= 5)
                    {
                        this.Main.getConfiguration().UseVolumeTheoreticalyInputed = designs[3] == "1" ? true : false;
                        this.Main.getConfiguration().VolumeTheoreticalyInputed = NumberComaDotChoose.DotComaSelection(designs[4]);
                    }
                }

                // The detonator loop covers progress 0 to 20. Example: i = 5 of 10 detonators
                // gives 20 * 0.5 = 10. When Count is 0 the loop body never runs, so the division
                // is never reached.
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = (int)(20 * (double)i / MainPHP.detonators.Count);
                    var current = MainPHP.detonators[i];

                    // A file detonator whose name is already in AllDetonators is not added again,
                    // and later name lookups resolve to the existing library entry. Each detonator
                    // is added to AllDetonators right away, so a second file entry with the same
                    // name is skipped.
                    if (!this.Main.AllDetonators.Any(x => x.Name == current.Name))
                    {
                        bool searching = true;
                        int count = 2;
                        var originalName = current.Name;
                        while (searching)
                        {
                            if (this.Main.AllDetonators.Any(x => x.Name == current.Name))
                            {
                                current.Name = originalName + "(" + count + ")";
                                count++;
                            }
                            else { searching = false; }
                        }

                        // Only detonators that reach this branch get a mapping entry. Names
                        // already present in the library have no entry and are looked up
                        // unchanged.
                        detonatorsReplacedNames.Add(new replacedName { originalName = originalName, replaced = current.Name });

                        this.Main.AllDetonators.Add(new Detonator
                        {
                            Color = generalFunctions.stringToColorXNA(current.Color),
                            Length = current.Length,
                            Name = current.Name,
                            Price = current.Price,
                            Scatter = current.Scatter,
                            TimeInhole = current.TimeInhole,
                            TimeSurface = current.TimerSurface,
                            TypeDetonator = current.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : current.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : current.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : current.Type == "Electronic" ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord,
                            Gramature = current.gramature
                        });
                    }
                }

                // New explosives are collected here and only added to AllExplosives after the
                // loop. Because of that, the name check at the top of each pass compares only
                // against explosives present before this load, not against earlier explosives from
                // the same file.
                List<Explosives> tempExplosives = new List<Explosives>();

                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // The explosive loop covers progress 20 to 40.
                    this.Main.getProgressBarItem().Value = 20 + (int)(20 * (double)i / MainPHP.explosives.Count);
                    var current = MainPHP.explosives[i];

                    if (!this.Main.AllExplosives.Any(x => x.ExplosiveName == current.Name))
                    {
                        bool searching = true;
                        int count = 2;
                        var originalName = current.Name;
                        while (searching)
                        {
                            if (this.Main.AllExplosives.Any(x => x.ExplosiveName == current.Name))
                            {
                                current.Name = originalName + "(" + count + ")";
                                count++;
                            }
                            else { searching = false; }
                        }

                        explosivesReplacedNames.Add(new replacedName { originalName = originalName, replaced = current.Name });

                        tempExplosives.Add(new Explosives
                        {
                            Density = current.Density,
                            ExplosiveName = current.Name,
                            Length = current.Length,
                            Price = current.Price,
                            Rws = current.Rws,
                            TypeExplosive = current.Type == "bulk" ? Explosives.typeOfExplosive.bulk : current.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                            Weight = current.Weight,
                            Width = current.Width,
                            Crushing = current.Crushing,
                            EffectiveEnergy = current.EfEnergy,
                            VoD = current.VoD
                        });
                    }
                }

                this.Main.AllExplosives.AddRange(tempExplosives);

                // The charge-rule loop covers progress 30 to 50. The explosive names in the rules
                // are rewritten through the explosive map in place on MainPHP. This must happen
                // before the conversion below, so that the converted rules carry the stored names.
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = 30 + (int)(20 * (double)i / MainPHP.chargeRules.Count);

                    if (explosivesReplacedNames.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        MainPHP.chargeRules[i].ExplosiveName = explosivesReplacedNames.First(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                    }
                }

                // The boreholes' ICE field names an explosive and is remapped the same way. This
                // pass only updates progress in the 40 to 60 band.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = 40 + (int)(20 * (double)i / MainPHP.boreholes.Count);

                    if (explosivesReplacedNames.Any(x => x.originalName == MainPHP.boreholes[i].ICE))
                    {
                        MainPHP.boreholes[i].ICE = explosivesReplacedNames.First(x => x.originalName == MainPHP.boreholes[i].ICE).replaced;
                    }
                }

                // This replaces the empty list set at the start. It has to be in place before the
                // borehole loop, because calculateChargeCylinder is handed AllChargeRules for each
                // borehole.
                this.Main.AllChargeRules = MainPHP.chargeRules.Select(x => x.toChargeRule()).ToList();

                // The main borehole loop covers progress 60 to 80. Every field is read from
                // MainPHP.boreholes[i]. The short field names are mapped one to one onto Borehole
                // properties.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = 60 + (int)(20 * (double)i / MainPHP.boreholes.Count);

                    // Angle, azimuth, diameter, stemming and subdrilling go through the
                    // constructor config. Everything else is assigned afterwards.
                    Borehole newBorehole = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    });

                    // InCh is a JSON array. The JSON literal null deserializes to null, which is
                    // swapped for an empty list just below.
                    newBorehole.InputedChargeList = JsonConvert.DeserializeObject<List<InputedChargeAuxiliar>>(MainPHP.boreholes[i].InCh);

                    if (newBorehole.InputedChargeList == null)
                    {
                        newBorehole.InputedChargeList = new List<InputedChargeAuxiliar>();
                    }

                    newBorehole.Label = MainPHP.boreholes[i].La;
                    newBorehole.Label2 = MainPHP.boreholes[i].La2;
                    newBorehole.Comment = MainPHP.boreholes[i].Co;
                    newBorehole.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Decks are matched to their borehole by its Number (BN), in deck order.
                    newBorehole.CylindricalChargeList = MainPHP.decks.Where(x => x.BN == MainPHP.boreholes[i].Nu).OrderBy(x => x.DP).Select(x => x.toCylindricalCharge()).ToList();

                    // Each deck row holds a charge and the void above it.
                    newBorehole.CylindricalVoidList = MainPHP.decks.Where(x => x.BN == MainPHP.boreholes[i].Nu).OrderBy(x => x.DP).Select(x => x.toCylindricalVoid()).ToList();

                    // Flag fields in the file are integers, and only the value 1 counts as true.
                    // The same rule applies to UBP, USP and CB below.
                    newBorehole.FirstBorehole = MainPHP.boreholes[i].Fi == 1 ? true : false;
                    newBorehole.Number = MainPHP.boreholes[i].Nu;
                    newBorehole.LineNumber = MainPHP.boreholes[i].RN;
                    newBorehole.ChargeRuleCode = MainPHP.boreholes[i].CR;

                    // Type is compared case-insensitively. Any value other than production, buffer
                    // or contour becomes Ghost.
                    newBorehole.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;
                    // BD is a JSON list of points whose double coordinates are narrowed to float.
                    // An empty list gives an empty BoretrackMeasure.
                    var myBoretrackMeasures = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    newBorehole.BoretrackMeasure = myBoretrackMeasures.Count == 0 ? new List<Vector3>() : myBoretrackMeasures.Select(y => new Vector3((float)y.X, (float)y.Y, (float)y.Z)).ToList();
                    newBorehole.BoretrackNumber = MainPHP.boreholes[i].BN;
                    newBorehole.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    newBorehole.GlobalId = MainPHP.boreholes[i].GId;
                    newBorehole.WaterColumn = MainPHP.boreholes[i].WC;
                    newBorehole.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    newBorehole.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    newBorehole.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1 ? true : false;
                    newBorehole.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1 ? true : false;
                    newBorehole.Crushing = MainPHP.boreholes[i].CF;
                    newBorehole.DetonatingTime = MainPHP.boreholes[i].DT;
                    newBorehole.CalculateBurden = MainPHP.boreholes[i].CB == 1 ? true : false;
                    // The drill diameter is Di times 1000, rounded to a whole number. Example: Di
                    // = 0.089 gives 89. When DiN is empty, the name becomes the text "89";
                    // otherwise DiN is used as the name.
                    newBorehole.Drilling = new Drilling { Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000, 0), Name = MainPHP.boreholes[i].DiN == "" ? string.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)) : MainPHP.boreholes[i].DiN, Price = MainPHP.boreholes[i].DiP };
                    // This is called only after BoretrackMeasure, BoretrackNumber and
                    // BoretrackAzimuth have been assigned above.
                    newBorehole.calculateBoretrackShape();

                    // De is a JSON list of deck records. Deck is reset to empty, so a borehole
                    // with no records ends with an empty Deck list.
                    var holeDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    newBorehole.Deck = new List<deck>();

                    // STy must match a stemmingType member name, case-sensitively. Any other text
                    // makes Enum.Parse throw, which ends the load in the outer catch.
                    newBorehole.StemType = (stemmingType)Enum.Parse(typeof(stemmingType), MainPHP.boreholes[i].STy);

                    if (holeDeckData.Count > 0)
                        for (int j = 0; j < holeDeckData.Count; j++)
                        {
                            // Connector and Detonator are looked up by name in AllDetonators. A
                            // name that isn't found leaves that slot null instead of failing.
                            newBorehole.Deck.Add(new deck
                            {
                                Connector = this.Main.AllDetonators.Any(x => x.Name == holeDeckData[j].con) ? this.Main.AllDetonators.First(x => x.Name == holeDeckData[j].con).getCopy() : null,
                                Detonator = this.Main.AllDetonators.Any(x => x.Name == holeDeckData[j].det) ? this.Main.AllDetonators.First(x => x.Name == holeDeckData[j].det).getCopy() : null,
                                detonatingTime = holeDeckData[j].dt,
                                Mode = holeDeckData[j].mo,
                                Ordem = holeDeckData[j].or
                            });
                            // Each deck's in-hole time is taken from the deck record's dt rather
                            // than from the library value.
                            if (newBorehole.Deck.Last().Detonator != null)
                                newBorehole.Deck.Last().Detonator.TimeInhole = holeDeckData[j].dt;
                        }

                    // DecksAux is reset to empty first. It is only replaced when the JSON list has
                    // entries.
                    var auxDecks = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);

                    newBorehole.DecksAux = new List<deckAux>();

                    if (auxDecks.Count > 0)
                    {
                        newBorehole.DecksAux = auxDecks.Select(x => x.toDeckAux()).ToList();
                    }

                    // ExtraDetonators is assigned only when the list is non-empty. Otherwise it
                    // keeps whatever the new Borehole already holds.
                    var extraDetonators = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);

                    if (extraDetonators.Count > 0)
                    {
                        newBorehole.ExtraDetonators = extraDetonators.Select(x => x.toExtraDetonator()).ToList();
                    }

                    // An empty DN leaves InholeDetonator unset. A non-empty DN is first remapped
                    // through the detonator map and then looked up in AllDetonators. A name that
                    // is still unknown also leaves it unset.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        if (detonatorsReplacedNames.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            MainPHP.boreholes[i].DN = detonatorsReplacedNames.First(x => x.originalName == MainPHP.boreholes[i].DN).replaced;
                        }

                        if (this.Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            var detonator = this.Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // Non-electronic detonators are taken straight from the library. For
                            // electronic ones a new Detonator is built that keeps the library name
                            // and price, uses TimeSurface 0, and uses the borehole's DT as its
                            // in-hole time.
                            if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                newBorehole.InholeDetonator = this.Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                newBorehole.InholeDetonator = new Detonator { Name = detonator.Name, TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = MainPHP.boreholes[i].DT, Price = detonator.Price };
                                newBorehole.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }

                    }

                    // The nominal time is the detonating time minus the in-hole delay. Example: DT
                    // 542 with a 500 in-hole detonator gives 42. An electronic detonator gives DT
                    // - DT = 0. With no in-hole detonator, the nominal time equals DT.
                    newBorehole.NominalDetonatingTime = newBorehole.InholeDetonator != null ? newBorehole.DetonatingTime - newBorehole.InholeDetonator.TimeInhole : newBorehole.DetonatingTime;

                    // The borehole is added first, then its length is applied from Le. Only after
                    // that are its charges calculated from its ChargeRuleCode against the rules
                    // loaded above.
                    this.Main.getTerrain().BoreholesList.Add(newBorehole);
                    this.Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(this.Main.getTerrain().BoreholesList.Last().ChargeRuleCode, this.Main.getTerrain().BoreholesList.Last(), this.Main.AllChargeRules);
                }

                // The connection loop covers progress 80 to 90. It runs after all boreholes exist,
                // because both ends are found by borehole Number. First throws when no borehole or
                // detonator matches, and that ends the load in the outer catch.
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = 80 + (int)(10 * (double)i / MainPHP.connections.Count);

                    Connection newConnection = new Connection(this.Main)
                    {
                        Borehole1 = this.Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = this.Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = this.Main,
                        Detonator = this.Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                    };

                    if (detonatorsReplacedNames.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        MainPHP.connections[i].DN = detonatorsReplacedNames.First(x => x.originalName == MainPHP.connections[i].DN).replaced;
                    }

                    this.Main.getTerrain().ListConnections.Add(newConnection);
                    // update() is called on each connection right after it is added to
                    // ListConnections.
                    this.Main.getTerrain().ListConnections.Last().update();
                }

                // The crest points come from a JSON list. Each one gets a 0.1-radius sphere in the
                // crest color and is also stored as a plain Vector3 at the same index.
                var Crests = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < Crests.Count; i++)
                {
                    Vector3 v = new Vector3((float)Crests[i].X, (float)Crests[i].Y, (float)Crests[i].Z);
                    this.Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.CrestColor));
                    this.Main.getTerrain().CrestAndToe.Crest.Add(v);
                }

                // The toe points are handled the same way as the crest, using the toe color.
                var Toes = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < Toes.Count; i++)
                {
                    Vector3 v = new Vector3((float)Toes[i].X, (float)Toes[i].Y, (float)Toes[i].Z);
                    this.Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.ToeColor));
                    this.Main.getTerrain().CrestAndToe.Toe.Add(v);
                }

                // A fresh backup object replaces any earlier one. Its geometry lists start empty
                // and are filled by the point, line and zone passes below.
                this.Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                this.Main.backupsForCutAndExpand.geometricalLines = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line>();
                this.Main.backupsForCutAndExpand.geometricalPoints = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                this.Main.backupsForCutAndExpand.geometricalZones = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone>();
                this.Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                this.Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
                this.Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                this.Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                this.Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);
                this.Main.backupsForCutAndExpand.ExtraInitiationSystemData = JsonConvert.DeserializeObject<List<ExtraInitiationSystemData>>(MainPHP.extraInitiationSystem);
                // The layer configuration, index and points are taken from this PhpComunication
                // instance, not from MainPHP.
                this.Main.backupsForCutAndExpand.layerConfiguration = this.LayerConfiguration;
                this.Main.backupsForCutAndExpand.layerIndex = this.layerIndex;
                this.Main.backupsForCutAndExpand.layerPoints = this.layerPoints;
                this.Main.backupsForCutAndExpand.electronicPolyTool = JsonConvert.DeserializeObject<List<polyLineAux>>(MainPHP.electronicPolyTool);

                // The map information is replaced wholesale by the deserialized object.
                this.Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);

                // Any failure while reading the drag connection scheme is ignored. If
                // deserialization throws, both ListAuxDragFlow lists keep their previous values
                // and the load goes on.
                try
                {
                    var dragConnectionScheme = JsonConvert.DeserializeObject<AuxDragConnectionScheme>(MainPHP.dragConnectionScheme);
                    this.Main.ListAuxDragFlow = dragConnectionScheme.ListAuxDragFlow;
                    this.Main.ListAuxDragFlow2 = dragConnectionScheme.ListAuxDragFlow2;
                }
                catch (Exception)
                {

                }

                // The offset data is stored as parallel lists indexed together with Borehole1.
                // Borehole2, BoreholeStart, BoreholeNumber and BoreholeLineNumber must be at least
                // as long, or the indexing throws. With no Borehole1 entries,
                // LineBoreholesOffSetBackup is left as it was.
                var offSets = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);

                if (offSets != null && offSets.Borehole1 != null && offSets.Borehole1.Count > 0)
                {
                    this.Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    this.Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    for (int i = 0; i < offSets.Borehole1.Count; i++)
                    {
                        this.Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                        {
                            boreholeLineNumber = offSets.BoreholeLineNumber[i],
                            v1 = new Vector3(offSets.Borehole1[i].X, offSets.Borehole1[i].Y, offSets.Borehole1[i].Z),
                            v2 = new Vector3(offSets.Borehole2[i].X, offSets.Borehole2[i].Y, offSets.Borehole2[i].Z),
                            vStart = new Vector3(offSets.BoreholeStart[i].X, offSets.BoreholeStart[i].Y, offSets.BoreholeStart[i].Z),
                            boreholeNumber = offSets.BoreholeNumber[i]
                        });
                    }

                    // OffSet1 and OffSet2 are paired by index, and each pair is stored as a
                    // two-element list.
                    for (int i = 0; i < offSets.OffSet1.Count; i++)
                    {
                        this.Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> {
                        new Vector3(offSets.OffSet1[i].X, offSets.OffSet1[i].Y, offSets.OffSet1[i].Z),
                        new Vector3(offSets.OffSet2[i].X, offSets.OffSet2[i].Y, offSets.OffSet2[i].Z)
                        });
                    }
                }

                // Points must be loaded before lines and zones, because both find their points
                // among geometricalPoints by position.
                var geometricalPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < geometricalPoints.Count; i++)
                {
                    this.Main.backupsForCutAndExpand.geometricalPoints.Add(
                        new DrawPoint(new Vector3(geometricalPoints[i].Position.X, geometricalPoints[i].Position.Y, geometricalPoints[i].Position.Z), 0.3f, this.Main.getXNA(), new Color(178, 58, 0))
                        );

                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricalPoints[i].CircleRadio;
                    // A radius below 0.1 clears both circle vertex buffers before updateCircle
                    // runs. Example: 0.05 clears them, while 0.1 keeps them.
                    if (this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                var geometricalLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < geometricalLines.Count; i++)
                {
                    var v1 = new Vector3(geometricalLines[i].Position1.X, geometricalLines[i].Position1.Y, geometricalLines[i].Position1.Z);
                    var v2 = new Vector3(geometricalLines[i].Position2.X, geometricalLines[i].Position2.Y, geometricalLines[i].Position2.Z);
                    var useArrow = geometricalLines[i].UseArrow;
                    // Each line's ends are found by exact Vector3 equality with a loaded point's
                    // position. If no point sits at that exact position, First throws and ends the
                    // load.
                    this.Main.backupsForCutAndExpand.geometricalLines.Add(
                        new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line(this.Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v1),
                        this.Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v2),
                        this.Main,
                        useArrow)
                        );
                }

                var geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int i = 0; i < geometricalZones.Count; i++)
                {
                    List<DrawPoint> tempDrawPoints = new List<DrawPoint>();
                    // Zone corners are matched to loaded points within a distance of 0.01. A
                    // corner with no point that close is left out. A corner with several points
                    // that close adds each of them, in the order of geometricalPoints.
                    for (int j = 0; j < geometricalZones[i].points.Count; j++)
                    {
                        for (int k = 0; k < this.Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(this.Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)geometricalZones[i].points[j].X, (float)geometricalZones[i].points[j].Y, (float)geometricalZones[i].points[j].Z)) < 0.01f)
                            {
                                tempDrawPoints.Add(this.Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }

                    // The zone's outline is built from the matched points' positions. Its color
                    // comes from the X, Y and Z components cast to int.
                    this.Main.backupsForCutAndExpand.geometricalZones.Add
                        (
                        new GeometricalZone(
                        tempDrawPoints.Select(x => x.sphere.Position).ToList(),
                       this.Main,
                       tempDrawPoints,
                       geometricalZones[i].label,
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

                if (this.Main.backupsForCutAndExpand != null)
                {
                    // The electronic connection path is stored on the backup object created above.
                    this.Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                }

                // The rock properties and blast information are built into locals first and
                // assigned to Main together further down.
                RockProperties newRock = new RockProperties(this.Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // The date text is assembled as month/day/year followed by the hour, and parsed
                // with the invariant culture, which reads the first part as the month. Text that
                // does not parse throws a FormatException and ends the load.
                BlastInformation newBlastInformationLocal = new BlastInformation
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName,
                    UseBlastingMat = MainPHP.blastInformation.useBlastMat == 1 ? true : false
                };

                List<Fragmentation> TempFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                this.Main.RockProperties = newRock;
                this.Main.BlastInformation = newBlastInformationLocal;
                this.Main.ListFragmentation = TempFragmentation;
                // The fragmentation list just loaded is assigned with the elimination flag
                // cleared.
                this.Main.eliminateListFragmentation = false;
                this.Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                // Rulers are rebuilt against the newly loaded BoreholesList, so this must run
                // after the borehole loop.
                var rulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                this.Main.getTerrain().RulerList = rulerToSave.toBeLoaded(rulers, this.Main.getTerrain().BoreholesList);
                this.Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                // The center is kept only when both coordinates exceed 0.1. Example: (0, 0) or (5,
                // 0.05) clears it and turns off automatic center calculation.
                if (!(this.Main.getTerrain().CenterOfBlast[0] > 0.1 && this.Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    this.Main.getTerrain().CenterOfBlast.Clear();
                    this.Main.MyVibrationOptions.calculateCenter = false;
                }

                // This runs once all boreholes and connections are in place.
                LineBorehole.updateAll(this.Main);

                this.Main.CanTryFindTimes = false;

                this.Main.getConfiguration().JalberenBlastId = MainPHP.jalberenId;
            }
            catch (Exception ex)
            {
                // On failure drawing is turned back on and the exception message is shown. Lists
                // replaced before the failure stay partly filled.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
