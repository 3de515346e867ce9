/*
 * Rebuilds the loaded blast scene on Main from a PHPMainClass payload, replacing boreholes,
 * connections, charge rules, crest and toe, drawings and blast metadata. Library entries
 * (detonators, explosives) are merged in first, and name pairs are recorded so later sections can
 * map names from the payload onto library entries. Charge rules are converted before boreholes
 * because each borehole's charge cylinder is computed from Main.AllChargeRules. Connections and
 * geometric lines then look up boreholes and points by number or position, so they depend on those
 * collections being filled earlier in the same pass. The progress bar advances through fixed
 * bands: 0–20, 20–40, 40–60, 60–80 and 80–90.
 */
using DotSpatial.Projections;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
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
        /// Does not merge into the current scene: all borehole, connection, charge rule and
        /// crest/toe collections are replaced with empty lists before any payload data is read, so
        /// anything loaded before is discarded.
        /// </summary>
        private void load_1_2_7(PHPMainClass MainPHP)
        {
            // Cleared here and not set back to true anywhere in this method.
            Main.canIBeDrawed = false;
            Main.getTerrain().BoreholesList = new List<Borehole>();
            Main.getTerrain().ListConnections = new List<Connection>();
            Main.AllChargeRules = new List<ChargeRule>();
            Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
            Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
            Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();

            Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
            // Each entry pairs a name as it appears in the payload with the name under which the
            // entry was stored in the library; later sections look up by originalName and
            // substitute replaced.
            List<replacedName> replacedNames_detonators = new List<replacedName>();
            List<replacedName> replacedNames_explosives = new List<replacedName>();



            for (int i=0; i < MainPHP.detonators.Count; i++)
            {
                // Fills the 0–20 band; for example, 5 detonators at i = 2 gives 20 * 2 / 5 = 8.
                // The cast to double keeps the fraction from truncating to 0 before the multiply.
                Main.getProgressBarItem().Value = (int)((double)20 * i / MainPHP.detonators.Count);
               PHPDetonator det= MainPHP.detonators[i];
                // A detonator whose name already exists in Main.AllDetonators is skipped, and the
                // existing library entry is the one that boreholes and connections later resolve
                // to by name.
                if (!Main.AllDetonators.Any(k => k.Name == det.Name))
                {
                    bool searching = true;
                    int numberOfOcurrences = 2;
                    string originalName = det.Name;
                    while (searching)
                    {
                        if (Main.AllDetonators.Any(k => k.Name == det.Name)) { 
                        
                            det.Name = originalName +"("+ numberOfOcurrences + ")";
                            numberOfOcurrences++;
                        }
                        else
                        {
                            searching = false;
                        }
                        
                    }
                    // Recorded for every detonator added in this loop, even when originalName and
                    // replaced are equal.
                    replacedNames_detonators.Add(new replacedName(){originalName=originalName,replaced= det.Name});
                    // The type string is matched exactly and case-sensitively; any value other
                    // than DualDelay, SurfaceConnector or InHoleDelay, including null, becomes
                    // Electronic.
                    Main.AllDetonators.Add(new Detonator()
                    {
                        Color = generalFunctions.stringToColorXNA(det.Color),
                        Length = det.Length,
                        Name = det.Name,
                        Price = det.Price,
                        Scatter = det.Scatter,
                        TimeInhole = det.TimeInhole,
                        TimeSurface = det.TimerSurface,
                        TypeDetonator = det.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay :
                                        det.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector :
                                        det.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay :
                                        Detonator.typeOfDetonator.Electronic
                    });
                }
            }
            for (int i=0; i < MainPHP.explosives.Count; i++)
            {
                // Same scaling as the detonator loop, offset into the 20–40 band.
                Main.getProgressBarItem().Value = 20+(int)((double)20 * i / MainPHP.explosives.Count);
                PHPExplosive exp = MainPHP.explosives[i];
                // As with detonators, an explosive whose ExplosiveName is already present is not
                // added again.
                if (!Main.AllExplosives.Any(k => k.ExplosiveName == exp.Name))
                {
                    bool searching = true;
                    int numberOfOcurrences = 2;
                    string originalName = exp.Name;
                    while (searching)
                    {
                        if (Main.AllExplosives.Any(k => k.ExplosiveName == exp.Name))
                        {

                            exp.Name = originalName + "(" + numberOfOcurrences + ")";
                            numberOfOcurrences++;
                        }
                        else
                        {
                            searching = false;
                        }

                    }
                    replacedNames_explosives.Add(new replacedName(){originalName=originalName,replaced= exp.Name});
                    // Only "bulk" and "cartridge" are matched exactly; any other type string falls
                    // through to booster.
                    Main.AllExplosives.Add(new Explosives()
                    {
                        Density = exp.Density,
                        ExplosiveName = exp.Name,
                        Length = exp.Length,
                        Price = exp.Price,
                        Rws = exp.Rws,
                        TypeExplosive = exp.Type == "bulk" ? Explosives.typeOfExplosive.bulk :
                                        exp.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge :
                                        Explosives.typeOfExplosive.booster,
                        Weight = exp.Weight,
                        Width = exp.Width
                    });
                }
            }

           
            
            for (int i=0; i < MainPHP.chargeRules.Count; i++)
            {
                // Fills the 40–60 band.
                Main.getProgressBarItem().Value = 40 + (int)((double)20 * i / MainPHP.chargeRules.Count);
                // Rewrites each rule's ExplosiveName through the recorded pairs before conversion,
                // so the converted rules refer to explosives by the name they have in
                // Main.AllExplosives.
                if (replacedNames_explosives.Any(e => e.originalName == MainPHP.chargeRules[i].ExplosiveName))
                {
                    MainPHP.chargeRules[i].ExplosiveName = replacedNames_explosives.First(k => k.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                }
            }
            
            // Replaces the empty list assigned at the top; this must happen before the borehole
            // loop, which calls calculateChargeCylinder against Main.AllChargeRules.
            Main.AllChargeRules= MainPHP.chargeRules.Select(chR => chR.toChargeRule()).ToList();

            // Read once and reused for every hole that uses the generic electronic detonator.
            double price_electronic_detonator = DatabaseExtraction.getElectronicPrice();
            for (int i = 0; i < MainPHP.boreholes.Count; i++)
            {
                // Fills the 60–80 band.
                Main.getProgressBarItem().Value = 60 + (int)((double)20 * i / MainPHP.boreholes.Count);
                Borehole borehole = new Borehole(new DefaultBoreholeConfig()
                {
                    Angle = MainPHP.boreholes[i].An,
                    Azimuth = MainPHP.boreholes[i].Az,
                    Diameter = MainPHP.boreholes[i].Di,
                    Stemming = MainPHP.boreholes[i].St,
                    Subdrilling = MainPHP.boreholes[i].Sd

                });

                // Payload fields use two- and three-letter keys; position, burden and spacing
                // vectors are rebuilt from their separate X, Y, Z fields.
                borehole.Label= MainPHP.boreholes[i].La;
                borehole.Comment = MainPHP.boreholes[i].Co;
                borehole.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                borehole.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();

                // Uses the same filter and DP ordering as the charge list, so index n of the void
                // list comes from the same deck row as index n of the charge list.
                borehole.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();

                // Integer flags are read as booleans only when equal to 1; any other value, such
                // as 2 or -1, means false. UseBurdenVectorPosition and UseSpacingVectorPostion
                // below follow the same rule.
                borehole.FirstBorehole = (MainPHP.boreholes[i].Fi == 1);
                borehole.Number = MainPHP.boreholes[i].Nu;
                borehole.LineNumber = MainPHP.boreholes[i].RN;
                borehole.ChargeRuleCode = MainPHP.boreholes[i].CR;
                // The type is lower-cased before matching, so "Production" and "PRODUCTION" both
                // map to Production; anything unmatched becomes Ghost.
                borehole.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production :
                                MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer :
                                MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour :
                                Borehole.typeOfBorehole.Ghost;

                // BD holds the measured boretrack as a JSON array of points, converted from
                // PHPVector3 to XNA Vector3 with a cast to float.
                List<PHPVector3> vectors = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                borehole.BoretrackMeasure = (vectors.Count == 0) ? new List<Vector3>() : vectors.Select(k => new Vector3((float)k.X, (float)k.Y, (float)k.Z)).ToList();
                borehole.BoretrackNumber= MainPHP.boreholes[i].BN;
                borehole.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                borehole.WaterColumn = MainPHP.boreholes[i].WC;
                borehole.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                borehole.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                borehole.UseBurdenVectorPosition = (MainPHP.boreholes[i].UBP == 1);
                borehole.UseSpacingVectorPostion = (MainPHP.boreholes[i].USP == 1);
                // Called after the boretrack measure, number and azimuth are assigned, so the
                // shape is computed from the values loaded for this hole.
                borehole.calculateBoretrackShape();
                // An empty DN leaves InholeDetonator as the Borehole constructor set it; the name
                // "Electronic Detonator" is special-cased instead of being looked up in the
                // library.
                if (MainPHP.boreholes[i].DN != "")
                {
                    if(MainPHP.boreholes[i].DN!= "Electronic Detonator")
                    {
                        // The payload name is first mapped through the detonator name pairs and
                        // then resolved in Main.AllDetonators; if no detonator has that name,
                        // InholeDetonator is left unassigned.
                        if (replacedNames_detonators.Any(re => re.originalName == MainPHP.boreholes[i].DN))
                        {
                            MainPHP.boreholes[i].DN= replacedNames_detonators.First(re => re.originalName == MainPHP.boreholes[i].DN).replaced;

                        }
                        if (Main.AllDetonators.Any(d => d.Name == MainPHP.boreholes[i].DN))
                        {
                            borehole.InholeDetonator = Main.AllDetonators.First(d => d.Name == MainPHP.boreholes[i].DN);
                        }
                    }
                    else
                    {
                        // Each electronic hole gets its own Detonator instance whose in-hole time
                        // is the hole's own DT, so holes can carry different delays without
                        // sharing a library entry.
                        borehole.InholeDetonator = new Detonator()
                        {
                            Name = "Electronic Detonator",
                            TypeDetonator = Detonator.typeOfDetonator.Electronic,
                            TimeSurface = 0,
                            TimeInhole = MainPHP.boreholes[i].DT,
                            Price= price_electronic_detonator



                        };
                        // The same DT value is also stored on the borehole itself.
                        borehole.DetonatingTime = MainPHP.boreholes[i].DT;

                    }
                }
                Main.getTerrain().BoreholesList.Add(borehole);
                // Length and charge are applied only after the hole is in BoreholesList. The
                // charge cylinder uses the ChargeRuleCode assigned above together with the rules
                // converted before this loop.
                Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
            }

            for (int i = 0; i < MainPHP.connections.Count; i++)
            {
                // Fills the 80–90 band; the remaining 10 are not advanced in this method.
                Main.getProgressBarItem().Value = 80 + (int)((double)10 * i / MainPHP.connections.Count);
                // Both boreholes are matched by Number against the list built above, and the
                // detonator by DN in Main.AllDetonators. First throws InvalidOperationException
                // when there is no match, so an unmatched connection aborts the load.
                Connection conn = new Connection(Main)
                {
                    Borehole1 = Main.getTerrain().BoreholesList.First(bor => bor.Number == MainPHP.connections[i].B1),
                    Borehole2 = Main.getTerrain().BoreholesList.First(bor => bor.Number == MainPHP.connections[i].B2),
                    Main = Main,
                    Detonator = Main.AllDetonators.First(det => det.Name == MainPHP.connections[i].DN)

                };

                if (replacedNames_detonators.Any(re => re.originalName == MainPHP.connections[i].DN))
                {
                    MainPHP.connections[i].DN = replacedNames_detonators.First(re => re.originalName == MainPHP.connections[i].DN).replaced;

                }
                Main.getTerrain().ListConnections.Add(conn);
                // update is called on the connection only after it has been added to
                // ListConnections.
                Main.getTerrain().ListConnections.Last().update();
               
                

            }
            // Crest is a JSON array of points. Each point yields a 0.1-radius sphere in CrestColor
            // plus the raw vector, keeping SphereCrest and Crest the same length and in the same
            // order.
            List<PHPVector3> crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
            for (int i= 0; i < crest.Count; i++)
            {
                Vector3 vec = new Vector3((float)crest[i].X,(float)crest[i].Y,(float)crest[i].Z);
                Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(vec, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                Main.getTerrain().CrestAndToe.Crest.Add(vec);
            }
            // Toe is handled the same way as crest, with ToeColor, keeping SphereToe and Toe
            // aligned index for index.
            List<PHPVector3> toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
            for (int i = 0; i < toe.Count; i++)
            {
                Vector3 vec = new Vector3((float)toe[i].X, (float)toe[i].Y, (float)toe[i].Z);
                Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(vec, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                Main.getTerrain().CrestAndToe.Toe.Add(vec);
            }
            // A new backup object is created and its three geometry lists are emptied before
            // points, lines and zones are read back into them; bench values come from the payload,
            // and the bench color from the configuration.
            Main.backupsForCutAndExpand = new global::WinFormsGraphicsDevice.Class.General_Class.backupsForCutAndExpand();
            Main.backupsForCutAndExpand.geometricalLines = new List<global::WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line>();
            Main.backupsForCutAndExpand.geometricalPoints = new List<global::WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint>();
            Main.backupsForCutAndExpand.geometricalZones = new List<global::WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone>();
            Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
            Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
            Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
            Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
            // The offset data is restored only when the JSON yields an object with at least one
            // Borehole1 entry; otherwise LineBoreholesOffSetBackup is left as it was.
            boreholesOffSetToSave boreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
            if (boreholesOffSet!=null && boreholesOffSet.Borehole1 != null && boreholesOffSet.Borehole1.Count > 0)
            {
                
                Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                // Borehole1, Borehole2, BoreholeStart, BoreholeLineNumber and BoreholeNumber are
                // parallel arrays indexed by i up to Borehole1.Count, so each must have at least
                // that many entries.
                for (int i = 0; i < boreholesOffSet.Borehole1.Count; i++)
                {
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                    {
                        boreholeLineNumber = boreholesOffSet.BoreholeLineNumber[i],
                        v1 = new Vector3(boreholesOffSet.Borehole1[i].X, boreholesOffSet.Borehole1[i].Y, boreholesOffSet.Borehole1[i].Z),
                        v2 = new Vector3(boreholesOffSet.Borehole2[i].X, boreholesOffSet.Borehole2[i].Y, boreholesOffSet.Borehole2[i].Z),
                        vStart = new Vector3(boreholesOffSet.BoreholeStart[i].X, boreholesOffSet.BoreholeStart[i].Y, boreholesOffSet.BoreholeStart[i].Z),
                        boreholeNumber = boreholesOffSet.BoreholeNumber[i]
                    });

                }
                // OffSet1 and OffSet2 are read as a parallel pair; each index becomes a two-vector
                // list appended to offSets.
                for (int i = 0; i < boreholesOffSet.OffSet1.Count; i++)
                {
                    Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() { new Vector3(boreholesOffSet.OffSet1[i].X, boreholesOffSet.OffSet1[i].Y, boreholesOffSet.OffSet1[i].Z), new Vector3(boreholesOffSet.OffSet2[i].X, boreholesOffSet.OffSet2[i].Y, boreholesOffSet.OffSet2[i].Z) });
                }
            }
            List<GeometricDrawsPoints> geometricalPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
            for (int i = 0; i < geometricalPoints.Count; i++)
            {
                // Every restored point gets size 0.3 and color (178, 58, 0), regardless of what
                // the payload stored.
                Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(geometricalPoints[i].Position.X, geometricalPoints[i].Position.Y, geometricalPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricalPoints[i].CircleRadio;
                // A circle radius below 0.1, for example 0.05, clears both circle vertex buffers
                // before updateCircle runs; a radius of 0.1 or more keeps them.
                if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                    Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                }
                Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
            }
            List<GeometricDrawLines> geometricalLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
            for (int i = 0; i < geometricalLines.Count; i++)
            {
                Vector3 v1 = new Vector3(geometricalLines[i].Position1.X, geometricalLines[i].Position1.Y, geometricalLines[i].Position1.Z);
                Vector3 v2 = new Vector3(geometricalLines[i].Position2.X, geometricalLines[i].Position2.Y, geometricalLines[i].Position2.Z);
                bool useArrow = geometricalLines[i].UseArrow;
                // Endpoints are matched by exact Vector3 equality with the points just restored,
                // so lines must be loaded after points; a position that differs in any component
                // makes First throw.
                DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(w => w.sphere.Position == v1);
                DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(w => w.sphere.Position == v2);

                Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
            }
            List<GeometricalZoneStructure> geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
            for (int i = 0; i < geometricalZones.Count; i++)
            {
                List<DrawPoint> points = new List<DrawPoint>();
                for (int k = 0; k < geometricalZones[i].points.Count; k++)
                {
                    // Unlike lines, zone vertices match points within a distance of 0.01. Every
                    // point within that tolerance is added, so a vertex can match none, one or
                    // several points.
                    for (int j = 0; j < Main.backupsForCutAndExpand.geometricalPoints.Count; j++)
                    {
                        if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[j].sphere.Position, new Vector3((float)geometricalZones[i].points[k].X, (float)geometricalZones[i].points[k].Y, (float)geometricalZones[i].points[k].Z)) < 0.01f)
                        {
                            points.Add(Main.backupsForCutAndExpand.geometricalPoints[j]);
                        }
                    }
                }
                // The zone outline is built from the matched points' positions rather than from
                // the stored coordinates. The color's X, Y and Z values are truncated to int for
                // the red, green and blue channels.
                Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(k => k.sphere.Position).ToList(), Main, points, geometricalZones[i].label, new Color((int)geometricalZones[i].color.X, (int)geometricalZones[i].color.Y, (int)geometricalZones[i].color.Z)));

            }
            RockProperties rockProperties = new RockProperties(Main)
            {
                Compressive = MainPHP.rockProperties.Compressive,
                Density = MainPHP.rockProperties.density,
                RockFactor = MainPHP.rockProperties.RockFator,
                RockName = MainPHP.rockProperties.RockName,
                Young = MainPHP.rockProperties.Young
            };
            // Convert.ToDateTime parses the stored date string using the current culture.
            General_Class.BlastInformation blastInformation = new General_Class.BlastInformation()
            {
                Comments = MainPHP.blastInformation.Comments,
                Country = MainPHP.blastInformation.Country,
                Date = Convert.ToDateTime(MainPHP.blastInformation.Date),
                DbResponsible = MainPHP.blastInformation.DbResponsible,
                Location = MainPHP.blastInformation.Location,
                Shotfirer = MainPHP.blastInformation.Shotfirer,
                SiteName = MainPHP.blastInformation.SiteName,
            };
            List<WinFormsGraphicsDevice.Class.TerrainClass.Fragmentation> fragmentations = JsonConvert.DeserializeObject<List<WinFormsGraphicsDevice.Class.TerrainClass.Fragmentation>>(MainPHP.fragmentationAnalise.json);
            Main.RockProperties = rockProperties;
            Main.BlastInformation = blastInformation;
            // The fragmentation list is taken directly from the JSON, and
            // eliminateListFragmentation is set to false right after it.
            Main.ListFragmentation = fragmentations;
            Main.eliminateListFragmentation = false;
            Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
            // The center is kept only when both X and Y exceed 0.1. For example, (500.2, 0.05)
            // fails on Y, so the list is emptied and automatic vibration-center calculation is
            // turned off.
            if (!(Main.getTerrain().CenterOfBlast[0] > .1 && Main.getTerrain().CenterOfBlast[1] > .1))
            {
                Main.getTerrain().CenterOfBlast.Clear();
                Main.MyVibrationOptions.calculateCenter = false;
            }
            // Runs last, after all boreholes have been added.
            LineBorehole.updateAll(Main);
        }

    }
}
