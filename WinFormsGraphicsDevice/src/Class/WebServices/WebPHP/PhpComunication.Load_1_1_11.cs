/*
 * Rebuilds the in-memory blast design from a PHPMainClass payload, replacing the terrain's
 * boreholes, connections, crest and toe, and the global charge rules. Incoming detonators and
 * explosives are merged into the global catalogues. A new item whose name is already taken is
 * renamed, and the rename is recorded so that charge rules, boreholes and connections that refer
 * to it by name are pointed at the renamed entry. Order matters: catalogues and charge rules come
 * before boreholes, boreholes and detonators before connections, and geometric points before the
 * lines and zones that look them up by position. The progress bar advances from 0 toward 90 as the
 * sections run.
 */
using Calvobex.GoogleMap.Data;
using iRedes_dll;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using PdfSharp.Drawing.BarCodes;
using System;
using System.Collections.Generic;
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
        void load_1_1_11(PHPMainClass MainPHP)
        {
            #region Import configuration
            #region Importar componentes
            // Turned off before the terrain lists below are swapped out and rebuilt; this method
            // never sets it back.
            Main.canIBeDrawed = false; 
            // New list objects are assigned rather than clearing the old ones, so any holder of
            // the previous lists keeps their old contents.
            Main.getTerrain().BoreholesList = new List<Borehole>();
            Main.getTerrain().ListConnections = new List<Connection>();
            Main.AllChargeRules = new List<ChargeRule>();

            Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
            Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
            Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
            Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

            // One entry per catalogue item actually added, mapping the name in the payload to the
            // name it was stored under; the two can be equal when no clash occurred.
            List<replacedName> replacedDetonators = new List<replacedName>();
            List<replacedName> replacedExplosives = new List<replacedName>();

            #region detonator
            for (int i = 0; i < MainPHP.detonators.Count; i++)
            {
                // Detonators fill 0–20 of the bar, e.g. 5 items at i = 2 gives (int)(40 / 5.0) =
                // 8; an empty list skips the loop, so there is no division by zero.
                Main.getProgressBarItem().Value = (int)(20 * i / (double)MainPHP.detonators.Count);
                PHPDetonator d = MainPHP.detonators[i];
                // Identity is type, length, scatter and both delay times; the name is not
                // compared. On a match nothing is added and nothing is recorded, so later lookups
                // by the payload name only succeed if an existing detonator already carries that
                // name.
                if (!Main.AllDetonators.Any(x => x.TypeDetonator.ToString() == d.Type && x.Length == d.Length && x.Scatter == d.Scatter && x.TimeInhole == d.TimeInhole && x.TimeSurface == d.TimerSurface))
                {
                    bool noFind = true;
                    int number = 2;
                    string nameOriginal = d.Name;
                    // Appends a counter until the name is free: if "X" exists it tries "X(2)",
                    // then "X(3)", and so on. d.Name is changed in place on the payload object.
                    while (noFind)
                    {
                        if (Main.AllDetonators.Any(x => x.Name == d.Name))
                        {
                            d.Name = nameOriginal + "(" + number.ToString() + ")";
                            number++;
                        }
                        else
                        {
                            noFind = false;
                        }
                    }

                    // Recorded even when the name was kept, so lookups by original name always
                    // find an entry for every added detonator.
                    replacedDetonators.Add(new replacedName() { originalName = nameOriginal, replaced = d.Name });

                    // Any type string other than the three listed becomes Electronic.
                    Main.AllDetonators.Add(new Detonator()
                    {
                        Color = generalFunctions.stringToColorXNA(d.Color),
                        Length = d.Length,
                        Name = d.Name,
                        Price = d.Price,
                        Scatter = d.Scatter,
                        TimeInhole = d.TimeInhole,
                        TimeSurface = d.TimerSurface,
                        TypeDetonator = d.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : (d.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : (d.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : Detonator.typeOfDetonator.Electronic))
                    });
                }
            }
            #endregion

            #region explosives

            for (int i = 0; i < MainPHP.explosives.Count; i++) 
            {
                Main.getProgressBarItem().Value = 20 + (int)(20 * i / (double)MainPHP.explosives.Count);
                PHPExplosive e = MainPHP.explosives[i];
                // Unlike detonators, the explosive name is part of the identity along with type,
                // size, weight, price and density, so a same-named explosive with any differing
                // property is added under a new name.
                if (!Main.AllExplosives.Any(x => x.TypeExplosive.ToString() == e.Type && x.ExplosiveName == e.Name && x.Length == e.Length && x.Weight == e.Weight && x.Width == e.Width && x.Price == e.Price && x.Density == e.Density))
                {
                    bool noFind = true;
                    int number = 2;
                    string nameOriginal = e.Name;
                    while (noFind)
                    {
                        if (Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                        {
                            e.Name = nameOriginal+"("+number.ToString()+")";
                            number++;
                        }
                        else
                        {
                            noFind = false;
                        }
                    }
                    replacedExplosives.Add(new replacedName() { originalName = nameOriginal, replaced= e.Name });

                    // Any type other than "bulk" or "cartridge" becomes booster.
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
                    });
                }
            }
            #endregion

            // Working variables for the later sections, each assigned once from its JSON field.
            List<PHPVector3> vCrest;
            List<PHPVector3> vToe;
            boreholesOffSetToSave lineOffSetTmp;
            List<GeometricDrawsPoints> geometricalDrawsTmp;
            List<GeometricDrawLines> geometricalDrawLinesTmp;
            List<List<PHPVector3>> zonesTmp;
            RockProperties rockTmp;
            BlastInformation BlastTMP;
            List<Fragmentation> fragmentationTmp;

            // Charge rules fill 40–60 of the bar. Each rule's explosive name is rewritten to the
            // catalogue name before conversion, because the rules reference explosives by name.
            for (int i = 0; i < MainPHP.chargeRules.Count; i++)
            {
                Main.getProgressBarItem().Value = 40 + (int)(20 * i / (double)MainPHP.chargeRules.Count);
                // If several added explosives shared one original name, First picks the earliest
                // recorded rename.
                if (replacedExplosives.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                {
                    MainPHP.chargeRules[i].ExplosiveName = replacedExplosives.First(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                }
            }

            // Must be built before the borehole loop, which calculates each hole's charges against
            // this list.
            Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

            #region boreholes

            for (int i = 0; i < MainPHP.boreholes.Count; i++)
            {
                // Boreholes fill 60–80 of the bar.
                Main.getProgressBarItem().Value = 60 + (int)(20 * i / (double)MainPHP.boreholes.Count);
                // Angle, azimuth, diameter, stemming and subdrilling go in through the
                // constructor's config; the remaining properties are set afterwards.
                Borehole b = new Borehole(new DefaultBoreholeConfig() { Angle = MainPHP.boreholes[i].An, Azimuth = MainPHP.boreholes[i].Az, Diameter = MainPHP.boreholes[i].Di, Stemming = MainPHP.boreholes[i].St, Subdrilling = MainPHP.boreholes[i].Sd });

                b.Label = MainPHP.boreholes[i].La;
                b.Comment = MainPHP.boreholes[i].Co;
                b.Position = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                b.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                // Uses the same filter and ordering as the charge list, so the charge and void at
                // each index belong to the same deck.
                b.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();

                // Integer flags in the payload: only 1 counts as true, any other value is false.
                b.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                b.Number = MainPHP.boreholes[i].Nu;
                b.LineNumber = MainPHP.boreholes[i].RN;
                b.ChargeRuleCode = MainPHP.boreholes[i].CR;

                // Compared case-insensitively via ToLower; an unrecognised type becomes Ghost.
                b.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : (MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : (MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost));
              
                // BD holds the measured bore track as a JSON array of points.
                List<PHPVector3> tmpVecBoretrc = JsonConvert.DeserializeObject< List <PHPVector3>>(MainPHP.boreholes[i].BD);

                b.BoretrackMeasure = tmpVecBoretrc.Count == 0 ? new List<Vector3>() : tmpVecBoretrc.Select(x => new Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                b.BoretrackNumber = MainPHP.boreholes[i].BN;
                b.WaterColumn = MainPHP.boreholes[i].WC;
                b.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                b.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                b.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP==1;
                b.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;

                // Runs after the track, positions and burden/spacing vectors are set, since those
                // are the inputs it works from.
                b.calculateBoretrackShape();
                // An empty DN means no in-hole detonator. A name that matches no catalogue entry
                // also leaves InholeDetonator as the constructor set it.
                if (MainPHP.boreholes[i].DN != "")
                {
                    if (replacedDetonators.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                    {
                        MainPHP.boreholes[i].DN = replacedDetonators.First(x => x.originalName == MainPHP.boreholes[i].DN).replaced;
                    }

                    if (Main.AllDetonators.Any(x=> x.Name== MainPHP.boreholes[i].DN))
                    {
                        b.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                    }
                }

                Main.getTerrain().BoreholesList.Add(b);
                // The length is applied after the hole is in the terrain list. The charge
                // calculation then uses the hole's charge rule code with the rule list built
                // above.
                Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
            }
            #endregion

            #region connection

            for (int i = 0; i < MainPHP.connections.Count; i++)
            {
                // Connections fill 80–90 of the bar. The detonator name is remapped through the
                // renames first, just as for boreholes.
                Main.getProgressBarItem().Value = 80 + (int)(10 * i / (double)MainPHP.connections.Count);
                if (replacedDetonators.Any(x => x.originalName == MainPHP.connections[i].DN))
                {
                    MainPHP.connections[i].DN = replacedDetonators.First(x => x.originalName == MainPHP.connections[i].DN).replaced;
                }
                // First throws if no loaded borehole has the number or no detonator has the name,
                // which is why boreholes and catalogues are loaded before this loop.
                Connection c = new Connection(Main)
                {
                    Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                    Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                    Main = Main,
                    Detonator = Main.AllDetonators.First(x => x.Name== MainPHP.connections[i].DN)
                };
                Main.getTerrain().ListConnections.Add(c);
                // update runs on each connection right after it is added, once both boreholes and
                // the detonator are assigned.
                Main.getTerrain().ListConnections.Last().update();
            }


            #endregion

            #region crestAndToe
            // Each crest point goes into two parallel lists: a 0.1-radius marker sphere in the
            // crest colour and the raw vector. Both lists stay index-aligned. The toe below is
            // handled the same way.
            vCrest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
            for (int i = 0; i < vCrest.Count; i++)
            {
                Vector3 vTmpLocal = new Vector3((float)vCrest[i].X, (float)vCrest[i].Y, (float)vCrest[i].Z);
                Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(vTmpLocal, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                Main.getTerrain().CrestAndToe.Crest.Add(vTmpLocal);
            }

            vToe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
            for (int i = 0; i < vToe.Count; i++)
            {
                Vector3 vTmpLocal = new Vector3((float)vToe[i].X, (float)vToe[i].Y, (float)vToe[i].Z);
                Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(vTmpLocal, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                Main.getTerrain().CrestAndToe.Toe.Add(vTmpLocal);
            }
            // Replaces the backup object entirely. Its three geometry lists start empty and are
            // filled by the sections that follow. Bench azimuth, angle and level come from the
            // payload, while the colour comes from local configuration.
            Main.backupsForCutAndExpand = new backupsForCutAndExpand()
            {
                geometricalLines = new List<Line>(),
                geometricalPoints = new List<DrawPoint>(),
                geometricalZones = new List<GeometricalZone>(),
                benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth,
                benchColor = Main.getConfiguration().BenchBottomColor,
                benchInclination = MainPHP.blastGeneralInformation.BenchAngle,
                benchLevel = MainPHP.blastGeneralInformation.BenchAltitud
            };
            #endregion
            #region OffSet boreholes...
            #region boreholesOffset
            // Offsets are restored only when the JSON yields Borehole1 points; otherwise
            // LineBoreholesOffSetBackup keeps whatever it held. The other per-hole lists are
            // indexed in step with Borehole1, so they need at least as many entries.
            lineOffSetTmp = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
            if (lineOffSetTmp != null && lineOffSetTmp.Borehole1 != null && lineOffSetTmp.Borehole1.Count > 0)
            {
                Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                for (int i = 0; i < lineOffSetTmp.Borehole1.Count; i++)
                {
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                    {
                        boreholeLineNumber = lineOffSetTmp.BoreholeLineNumber[i],

                        v1 = new Vector3(lineOffSetTmp.Borehole1[i].X, lineOffSetTmp.Borehole1[i].Y, lineOffSetTmp.Borehole1[i].Z),
                        v2 = new Vector3(lineOffSetTmp.Borehole2[i].X, lineOffSetTmp.Borehole2[i].Y, lineOffSetTmp.Borehole2[i].Z),
                        vStart = new Vector3(lineOffSetTmp.BoreholeStart[i].X, lineOffSetTmp.BoreholeStart[i].Y, lineOffSetTmp.BoreholeStart[i].Z),
                        boreholeNumber = lineOffSetTmp.BoreholeNumber[i]
                    });
                }

                // Each saved offset becomes a two-point list pairing OffSet1[i] with OffSet2[i].
                for (int i = 0; i < lineOffSetTmp.OffSet1.Count; i++)
                {
                    Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() { new Vector3(lineOffSetTmp.OffSet1[i].X, lineOffSetTmp.OffSet1[i].Y, lineOffSetTmp.OffSet1[i].Z), new Vector3(lineOffSetTmp.OffSet2[i].X, lineOffSetTmp.OffSet2[i].Y, lineOffSetTmp.OffSet2[i].Z) });
                }
            }
            #endregion

            #region geometricalPoints
            geometricalDrawsTmp = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
            for (int i = 0; i < geometricalDrawsTmp.Count; i++)
            {
                // Every point is recreated with a 0.3 marker size and a fixed colour, whatever it
                // had when saved.
                Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(geometricalDrawsTmp[i].Position.X, geometricalDrawsTmp[i].Position.Y, geometricalDrawsTmp[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricalDrawsTmp[i].CircleRadio;
                // A radius below 0.1 is treated as no circle: both circle buffers are cleared
                // before updateCircle runs.
                if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                    Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                }
                Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
            }
            #endregion

            #region geometricalDrawLines
            geometricalDrawLinesTmp = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
            for (int i = 0; i < geometricalDrawLinesTmp.Count; i++)
            {
                Vector3 v1 = new Vector3(geometricalDrawLinesTmp[i].Position1.X, geometricalDrawLinesTmp[i].Position1.Y, geometricalDrawLinesTmp[i].Position1.Z);
                Vector3 v2 = new Vector3(geometricalDrawLinesTmp[i].Position2.X, geometricalDrawLinesTmp[i].Position2.Y, geometricalDrawLinesTmp[i].Position2.Z);

                // Lines reuse the point objects loaded above, matched by a position within 0.01 of
                // each saved endpoint. First throws if no point is that close, and takes the
                // earliest point if several are.
                DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(point => Vector3.Distance(point.sphere.Position, v1) < 0.01f);
                DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(point => Vector3.Distance(point.sphere.Position, v2) < 0.01f);

                bool useArrow = geometricalDrawLinesTmp[i].UseArrow;

                Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
            }
            #endregion

            #region GeometricalZone
            // Each zone is a list of vertices. For every vertex, every loaded point within 0.01 is
            // added, so a vertex can contribute zero, one or several points, in the order the
            // vertices are listed.
            zonesTmp = JsonConvert.DeserializeObject<List<List<PHPVector3>>>(MainPHP.zoneInfo);
            for (int i=0; i < zonesTmp.Count; i++)
            {
                List<DrawPoint> points = new List<DrawPoint>();
                for (int j = 0; j < zonesTmp[i].Count; j++)
                {
                    for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                    {
                        if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)zonesTmp[i][j].X, (float)zonesTmp[i][j].Y, (float)zonesTmp[i][j].Z)) < 0.01f)
                        {
                            points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                        }
                    }
                }
                // The zone receives both the matched point objects and their current positions,
                // rebuilt from the same list so the two stay aligned.
                Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, points));
            }
            #endregion
            #endregion

            #region iRock data
            rockTmp = new RockProperties(Main) { Compressive = MainPHP.rockProperties.Compressive, Density = MainPHP.rockProperties.density, RockFactor = MainPHP.rockProperties.RockFator, RockName = MainPHP.rockProperties.RockName, Young = MainPHP.rockProperties.Young };
            // The date string is parsed with Convert.ToDateTime, which uses the current culture's
            // date format.
            BlastTMP = new BlastInformation { Comments = MainPHP.blastInformation.Comments, Country = MainPHP.blastInformation.Country, Date = Convert.ToDateTime(MainPHP.blastInformation.Date), DbResponsible = MainPHP.blastInformation.DbResponsible, Location = MainPHP.blastInformation.Location, Shotfirer = MainPHP.blastInformation.Shotfirer, SiteName = MainPHP.blastInformation.SiteName };
            fragmentationTmp = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);
            Main.RockProperties = rockTmp;
            Main.BlastInformation = BlastTMP;
            Main.ListFragmentation = fragmentationTmp;
            // Set with the loaded fragmentation list so the list just assigned is kept.
            Main.eliminateListFragmentation = false;
            #endregion

            // Both coordinates must exceed 0.1 for the centre to be kept. For example, (250.0,
            // 0.05) fails the test and leaves CenterOfBlast as an empty list.
            Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY }; 
            if (!(Main.getTerrain().CenterOfBlast[0]>0.1 && Main.getTerrain().CenterOfBlast[1] > 0.1))
            {
                Main.getTerrain().CenterOfBlast.Clear();
            }

            // Runs last, once every borehole, its line number and the offsets are in place.
            LineBorehole.updateAll(Main);

            #endregion
            #endregion
        }
    }
}
