/*
 * Rebuilds the open blast scene from a PHPMainClass payload. Detonators and explosives are merged
 * into the existing catalogs, and name pairs are recorded so that references from charge rules,
 * boreholes and connections can be remapped. Boreholes, connections, crest and toe, geometric
 * drawings, offsets, rock data, blast data and fragmentation data replace what was loaded before.
 * The order of the steps matters: charge rules must exist before boreholes compute their charges,
 * and boreholes and detonators must exist before connections look them up. Geometric points must
 * be loaded before the lines and zones that find them by position.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;

using System;
using System.Collections.Generic;
using System.Linq;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Loads every part of the scene in a fixed sequence and advances the progress bar through
        /// bands: 0–20 detonators, 20–40 explosives, 40–60 charge rules, 60–80 boreholes and 80–90
        /// connections.
        /// </summary>
        private void load_1_2_10(PHPMainClass MainPHP)
        {
            Main.canIBeDrawed = false;
            // Boreholes, connections, charge rules and crest/toe lists get new empty lists, so a
            // load replaces them and does not merge. AllDetonators and AllExplosives are not
            // cleared, so those catalogs keep their existing entries.
            Main.getTerrain().BoreholesList = new List<Borehole>();
            Main.getTerrain().ListConnections = new List<Connection>();
            Main.AllChargeRules = new List<ChargeRule>();
            Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
            Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
            Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
            Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

            // Each entry pairs a name from the payload with the name stored in the catalog. Later
            // steps look up originalName to rewrite references.
            List<replacedName> detonaterChanges = new List<replacedName>();
            List<replacedName> explosivesChanges = new List<replacedName>();

            //Detonators
            for (int i = 0; i < MainPHP.detonators.Count; i++)
            {
                // Integer division keeps the value in steps within the band. With 3 detonators, i
                // = 0, 1, 2 gives 0, 6 and 13. The division runs only inside the loop, so Count is
                // never zero here.
                Main.getProgressBarItem().Value = 20 * i / MainPHP.detonators.Count;
                PHPDetonator detonator = MainPHP.detonators[i];

                // A detonator whose name already exists in the catalog is skipped, and the catalog
                // entry is kept in place of the payload's definition.
                if (!Main.AllDetonators.Any(a => a.Name == detonator.Name))
                {
                    bool isChanged = true;
                    int numberChange = 2;
                    string name = detonator.Name;

                    // The loop appends "(2)", "(3)", and so on to the original name while the
                    // current name is taken. This branch is only reached when the name is absent
                    // from AllDetonators, so the first check ends the loop.
                    while (isChanged)
                    {
                        if (Main.AllDetonators.Any(a => a.Name == detonator.Name))
                        {
                            detonator.Name = name + "(" + numberChange + ")";
                            numberChange++;
                        }
                        else
                        {
                            isChanged = false;
                        }
                    }

                    detonaterChanges.Add(new replacedName() { originalName = name, replaced = detonator.Name });
                    // The type string is compared exactly, including case. Any value other than
                    // DualDelay, SurfaceConnector or InHoleDelay becomes Electronic.
                    Main.AllDetonators.Add(new Detonator()
                    {
                        Color = generalFunctions.stringToColorXNA(detonator.Color),
                        Length = detonator.Length,
                        Name = detonator.Name,
                        Price = detonator.Price,
                        Scatter = detonator.Scatter,
                        TimeInhole = detonator.TimeInhole,
                        TimeSurface = detonator.TimerSurface,
                        TypeDetonator = detonator.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay :
                        detonator.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector :
                        detonator.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay :
                        Detonator.typeOfDetonator.Electronic
                    });
                }
            }
            //Explosives
            for (int i = 0; i < MainPHP.explosives.Count; i++)
            {
                Main.getProgressBarItem().Value = 20 + 20 * i / MainPHP.explosives.Count;
                PHPExplosive explosive = MainPHP.explosives[i];

                // This works the same way as the detonator merge: explosives whose names already
                // exist are skipped, and new ones are recorded in explosivesChanges.
                if (!Main.AllExplosives.Any(a => a.ExplosiveName == explosive.Name))
                {
                    bool isChanged = true;
                    int numberChange = 2;
                    string name = explosive.Name;

                    while (isChanged)
                    {
                        if (Main.AllExplosives.Any(a => a.ExplosiveName == explosive.Name))
                        {
                            explosive.Name = name + "(" + numberChange + ")";
                            numberChange++;
                        }
                        else
                        {
                            isChanged = false;
                        }
                    }

                    explosivesChanges.Add(new replacedName() { originalName = name, replaced = explosive.Name });
                    // The type match is case-sensitive. Any string other than "bulk" or
                    // "cartridge" becomes booster.
                    Main.AllExplosives.Add(new Explosives()
                    {
                        Density = explosive.Density,
                        ExplosiveName = explosive.Name,
                        Length = explosive.Length,
                        Price = explosive.Price,
                        Rws = explosive.Rws,
                        TypeExplosive = explosive.Type == "bulk" ? Explosives.typeOfExplosive.bulk :
                        explosive.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge :
                        Explosives.typeOfExplosive.booster,
                        Weight = explosive.Weight,
                        Width = explosive.Width,
                        Crushing = explosive.Crushing
                    });
                }
            }

            //Charge rules
            for (int i = 0; i < MainPHP.chargeRules.Count; i++)
            {
                Main.getProgressBarItem().Value = 40 + 20 * i / MainPHP.chargeRules.Count;
                // Rewrites a rule's explosive name when it matches a recorded original name, so
                // that rules point at the name stored in AllExplosives.
                if (explosivesChanges.Any(a => a.originalName == MainPHP.chargeRules[i].ExplosiveName))
                {
                    PHPChargeRule rule = MainPHP.chargeRules[i];
                    rule.ExplosiveName = explosivesChanges.First(a => a.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                }
            }
            // The rule list is built after the renaming pass and before the borehole loop, because
            // calculateChargeCylinder below reads AllChargeRules.
            Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

            //Boreholes
            for (int i = 0; i < MainPHP.boreholes.Count; i++)
            {

                Main.getProgressBarItem().Value = 60 + 20 * i / MainPHP.boreholes.Count;
                // Angle, azimuth, diameter, stemming and subdrilling are passed through the config
                // object at construction. The remaining fields are assigned afterwards.
                Borehole boreholeToAdd = new Borehole(new DefaultBoreholeConfig
                {
                    Angle = MainPHP.boreholes[i].An,
                    Azimuth = MainPHP.boreholes[i].Az,
                    Diameter = MainPHP.boreholes[i].Di,
                    Stemming = MainPHP.boreholes[i].St,
                    Subdrilling = MainPHP.boreholes[i].Sd
                });
                boreholeToAdd.Label = MainPHP.boreholes[i].La;
                boreholeToAdd.Comment = MainPHP.boreholes[i].Co;
                boreholeToAdd.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);                
                // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                boreholeToAdd.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                // The filter and ordering are the same as in the charge query, so the charge list
                // and the void list are index-aligned: position k in each comes from the same deck
                // row.
                boreholeToAdd.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                // Only the value 1 counts as true. Any other integer gives false. The same rule
                // applies to UBP and USP below.
                boreholeToAdd.FirstBorehole = MainPHP.boreholes[i].Fi == 1;                
                boreholeToAdd.Number = MainPHP.boreholes[i].Nu;
                boreholeToAdd.LineNumber = MainPHP.boreholes[i].RN;
                boreholeToAdd.ChargeRuleCode = MainPHP.boreholes[i].CR;
                // The comparison ignores case. A type other than production, buffer or contour
                // becomes Ghost.
                boreholeToAdd.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production :
                    MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer :
                    MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour :
                    Borehole.typeOfBorehole.Ghost;

                // BD holds the boretrack as a JSON array of points. An empty array gives an empty
                // measurement list, and the doubles are narrowed to float for Vector3.
                List<PHPVector3> vectorsList = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                boreholeToAdd.BoretrackMeasure = vectorsList.Count == 0 ? new List<Vector3>() : vectorsList.Select(a => new Vector3((float)a.X, (float)a.Y, (float)a.Z)).ToList();
                boreholeToAdd.BoretrackNumber = MainPHP.boreholes[i].BN;
                boreholeToAdd.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                boreholeToAdd.WaterColumn = MainPHP.boreholes[i].WC;
                boreholeToAdd.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                boreholeToAdd.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                boreholeToAdd.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                boreholeToAdd.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                // Runs after every boretrack, burden and spacing field above has been assigned.
                boreholeToAdd.calculateBoretrackShape();

                // An empty DN means the hole gets no in-hole detonator from the payload.
                if (MainPHP.boreholes[i].DN != "")
                {
                    // Remaps the payload name to the catalog name before the lookup below, so it
                    // finds the entry recorded during the detonator merge.
                    if (detonaterChanges.Any(a => a.originalName == MainPHP.boreholes[i].DN))
                    {
                        PHPBorehole borehole = MainPHP.boreholes[i];
                        borehole.DN = detonaterChanges.First(a => a.originalName == MainPHP.boreholes[i].DN).replaced;
                    }

                    if (Main.AllDetonators.Any(a => a.Name == MainPHP.boreholes[i].DN))
                    {
                        Detonator det = Main.AllDetonators.First(a => a.Name == MainPHP.boreholes[i].DN);
                        // Non-electronic holes reuse the catalog entry. Electronic holes get their
                        // own Detonator carrying this hole's DT as the in-hole time, so holes
                        // sharing one electronic type can fire at different times. That Detonator
                        // has TimeSurface 0, and Color, Length and Scatter are left unset.
                        if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                        {
                            boreholeToAdd.InholeDetonator = Main.AllDetonators.First(a => a.Name == MainPHP.boreholes[i].DN);
                        }
                        else
                        {
                            boreholeToAdd.InholeDetonator = new Detonator()
                            {
                                Name = det.Name,
                                TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                TimeSurface = 0,
                                TimeInhole = MainPHP.boreholes[i].DT,
                                Price = det.Price
                            };

                            // DetonatingTime is set only for electronic detonators.
                            boreholeToAdd.DetonatingTime = MainPHP.boreholes[i].DT;
                        }
                    }
                }

                Main.getTerrain().BoreholesList.Add(boreholeToAdd);
                // The length is applied after the hole is in the terrain list and before the
                // charge is computed, so the charge calculation sees the loaded length.
                Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);

                // Uses the hole's ChargeRuleCode against the rules loaded above to build its
                // charge cylinders.
                ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
            }
            // First throws InvalidOperationException when no borehole number or detonator name
            // matches, so every connection relies on the boreholes and detonators loaded earlier.
            for (int i = 0; i < MainPHP.connections.Count; i++)
            {
                Main.getProgressBarItem().Value = 80 + 10 * i / MainPHP.connections.Count;
                Connection con = new Connection(Main)
                {
                    Borehole1 = Main.getTerrain().BoreholesList.First(a => a.Number == MainPHP.connections[i].B1),
                    Borehole2 = Main.getTerrain().BoreholesList.First(a => a.Number == MainPHP.connections[i].B2),
                    Main = Main,
                    Detonator = Main.AllDetonators.First(a => a.Name == MainPHP.connections[i].DN)
                };

                // The detonator was already looked up with the payload's DN when con was built,
                // before this remapping runs.
                if (detonaterChanges.Any(a => a.originalName == MainPHP.connections[i].DN))
                {
                    PHPConnection phpConnection = MainPHP.connections[i];
                    phpConnection.DN = detonaterChanges.First(a => a.originalName == MainPHP.connections[i].DN).replaced;
                }

                Main.getTerrain().ListConnections.Add(con);
                // update runs only after the connection is in the terrain list.
                Main.getTerrain().ListConnections.Last().update();
            }
            

            // Each crest point is stored twice: as a 0.1-radius sphere in the crest colour and as
            // a raw position. Index i in SphereCrest and Crest therefore refer to the same point.
            List<PHPVector3> crestList = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
            for (int i = 0; i < crestList.Count; i++)
            {
                Vector3 pos = new Vector3((float)crestList[i].X, (float)crestList[i].Y, (float)crestList[i].Z);
                Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(pos, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                Main.getTerrain().CrestAndToe.Crest.Add(pos);
            }

            // Toe points follow the same pattern, with SphereToe and Toe kept index-aligned.
            List<PHPVector3> toeList = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
            for (int i = 0; i < toeList.Count; i++)
            {
                Vector3 pos = new Vector3((float)toeList[i].X, (float)toeList[i].Y, (float)toeList[i].Z);
                Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(pos, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                Main.getTerrain().CrestAndToe.Toe.Add(pos);
            }

            // The backup is replaced with empty point, line and zone lists before the geometric
            // data is loaded into it.
            Main.backupsForCutAndExpand = new backupsForCutAndExpand();
            Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
            Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
            Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();

            Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
            // The bench colour comes from the current configuration, not from the payload.
            // Azimuth, angle and altitude come from the payload.
            Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
            Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
            Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;

            // The offset data is read only when the object, Borehole1 and at least one Borehole1
            // entry exist. Otherwise LineBoreholesOffSetBackup keeps its previous value.
            boreholesOffSetToSave boreholesoffset = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
            if (boreholesoffset != null)
            {
                if (boreholesoffset.Borehole1 != null)
                {
                    if (boreholesoffset.Borehole1.Count > 0)
                    {
                        Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();

                        // Borehole1.Count drives the index into BoreholeLineNumber, Borehole2,
                        // BoreholeStart and BoreholeNumber, so those lists must be at least as
                        // long.
                        for (int i = 0;i < boreholesoffset.Borehole1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                            {
                                boreholeLineNumber = boreholesoffset.BoreholeLineNumber[i],
                                v1 = new Vector3(boreholesoffset.Borehole1[i].X, boreholesoffset.Borehole1[i].Y, boreholesoffset.Borehole1[i].Z),
                                v2 = new Vector3(boreholesoffset.Borehole2[i].X, boreholesoffset.Borehole2[i].Y, boreholesoffset.Borehole2[i].Z),
                                vStart = new Vector3(boreholesoffset.BoreholeStart[i].X, boreholesoffset.BoreholeStart[i].Y, boreholesoffset.BoreholeStart[i].Z),
                                boreholeNumber = boreholesoffset.BoreholeNumber[i]
                            });
                        }

                        // OffSet1[i] and OffSet2[i] form one pair. OffSet2 must be at least as
                        // long as OffSet1.
                        for (int i = 0; i < boreholesoffset.OffSet1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                            {
                                new Vector3(boreholesoffset.OffSet1[i].X, boreholesoffset.OffSet1[i].Y, boreholesoffset.OffSet1[i].Z),
                                new Vector3(boreholesoffset.OffSet2[i].X, boreholesoffset.OffSet2[i].Y, boreholesoffset.OffSet2[i].Z)
                            });
                        }
                    }                    
                }
            }

            // Every point is drawn with a 0.3 size and a fixed colour. Only its position and
            // circle radius come from the payload.
            List<GeometricDrawsPoints> geometricalPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
            for (int i = 0; i < geometricalPoints.Count; i++)
            {
                Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(geometricalPoints[i].Position.X, geometricalPoints[i].Position.Y, geometricalPoints[i].Position.Z),
                    0.3f, Main.getXNA(), new Color(178, 58, 0)));
                Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricalPoints[i].CircleRadio;
                // For a radius below 0.1, for example 0.05, both circle vertex buffers are nulled
                // before updateCircle runs.
                if(Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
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
                bool useArrow1 = geometricalLines[i].UseArrow;
                // Line ends are matched to the loaded points by position within 0.01. The earliest
                // matching point is used, and First throws if none matches.
                DrawPoint point1 = Main.backupsForCutAndExpand.geometricalPoints.First(a => Vector3.Distance(a.sphere.Position, v1) < 0.01f);
                DrawPoint point2 = Main.backupsForCutAndExpand.geometricalPoints.First(a => Vector3.Distance(a.sphere.Position, v2) < 0.01f);
                Main.backupsForCutAndExpand.geometricalLines.Add(new Line(point1, point2, Main, useArrow1));
            }

            List<GeometricalZoneStructure> geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
            for (int i = 0; i < geometricalZones.Count; i++)
            {
                List<DrawPoint> points = new List<DrawPoint>();
                // Each zone vertex collects every loaded point within 0.01 of it. A vertex with no
                // match is dropped, and two points at the same spot are both added.
                for (int j = 0; j < geometricalZones[i].points.Count; j++)
                {
                    for (int W = 0; W < Main.backupsForCutAndExpand.geometricalPoints.Count; W++)
                    {
                        if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[W].sphere.Position, new Vector3((float)geometricalZones[i].points[j].X, (float)geometricalZones[i].points[j].Y, (float)geometricalZones[i].points[j].Z)) < 0.01f)
                        {
                            points.Add(Main.backupsForCutAndExpand.geometricalPoints[W]);
                        }
                    }
                }
                // The colour components are cast to int, which truncates them. For example, 178.9
                // becomes 178.
                Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(a => a.sphere.Position).ToList(),
                    Main, points, geometricalZones[i].label, new Color((int)geometricalZones[i].color.X, (int)geometricalZones[i].color.Y, (int)geometricalZones[i].color.Z)));
            }

            RockProperties rock = new RockProperties(Main)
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
                SiteName = MainPHP.blastInformation.SiteName
            }; 
            List<Fragmentation> listFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);
            Main.RockProperties = rock;
            Main.BlastInformation = blast;
            Main.ListFragmentation = listFragmentation;
            // The fragmentation list assigned just above is paired with this flag set to false.
            Main.eliminateListFragmentation = false;

            Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
            // The negated comparisons also catch NaN. A centre such as (250.0, 0.0) fails the
            // second test, so the list is emptied and the centre calculation is switched off.
            if(!(Main.getTerrain().CenterOfBlast[0] > 0.1) || !(Main.getTerrain().CenterOfBlast[1] > 0.1))
            {
                Main.getTerrain().CenterOfBlast.Clear();
                Main.MyVibrationOptions.calculateCenter = false;
            }
            // Runs last, after every borehole, connection and offset backup is in place.
            LineBorehole.updateAll(Main);
        }
    }
}
