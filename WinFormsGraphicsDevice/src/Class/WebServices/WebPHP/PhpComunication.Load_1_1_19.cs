/*
 * Rebuilds the in-memory blast scene from a PHPMainClass record loaded from the web service.
 * load_1_1_19 runs as one fixed sequence: detonators and explosives are merged into the global
 * catalogues, then charge rules, boreholes, connections, crest and toe, offset lines, geometric
 * points, lines and zones, and finally rock, blast and fragmentation data. Later steps look up
 * objects created by earlier ones: boreholes use charge rules and detonators, connections use
 * boreholes, lines and zones use geometric points. The progress bar advances through fixed bands
 * (0–20, 20–40, 40–60, 60–80, 80–90) as each stage loops.
 */
using Microsoft.Xna.Framework.Input;
using Newtonsoft.Json;
using netDxf.Tables;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Annotations;
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements;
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
        /// Maps a detonator or explosive name as it appears in the loaded record (originalName) to
        /// the name it was stored under in the catalogue (replaced), so that later references can
        /// be redirected.
        /// </summary>
        public class replacedName
        {
            public string originalName = "";
            public string replaced = "";
        }

        /// <summary>
        /// Clears the current terrain state and fills it from MainPHP, mutating MainPHP's own name
        /// fields along the way. The order of the stages matters because each one reads objects the
        /// previous ones created.
        /// </summary>
        private void load_1_1_19(PHPMainClass MainPHP)
        {
            // Drawing is switched off while the lists are half-built. This method never sets it
            // back to true, so the caller has to re-enable it.
            this.Main.canIBeDrawed = false;
            // Boreholes, connections, charge rules and crest/toe data are replaced rather than
            // merged. AllDetonators and AllExplosives are not cleared here, so existing catalogue
            // entries survive and are matched by name below.
            this.Main.getTerrain().BoreholesList = new List<Borehole>();
            this.Main.getTerrain().ListConnections = new List<Connection>();
            this.Main.AllChargeRules = new List<ChargeRule>();
            this.Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
            this.Main.getTerrain().CrestAndToe.Crest = new List<Microsoft.Xna.Framework.Vector3>();
            this.Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
            this.Main.getTerrain().CrestAndToe.Toe = new List<Microsoft.Xna.Framework.Vector3>();

            // Filled while the catalogues are loaded and consulted afterwards, when charge rules,
            // boreholes and connections refer to items by name.
            List<replacedName> DetonatorReplaced = new List<replacedName>();
            List<replacedName> ExplosivesReplaced = new List<replacedName>();

            //LOAD DETONATORS
            for (int i = 0; i < MainPHP.detonators.Count; i++)
            {
                // The detonator stage fills the 0–20 band. For example, i = 5 of 10 detonators
                // gives (int)(20.0 * 5 / 10) = 10.
                this.Main.getProgressBarItem().Value = (int)(20.0 * i / MainPHP.detonators.Count);

                PHPDetonator phpDetonator = MainPHP.detonators[i];

                // Only detonators whose name is not already in the catalogue are added. An
                // existing entry with the same name is reused as is, and its stored properties win
                // over the loaded ones.
                if (!this.Main.AllDetonators.Any(x => x.Name == phpDetonator.Name))
                {
                    bool needKeepName = true;
                    int count = 2;
                    string originalName = phpDetonator.Name;
                    while (needKeepName)
                    {
                        if (this.Main.AllDetonators.Any(x => x.Name == phpDetonator.Name))
                        {
                            phpDetonator.Name = originalName + "(" + count + ")";
                            count++;
                        }
                        else
                        {
                            needKeepName = false;
                        }
                    }
                    // Every newly added detonator gets an entry here, even when the two names are
                    // equal, so that later lookups can always go through this list.
                    DetonatorReplaced.Add(new replacedName() { originalName = originalName, replaced = phpDetonator.Name });

                    // The Type string is matched exactly against "DualDelay", "SurfaceConnector"
                    // and "InHoleDelay". Any other value, including a different case, falls back
                    // to Electronic.
                    this.Main.AllDetonators.Add(new Detonator()
                    {
                        Color = generalFunctions.stringToColorXNA(phpDetonator.Color),
                                                Length = phpDetonator.Length,
                        Name = phpDetonator.Name,
                        Price = phpDetonator.Price,
                        Scatter = phpDetonator.Scatter,
                        TimeInhole = phpDetonator.TimeInhole,
                        TimeSurface = phpDetonator.TimerSurface,
                        TypeDetonator = phpDetonator.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : phpDetonator.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : phpDetonator.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : Detonator.typeOfDetonator.Electronic
                    
                      });
                }                
            }
            //LOAD EXPLOSIVES
            for (int i = 0; i < MainPHP.explosives.Count; i++)
            {
                // The explosive stage fills the 20–40 band. For example, i = 3 of 4 gives 20 +
                // (int)(20.0 * 3 / 4) = 35.
                this.Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / MainPHP.explosives.Count);

                PHPExplosive phpExplosive = MainPHP.explosives[i];

                // As with detonators, a name already in AllExplosives means the existing catalogue
                // entry is kept and the loaded one is skipped.
                if (!this.Main.AllExplosives.Any(x => x.ExplosiveName == phpExplosive.Name))
                {                    
                    bool needKeepName = true;
                    int count = 2;
                    string originalName = phpExplosive.Name;
                    while (needKeepName)
                    {
                        if (this.Main.AllExplosives.Any(x => x.ExplosiveName == phpExplosive.Name))
                        {
                            phpExplosive.Name = originalName + "(" + count + ")";
                            count++;
                        }
                        else
                        {
                            needKeepName = false;
                        }
                    }
                    // Recorded so that charge rules referring to this explosive by its loaded name
                    // can be pointed at the stored name.
                    ExplosivesReplaced.Add(new replacedName() { originalName = originalName, replaced = phpExplosive.Name });


                    // The Type string "bulk" or "cartridge" maps to the matching enum value.
                    // Anything else becomes booster.
                    this.Main.AllExplosives.Add(new Explosives()
                    {
                        Density = phpExplosive.Density,
                        ExplosiveName = phpExplosive.Name,
                        Length = phpExplosive.Length,
                        Price = phpExplosive.Price,
                        Rws = phpExplosive.Rws,
                        TypeExplosive = phpExplosive.Type == "bulk" ? Explosives.typeOfExplosive.bulk : phpExplosive.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                        Weight = phpExplosive.Weight,
                        Width = phpExplosive.Width
                    });
                }
            }


            // Rewrites explosive names in the raw charge rules before they are converted below. If
            // these two steps were swapped, AllChargeRules would keep the unmapped names.
            for (int i = 0; i < MainPHP.chargeRules.Count; i++)
            {
                // The charge-rule stage fills the 40–60 band.
                this.Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / MainPHP.chargeRules.Count);
                // Only the first mapping with a matching original name is used. Rules naming an
                // explosive that was not newly added keep their name unchanged.
                if (ExplosivesReplaced.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                {
                    replacedName rep = ExplosivesReplaced.First(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName);
                    MainPHP.chargeRules[i].ExplosiveName = rep.replaced;
                }
            }
            // LOAD CHARGE RULES
            this.Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

            // Read once before the borehole loop. Every electronic in-hole detonator created below
            // shares this price.
            double electronicPrice = DatabaseExtraction.getElectronicPrice();

            for (int i = 0; i < MainPHP.boreholes.Count; i++)
            {
                // The borehole stage fills the 60–80 band.
                this.Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / MainPHP.boreholes.Count);
                // LOAD BOREHOLES
                Borehole exBorehole = new Borehole(new DefaultBoreholeConfig()
                {
                    Angle = MainPHP.boreholes[i].An,
                    Azimuth = MainPHP.boreholes[i].Az,
                    Diameter = MainPHP.boreholes[i].Di,
                    Stemming = MainPHP.boreholes[i].St,
                    Subdrilling = MainPHP.boreholes[i].Sd,
                });
                exBorehole.Label = MainPHP.boreholes[i].La;
                exBorehole.Comment = MainPHP.boreholes[i].Co;
                exBorehole.Position = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                exBorehole.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();

                // Uses the same filter and DP ordering as the charge list, so the charge and void
                // lists stay index-aligned per deck.
                exBorehole.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();

                // Integer flags in the record count as true only when they equal 1. The same holds
                // for UBP and USP below.
                exBorehole.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                exBorehole.Number = MainPHP.boreholes[i].Nu;
                exBorehole.LineNumber = MainPHP.boreholes[i].RN;
                exBorehole.ChargeRuleCode = MainPHP.boreholes[i].CR;
                // The type is compared in lower case against production, buffer and contour. Any
                // other value makes the hole a Ghost.
                exBorehole.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : MainPHP.boreholes[i].Ty.ToLower() == "contour"? Borehole.typeOfBorehole.Contour: Borehole.typeOfBorehole.Ghost;
                // BD holds the measured boretrack as a JSON array of points. An empty array yields
                // an empty list, otherwise each point is narrowed from double to float.
                List<PHPVector3> boretrackList = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                exBorehole.BoretrackMeasure = boretrackList.Count == 0 ? new List<Microsoft.Xna.Framework.Vector3>()
                    : boretrackList.Select(x => new Microsoft.Xna.Framework.Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                exBorehole.BoretrackNumber = MainPHP.boreholes[i].BN;
                exBorehole.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                exBorehole.WaterColumn = MainPHP.boreholes[i].WC;
                exBorehole.PositionBurden = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                exBorehole.PositionSpacing = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                exBorehole.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                exBorehole.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                // Runs only after the boretrack measurements, number and azimuth are assigned,
                // since it works from those fields.
                exBorehole.calculateBoretrackShape();

                // LOAD INHOLE DETONATORS
                if (MainPHP.boreholes[i].DN != "")
                {
                    // An empty DN leaves the hole without an in-hole detonator. The literal
                    // "Electronic Detonator" builds a new per-hole detonator. Any other name is
                    // looked up in the catalogue.
                    if (MainPHP.boreholes[i].DN != "Electronic Detonator") {
                        // Redirects the loaded name to the stored catalogue name before the
                        // catalogue lookup.
                        if (DetonatorReplaced.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            replacedName rep = DetonatorReplaced.First(x => x.originalName == MainPHP.boreholes[i].DN);
                            MainPHP.boreholes[i].DN = rep.replaced;
                        }
                        // If no catalogue detonator has this name, InholeDetonator is simply left
                        // unassigned and no error is raised.
                        if (this.Main.AllDetonators.Any(x=>x.Name == MainPHP.boreholes[i].DN))
                        {
                            exBorehole.InholeDetonator = this.Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                        }
                    }
                    //ADD ELECTRONIC DETONATOR
                    else
                    {
                        // Each electronic hole gets its own Detonator instance, with its in-hole
                        // time taken from the hole's DT and the shared electronic price.
                        // DetonatingTime is set to the same value.
                        exBorehole.InholeDetonator = new Detonator()
                        {
                            Name = "Electronic Detonator",
                            TypeDetonator = Detonator.typeOfDetonator.Electronic,
                            TimeSurface = 0,
                            TimeInhole = MainPHP.boreholes[i].DT,
                            Price = electronicPrice,
                        };
                        exBorehole.DetonatingTime = MainPHP.boreholes[i].DT;
                    }
                }                
                
                // The hole is added before its length is updated and its charge recalculated.
                // These two calls act on the list's last element, which is this hole.
                this.Main.getTerrain().BoreholesList.Add(exBorehole);
                this.Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                // Fills the hole's charge from the rule with ChargeRuleCode. This relies on
                // AllChargeRules having been rebuilt above.
                ChargeRule.calculateChargeCylinder(this.Main.getTerrain().BoreholesList.Last().ChargeRuleCode, this.Main.getTerrain().BoreholesList.Last(), this.Main.AllChargeRules);
                
            }
            // Connections must come after the boreholes, because they refer to holes by Number.
            for (int i = 0; i < MainPHP.connections.Count; i++)
            {
                // The connection stage fills the 80–90 band. For example, i = 2 of 4 gives 80 +
                // (int)(10.0 * 2 / 4) = 85.
                this.Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / MainPHP.connections.Count);
                // First throws InvalidOperationException if B1 or B2 matches no loaded borehole
                // Number, or if no catalogue detonator has the name DN. A single bad connection
                // therefore aborts the rest of the load.
                Connection exConn = new Connection(this.Main)
                {
                    Borehole1 = this.Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                    Borehole2 = this.Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                    Main= this.Main,
                    Detonator= this.Main.AllDetonators.First(x=>x.Name == MainPHP.connections[i].DN)
                };
                if (DetonatorReplaced.Any(x => x.originalName == MainPHP.connections[i].DN))
                {
                    replacedName replacement = DetonatorReplaced.First(x => x.originalName == MainPHP.connections[i].DN);
                    MainPHP.connections[i].DN = replacement.replaced;
                }
                this.Main.getTerrain().ListConnections.Add(exConn);

                // Called after the connection is in ListConnections, on that same last element.
                this.Main.getTerrain().ListConnections.Last().update();
            }
            
            // Crest and toe are each given as a JSON list of points. Every point produces both a
            // 0.1-radius Sphere for display and a raw Vector3, so the sphere and vector lists grow
            // in step.
            List<PHPVector3> crestList = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
            for (int i = 0;i < crestList.Count; i++)
            {
                Microsoft.Xna.Framework.Vector3 v = new Microsoft.Xna.Framework.Vector3((float)crestList[i].X, (float)crestList[i].Y, (float)crestList[i].Z);
                this.Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.CrestColor));
                this.Main.getTerrain().CrestAndToe.Crest.Add(v);
            }
            List<PHPVector3> toeList = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
            for (int i = 0;i < toeList.Count; i++)
            {
                Microsoft.Xna.Framework.Vector3 v = new Microsoft.Xna.Framework.Vector3((float)toeList[i].X, (float)toeList[i].Y, (float)toeList[i].Z);
                this.Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.ToeColor));
                this.Main.getTerrain().CrestAndToe.Toe.Add(v);
            }

            // LOAD ELEMENTS IN GEMETRICAL ZONES              
            this.Main.backupsForCutAndExpand = new backupsForCutAndExpand();
            this.Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
            this.Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
            this.Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
            this.Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
            this.Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
            this.Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
            this.Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
            // The offset data is rebuilt only if the JSON parses to a non-empty Borehole1 list.
            // Otherwise LineBoreholesOffSetBackup keeps whatever value it had before.
            boreholesOffSetToSave offSetList = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
            if (offSetList != null && offSetList.Borehole1 != null && offSetList.Borehole1.Count>0)
            {
                this.Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                this.Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                // These are parallel lists read by the same index. BoreholeLineNumber, Borehole2,
                // BoreholeStart and BoreholeNumber each need at least as many entries as
                // Borehole1.
                for (int i = 0; i < offSetList.Borehole1.Count; i++)
                {
                    this.Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber() {
                        boreholeLineNumber = offSetList.BoreholeLineNumber[i],
                        v1 = new Microsoft.Xna.Framework.Vector3(offSetList.Borehole1[i].X, offSetList.Borehole1[i].Y, offSetList.Borehole1[i].Z),
                        v2 = new Microsoft.Xna.Framework.Vector3(offSetList.Borehole2[i].X, offSetList.Borehole2[i].Y, offSetList.Borehole2[i].Z),
                        vStart = new Microsoft.Xna.Framework.Vector3(offSetList.BoreholeStart[i].X, offSetList.BoreholeStart[i].Y, offSetList.BoreholeStart[i].Z),
                        boreholeNumber = offSetList.BoreholeNumber[i]
                    }); 
                }
                // OffSet1 and OffSet2 are also parallel. Each index produces one two-point list,
                // with OffSet1 first.
                for(int i = 0; i < offSetList.OffSet1.Count; i++)
                {
                    this.Main.LineBoreholesOffSetBackup.offSets.Add(new List<Microsoft.Xna.Framework.Vector3>() {
                        new Microsoft.Xna.Framework.Vector3(offSetList.OffSet1[i].X, offSetList.OffSet1[i].Y, offSetList.OffSet1[i].Z),
                        new Microsoft.Xna.Framework.Vector3(offSetList.OffSet2[i].X, offSetList.OffSet2[i].Y, offSetList.OffSet2[i].Z),
                    });
                }
            }

            // Geometric points must be built before lines and zones, because both find their
            // endpoints among these points.
            List<GeometricDrawsPoints> geometricalPointsList = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
            for (int i = 0; i < geometricalPointsList.Count; i++)
            {
                // Every point is drawn with a 0.3 radius and a fixed colour, whatever the stored
                // data says. Only the circle radius comes from the record.
                this.Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Microsoft.Xna.Framework.Vector3(geometricalPointsList[i].Position.X, geometricalPointsList[i].Position.Y, geometricalPointsList[i].Position.Z), 0.3f,
                        this.Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));

                this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricalPointsList[i].CircleRadio;

                // A circle radius below 0.1 clears both circle vertex buffers before updateCircle
                // runs. For example, a radius of 0.05 clears them, while 0.1 keeps them.
                if(this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f) 
                    { this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null; this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null; }

                this.Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
            }

            List<GeometricDrawLines> geometricalLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
            for (int i = 0; i < geometricalLines.Count; i++)
            {
                Microsoft.Xna.Framework.Vector3 v1 = new Microsoft.Xna.Framework.Vector3(geometricalLines[i].Position1.X, geometricalLines[i].Position1.Y, geometricalLines[i].Position1.Z);
                Microsoft.Xna.Framework.Vector3 v2 = new Microsoft.Xna.Framework.Vector3(geometricalLines[i].Position2.X, geometricalLines[i].Position2.Y, geometricalLines[i].Position2.Z);
                bool useArrow = geometricalLines[i].UseArrow;
                // Endpoints are matched by exact Vector3 equality with the point positions, which
                // works because both come from the same stored floats. If no point matches, First
                // throws and the load stops.
                DrawPoint p1 = this.Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v1);
                DrawPoint p2 = this.Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v2);
                this.Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, this.Main, useArrow));
            }

            // zoneInfo is a JSON list of zones, each of which is a list of vertices. Every vertex
            // is matched to the geometric points lying within 0.01 of it.
            List<List<PHPVector3>> listZoneVectors = JsonConvert.DeserializeObject<List<List<PHPVector3>>>(MainPHP.zoneInfo);
            for (int i = 0; i < listZoneVectors.Count; i++)
            {
                List<DrawPoint> points = new List<DrawPoint>();
                for (int j = 0; j < listZoneVectors[i].Count; j++)
                {
                    // All points within tolerance are added, not just the first. A vertex can
                    // therefore add several points if points lie close together, or none if
                    // nothing is near it.
                    for (int k = 0; k < this.Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                    {
                        if (Microsoft.Xna.Framework.Vector3.Distance(this.Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Microsoft.Xna.Framework.Vector3((float)listZoneVectors[i][j].X, (float)listZoneVectors[i][j].Y, (float)listZoneVectors[i][j].Z)) < 0.01f)
                        {
                            points.Add(this.Main.backupsForCutAndExpand.geometricalPoints[k]);
                        }
                    }
                }
                // The zone is built from the matched points' positions, not the raw zone vertices.
                // As a result, unmatched vertices simply drop out of the zone.
                this.Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(x => x.sphere.Position).ToList(), this.Main, points));
            }

            // LOAD FRAGMENTATION ANALISE
            RockProperties myRockProperies = new RockProperties(this.Main)
            {
                Compressive = MainPHP.rockProperties.Compressive,
                Density = MainPHP.rockProperties.density,
                RockFactor = MainPHP.rockProperties.RockFator,
                RockName = MainPHP.rockProperties.RockName,
                Young = MainPHP.rockProperties.Young
            };
            // Convert.ToDateTime parses the stored date using the current culture. It throws
            // FormatException if the text is not a recognisable date.
            BlastInformation myinformation = new BlastInformation()
            {
                Comments = MainPHP.blastInformation.Comments,
                Country = MainPHP.blastInformation.Country,
                Date = Convert.ToDateTime(MainPHP.blastInformation.Date),
                DbResponsible = MainPHP.blastInformation.DbResponsible,
                Location = MainPHP.blastInformation.Location,
                Shotfirer = MainPHP.blastInformation.Shotfirer,
                SiteName = MainPHP.blastInformation.SiteName
            };
            List<Fragmentation> myFragList = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

            // The rock, blast and fragmentation objects are assigned together only after all three
            // have been built, so a failure above leaves the previous values in place.
            this.Main.RockProperties = myRockProperies;
            this.Main.BlastInformation = myinformation;
            this.Main.ListFragmentation = myFragList;
            this.Main.eliminateListFragmentation = false;
            // The record's CenterX and CenterY become the blast centre.
            this.Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
            // The centre is kept only if both coordinates are above 0.1. For example, (0, 0) or
            // (250, 0.05) clears the list and turns off automatic vibration centre calculation.
            if(!(this.Main.getTerrain().CenterOfBlast[0] > 0.1 && this.Main.getTerrain().CenterOfBlast[1] > 0.1))
            {
                this.Main.getTerrain().CenterOfBlast.Clear();
                this.Main.MyVibrationOptions.calculateCenter = false;
            }
            // Runs last, once boreholes, connections and the offset backup are all in place.
            LineBorehole.updateAll(this.Main);
        }
    }
}
