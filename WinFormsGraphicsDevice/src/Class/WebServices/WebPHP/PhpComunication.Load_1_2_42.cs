/*
 * Rebuilds the open blast design from a PHPMainClass record in a fixed order: detonators,
 * explosives, charge rules, boreholes, connections, crest and toe, cut-and-expand backups,
 * offsets, drawn points, lines and zones, rock and blast data, rulers and blast centre. The order
 * matters because later steps look up what earlier steps stored: charge rules are read when
 * boreholes are built, boreholes when connections and rulers are built, and drawn points when
 * lines and zones are built. Catalogue names are tracked in two name maps built from the
 * detonators and explosives and read by later steps. The progress bar runs from 0 to 90 across the
 * first five steps.
 */
using System.Collections.Generic;
using System;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using System.Linq;
using Newtonsoft.Json;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {

        /// <summary>
        /// Rebuilds the open project from a design received in the PHP format. Any failure stops
        /// the load at that step and leaves the project partly replaced, with whatever was already
        /// assigned kept; the error is shown to the user and drawing is switched back on.
        /// </summary>
        void load_1_2_42(PHPMainClass MainPHP)
        {
            // Every step runs inside one try, so the first exception, such as a missing lookup
            // match or a JSON column that is not an array, ends the whole load at that point.
            try
            {
                // Drawing is switched off before the lists are replaced and is switched back on in
                // this method only when the load fails. Boreholes, connections, charge rules and crest and toe points
                // are cleared here, so anything loaded before is discarded even when the received
                // lists are empty.
                Main.canIBeDrawed = false;
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // Pairs of received name and stored name for detonators and explosives; later
                // steps use them to rewrite names in charge rules, boreholes and connections
                // before looking them up.
                List<replacedName> detonatorsToReplace = new List<replacedName>();
                List<replacedName> ExplosivesToReplace = new List<replacedName>();

                // Detonators fill progress 0 to 20. With 5 detonators, i = 2 gives (int)(20.0 * 2
                // / 5) = 8. An empty list never enters the loop, so there is no division by zero.
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(20.0 * i / MainPHP.detonators.Count);
                    var det = MainPHP.detonators[i];
                    // Only received detonators whose name is not already in the catalogue are
                    // added; one whose name exists is skipped, and the stored detonator of that
                    // name is the one used later.
                    if (!Main.AllDetonators.Any(x => x.Name == det.Name))
                    {
                        bool searching = true;
                        int number = 2;
                        string originalName = det.Name;
                        while (searching)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == det.Name))
                            {
                                det.Name = originalName + "(" + number.ToString() + ")";
                                number++;
                            }
                            else
                            {
                                searching = false;
                            }
                        }

                        detonatorsToReplace.Add(new replacedName() { originalName = originalName, replaced = det.Name });
                        // The type string is matched case-sensitively against three names; any
                        // other value, including "Electronic" or a misspelling, gives an
                        // electronic detonator. The surface time is read from the record's
                        // TimerSurface field.
                        Main.AllDetonators.Add(new Detonator()
                        {
                            Color = Class.General_Class.generalFunctions.stringToColorXNA(det.Color),
                            Length = det.Length,
                            Name = det.Name,
                            Price = det.Price,
                            Scatter = det.Scatter,
                            TimeInhole = det.TimeInhole,
                            TimeSurface = det.TimerSurface,
                            TypeDetonator = det.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : det.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : det.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : Detonator.typeOfDetonator.Electronic
                        });
                    }

                }

                // Explosives fill progress 20 to 40 and follow the same add-only-if-new rule by
                // ExplosiveName.
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / MainPHP.explosives.Count);
                    var exp = MainPHP.explosives[i];
                    if (!Main.AllExplosives.Any(x => x.ExplosiveName == exp.Name))
                    {
                        bool searching = true;
                        int number = 2;
                        string originalName = exp.Name;
                        while (searching)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == exp.Name))
                            {
                                exp.Name = originalName + "(" + number.ToString() + ")";
                                number++;
                            }
                            else
                            {
                                searching = false;
                            }
                        }

                        ExplosivesToReplace.Add(new replacedName() { originalName = originalName, replaced = exp.Name });
                        // Type matching is case-sensitive: "bulk" and "cartridge" map directly and
                        // any other string becomes a booster.
                        Main.AllExplosives.Add(new Explosives()
                        {
                            Density = exp.Density,
                            ExplosiveName = exp.Name,
                            Length = exp.Length,
                            Price = exp.Price,
                            Rws = exp.Rws,
                            TypeExplosive = exp.Type == "bulk" ? Explosives.typeOfExplosive.bulk : exp.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                            Weight = exp.Weight,
                            Width = exp.Width,
                            Crushing = exp.Crushing,
                        });
                    }

                }
                // Charge rules fill progress 40 to 60. Each rule whose explosive name appears as a
                // received name in the explosive map has it rewritten to the stored name before
                // conversion.
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / MainPHP.chargeRules.Count);
                    if (ExplosivesToReplace.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        var chargeRul = MainPHP.chargeRules[i];
                        var expName = ExplosivesToReplace.First(x => x.originalName == chargeRul.ExplosiveName);
                        chargeRul.ExplosiveName = expName.replaced;
                    }
                }
                // Replaces the empty list set at the start; this must happen before the borehole
                // loop, which calculates each charge cylinder against AllChargeRules.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                // Boreholes fill progress 60 to 80. Each hole is built from its record and its
                // JSON columns (boretrack, decks, auxiliary decks, extra detonators), then its
                // length is set and its charge is calculated.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / MainPHP.boreholes.Count);
                    Borehole b = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd,
                    });
                    b.Label = MainPHP.boreholes[i].La;
                    b.Comment = MainPHP.boreholes[i].Co;
                    b.Position = new Vector3(MainPHP.boreholes[i].PX,
                                MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    b.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                    // The voids come from the same deck rows in the same order, so charge k and
                    // void k describe the same deck.
                    b.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                    // Flag columns are integers: only 1 counts as true, so 0, 2 or any other value
                    // is false.
                    b.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    b.Number = MainPHP.boreholes[i].Nu;
                    b.LineNumber = MainPHP.boreholes[i].RN;
                    b.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The type is compared in lower case, so "Buffer" and "BUFFER" both match; an
                    // unmatched string gives a ghost hole, and a null string throws and stops the
                    // load.
                    b.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer :
                             MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;

                    // BD must hold a JSON array of points; an empty array gives an empty measured
                    // track.
                    var lstBoretrack = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);

                    b.BoretrackMeasure = lstBoretrack.Count == 0 ? new List<Vector3>() : lstBoretrack.Select(x => x.toVector3()).ToList();
                    b.BoretrackNumber = MainPHP.boreholes[i].BN;
                    b.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    b.WaterColumn = MainPHP.boreholes[i].WC;
                    b.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    b.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    b.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    b.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                    b.Crushing = MainPHP.boreholes[i].CF;
                    // Called only after the measured track, burden and spacing positions and their
                    // flags are set, since the shape is worked out from the hole's fields at this
                    // point.
                    b.calculateBoretrackShape();
                    var holeDecks = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    b.Deck = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.deck>();
                    if (holeDecks.Count > 0)
                    {
                        for (int j = 0; j < holeDecks.Count; j++)
                        {
                            // Connector and detonator are found by name in the catalogue; a name
                            // with no match leaves that slot null instead of failing.
                            b.Deck.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.deck()
                            {
                                Connector = Main.AllDetonators.Any(x => x.Name == holeDecks[j].con) ? Main.AllDetonators.First(x => x.Name == holeDecks[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(x => x.Name == holeDecks[j].det) ? Main.AllDetonators.First(x => x.Name == holeDecks[j].det).getCopy() : null,
                                detonatingTime = holeDecks[j].dt,
                                Mode = holeDecks[j].mo,
                                Ordem = holeDecks[j].or,

                            });
                            // The deck's detonation time is written onto the deck's detonator as
                            // its in-hole time, so each deck carries its own delay.
                            if (b.Deck.Last().Detonator != null)
                            {
                                b.Deck.Last().Detonator.TimeInhole = holeDecks[j].dt;
                            }
                        }
                    }

                    // Auxiliary decks default to an empty list, so a hole saved without them still
                    // has a usable list.
                    var auxDecks = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    b.DecksAux = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.deckAux>();
                    if (auxDecks.Count > 0)
                    {
                        b.DecksAux = auxDecks.Select(dk => dk.toDeckAux()).ToList();
                    }
                    var extraDetonators = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    // Extra detonators are assigned only when the array is non-empty; otherwise
                    // the property keeps whatever the Borehole constructor gave it.
                    if (extraDetonators.Count > 0)
                    {
                        b.ExtraDetonators = extraDetonators.Select(dk => dk.toExtraDetonator()).ToList();
                    }
                    // An empty detonator name means the hole gets no in-hole detonator. The name
                    // is first mapped through the detonator map, then looked up in the catalogue;
                    // a name that still has no match leaves the hole's detonator unset.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        if (detonatorsToReplace.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            var phpBorehole = MainPHP.boreholes[i];
                            var detonatorname = detonatorsToReplace.First(x => x.originalName == phpBorehole.DN);
                            phpBorehole.DN = detonatorname.replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            var AuxDet = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // Non-electronic types are shared: the hole holds the catalogue object
                            // itself.
                            if (AuxDet.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                b.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                // Electronic detonators get a separate object per hole so each can
                                // carry its own programmed time DT, with surface time 0; DT is
                                // also stored as the hole's detonating time.
                                b.InholeDetonator = new Detonator()
                                {
                                    Name = AuxDet.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0.0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = AuxDet.Price
                                };
                                b.DetonatingTime = MainPHP.boreholes[i].DT;
                            }

                        }
                    }
                    // The hole is added before its length and charge are set, and both calls then
                    // work on that same last entry of the list.
                    Main.getTerrain().BoreholesList.Add(b);
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);

                    // Uses the hole's charge rule code and the rule list assigned above; this
                    // needs the length set on the previous line.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                // Connections fill progress 80 to 90 and must follow the borehole loop, since both
                // ends are found among the loaded holes by Number.
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / MainPHP.connections.Count);
                    // Each First call throws when no match exists, so a connection naming an
                    // unknown hole number or detonator ends the load. The detonator is looked up
                    // by the name as received.
                    Class.Elements_Class.DetonatorAndConnections.Connection connection = new Class.Elements_Class.DetonatorAndConnections.Connection(this.Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                    };
                    // Rewrites the received record's detonator name to its stored name after the
                    // connection object has been built.
                    if (detonatorsToReplace.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        var connect = MainPHP.connections[i];
                        var replacement = detonatorsToReplace.First(x => x.originalName == connect.DN);
                        connect.DN = replacement.replaced;
                    }

                    Main.getTerrain().ListConnections.Add(connection);
                    // update is called only after the connection is in the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Each crest point is stored twice at the same index: as a 0.1-radius sphere in
                // the crest colour and as a plain vector.
                List<PHPVector3> Crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < Crest.Count; i++)
                {
                    Vector3 value = new Vector3((float)Crest[i].X, (float)Crest[i].Y, (float)Crest[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(value, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(value);
                }

                // Toe points follow the same rule as crest points, using the toe colour.
                List<PHPVector3> Toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < Toe.Count; i++)
                {
                    Vector3 value = new Vector3((float)Toe[i].X, (float)Toe[i].Y, (float)Toe[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(value, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(value);
                }

                // The cut-and-expand backup is created fresh, with empty geometry lists and the
                // received bench azimuth, angle and level; the bench colour comes from the current
                // configuration, not from the record.
                Main.backupsForCutAndExpand = new Class.General_Class.backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;

                // Offset data is optional: a null result or an empty Borehole1 list leaves the
                // current offset backup untouched.
                var boreOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                if (boreOffSet != null)
                {
                    if (boreOffSet.Borehole1 != null && boreOffSet.Borehole1.Count > 0)
                    {
                        Main.LineBoreholesOffSetBackup = new Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                        // The offset fields are parallel lists indexed by the position in
                        // Borehole1, so each of the other lists must be at least as long as
                        // Borehole1 or the load stops with an index error.
                        for (int i = 0; i < boreOffSet.Borehole1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber()
                            {
                                boreholeLineNumber = boreOffSet.BoreholeLineNumber[i],
                                v1 = new Vector3(boreOffSet.Borehole1[i].X, boreOffSet.Borehole1[i].Y, boreOffSet.Borehole1[i].Z),
                                v2 = new Vector3(boreOffSet.Borehole2[i].X, boreOffSet.Borehole2[i].Y, boreOffSet.Borehole2[i].Z),
                                vStart = new Vector3(boreOffSet.BoreholeStart[i].X, boreOffSet.BoreholeStart[i].Y, boreOffSet.BoreholeStart[i].Z),
                                boreholeNumber = boreOffSet.BoreholeNumber[i]
                            });
                        }
                        // Offset pairs are read from OffSet1 and OffSet2 at the same index, so
                        // OffSet2 must be at least as long as OffSet1.
                        for (int i = 0; i < boreOffSet.OffSet1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                            {
                                        new Vector3(boreOffSet.OffSet1[i].X, boreOffSet.OffSet1[i].Y, boreOffSet.OffSet1[i].Z) ,
                                        new Vector3(boreOffSet.OffSet2[i].X , boreOffSet.OffSet2[i].Y, boreOffSet.OffSet2[i].Z)
                            });
                        }
                    }
                }

                // Drawn points are rebuilt first because lines and zones find their points by
                // position among them.
                var drawPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < drawPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(drawPoints[i].Position.X, drawPoints[i].Position.Y, drawPoints[i].Position.Z), 0.3f, Main.getXNA(),
                                                                                    new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = drawPoints[i].CircleRadio;
                    // A circle radius under 0.1 drops both circle vertex buffers before
                    // updateCircle runs, so no circle buffers carry over into the update.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                var drawLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < drawLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(drawLines[i].Position1.X, drawLines[i].Position1.Y, drawLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(drawLines[i].Position2.X, drawLines[i].Position2.Y, drawLines[i].Position2.Z);
                    bool useArrow = drawLines[i].UseArrow;
                    // Line ends are matched to drawn points lying within 0.01 of the saved
                    // position; when none matches, First throws and the load stops. With two
                    // candidates in range, the first in the list is used.
                    var pt1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v1) < 0.01f);
                    var pt2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => Vector3.Distance(x.sphere.Position, v2) < 0.01f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(pt1, pt2, Main, useArrow));
                }

                var zoneGeo = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int i = 0; i < zoneGeo.Count; i++)
                {
                    List<DrawPoint> points = new List<DrawPoint>();
                    // For each saved zone point, every drawn point within 0.01 is added. A saved
                    // point with no match is dropped, and two drawn points at the same spot are
                    // both added, so the zone can hold more or fewer points than it was saved
                    // with.
                    for (int j = 0; j < zoneGeo[i].points.Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position,
                                                 new Vector3((float)zoneGeo[i].points[j].X, (float)zoneGeo[i].points[j].Y, (float)zoneGeo[i].points[j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The zone colour is read from the X, Y and Z of a vector, each truncated to
                    // int and taken as red, green and blue.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, points, zoneGeo[i].label,
                                                                                                                                                                     new Microsoft.Xna.Framework.Color((int)zoneGeo[i].color.X, (int)zoneGeo[i].color.Y, (int)zoneGeo[i].color.Z)));
                }

                var rockProperties = new Class.TerrainClass.RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // Convert.ToDateTime parses with the current culture; a string it cannot parse
                // throws and stops the load, while a null string gives DateTime.MinValue.
                var blastInformation = new BlastInformation()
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

                // Rock properties, blast information and fragmentation are assigned together only
                // after all three are built, so a failure while building any of them leaves the
                // previous values in place.
                Main.RockProperties = rockProperties;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = fragmentations;
                Main.eliminateListFragmentation = false;

                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                List<rulerToSave> ListRulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);

                // Rulers are rebuilt against the borehole list loaded above.
                Main.getTerrain().RulerList = WinFormsGraphicsDevice.Class.SaveFiles.rulerToSave.toBeLoaded(ListRulers, Main.getTerrain().BoreholesList);

                // The centre is kept only when both coordinates are above 0.1. For example (0, 0)
                // or (500.0, 0.05) clears it and turns off automatic centre calculation, while
                // (500.0, 300.0) is kept.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1 && Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }

                // Runs last, once every borehole has been added.
                LineBorehole.updateAll(Main);
            }
            catch (Exception ex)
            {
                // Drawing is switched back on so the partly loaded project can still be shown.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }


    }
}
