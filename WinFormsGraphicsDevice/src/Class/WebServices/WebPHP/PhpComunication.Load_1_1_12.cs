/*
 * Rebuilds the whole blast scene in Main from one PHPMainClass payload: the terrain's boreholes
 * and connections, charge rules, crest and toe, cut-and-expand backups, rock and blast
 * information, and fragmentation. Detonators and explosives are merged first, with each newly
 * added name recorded in a replacement map. Charge rules are built next, then boreholes, which use
 * those rules and detonators. Connections come after that, since they look up boreholes by number
 * and detonators by name. Several fields hold JSON text that is deserialized in place, and the
 * progress bar is stepped from 0 to 90 as each section runs.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Database;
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
        /// Load steps run in a fixed order because later steps read what earlier ones stored in
        /// Main, such as rules, detonators, boreholes and drawn points. Most lookups use First,
        /// which throws InvalidOperationException when nothing matches, so a payload that refers to
        /// a missing borehole, detonator or point stops the load partway.
        /// </summary>
        private void load_1_1_12(PHPMainClass MainPHP)
        {
            // Drawing is turned off before any terrain list is replaced, and it stays off for the
            // rest of this method.
            Main.canIBeDrawed = false;
            // Terrain boreholes, connections, charge rules and crest/toe points are replaced by
            // new empty lists, so a load discards the previous scene. AllDetonators and
            // AllExplosives are not cleared, so loaded items are added to the ones already there.
            Main.getTerrain().BoreholesList = new List<Borehole>();
            Main.getTerrain().ListConnections = new List<Connection>();
            Main.AllChargeRules = new List<ChargeRule>();
            Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
            Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
            Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
            Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
            List<replacedName> detonatorReplaceds = new List<replacedName>();
            List<replacedName> replacedNameExplosives = new List<replacedName>();

            // Each section owns a band of the progress bar. Detonators use 0–20, explosives 20–40,
            // charge rules 40–60, boreholes 60–80 and connections 80–90. For example, borehole 5
            // of 10 gives 60 + (int)(100 / 10.0) = 70. An empty list skips its loop, so the
            // division by its count never runs.
            for (int i = 0; i < MainPHP.detonators.Count; i++)
            {
                Main.getProgressBarItem().Value = (int)((20 * i) / (double)MainPHP.detonators.Count);
                PHPDetonator d = MainPHP.detonators[i];
                // Only detonators whose name is not already in AllDetonators are added. For a name
                // that is already present, the existing entry is kept, and later lookups by that
                // name find it.
                if (!Main.AllDetonators.Any(h => h.Name == d.Name))
                {
                    bool changed = true;
                    int number = 2;
                    string beforeName = d.Name;
                    while (changed)
                    {
                        if (Main.AllDetonators.Any(h => h.Name == d.Name))
                        {
                            d.Name = beforeName + "(" + number.ToString() + ")";
                            number = number + 1;
                        }
                        else
                        {
                            changed = false;
                        }
                    }

                    // Each added detonator stores an original-to-stored name pair. Boreholes and
                    // connections later map their saved detonator name through these pairs.
                    detonatorReplaceds.Add(new replacedName()
                    {
                        originalName = beforeName,
                        replaced = d.Name
                    });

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
                        d.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay
                        : Detonator.typeOfDetonator.Electronic
                    }
                    );
                }
            }

            for (int i = 0; i < MainPHP.explosives.Count; i++)
            {
                Main.getProgressBarItem().Value = 20 + (int)((20 * i) / (double)MainPHP.explosives.Count);
                PHPExplosive e = MainPHP.explosives[i];
                // Explosives follow the same rule as detonators: a name already in AllExplosives
                // keeps its existing entry, and each added one records a name pair for the charge
                // rules.
                if (!Main.AllExplosives.Any(h => h.ExplosiveName == e.Name))
                {
                    bool changed = true;
                    int number = 2;
                    string beforeName = e.Name;
                    while (changed)
                    {
                        if (Main.AllExplosives.Any(h => h.ExplosiveName == e.Name))
                        {
                            e.Name = beforeName + "(" + number.ToString() + ")";
                            number = number + 1;
                        }
                        else
                        {
                            changed = false;
                        }
                    }

                    replacedNameExplosives.Add(new replacedName()
                    {
                        originalName = beforeName,
                        replaced = e.Name
                    });

                    Main.AllExplosives.Add(new Explosives()
                    {
                        Density = e.Density,
                        ExplosiveName = e.Name,
                        Length = e.Length,
                        Price = e.Price,
                        Rws = e.Rws,
                        TypeExplosive = e.Type == "bulk" ? Explosives.typeOfExplosive.bulk : e.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                        Weight = e.Weight,
                        Width = e.Width
                    }
                    );
                }
            }

            for (int i = 0; i < MainPHP.chargeRules.Count; i++)
            {
                Main.getProgressBarItem().Value = 40 + (int)((20 * i) / (double)MainPHP.chargeRules.Count);
                // The explosive name in each charge rule is mapped through the explosive name
                // pairs before conversion. This way the built rule refers to the name stored in
                // AllExplosives.
                if (replacedNameExplosives.Any(g => g.originalName == MainPHP.chargeRules[i].ExplosiveName))
                {
                    MainPHP.chargeRules[i].ExplosiveName = replacedNameExplosives.First(g => g.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                }
            }

            // The rules are converted here, before the borehole loop, because each borehole's
            // charge cylinder is computed from Main.AllChargeRules.
            Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();
            // The electronic detonator price is read once, and every hole that uses an electronic
            // detonator shares that value.
            double electronicPrice = DatabaseExtraction.getElectronicPrice();
            for (int i = 0; i < MainPHP.boreholes.Count; i++)
            {
                Main.getProgressBarItem().Value = 60 + (int)((20 * i) / (double)MainPHP.boreholes.Count);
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
                // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                b.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();

                // The void list is built from the same rows, filtered the same way and in the same
                // DP order. So index k of the charge list and index k of the void list describe
                // the same deck.
                b.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                // Only a stored value of exactly 1 marks the first borehole. The same holds for
                // the burden and spacing flags below.
                b.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                b.Number = MainPHP.boreholes[i].Nu;
                b.LineNumber = MainPHP.boreholes[i].RN;
                b.ChargeRuleCode = MainPHP.boreholes[i].CR;

                // Type matching ignores case, so "Production" and "PRODUCTION" both map to
                // Production. Any other string, including an empty one, gives Ghost.
                b.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production :
                    MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer :
                    MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour :
                    Borehole.typeOfBorehole.Ghost;

                // BD holds the measured boretrack as a JSON array of points. An empty array gives
                // an empty measure list.
                List<PHPVector3> vectors = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                b.BoretrackMeasure = vectors.Count == 0 ? new List<Vector3>() : vectors.Select(o => new Vector3((float)o.X, (float)o.Y, (float)o.Z)).ToList();
                b.BoretrackNumber = MainPHP.boreholes[i].BN;
                b.WaterColumn = MainPHP.boreholes[i].WC;
                b.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                b.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                b.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                b.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                // Shape calculation runs only after the boretrack points, position, burden and
                // spacing fields above are assigned.
                b.calculateBoretrackShape();

                // An empty detonator name leaves InholeDetonator unassigned here.
                if (MainPHP.boreholes[i].DN != "")
                {
                    // A named detonator is first mapped through the detonator name pairs. It is
                    // assigned only if AllDetonators holds that name; otherwise InholeDetonator
                    // keeps whatever the Borehole constructor set.
                    if (MainPHP.boreholes[i].DN != "Electronic Detonator")
                    {
                        if (detonatorReplaceds.Any(g => g.originalName == MainPHP.boreholes[i].DN))
                        {
                            MainPHP.boreholes[i].DN = detonatorReplaceds.First(g => g.originalName == MainPHP.boreholes[i].DN).replaced;
                        }
                        if (Main.AllDetonators.Any(f => f.Name == MainPHP.boreholes[i].DN))
                            b.InholeDetonator = Main.AllDetonators.First(f => f.Name == MainPHP.boreholes[i].DN);
                    }
                    else
                    {
                        // An electronic detonator is created for this hole alone and is not added
                        // to AllDetonators. Its in-hole time comes from the hole's DT, which is
                        // also stored as the hole's detonating time.
                        b.InholeDetonator = new Detonator()
                        {
                            Name = "Electronic Detonator",
                            TypeDetonator = Detonator.typeOfDetonator.Electronic,
                            TimeSurface = 0,
                            TimeInhole = MainPHP.boreholes[i].DT,
                            Price = electronicPrice
                        };
                        b.DetonatingTime = MainPHP.boreholes[i].DT;
                    }
                }
                Main.getTerrain().BoreholesList.Add(b);
                // Length and charge are applied after the hole is in BoreholesList. The charge
                // step resolves the hole's ChargeRuleCode against the rules built before this
                // loop.
                Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
            }

            for (int i = 0; i < MainPHP.connections.Count; i++)
            {
                Main.getProgressBarItem().Value = 80 + (int)((10 * i) / (double)MainPHP.connections.Count);
                // Both boreholes are found by their Number, and the detonator by its name in
                // AllDetonators. A connection whose numbers or name match nothing throws, so every
                // referenced borehole must have been loaded above.
                Connection c = new Connection(Main)
                {
                    Borehole1 = Main.getTerrain().BoreholesList.First(k => k.Number == MainPHP.connections[i].B1),
                    Borehole2 = Main.getTerrain().BoreholesList.First(k => k.Number == MainPHP.connections[i].B2),
                    Main = Main,
                    Detonator = Main.AllDetonators.First(a => a.Name == MainPHP.connections[i].DN)
                };
                if (detonatorReplaceds.Any(g => g.originalName == MainPHP.connections[i].DN))
                {
                    MainPHP.connections[i].DN = detonatorReplaceds.First(g => g.originalName == MainPHP.connections[i].DN).replaced;
                }
                Main.getTerrain().ListConnections.Add(c);
                // Each connection is updated once it has been added to the terrain list.
                Main.getTerrain().ListConnections.Last().update();
            }

            // Crest is a JSON array of points. Each point gives both a 0.1-radius sphere in the
            // crest colour and a raw vector, so index i of SphereCrest and index i of Crest are
            // the same point.
            List<PHPVector3> vectorsCrest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
            for (int i = 0; i < vectorsCrest.Count; i++)
            {
                Vector3 v = new Vector3((float)vectorsCrest[i].X, (float)vectorsCrest[i].Y, (float)vectorsCrest[i].Z);
                Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                Main.getTerrain().CrestAndToe.Crest.Add(v);
            }

            // Toe points are loaded like the crest, with SphereToe and Toe kept index-aligned and
            // drawn in the toe colour.
            List<PHPVector3> vectorsToe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
            for (int i = 0; i < vectorsToe.Count; i++)
            {
                Vector3 v = new Vector3((float)vectorsToe[i].X, (float)vectorsToe[i].Y, (float)vectorsToe[i].Z);
                Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                Main.getTerrain().CrestAndToe.Toe.Add(v);
            }

            // A new backup object replaces any earlier one. Its three geometry lists start empty
            // and are filled by the drawn points, lines and zones below.
            Main.backupsForCutAndExpand = new backupsForCutAndExpand();
            Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
            Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
            Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();

            Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
            // Bench colour comes from the current configuration, not from the payload.
            Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
            Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
            Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;

            boreholesOffSetToSave boreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
            // The offset backup is rebuilt only when the JSON deserializes to an object with a
            // non-empty Borehole1 list. Otherwise the existing LineBoreholesOffSetBackup is left
            // as it was.
            if (boreholesOffSet != null)
            {
                if (boreholesOffSet.Borehole1 != null)
                {
                    if (boreholesOffSet.Borehole1.Count > 0)
                    {
                        Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                        // The lists BoreholeLineNumber, Borehole1, Borehole2, BoreholeStart and
                        // BoreholeNumber are read as parallel arrays at the same index j. Each
                        // must hold at least as many entries as Borehole1.
                        for (int j = 0; j < boreholesOffSet.Borehole1.Count; j++)
                        {
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                            {
                                boreholeLineNumber = boreholesOffSet.BoreholeLineNumber[j],
                                v1 = new Vector3(boreholesOffSet.Borehole1[j].X, boreholesOffSet.Borehole1[j].Y, boreholesOffSet.Borehole1[j].Z),
                                v2 = new Vector3(boreholesOffSet.Borehole2[j].X, boreholesOffSet.Borehole2[j].Y, boreholesOffSet.Borehole2[j].Z),
                                vStart = new Vector3(boreholesOffSet.BoreholeStart[j].X, boreholesOffSet.BoreholeStart[j].Y, boreholesOffSet.BoreholeStart[j].Z),
                                boreholeNumber = boreholesOffSet.BoreholeNumber[j]
                            });
                        }

                        // OffSet1[j] and OffSet2[j] are paired into one two-point entry, so
                        // OffSet2 needs at least as many items as OffSet1.
                        for (int j = 0; j < boreholesOffSet.OffSet1.Count; j++)
                        {
                            Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> { new Vector3(boreholesOffSet.OffSet1[j].X, boreholesOffSet.OffSet1[j].Y, boreholesOffSet.OffSet1[j].Z),
                        new Vector3(boreholesOffSet.OffSet2[j].X, boreholesOffSet.OffSet2[j].Y, boreholesOffSet.OffSet2[j].Z)});
                        }
                    }
                }
            }

            List<GeometricDrawsPoints> geometricDrawsPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
            for (int i = 0; i < geometricDrawsPoints.Count; i++)
            {
                // Each saved draw point becomes a DrawPoint of size 0.3 in a fixed colour, and its
                // circle radius is restored afterwards.
                Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(geometricDrawsPoints[i].Position.X,
                    geometricDrawsPoints[i].Position.Y,
                    geometricDrawsPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricDrawsPoints[i].CircleRadio;
                // A radius under 0.1, for example 0.05, clears both circle vertex buffers before
                // updateCircle runs.
                if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                    Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                }
                Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
            }

            List<GeometricDrawLines> geometricLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
            for (int i = 0; i < geometricLines.Count; i++)
            {
                Vector3 v1 = new Vector3(geometricLines[i].Position1.X, geometricLines[i].Position1.Y, geometricLines[i].Position1.Z);
                Vector3 v2 = new Vector3(geometricLines[i].Position2.X, geometricLines[i].Position2.Y, geometricLines[i].Position2.Z);
                bool useArrow = geometricLines[i].UseArrow;
                // Line endpoints are matched to the points loaded above by exact Vector3 equality,
                // with no tolerance. Each saved line endpoint must equal a saved point's position
                // or First throws.
                DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(o => o.sphere.Position == v1);
                DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(o => o.sphere.Position == v2);

                Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
            }

            // zoneInfo holds one point list per zone.
            List<List<PHPVector3>> zones = JsonConvert.DeserializeObject<List<List<PHPVector3>>>(MainPHP.zoneInfo);
            for (int i = 0; i < zones.Count; i++)
            {
                List<DrawPoint> points = new List<DrawPoint>();
                for (int j = 0; j < zones[i].Count; j++)
                {
                    for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                    {
                        // Zone vertices are matched to draw points within a distance of 0.01. A
                        // vertex with no point that close is dropped, and one near several points
                        // adds each of them. The order follows the zone's vertices, then the order
                        // of the point list.
                        if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)zones[i][j].X, (float)zones[i][j].Y, (float)zones[i][j].Z)) < 0.01f)
                        {
                            points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                        }
                    }
                }

                // The zone's outline is taken from the matched points' positions, not from the raw
                // zone vectors.
                Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(o => o.sphere.Position).ToList(), Main, points));
            }

            RockProperties rocks = new RockProperties(Main)
            {
                Compressive = MainPHP.rockProperties.Compressive,
                Density = MainPHP.rockProperties.density,
                RockFactor = MainPHP.rockProperties.RockFator,
                RockName = MainPHP.rockProperties.RockName,
                Young = MainPHP.rockProperties.Young
            };

            BlastInformation blastInformation = new BlastInformation()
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

            // The parsed rock, blast and fragmentation data reach Main only after all of them have
            // been read.
            Main.RockProperties = rocks;
            Main.BlastInformation = blastInformation;
            Main.ListFragmentation = fragmentations;
            Main.eliminateListFragmentation = false;

            Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
            // The centre is kept only if both coordinates are greater than 0.1, and the comparison
            // is negated so NaN also fails. For example, (0, 500) clears the list and turns off
            // automatic vibration centre calculation.
            if (!(Main.getTerrain().CenterOfBlast[0] > 0.1) || !(Main.getTerrain().CenterOfBlast[1] > 0.1))
            {
                Main.getTerrain().CenterOfBlast.Clear();
                Main.MyVibrationOptions.calculateCenter = false;
            }

            // Line data is refreshed last, once every borehole and connection is in place.
            LineBorehole.updateAll(Main);
        }
    }
}
