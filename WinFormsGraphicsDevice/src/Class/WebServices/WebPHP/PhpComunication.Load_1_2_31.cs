/*
 * Rebuilds the open project in Main from a PHPMainClass record in a fixed order: library merge of
 * detonators and explosives, charge rules, boreholes with their decks, connections, crest and toe
 * points, cut-and-expand geometry and offsets, then rock, blast and fragmentation data. Library
 * items whose name clashes with a different existing item are stored under a "(n)" suffix, and
 * each stored item is recorded in a rename list. Charge rules, boreholes and connections rewrite
 * their old names through those lists before looking items up. Later steps find earlier objects by
 * number, name or position, so the order of steps has to be kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Replaces the open project's boreholes, connections, charge rules, crest/toe lines and
        /// cut-and-expand geometry with the data in MainPHP. Detonators and explosives are only
        /// added to the existing libraries, never cleared. Any exception ends the load and is shown
        /// to the user, so a failure partway leaves the project holding whatever had been loaded up
        /// to that point.
        /// </summary>
        void load_1_2_31(PHPMainClass MainPHP)
        {
            try
            {
                // Drawing is switched off while the project lists are swapped out. Only the catch
                // block sets the flag back to true; the success path leaves it false here.
                Main.canIBeDrawed = false;
                // New lists replace the current project's items. AllDetonators and AllExplosives
                // are not reset, so the incoming library is merged into them below.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // An entry is added for every detonator or explosive that gets stored. When no
                // suffix was needed, originalName and replaced are equal. Items skipped as exact
                // duplicates get no entry.
                List<replacedName> replacedDetonatorName = new List<replacedName>();
                List<replacedName> replacedExplosiveName = new List<replacedName>();

                //Load Detonators
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // The detonator pass fills progress 0–20. For example, with 4 detonators the
                    // bar shows 0, 5, 10 and 15.
                    Main.getProgressBarItem().Value = (int)(20 * (double)i / MainPHP.detonators.Count);
                    PHPDetonator d = MainPHP.detonators[i];

                    // An incoming detonator is skipped when one already exists with the same name,
                    // length, scatter, both times and colour. Price and type are not compared. A
                    // skipped detonator's references keep its name and resolve to the existing
                    // entry.
                    if (!Main.AllDetonators.Any(a => a.Name == d.Name && a.Length == d.Length && a.Scatter == d.Scatter && a.TimeInhole == d.TimeInhole && a.TimeSurface == d.TimerSurface && a.Color == generalFunctions.stringToColorXNA(d.Color)))
                    {
                        bool exist = true;
                        int count = 2;
                        string originalName = d.Name;
                        // The first pass tests the unchanged name, then tries "Name(2)", "Name(3)"
                        // and so on. For example, if "Nonel" and "Nonel(2)" already exist, the
                        // loop ends at "Nonel(3)". The new name is written onto the incoming
                        // record itself.
                        while (exist)
                        {
                            if (Main.AllDetonators.Any(a => a.Name == d.Name))
                            {
                                d.Name = originalName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                exist = false;
                            }
                        }
                        replacedDetonatorName.Add(new replacedName()
                        {
                            originalName = originalName,
                            replaced = d.Name
                        });
                        // The type string match is case-sensitive. Any value other than the three
                        // listed strings, including null, becomes Electronic.
                        Main.AllDetonators.Add(new Detonator()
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

                //Load Explosives
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // The explosive pass fills progress 20–40.
                    Main.getProgressBarItem().Value = 20+(int)(20 * (double)i / MainPHP.explosives.Count);
                    PHPExplosive e = MainPHP.explosives[i];
                    // Only name, density, length, weight and width decide whether an explosive is
                    // already present. Price, Rws, type and Crushing are ignored.
                    if (!Main.AllExplosives.Any(a => a.ExplosiveName == e.Name && a.Density == e.Density && a.Length == e.Length && a.Weight == e.Weight && a.Width == e.Width))
                    {
                        bool exist = true;
                        int count = 2;
                        string originalName = e.Name;
                        // Clashing names get the same "(n)" suffix scheme as detonators.
                        while (exist)
                        {
                            if (Main.AllExplosives.Any(a => a.ExplosiveName == e.Name))
                            {
                                e.Name = originalName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                exist = false;
                            }
                        }
                        replacedExplosiveName.Add(new replacedName()
                        {
                            originalName = originalName,
                            replaced = e.Name
                        });
                        // "bulk" and "cartridge" are matched exactly; every other type string
                        // becomes booster.
                        Main.AllExplosives.Add(new Explosives()
                        {
                            Density = e.Density,
                            ExplosiveName = e.Name,
                            Length = e.Length,
                            Price = e.Price,
                            Rws = e.Rws,
                            TypeExplosive = e.Type == "bulk" ? Explosives.typeOfExplosive.bulk : (e.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster),
                            Weight = e.Weight,
                            Width = e.Width,
                            Crushing=e.Crushing
                        });
                    }
                }

                //Load Charging rules
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    // The charge-rule pass fills progress 40–60.
                    Main.getProgressBarItem().Value = 40 + (int)(20 * (double)i / MainPHP.chargeRules.Count);
                    // A rule naming an explosive that was stored gets that stored name, which may
                    // carry a suffix. This must happen before the rules are converted to
                    // ChargeRule objects.
                    if (replacedExplosiveName.Any(a => a.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        PHPChargeRule phpChargeRule = MainPHP.chargeRules[i];
                        replacedName replacement = replacedExplosiveName.First(a => a.originalName == phpChargeRule.ExplosiveName);
                        phpChargeRule.ExplosiveName = replacement.replaced;
                    }
                }
                // Replaces the rule list assigned at the top of the method.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                //Load Boreholes
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // The borehole pass fills progress 60–80.
                    Main.getProgressBarItem().Value = 60 + (int)(20 * (double)i / MainPHP.boreholes.Count);
                    // Angle, azimuth, diameter, stemming and subdrilling come from the
                    // configuration object. The other fields are assigned one by one afterwards.
                    Borehole b = new Borehole(new DefaultBoreholeConfig()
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
                    // The deck rows whose BN equals this hole's Nu are taken in DP order. The same
                    // rows produce both the charge list and the void list.
                    b.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                    b.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                    // Integer flags map to true only when they equal 1; any other value gives
                    // false.
                    b.FirstBorehole = (MainPHP.boreholes[i].Fi == 1);
                    b.Number = MainPHP.boreholes[i].Nu;
                    b.LineNumber = MainPHP.boreholes[i].RN;
                    b.ChargeRuleCode = MainPHP.boreholes[i].CR;

                    // The type text is lowercased before comparing, and an unrecognised type
                    // becomes Ghost. A null type throws here and the catch block ends the load.
                    b.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production :
                    (MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : (MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost));

                    // BD holds a JSON array of track points, which are cast to float. An empty
                    // array yields an empty measure list.
                    List<PHPVector3> boreTrack = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    b.BoretrackMeasure = boreTrack.Count == 0 ? new List<Vector3>() : boreTrack.Select(a => new Vector3((float)a.X, (float)a.Y, (float)a.Z)).ToList();

                    b.BoretrackNumber = MainPHP.boreholes[i].BN;
                    b.BoretrackAzimuth = MainPHP.boreholes[i].BA;

                    b.WaterColumn = MainPHP.boreholes[i].WC;

                    b.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    b.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    b.UseBurdenVectorPosition = (MainPHP.boreholes[i].UBP == 1);
                    b.UseSpacingVectorPostion = (MainPHP.boreholes[i].USP == 1);
                    b.Crushing = MainPHP.boreholes[i].CF;

                    // Called only after the measured track, its number and azimuth, and the burden
                    // and spacing positions are set.
                    b.calculateBoretrackShape();

                    // Deck connectors and detonators are looked up in the library by name; a name
                    // with no match gives null. These names are not passed through the detonator
                    // rename list, unlike DN below.
                    var HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    b.Deck = new List<deck>();
                    if (HoleDeckData.Count > 0)
                    {
                        for (int j = 0; j < HoleDeckData.Count; j++)
                        {
                            b.Deck.Add(new deck()
                            {
                               Connector= Main.AllDetonators.Any(a=>a.Name== HoleDeckData[j].con)? Main.AllDetonators.First(a => a.Name == HoleDeckData[j].con).getCopy():null,
                               Detonator= Main.AllDetonators.Any(a => a.Name == HoleDeckData[j].det) ? Main.AllDetonators.First(a => a.Name == HoleDeckData[j].det).getCopy() : null,
                               Mode = HoleDeckData[j].mo,
                               detonatingTime=HoleDeckData[j].dt,
                               Ordem= HoleDeckData[j].or
                            });

                            // A deck's detonator takes its in-hole time from the deck's dt, not
                            // from the library value.
                            if (b.Deck.Last().Detonator != null)
                                b.Deck.Last().Detonator.TimeInhole =HoleDeckData[j].dt;
                        }
                    }

                    // The auxiliary deck list starts empty and is replaced only when the JSON
                    // holds entries.
                    var HoleDeckAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    b.DecksAux = new List<deckAux>();

                    if (HoleDeckAux.Count > 0)
                    {
                        b.DecksAux = HoleDeckAux.Select(dk => dk.toDeckAux()).ToList();
                    }


                    //DECKS V2

                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // DN is rewritten to the stored name first, so a detonator renamed during
                        // the merge is still found.
                        if (replacedDetonatorName.Any(a => a.originalName == MainPHP.boreholes[i].DN))
                        {
                            PHPBorehole phpBorehole = MainPHP.boreholes[i];
                            replacedName replacement = replacedDetonatorName.First(a => a.originalName == phpBorehole.DN);
                            phpBorehole.DN = replacement.replaced;
                        }

                        // If no library detonator has this name, InholeDetonator is left as the
                        // constructor set it.
                        if (Main.AllDetonators.Any(a => a.Name == MainPHP.boreholes[i].DN))
                        {
                            Detonator detonat = Main.AllDetonators.First(a => a.Name == MainPHP.boreholes[i].DN);

                            // A non-electronic detonator is assigned as the library object itself.
                            // An electronic one is rebuilt with only name, price and the hole's
                            // own DT as in-hole time, and the hole's DetonatingTime is set to the
                            // same DT.
                            if (detonat.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                b.InholeDetonator = Main.AllDetonators.First(a => a.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                b.InholeDetonator = new Detonator()
                                {
                                    Name = detonat.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = detonat.Price
                                };
                                b.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }

                    // The hole is added before its length and charge are updated, because those
                    // two calls reach it through Last().
                    Main.getTerrain().BoreholesList.Add(b);


                    // The stored length is applied first. The charge is then computed from
                    // ChargeRuleCode against the rule list loaded above, so rules must be loaded
                    // before boreholes.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);


                }


                //Load Connections
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // Connections fill progress 80–90; no later step moves the bar.
                    Main.getProgressBarItem().Value = 80 + (int)(10 * (double)i/ MainPHP.connections.Count);
                    // The rename is written onto the incoming record before the connection's
                    // detonator is looked up, so a renamed detonator is found by its stored name.
                    if (replacedDetonatorName.Any(a => a.originalName == MainPHP.connections[i].DN))
                    {
                        PHPConnection phpConnection = MainPHP.connections[i];
                        replacedName replacement = replacedDetonatorName.First(a => a.originalName == phpConnection.DN);
                        phpConnection.DN = replacement.replaced;
                    }
                    // Both boreholes are found by Number and the detonator by name, using First. A
                    // missing hole or detonator throws, and the catch block ends the load, so
                    // connections need every borehole loaded first.
                    Connection c = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(a => a.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(a => a.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(a => a.Name == MainPHP.connections[i].DN)
                    };

                    // update() runs only after the connection is in the terrain list.
                    Main.getTerrain().ListConnections.Add(c);
                    Main.getTerrain().ListConnections.Last().update();
                }




                //Load Blast General Information
                var crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                // Each crest point is stored twice: as a 0.1-radius sphere in the crest colour and
                // as a plain vector. The two lists stay index-aligned.
                for (int i = 0; i < crest.Count; i++)
                {
                    Vector3 v = new Vector3((float)crest[i].X, (float)crest[i].Y, (float)crest[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(v);
                }
                // Toe points are loaded the same way as crest points, using the toe colour.
                var toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < toe.Count; i++)
                {
                    Vector3 v = new Vector3((float)toe[i].X, (float)toe[i].Y, (float)toe[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                }


                //Load Project Geometrical functions and backup CUT AND EXPAND


                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                // Cut-and-expand backups are rebuilt from empty lists of lines, points and zones.
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();

                // Bench azimuth, angle and level come from the file. The bench colour comes from
                // the current configuration.
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;


                //OFFSETS

                boreholesOffSetToSave loadingOffsets = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                // The offset backup is rebuilt only when the JSON gives a non-empty Borehole1
                // list; otherwise the existing LineBoreholesOffSetBackup is kept. One index i is
                // used across BoreholeLineNumber, Borehole1, Borehole2, BoreholeStart and
                // BoreholeNumber, so those lists are read in parallel.
                if (loadingOffsets != null)
                {
                    if (loadingOffsets.Borehole1 != null && loadingOffsets.Borehole1.Count > 0)
                    {
                        Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                        for (int i = 0; i < loadingOffsets.Borehole1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                            {
                                boreholeLineNumber = loadingOffsets.BoreholeLineNumber[i],
                                v1 = new Vector3(loadingOffsets.Borehole1[i].X, loadingOffsets.Borehole1[i].Y, loadingOffsets.Borehole1[i].Z),
                                v2 = new Vector3(loadingOffsets.Borehole2[i].X, loadingOffsets.Borehole2[i].Y, loadingOffsets.Borehole2[i].Z),
                                vStart = new Vector3(loadingOffsets.BoreholeStart[i].X, loadingOffsets.BoreholeStart[i].Y, loadingOffsets.BoreholeStart[i].Z),
                                boreholeNumber = loadingOffsets.BoreholeNumber[i]
                            });
                        }

                        // Each OffSet1/OffSet2 pair becomes one two-point entry in offSets.
                        for (int i = 0; i < loadingOffsets.OffSet1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                            {
                                new Vector3(loadingOffsets.OffSet1[i].X, loadingOffsets.OffSet1[i].Y, loadingOffsets.OffSet1[i].Z),
                                new Vector3(loadingOffsets.OffSet2[i].X, loadingOffsets.OffSet2[i].Y, loadingOffsets.OffSet2[i].Z),
                            });
                        }
                    }
                }

                // Draw points are created with a 0.3 size and a fixed colour, then given the
                // stored circle radius.
                var loadGeometricalPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < loadGeometricalPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(loadGeometricalPoints[i].Position.X, loadGeometricalPoints[i].Position.Y, loadGeometricalPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = loadGeometricalPoints[i].CircleRadio;

                    // When the radius is below 0.1, both circle vertex buffers are set to null
                    // before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }


                var loadGeometricalLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < loadGeometricalLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(loadGeometricalLines[i].Position1.X, loadGeometricalLines[i].Position1.Y, loadGeometricalLines[i].Position1.Z);
                    Vector3 v2= new Vector3(loadGeometricalLines[i].Position2.X, loadGeometricalLines[i].Position2.Y, loadGeometricalLines[i].Position2.Z);
                    bool useArrow = loadGeometricalLines[i].UseArrow;

                    // Each line endpoint is matched to an already loaded draw point within 0.01 of
                    // the stored position, so points must load before lines. First throws if no
                    // point is that close.
                    DrawPoint d1 = Main.backupsForCutAndExpand.geometricalPoints.First(a => Vector3.Distance(a.sphere.Position, v1) < 0.01f);
                    DrawPoint d2 = Main.backupsForCutAndExpand.geometricalPoints.First(a => Vector3.Distance(a.sphere.Position, v2) < 0.01f);

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(d1, d2, Main, useArrow));
                }

                var loadGeometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int i = 0; i < loadGeometricalZones.Count; i++)
                {
                    List<DrawPoint> points = new List<DrawPoint>();
                    // Every draw point within 0.01 of a zone vertex is added, in the zone's vertex
                    // order. A vertex can therefore match zero points or several.
                    for (int j = 0; j < loadGeometricalZones[i].points.Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)loadGeometricalZones[i].points[j].X, (float)loadGeometricalZones[i].points[j].Y, (float)loadGeometricalZones[i].points[j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The stored colour vector's X, Y and Z are cast to int and used as red, green
                    // and blue.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(a => a.sphere.Position).ToList(), Main, points, loadGeometricalZones[i].label, new Color((int)loadGeometricalZones[i].color.X, (int)loadGeometricalZones[i].color.Y, (int)loadGeometricalZones[i].color.Z)));
                }


                RockProperties rockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                BlastInformation blast = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.Date),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName,
                };

                List<Fragmentation> ListFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                // Rock, blast and fragmentation data are assigned to Main together, only after all
                // parsing above has succeeded.
                Main.RockProperties = rockProperties;
                Main.BlastInformation = blast;
                Main.ListFragmentation = ListFragmentation;
                Main.eliminateListFragmentation = false;

                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                // The blast centre is kept only when both X and Y exceed 0.1. For example, (0, 0)
                // or (500.2, 0.05) is cleared, and automatic centre calculation is then switched
                // off.
                if(!(Main.getTerrain().CenterOfBlast[0]>0.1&& Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }

                // Run last, once all boreholes are in the terrain list.
                LineBorehole.updateAll(Main);
            }
            catch (Exception ex)
            {
                // Any exception from the steps above lands here. Items loaded before the failure
                // stay in the project.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }
    }
}
