/*
 * Rebuilds the open blast design from a PHPMainClass payload that the web service delivers,
 * writing everything into the shared Main object. Detonators and explosives are merged into Main's
 * existing catalogues, while charge rules, boreholes, connections, crest and toe, geometric
 * backups, offsets, rock, site and fragmentation data are replaced. The order of the steps
 * matters: boreholes look up detonators and charge rules loaded before them, connections look up
 * boreholes by Number, and lines and zones look up points loaded before them. Many fields arrive
 * as JSON strings and are deserialized with Newtonsoft.Json along the way. Any exception stops the
 * load at that point, leaves whatever was already built in place, and reports the message in a
 * dialog.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using RFID_dll;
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
using Detonator = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {

        #region LOAD 1.2.34
        /// <summary>
        /// The progress bar moves through fixed bands: detonators 0–20, explosives 20–40, charge
        /// rules 40–60, boreholes 60–80 and connections 80–90.
        /// </summary>
        private void load_1_2_34(PHPMainClass MainPHP)
        {

            // The whole load sits in one try block, so a failure in any section skips every later
            // section, including the final line update.
            try
            {
                // Drawing is turned off before any list is swapped, so a redraw does not run over
                // a terrain that is only half rebuilt.
                Main.canIBeDrawed = false;

                // Boreholes, connections, charge rules and the crest and toe lists are replaced
                // with empty lists, and their earlier contents are dropped. The detonator and
                // explosive catalogues are not cleared here and keep their current entries.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Microsoft.Xna.Framework.Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Microsoft.Xna.Framework.Vector3>();

                // These local lists pair each incoming name with the name it was stored under.
                // Later sections use them to remap references from charge rules, boreholes and
                // connections.
                List<replacedName> replacedDetonatorsNames = new List<replacedName>();
                List<replacedName> replacedExplosivesNames = new List<replacedName>();

                //DETONATORS
                {
                    for (int i = 0; i < MainPHP.detonators.Count; i++)
                    {
                        // Example: with 5 detonators, index 2 gives (int)(20.0 * 2 / 5) = 8. On an
                        // empty list the loop body never runs, so the count is never a zero
                        // divisor.
                        Main.getProgressBarItem().Value = (int)(20.0 * i / MainPHP.detonators.Count);
                        var phpDetonator = MainPHP.detonators[i];

                        // A detonator whose name already exists in the catalogue is skipped.
                        // References to that name then resolve to the existing catalogue entry,
                        // and no replacedName record is made for it.
                        if (!Main.AllDetonators.Any(x => x.Name == phpDetonator.Name))
                        {
                            bool continuar = true;
                            int count = 2;
                            string originalName = phpDetonator.Name;

                            while (continuar)
                            {
                                if (Main.AllDetonators.Any(x => x.Name == phpDetonator.Name))
                                {
                                    phpDetonator.Name = originalName + "(" + count + ")";
                                    count++;
                                }
                                else
                                {
                                    continuar = false;
                                }
                            }

                            // The pair is recorded for every detonator added in this section, so
                            // the borehole step can look it up by original name.
                            replacedDetonatorsNames.Add(new replacedName()
                            {
                                originalName = originalName,
                                replaced = phpDetonator.Name
                            });

                            // The type match is exact and case-sensitive: "DualDelay",
                            // "SurfaceConnector" and "InHoleDelay" map to their types, and any
                            // other text, including an empty string, becomes Electronic.
                            // TimerSurface from the payload feeds TimeSurface.
                            Main.AllDetonators.Add(new Detonator()
                            {
                                Color = Class.General_Class.generalFunctions.stringToColorXNA(phpDetonator.Color),
                                Length = phpDetonator.Length,
                                Name = phpDetonator.Name,
                                Price = phpDetonator.Price,
                                Scatter = phpDetonator.Scatter,
                                TimeInhole = phpDetonator.TimeInhole,
                                TimeSurface = phpDetonator.TimerSurface,
                                TypeDetonator = phpDetonator.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay :
                                phpDetonator.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector :
                                phpDetonator.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : Detonator.typeOfDetonator.Electronic
                            });
                        }
                    }
                }

                //EXPLOSIVES
                {
                    for (int i = 0; i < MainPHP.explosives.Count; i++)
                    {
                        // Example: with 4 explosives, index 3 gives 20 + 20.0 * 3 / 4 = 35.
                        Main.getProgressBarItem().Value = (int)(20 + 20.0 * i / MainPHP.explosives.Count);
                        var phpExplosive = MainPHP.explosives[i];
                        // As with detonators, an explosive whose name is already in the catalogue
                        // is not added again.
                        if (!Main.AllExplosives.Any(x => x.ExplosiveName == phpExplosive.Name))
                        {
                            bool continuar = true;
                            int count = 2;
                            string originalName = phpExplosive.Name;

                            while (continuar)
                            {
                                if (Main.AllExplosives.Any(x => x.ExplosiveName == phpExplosive.Name))
                                {
                                    phpExplosive.Name = originalName + "(" + count + ")";
                                    count++;
                                }
                                else
                                {
                                    continuar = false;
                                }
                            }

                            replacedExplosivesNames.Add(new replacedName()
                            {
                                originalName = originalName,
                                replaced = phpExplosive.Name
                            });

                            // The type match is case-sensitive: "bulk" and "cartridge" map
                            // directly, and any other text becomes booster.
                            Main.AllExplosives.Add(new Explosives()
                            {
                                Density = phpExplosive.Density,
                                ExplosiveName = phpExplosive.Name,
                                Length = phpExplosive.Length,
                                Price = phpExplosive.Price,
                                Rws = phpExplosive.Rws,
                                TypeExplosive = phpExplosive.Type == "bulk" ? Explosives.typeOfExplosive.bulk :
                                phpExplosive.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                                Weight = phpExplosive.Weight,
                                Width = phpExplosive.Width,
                                Crushing = phpExplosive.Crushing,
                            });
                        }
                    }
                }

                //CHARGE RULES
                {
                    {
                        for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                        {
                            Main.getProgressBarItem().Value = (int)(40 + 20.0 * i / MainPHP.chargeRules.Count);
                            // A rule that names an explosive recorded in replacedExplosivesNames
                            // is given the recorded name before conversion. This changes the
                            // incoming rule object itself.
                            if (replacedExplosivesNames.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                            {
                                var phpChargeRule = MainPHP.chargeRules[i];
                                phpChargeRule.ExplosiveName = replacedExplosivesNames.First(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                            }
                        }

                        // The converted list replaces Main.AllChargeRules with one ChargeRule per
                        // incoming rule, in the same order, so the boreholes below can find their
                        // ChargeRuleCode in it.
                        Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();
                    }

                    for (int i = 0; i < MainPHP.boreholes.Count; i++)
                    {
                        // Example: with 10 boreholes, index 5 gives 60 + 20.0 * 5 / 10 = 70.
                        Main.getProgressBarItem().Value = (int)(60 + 20.0 * i / MainPHP.boreholes.Count);

                        // Angle, azimuth, diameter, stemming and subdrilling come from An, Az, Di,
                        // St and Sd through the config object given to the constructor. Every
                        // other field is assigned after construction.
                        var Furo = new
                        Borehole(new DefaultBoreholeConfig()
                        {
                            Angle = MainPHP.boreholes[i].An,
                            Azimuth = MainPHP.boreholes[i].Az,
                            Diameter = MainPHP.boreholes[i].Di,
                            Stemming = MainPHP.boreholes[i].St,
                            Subdrilling = MainPHP.boreholes[i].Sd
                        });

                        Furo.Label = MainPHP.boreholes[i].La;
                        Furo.Comment = MainPHP.boreholes[i].Co;
                        Furo.Position = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                        // Deck rows belong to a hole when their BN equals the hole's Nu, and they
                        // are sorted by DP. The charge list and the void list are built from the
                        // same filtered rows, so both have the same count and order.
                        Furo.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();

                        Furo.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();

                        // Fi, UBP and USP are integer flags, and only the value 1 counts as true.
                        Furo.FirstBorehole = MainPHP.boreholes[i].Fi == 1 ? true : false;
                        Furo.Number = MainPHP.boreholes[i].Nu;
                        Furo.LineNumber = MainPHP.boreholes[i].RN;
                        Furo.ChargeRuleCode = MainPHP.boreholes[i].CR;

                        // Ty is lower-cased before the match, so "Production" and "PRODUCTION"
                        // both become Production. Any text other than production, buffer or
                        // contour becomes Ghost. A null Ty throws and ends the load in the catch.
                        Furo.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production :
                        MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer :
                        MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;

                        // BD must hold a JSON array of points. An empty array gives an empty
                        // measure list, and each component is cast to float for the XNA vector.
                        List<PHPVector3> PHP_boretrack = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                        Furo.BoretrackMeasure = PHP_boretrack.Count == 0 ? new List<Vector3>() : PHP_boretrack.Select(p => new Vector3((float)p.X, (float)p.Y, (float)p.Z)).ToList();

                        Furo.BoretrackNumber = MainPHP.boreholes[i].BN;
                        Furo.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                        Furo.WaterColumn = MainPHP.boreholes[i].WC;

                        Furo.PositionBurden = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                        Furo.PositionSpacing = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                        Furo.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1 ? true : false;
                        Furo.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1 ? true : false;
                        Furo.Crushing = MainPHP.boreholes[i].CF;

                        // The boretrack shape is calculated only after position, geometry,
                        // boretrack measure and the burden and spacing fields have all been
                        // assigned.
                        Furo.calculateBoretrackShape();

                        var DecksPHP = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                        // Deck is reset to an empty list for every hole, even when De holds an
                        // empty array.
                        Furo.Deck = new List<Class.Elements_Class.Borehole.deck>();
                        if (DecksPHP.Count > 0)
                        {
                            for (int j = 0; j < DecksPHP.Count; j++)
                            {
                                // Connector and detonator names are matched exactly against the
                                // catalogue. A matched entry is stored through getCopy, and a
                                // missing name leaves the slot null.
                                Furo.Deck.Add(new Class.Elements_Class.Borehole.deck()
                                {
                                    Connector = Main.AllDetonators.Any(x => x.Name == DecksPHP[j].con) ? Main.AllDetonators.First(x => x.Name == DecksPHP[j].con).getCopy() : null,
                                    Detonator = Main.AllDetonators.Any(x => x.Name == DecksPHP[j].det) ? Main.AllDetonators.First(x => x.Name == DecksPHP[j].det).getCopy() : null,
                                    detonatingTime = DecksPHP[j].dt,
                                    Mode = DecksPHP[j].mo,
                                    Ordem = DecksPHP[j].or
                                });
                                // The deck's detonating time overwrites the in-hole time on the
                                // object returned by getCopy, not on the catalogue entry itself.
                                if (Furo.Deck.Last().Detonator != null)
                                    Furo.Deck.Last().Detonator.TimeInhole = DecksPHP[j].dt;
                            }
                        }

                        // DecksAux always starts as an empty list and is replaced only when DeA
                        // holds at least one entry.
                        var DecksAuxPHP = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                        Furo.DecksAux = new List<Class.Elements_Class.Borehole.deckAux>();
                        if (DecksAuxPHP.Count > 0)
                        {
                            Furo.DecksAux = DecksAuxPHP.Select(dk => dk.toDeckAux()).ToList();
                        }

                        // ExtraDetonators is assigned only when ED holds entries. Otherwise it
                        // keeps whatever value the Borehole constructor gave it.
                        var ExtraPHP = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                        if (ExtraPHP.Count > 0)
                        {
                            Furo.ExtraDetonators = ExtraPHP.Select(dk => dk.toExtraDetonator()).ToList();
                        }

                        //DETONATORES
                        if (MainPHP.boreholes[i].DN != "")
                        {
                            //Procuro o replaced deste detonador
                            if (replacedDetonatorsNames.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                            {
                                // A borehole detonator name recorded in replacedDetonatorsNames is
                                // swapped for its stored name before the catalogue lookup that
                                // follows.
                                MainPHP.boreholes[i].DN = replacedDetonatorsNames.First(x => x.originalName == MainPHP.boreholes[i].DN).replaced;
                            }

                            // If no catalogue detonator has this name, InholeDetonator and
                            // DetonatingTime are left untouched.
                            if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                            {
                                var detonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);

                                if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                                {
                                    // A non-electronic hole points at the catalogue object itself,
                                    // so every hole using that detonator shares the same instance.
                                    Furo.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                                }
                                else
                                {
                                    // An electronic hole gets its own Detonator object carrying
                                    // only its name, type, price, a surface time of 0 and this
                                    // hole's DT as its in-hole time. Each hole therefore keeps its
                                    // own timing, and DetonatingTime is set to the same DT.
                                    Furo.InholeDetonator = new Detonator()
                                    {
                                        Name = detonator.Name,
                                        TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                        TimeSurface = 0.0,
                                        TimeInhole = MainPHP.boreholes[i].DT,
                                        Price = detonator.Price
                                    };

                                    Furo.DetonatingTime = MainPHP.boreholes[i].DT;
                                }
                            }
                        }

                        // The hole is added to the terrain first. Its length is then set from Le,
                        // and only after that is the charge cylinder computed against the rules
                        // loaded above.
                        Main.getTerrain().BoreholesList.Add(Furo);
                        Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                        ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);

                    }
                }

                //CONNECTIONS
                {
                    for (int i = 0; i < MainPHP.connections.Count; i++)
                    {
                        // Connections use the 80–90 band. Example: with 20 connections, index 10
                        // gives 80 + 10.0 * 10 / 20 = 85.
                        Main.getProgressBarItem().Value = (int)(80 + 10.0 * i / MainPHP.connections.Count);
                        // Each First call throws when no borehole has Number B1 or B2, or when no
                        // catalogue detonator has the name DN. Any of these ends the load through
                        // the catch, so boreholes must already be in the list.
                        Connection connection = new Connection(Main)
                        {
                            Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                            Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                            Main = Main,
                            Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                        };

                        if (replacedDetonatorsNames.Any(x => x.originalName == MainPHP.connections[i].DN))
                        {
                            MainPHP.connections[i].DN = replacedDetonatorsNames.First(x => x.originalName == MainPHP.connections[i].DN).replaced;
                        }

                        // update is called on each connection once it has been added to the
                        // terrain list.
                        Main.getTerrain().ListConnections.Add(connection);
                        Main.getTerrain().ListConnections.Last().update();

                    }
                }

                //CREST AND TOE
                var Crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                // Crest is JSON for a list of points. Each point becomes a 0.1-radius sphere in
                // the crest colour and a raw vector, and the two lists stay index-aligned.
                for (int i = 0; i < Crest.Count; i++)
                {
                    var v = new Vector3((float)Crest[i].X, (float)Crest[i].Y, (float)Crest[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(v);


                }

                var Toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                // The toe points follow the same pairing as the crest points, using the toe
                // colour.
                for (int i = 0; i < Toe.Count; i++)
                {
                    var v = new Vector3((float)Toe[i].X, (float)Toe[i].Y, (float)Toe[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                }

                //Backup to use when cut or expand the bench
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                // The cut-and-expand backup is created fresh, with empty lists for lines, points
                // and zones. Its bench azimuth, angle and altitude come from the payload, and its
                // colour comes from the configured bench bottom colour.
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;

                //OFFSET LINES
                {
                    // The offset JSON may be null, may have a null Borehole1 list, or may have an
                    // empty one. In any of these cases, LineBoreholesOffSetBackup is left with the
                    // value it already had.
                    boreholesOffSetToSave boreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);

                    if (boreholesOffSet != null && boreholesOffSet.Borehole1 != null && boreholesOffSet.Borehole1.Count > 0)
                    {
                        Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                        // The offset data comes as parallel lists read by the same index.
                        // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber must
                        // each be at least as long as Borehole1, or the indexer throws.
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

                        // Each OffSet1 entry is paired with the OffSet2 entry at the same index to
                        // form a two-point segment.
                        for (int i = 0; i < boreholesOffSet.OffSet1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                            {
                                new Vector3(boreholesOffSet.OffSet1[i].X, boreholesOffSet.OffSet1[i].Y, boreholesOffSet.OffSet1[i].Z),
                                new Vector3(boreholesOffSet.OffSet2[i].X, boreholesOffSet.OffSet2[i].Y, boreholesOffSet.OffSet2[i].Z)

                            });
                        }
                    }
                }

                //Geometrical points draw
                var PointsList = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                // Every point is drawn at size 0.3 in the fixed colour (178, 58, 0), and its
                // circle radius comes from CircleRadio.
                for (int i = 0; i < PointsList.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Microsoft.Xna.Framework.Vector3(PointsList[i].Position.X,
                                PointsList[i].Position.Y, PointsList[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));

                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = PointsList[i].CircleRadio;
                    // A radius below 0.1 counts as no circle, so both circle vertex buffers are
                    // cleared before updateCircle runs. Example: 0.05 clears them, while 0.1 keeps
                    // them.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                //Geometrical lines draw
                var LinesList = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);

                // Lines are rebuilt only after every point exists, because their endpoints must be
                // found among those points.
                for (int i = 0; i < LinesList.Count; i++)
                {
                    Vector3 v1 = new Vector3(LinesList[i].Position1.X, LinesList[i].Position1.Y, LinesList[i].Position1.Z);
                    Vector3 v2 = new Vector3(LinesList[i].Position2.X, LinesList[i].Position2.Y, LinesList[i].Position2.Z);
                    bool useArrow = LinesList[i].UseArrow;

                    // Endpoints are matched by exact vector equality with a point's sphere
                    // position. An endpoint with no point at exactly that position makes First
                    // throw.
                    DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v1);
                    DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v2);

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
                }

                //Geometrical Zones draw
                var Temp_Zones_List = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                // Each zone vertex is compared against every point, and any point within 0.01 of
                // it joins the zone. If two points lie that close together, both are added for one
                // vertex. A vertex with no nearby point adds nothing.
                for (int i = 0; i < Temp_Zones_List.Count; i++)
                {
                    List<DrawPoint> TempPoints = new List<DrawPoint>();
                    for (int j = 0; j < Temp_Zones_List[i].points.Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Microsoft.Xna.Framework.Vector3((float)Temp_Zones_List[i].points[j].X,
                                    (float)Temp_Zones_List[i].points[j].Y, (float)Temp_Zones_List[i].points[j].Z)) < 0.01f)
                            {
                                TempPoints.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }

                    }
                    // The zone's outline is taken from the matched points' positions, in the order
                    // they were matched. The colour's X, Y and Z become the red, green and blue
                    // components after an int cast.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(TempPoints.Select(x => x.sphere.Position).ToList(),
                        Main, TempPoints, Temp_Zones_List[i].label, new Microsoft.Xna.Framework.Color((int)Temp_Zones_List[i].color.X, (int)Temp_Zones_List[i].color.Y, (int)Temp_Zones_List[i].color.Z)));
                }

                // Rock and site data are built into local objects first and assigned to Main only
                // after the fragmentation JSON has also parsed.
                RockProperties temp_RockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                BlastInformation temp_BlastInformation = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.Date),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName
                };

                // The fragmentation list is deserialized directly into Fragmentation objects and
                // stored as-is.
                List<Fragmentation> temp_ListFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                Main.RockProperties = temp_RockProperties;
                Main.BlastInformation = temp_BlastInformation;
                Main.ListFragmentation = temp_ListFragmentation;
                Main.eliminateListFragmentation = false;
                // CenterX and CenterY form the blast centre as a two-element list.
                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                // The centre is kept only when both coordinates are above 0.1. Example: (500,
                // 0.05) or (0, 0) empties the list and turns off automatic vibration-centre
                // calculation.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1 && Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }

                // Borehole lines are refreshed last, after every borehole and connection is in
                // place.
                LineBorehole.updateAll(Main);
            }
            catch (Exception ex)
            {
                // The failure path turns drawing back on before showing the error, so the partly
                // loaded design can still be drawn. The success path leaves the flag as it was set
                // at the start.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
