/*
 * Rebuilds the open blast design in Main from a PHPMainClass payload in a single pass, where each
 * stage relies on the ones before it. Detonators and explosives from the payload are merged into
 * the existing catalogues. Each added name is recorded so that charge rules and borehole detonator
 * names can be looked up under the name that was stored. Charge rules must be built before
 * boreholes, because each hole's charge cylinder is computed from them. Boreholes must exist
 * before connections and rulers, which find holes by number. Any exception stops the remaining
 * stages, leaves what was already loaded in place, and is reported by the catch.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Rendering;
using IxMilia.Dxf.Entities;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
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
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;


namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Rebuilds the open design from a server payload. Each stage sets the progress bar inside
        /// its own range: detonators 0–20, explosives 20–40, charge rules 40–60, boreholes 60–80,
        /// connections 80–90. A failure at any step leaves the design partly loaded, and the catch
        /// shows the error to the user.
        /// </summary>
        private void load_1_3_1(PHPMainClass MainPHP)
        {
            try
            {
                // Drawing stays off while the terrain lists are swapped out and rebuilt. Only the
                // catch below switches it back on in this method.
                this.Main.canIBeDrawed = false;

                // Boreholes, connections, charge rules and crest/toe lists are replaced with empty
                // ones, but AllDetonators and AllExplosives are not reset, so the payload's
                // entries are added to whatever catalogue is already loaded.
                this.Main.getTerrain().BoreholesList = new List<Borehole>();
                this.Main.getTerrain().ListConnections = new List<Connection>();
                this.Main.AllChargeRules = new List<ChargeRule>();

                this.Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                this.Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                this.Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                this.Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Each record pairs a payload name with the name it was stored under; later stages
                // look up references by originalName and swap in replaced.
                List<replacedName> replacedDetonators = new List<replacedName>();
                List<replacedName> replacedExplosives = new List<replacedName>();

                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // Progress uses the index before the item is processed, so with 4 detonators
                    // it shows 0, 5, 10, 15; an empty list skips the loop, so the division never
                    // sees a zero count.
                    this.Main.getProgressBarItem().Value = (int)((20.0 * i) / MainPHP.detonators.Count);

                    PHPDetonator d = MainPHP.detonators[i];
                    // Only detonators whose name is not yet in the catalogue are added; a name
                    // that already exists is treated as the same detonator and the catalogue entry
                    // is kept.
                    if (!this.Main.AllDetonators.Any(x => x.Name == d.Name))
                    {
                        bool exist = true;
                        int count = 2;
                        string nameBeforeReplace = d.Name;

                        // The loop appends (2), (3) and so on to the original name while the
                        // current name is still found in the catalogue, and stops at the first
                        // name not found.
                        while (exist)
                        {
                            if (this.Main.AllDetonators.Any(x => x.Name == d.Name))
                            {
                                d.Name = nameBeforeReplace + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                exist = false;
                            }
                        }

                        // A record is written for every added detonator, including when the name
                        // passes through unchanged.
                        replacedDetonators.Add(new replacedName { originalName = nameBeforeReplace, replaced = d.Name });

                        // d.Type is compared case-sensitively, so any string other than the three
                        // exact names becomes Electronic; the payload's TimerSurface feeds
                        // TimeSurface.
                        this.Main.AllDetonators.Add(new Detonator
                        {
                            Color = generalFunctions.stringToColorXNA(d.Color),
                            Length = d.Length,
                            Name = d.Name,
                            Price = d.Price,
                            Scatter = d.Scatter,
                            TimeInhole = d.TimeInhole,
                            TimeSurface = d.TimerSurface,
                            TypeDetonator = d.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : d.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : d.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : Detonator.typeOfDetonator.Electronic
                        });
                    }
                }

                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // Same stepping as the detonators, shifted into the 20–40 band, e.g. 5
                    // explosives show 20, 24, 28, 32, 36.
                    this.Main.getProgressBarItem().Value = 20 + (int)((20.0 * i) / MainPHP.explosives.Count);

                    PHPExplosive e = MainPHP.explosives[i];
                    // Only explosives not yet in the catalogue by ExplosiveName are added, with
                    // the same suffix loop and record as for detonators.
                    if (!this.Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                    {
                        bool exist = true;
                        int count = 2;
                        string nameBeforeReplace = e.Name;

                        while (exist)
                        {
                            if (this.Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                            {
                                e.Name = nameBeforeReplace + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                exist = false;
                            }
                        }

                        replacedExplosives.Add(new replacedName { originalName = nameBeforeReplace, replaced = e.Name });

                        // Any type string other than "bulk" or "cartridge" becomes booster.
                        this.Main.AllExplosives.Add(new Explosives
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

                // This pass only rewrites payload rules whose explosive name matches a record; it
                // must run before the conversion below so the converted rules carry the stored
                // names.
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = 40 + (int)((20.0 * i) / MainPHP.chargeRules.Count);

                    if (replacedExplosives.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        PHPChargeRule phpChargeRule = MainPHP.chargeRules[i];

                        // First cannot throw here, because Any has just found a matching record.
                        replacedName replacement = replacedExplosives.First(x => x.originalName == phpChargeRule.ExplosiveName);

                        phpChargeRule.ExplosiveName = replacement.replaced;
                    }
                }

                // AllChargeRules has to be in place before the borehole loop, which passes it to
                // ChargeRule.calculateChargeCylinder for every hole.
                this.Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = 60 + (int)((20.0 * i) / MainPHP.boreholes.Count);

                    // The config supplies angle, azimuth, diameter, stemming and subdrilling at
                    // construction; the remaining payload fields are set on the instance
                    // afterwards.
                    Borehole borehole = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd,
                    });

                    borehole.Label = MainPHP.boreholes[i].La;
                    borehole.Comment = MainPHP.boreholes[i].Co;
                    borehole.Position = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    borehole.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();

                    // Every deck also produces a void, so both lists have the same count.
                    borehole.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();

                    // Integer flags in the payload read as true only when equal to 1; any other
                    // value gives false.
                    borehole.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    borehole.Number = MainPHP.boreholes[i].Nu;
                    borehole.LineNumber = MainPHP.boreholes[i].RN;

                    borehole.ChargeRuleCode = MainPHP.boreholes[i].CR;

                    // The type is compared case-insensitively, and any unrecognised string,
                    // including an empty one, gives Ghost.
                    borehole.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;

                    // BD holds a JSON list of measured boretrack points, whose coordinates are
                    // narrowed to float.
                    List<PHPVector3> boreTrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    borehole.BoretrackMeasure = boreTrackMeasure.Count == 0 ? new List<Vector3>() : boreTrackMeasure.Select(x => new Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                    borehole.BoretrackNumber = MainPHP.boreholes[i].BN;
                    borehole.BoretrackAzimuth = MainPHP.boreholes[i].BA;

                    borehole.WaterColumn = MainPHP.boreholes[i].WC;

                    borehole.PositionBurden = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    borehole.PositionSpacing = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    borehole.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    borehole.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;

                    borehole.Crushing = MainPHP.boreholes[i].CF;

                    // The diameter is converted from metres to millimetres, e.g. Di 0.089 gives
                    // 89. When DiN is empty, the name becomes "89"; otherwise DiN is kept as
                    // given.
                    borehole.Drilling = new Drilling
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000, 0),
                        Name = MainPHP.boreholes[i].DiN == "" ? string.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };

                    // Runs only after the boretrack measure, number and azimuth have been set, so
                    // moving it earlier would compute the shape before those fields are loaded.
                    borehole.calculateBoretrackShape();

                    // De holds the hole's decks as JSON. Connector and detonator are matched by
                    // name against the catalogue, and a name with no match leaves that slot null.
                    List<PHPHoleDeck> HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    borehole.Deck = new List<deck>();
                    if (HoleDeckData.Count > 0)
                    {
                        for (int j = 0; j < HoleDeckData.Count; j++)
                        {
                            // Each deck gets copies of its connector and detonator, so per-deck
                            // edits do not touch the catalogue entry.
                            borehole.Deck.Add(new deck
                            {
                                Connector = this.Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].con) ? this.Main.AllDetonators.First(x => x.Name == HoleDeckData[j].con).getCopy() : null,
                                Detonator = this.Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].det) ? this.Main.AllDetonators.First(x => x.Name == HoleDeckData[j].det).getCopy() : null,
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem = HoleDeckData[j].or
                            });

                            // When det matches no detonator, Detonator is null and only the
                            // deck's detonatingTime keeps the time.
                            if (borehole.Deck.Last().Detonator != null)
                                borehole.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                        }
                    }

                    // DecksAux is reset to an empty list first, so it is never left null when the
                    // payload has no auxiliary decks.
                    List<PHPHoleDeckAux> HoleDeckAuxData = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    borehole.DecksAux = new List<deckAux>();
                    if (HoleDeckAuxData.Count > 0)
                    {
                        borehole.DecksAux = HoleDeckAuxData.Select(dk => dk.toDeckAux()).ToList();
                    }

                    // ExtraDetonators is assigned only when the payload has entries; otherwise it
                    // keeps whatever the Borehole constructor set.
                    List<PHPExtraDetonator> ExtraDelayData = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    if (ExtraDelayData.Count > 0)
                    {
                        borehole.ExtraDetonators = ExtraDelayData.Select(dk => dk.toExtraDetonator()).ToList();
                    }

                    // An empty DN means the hole has no in-hole detonator in the payload, and
                    // InholeDetonator is left as constructed.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // The name is passed through the rename records before the catalogue
                        // lookup, so the stored entry is found.
                        if (replacedDetonators.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            PHPBorehole phpBorehole = MainPHP.boreholes[i];

                            replacedName replacement = replacedDetonators.First(x => x.originalName == phpBorehole.DN);

                            phpBorehole.DN = replacement.replaced;
                        }

                        if (this.Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            Detonator detonatorAux = this.Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);

                            // A non-electronic detonator is shared with the catalogue instance
                            // itself, unlike decks, which get copies. An electronic one gets its
                            // own instance per hole, with the hole's DT as in-hole time and zero
                            // surface time, and DT is also stored on the borehole.
                            if (detonatorAux.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                borehole.InholeDetonator = this.Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                borehole.InholeDetonator = new Detonator
                                {
                                    Name = detonatorAux.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = detonatorAux.Price
                                };

                                borehole.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }

                    // Length and charge cylinder are updated only after the hole is fully
                    // populated and added, using its ChargeRuleCode against AllChargeRules.
                    this.Main.getTerrain().BoreholesList.Add(borehole);
                    this.Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(this.Main.getTerrain().BoreholesList.Last().ChargeRuleCode, this.Main.getTerrain().BoreholesList.Last(), this.Main.AllChargeRules);
                }

                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // Connections fill only the 80–90 band, e.g. 10 connections show 80 through
                    // 89.
                    this.Main.getProgressBarItem().Value = 80 + (int)((10.0 * i) / MainPHP.connections.Count);

                    // First throws when no hole has the given number or no detonator has the given
                    // name. That aborts the load into the catch, with all boreholes already in
                    // place.
                    Connection connection = new Connection(this.Main)
                    {
                        Borehole1 = this.Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = this.Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = this.Main,
                        Detonator = this.Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                    };

                    if (replacedDetonators.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        PHPConnection phpConnection = MainPHP.connections[i];

                        replacedName replacement = replacedDetonators.First(x => x.originalName == phpConnection.DN);

                        phpConnection.DN = replacement.replaced;
                    }
                    this.Main.getTerrain().ListConnections.Add(connection);
                    // update runs on the connection only after it has been added to the terrain's
                    // list.
                    this.Main.getTerrain().ListConnections.Last().update();
                }

                // Each crest point gets a 0.1 sphere in CrestColor, and it is added to Crest and
                // SphereCrest together so both lists stay index-aligned.
                List<PHPVector3> crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < crest.Count; i++)
                {
                    Vector3 v = new Vector3((float)crest[i].X, (float)crest[i].Y, (float)crest[i].Z);
                    this.Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.CrestColor));
                    this.Main.getTerrain().CrestAndToe.Crest.Add(v);
                }

                // Toe points follow the same pattern, with ToeColor and the Toe/SphereToe pair.
                List<PHPVector3> toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < toe.Count; i++)
                {
                    Vector3 v = new Vector3((float)toe[i].X, (float)toe[i].Y, (float)toe[i].Z);
                    this.Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.ToeColor));
                    this.Main.getTerrain().CrestAndToe.Toe.Add(v);
                }

                // A fresh backup object replaces the previous one. Bench azimuth, inclination and
                // level come from the payload, and the bench colour from the current
                // configuration.
                this.Main.backupsForCutAndExpand = new backupsForCutAndExpand();

                this.Main.backupsForCutAndExpand.geometricalLines = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line>();
                this.Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                this.Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();

                this.Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                this.Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
                this.Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                this.Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;


                // The offset data is optional: a null result or a missing or empty Borehole1 list
                // leaves LineBoreholesOffSetBackup untouched.
                boreholesOffSetToSave offSetAux = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);

                if (offSetAux != null)
                {
                    if (offSetAux.Borehole1 != null)
                    {
                        if (offSetAux.Borehole1.Count > 0)
                        {
                            this.Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();

                            //Adicionar as linhas das Boreholes
                            this.Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                            // Borehole1 drives the index into its parallel lists, so
                            // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber must
                            // each have at least as many entries, or the indexing throws into the
                            // catch.
                            for (int i = 0; i < offSetAux.Borehole1.Count; i++)
                            {
                                this.Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                                {
                                    boreholeLineNumber = offSetAux.BoreholeLineNumber[i],

                                    v1 = new Vector3(offSetAux.Borehole1[i].X, offSetAux.Borehole1[i].Y, offSetAux.Borehole1[i].Z),
                                    v2 = new Vector3(offSetAux.Borehole2[i].X, offSetAux.Borehole2[i].Y, offSetAux.Borehole2[i].Z),

                                    vStart = new Vector3(offSetAux.BoreholeStart[i].X, offSetAux.BoreholeStart[i].Y, offSetAux.BoreholeStart[i].Z),

                                    boreholeNumber = offSetAux.BoreholeNumber[i]
                                });
                            }

                            //Adicionar Linha de Off Set´s
                            for (int i = 0; i < offSetAux.OffSet1.Count; i++)
                            {
                                // Each offset becomes a two-point list taken from OffSet1[i] and
                                // OffSet2[i], so OffSet2 must be at least as long as OffSet1.
                                this.Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>
                                {
                                    new Vector3(offSetAux.OffSet1[i].X,offSetAux.OffSet1[i].Y,offSetAux.OffSet1[i].Z),
                                    new Vector3(offSetAux.OffSet2[i].X,offSetAux.OffSet2[i].Y,offSetAux.OffSet2[i].Z)
                                });
                            }
                        }
                    }
                }

                // Points are rebuilt before lines and zones, which both look up their ends among
                // these points.
                List<GeometricDrawsPoints> pointsAux = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);

                for (int i = 0; i < pointsAux.Count; i++)
                {
                    // Every point is drawn with radius 0.3 in the fixed colour (178, 58, 0), and
                    // its circle radius comes from the payload.
                    this.Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(pointsAux[i].Position.X, pointsAux[i].Position.Y, pointsAux[i].Position.Z), 0.3f, this.Main.getXNA(), new Color(178, 58, 0)));
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = pointsAux[i].CircleRadio;

                    // A circle radius below 0.1 clears both circle vertex buffers before
                    // updateCircle runs.
                    if (this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                List<GeometricDrawLines> linesAux = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);

                for (int i = 0; i < linesAux.Count; i++)
                {
                    Vector3 v1 = new Vector3(linesAux[i].Position1.X, linesAux[i].Position1.Y, linesAux[i].Position1.Z), v2 = new Vector3(linesAux[i].Position2.X, linesAux[i].Position2.Y, linesAux[i].Position2.Z);
                    bool useArrow = linesAux[i].UseArrow;

                    // Line ends are matched by exact Vector3 equality against the stored point
                    // positions. An end with no point at exactly that position makes First throw.
                    DrawPoint p1 = this.Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v1);
                    DrawPoint p2 = this.Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v2);

                    this.Main.backupsForCutAndExpand.geometricalLines.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line(p1, p2, this.Main, useArrow));
                }

                List<GeometricalZoneStructure> zonesAux = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);

                for (int i = 0; i < zonesAux.Count; i++)
                {
                    List<DrawPoint> listPoints = new List<DrawPoint>();

                    // Zone points are matched by distance under 0.01 instead of equality. Every
                    // stored point within that distance is added, so two close points can both
                    // join, and a zone point with no match is dropped. The order follows the
                    // zone's own point list.
                    for (int j = 0; j < zonesAux[i].points.Count; j++)
                    {
                        for (int k = 0; k < this.Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(this.Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)zonesAux[i].points[j].X, (float)zonesAux[i].points[j].Y, (float)zonesAux[i].points[j].Z)) < 0.01f)
                            {
                                listPoints.Add(this.Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }

                    // The zone colour is read from the X, Y and Z components, cast to int as red,
                    // green and blue.
                    this.Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(listPoints.Select(x => x.sphere.Position).ToList(), this.Main, listPoints, zonesAux[i].label, new Color((int)zonesAux[i].color.X, (int)zonesAux[i].color.Y, (int)zonesAux[i].color.Z)));
                }

                // The rock and blast objects are built first and assigned to Main further down, so
                // an exception while building them leaves Main's previous values in place.
                RockProperties rockProperties = new RockProperties(this.Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // The parts are joined as month/day/year followed by the hour, and the invariant
                // culture reads the first field as the month.
                BlastInformation blastInformation = new BlastInformation
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName
                };

                List<Fragmentation> listFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                // These three are assigned together only after all of them have been built.
                this.Main.RockProperties = rockProperties;
                this.Main.BlastInformation = blastInformation;
                this.Main.ListFragmentation = listFragmentation;

                this.Main.eliminateListFragmentation = false;

                this.Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                // Rulers are resolved against the freshly loaded BoreholesList, so this has to
                // follow the borehole stage.
                List<rulerToSave> allrulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                this.Main.getTerrain().RulerList = rulerToSave.toBeLoaded(allrulers, this.Main.getTerrain().BoreholesList);

                this.Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                // Both coordinates must exceed 0.1 for the centre to be kept, e.g. (0, 250) is
                // cleared and switches off automatic centre calculation.
                if (!(this.Main.getTerrain().CenterOfBlast[0] > 0.1 && this.Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    this.Main.getTerrain().CenterOfBlast.Clear();
                    this.Main.MyVibrationOptions.calculateCenter = false;
                }

                // Runs last, once every borehole and line number from the payload is in place.
                LineBorehole.updateAll(this.Main);
            }
            catch (Exception ex)
            {
                // Redrawing is switched back on here so the partly loaded design can still be
                // shown. Everything loaded before the failure stays in Main.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
