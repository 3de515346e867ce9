/*
 * Rebuilds the blast design held by Main from a PHPMainClass payload, replacing boreholes,
 * connections, charge rules, crest and toe, while merging detonators and explosives into the
 * existing catalogs. The steps run in a fixed order because later ones look up what earlier ones
 * built: catalogs first, then charge rules, then boreholes, then connections by borehole number
 * and detonator name. Crest, toe, bench settings, offset lines, geometric points and lines, rock,
 * blast and fragmentation data follow. The progress bar rises through 0–20, 20–40, 40–60, 60–80
 * and 80–90 across the five main loops. LineBorehole.updateAll runs last, on the finished borehole
 * list.
 */
using DevComponents.DotNetBar.Controls;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Line = WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Reads everything from MainPHP and writes into Main and its terrain; the embedded JSON
        /// fields (BD, Crest, Toe, offset, point, line and fragmentation json) are deserialized
        /// here rather than when the payload is received.
        /// </summary>
        private void load_1_1_10(PHPMainClass MainPHP)
        {
            //Replaced Name for to some config for unsynconized database
            List<replacedName> DetonatorNamesReplaced = new List<replacedName>();
            // Each entry pairs a name from the payload with the name it was stored under in the
            // catalog; later steps use these pairs to translate names in charge rules, boreholes
            // and connections.
            List<replacedName> ExplosiveNamesReplaced = new List<replacedName>();
            // The drawing flag is cleared before the terrain collections are replaced, and this
            // method never sets it back.
            Main.canIBeDrawed = false;
            // Fresh lists make the loaded design replace the current one rather than append to it;
            // AllDetonators and AllExplosives are not reset, so they keep their existing entries.
            Main.getTerrain().BoreholesList = new List<Borehole>();
            Main.getTerrain().ListConnections = new List<Connection>();
            Main.AllChargeRules = new List<ChargeRule>();
            Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
            Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
            Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
            Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
            for (int i = 0; i < MainPHP.detonators.Count; i++)
            {
                // Detonators fill 0–20 of the bar, for example i = 5 of 10 gives 20·5/10 = 10; the
                // division is never reached when the list is empty because the loop does not run.
                Main.getProgressBarItem().Value = (int)(((double)20 * i) / MainPHP.detonators.Count);
                PHPDetonator d = MainPHP.detonators[i];
                // A payload detonator whose name already exists in the catalog is skipped, so the
                // catalog entry with that name is the one boreholes and connections will find
                // later.
                if (!Main.AllDetonators.Any(detonator => detonator.Name == d.Name))
                {
                    bool doit = true;
                    int n = 2;
                    string nameBefore = d.Name;
                    // While a catalog entry has the current name, "(n)" is appended to the
                    // original name, with n starting at 2; for example "X" is tried as "X(2)",
                    // then "X(3)".
                    while (doit)
                    {
                        if (Main.AllDetonators.Any(detonator => detonator.Name == d.Name))
                        {
                            d.Name = nameBefore + "(" + n.ToString() + ")";
                            n++;
                            continue;
                        }
                        doit = false;
                    }
                    // A pair is recorded for every detonator added, even when the stored name
                    // equals the original.
                    DetonatorNamesReplaced.Add(new replacedName {originalName = nameBefore, replaced = d.Name});
                    // Type strings are matched exactly and case-sensitively; any value other than
                    // DualDelay, SurfaceConnector or InHoleDelay becomes Cord.
                    Main.AllDetonators.Add(new Detonator
                    {
                        Color = generalFunctions.stringToColorXNA(d.Color),
                        Length = d.Length,
                        Name = d.Name,
                        Price = d.Price,
                        Scatter = d.Scatter,
                        TimeInhole = d.TimeInhole,
                        TimeSurface = d.TimerSurface,
                        TypeDetonator = d.Type == "DualDelay"
                            ? Detonator.typeOfDetonator.DualDelay
                            : d.Type == "SurfaceConnector"
                                ? Detonator.typeOfDetonator.SurfaceConnector
                                : d.Type == "InHoleDelay"
                                    ? Detonator.typeOfDetonator.InHoleDelay
                                    : Detonator.typeOfDetonator.Cord
                    });
                }
            }
            for (int i = 0; i < MainPHP.explosives.Count; i++)
            {
                // Explosives fill 20–40 of the progress bar.
                Main.getProgressBarItem().Value = 20+(int)(((double)20 * i) / MainPHP.explosives.Count);
                PHPExplosive e = MainPHP.explosives[i];
                // Same merge as the detonators: names already in the catalog are skipped, and new
                // ones are added with a recorded name pair.
                if (!Main.AllExplosives.Any(explosive => explosive.ExplosiveName == e.Name))
                {
                    bool doit = true;
                    int n = 2;
                    string nameBefore = e.Name;
                    while (doit)
                    {
                        if (Main.AllExplosives.Any(explosive => explosive.ExplosiveName == e.Name))
                        {
                            e.Name = nameBefore + "(" + n.ToString() + ")";
                            n++;
                            continue;
                        }
                        doit = false;
                    }
                    ExplosiveNamesReplaced.Add(new replacedName { originalName = nameBefore, replaced = e.Name });
                    // Exact match on "bulk" or "cartridge"; every other type string becomes
                    // booster.
                    Main.AllExplosives.Add(new Explosives
                    {
                        Density = e.Density,
                        ExplosiveName = e.Name,
                        Length = e.Length,
                        Price = e.Price,
                        Rws = e.Rws,
                        TypeExplosive = e.Type == "bulk"
                            ? Explosives.typeOfExplosive.bulk
                            : e.Type == "cartridge"
                                ? Explosives.typeOfExplosive.cartridge
                                : Explosives.typeOfExplosive.booster,
                        Weight = e.Weight,
                        Width = e.Width,
                    });
                  
                }
            }
            // Charge rules are rewritten to use the catalog explosive names before conversion;
            // when several pairs share an original name, the first one wins.
            for (int i = 0; i < MainPHP.chargeRules.Count; i++)
            {
                Main.getProgressBarItem().Value = 40 + (int)(((double)20 * i) / MainPHP.chargeRules.Count);
                if(ExplosiveNamesReplaced.Any(a=>a.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    MainPHP.chargeRules[i].ExplosiveName = ExplosiveNamesReplaced.First(a => a.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
            }
            // This replaces the empty list set at the start, and it must exist before the borehole
            // loop, which calculates charges against it.
            Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

            for (int i = 0; i < MainPHP.boreholes.Count; i++)
            {
                // Boreholes fill 60–80 of the progress bar.
                Main.getProgressBarItem().Value = 60 + (int)(((double)20 * i) / MainPHP.boreholes.Count);
                // Angle, azimuth, diameter, stemming and subdrilling go through the default config
                // given to the constructor; the other fields are set afterwards.
                Borehole bore =  new Borehole(new DefaultBoreholeConfig
                {
                    Angle = MainPHP.boreholes[i].An,
                    Azimuth = MainPHP.boreholes[i].Az,
                    Diameter = MainPHP.boreholes[i].Di,
                    Stemming = MainPHP.boreholes[i].St,
                    Subdrilling = MainPHP.boreholes[i].Sd,
                });
                bore.Label = MainPHP.boreholes[i].La;
                bore.Comment = MainPHP.boreholes[i].Co;
                bore.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                bore.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                // Uses the same filter and DP ordering as the charge list, so charge k and void k
                // come from the same deck row.
                bore.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                // Only the value 1 sets the flag; any other number leaves it false. UBP and USP
                // below follow the same rule.
                bore.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                bore.Number = MainPHP.boreholes[i].Nu;
                bore.LineNumber = MainPHP.boreholes[i].RN;
                bore.ChargeRuleCode = MainPHP.boreholes[i].CR;
                // Type is compared in lower case, and any text other than production, buffer or
                // contour makes the hole Ghost.
                bore.Type = MainPHP.boreholes[i].Ty.ToLower() == "production"
                    ? Borehole.typeOfBorehole.Production
                    : MainPHP.boreholes[i].Ty.ToLower() == "buffer"
                        ? Borehole.typeOfBorehole.Buffer
                        : MainPHP.boreholes[i].Ty.ToLower() == "contour"
                            ? Borehole.typeOfBorehole.Contour
                            : Borehole.typeOfBorehole.Ghost;
                // BD holds a JSON array of measured track points; an empty array yields an empty
                // BoretrackMeasure.
                List<PHPVector3> boretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                bore.BoretrackMeasure = boretrackMeasure.Count == 0?new List<Vector3>(): boretrackMeasure.Select(a => new Vector3((float)a.X,(float)a.Y,(float)a.Z)).ToList();
                bore.BoretrackNumber = MainPHP.boreholes[i].BN;
                bore.WaterColumn = MainPHP.boreholes[i].WC;
                bore.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                bore.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                bore.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                bore.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                // Runs only after the track measure and the position, burden and spacing vectors
                // have been assigned, so it works from the loaded values.
                bore.calculateBoretrackShape();
                foreach (var cylindricalCharge in bore.CylindricalChargeList)
                {
                }
                foreach (var cylindricalVoid in bore.CylindricalVoidList)
                {
                }
                // An empty DN means no in-hole detonator. Otherwise the name is translated through
                // the replacement pairs and looked up in the catalog, and if no entry matches,
                // InholeDetonator is left as the constructor set it.
                if (MainPHP.boreholes[i].DN != "")
                {
                    if(DetonatorNamesReplaced.Any(a=>a.originalName == MainPHP.boreholes[i].DN))
                        MainPHP.boreholes[i].DN = DetonatorNamesReplaced.First(a => a.originalName == MainPHP.boreholes[i].DN)
                            .replaced;
                    if( Main.AllDetonators.Any(a=>a.Name == MainPHP.boreholes[i].DN))
                       bore.InholeDetonator = Main.AllDetonators.First(a => a.Name == MainPHP.boreholes[i].DN);
                }
                // The length is applied after the hole is in the list, and the charge cylinder is
                // calculated afterwards from the hole's charge rule code and the complete
                // AllChargeRules.
                Main.getTerrain().BoreholesList.Add(bore);
                Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode,Main.getTerrain().BoreholesList.Last(),Main.AllChargeRules);
            }
            for (int i = 0; i < MainPHP.connections.Count; i++)
            {
                // Connections fill 80–90 of the progress bar.
                Main.getProgressBarItem().Value = 80+ (int)(((double)10 * i) / MainPHP.connections.Count);
                // Both boreholes are found by Number with First, so every B1 and B2 must match a
                // hole loaded above, or LINQ throws InvalidOperationException. The detonator is
                // likewise found by exact name in the catalog.
                Connection con = new Connection(Main)
                {
                    Borehole1 = Main.getTerrain().BoreholesList.First(a => a.Number == MainPHP.connections[i].B1),
                    Borehole2 = Main.getTerrain().BoreholesList.First(a => a.Number == MainPHP.connections[i].B2),
                    Main = Main,
                    Detonator = Main.AllDetonators.First(a => a.Name == MainPHP.connections[i].DN)
                };
                //Change Name In case not save because repeated
                if (DetonatorNamesReplaced.Any(a => a.originalName == MainPHP.connections[i].DN))
                    MainPHP.connections[i].DN = DetonatorNamesReplaced.First(a => a.originalName == MainPHP.connections[i].DN)
                        .replaced;
                // update runs on the connection after it has been stored in the terrain list.
                Main.getTerrain().ListConnections.Add(con);
                Main.getTerrain().ListConnections.Last().update();
            }
            // Crest is a JSON array of points; each point becomes a 0.1-radius sphere in
            // CrestColor and a raw position, and both lists grow together so index i refers to the
            // same point in each.
            List<PHPVector3> CrestVector = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
            for (int i = 0; i < CrestVector.Count; i++)
            {
                Vector3 pos = new Vector3((float)CrestVector[i].X, (float)CrestVector[i].Y, (float)CrestVector[i].Z);
                Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(pos,0.1f,Main.getXNA(),Main.getTerrain().CrestAndToe.CrestColor));
                Main.getTerrain().CrestAndToe.Crest.Add(pos);
            }
            // Toe is handled the same way as the crest, with ToeColor and its own two
            // index-aligned lists.
            List<PHPVector3> ToeVector = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
            for (int i = 0; i < ToeVector.Count; i++)
            {
                Vector3 pos = new Vector3((float)ToeVector[i].X, (float)ToeVector[i].Y, (float)ToeVector[i].Z);
                Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(pos, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                Main.getTerrain().CrestAndToe.Toe.Add(pos);
            }

            // The cut-and-expand backup is rebuilt from scratch. Its bench azimuth, inclination
            // and level come from the payload, and its color comes from the current configuration.
            Main.backupsForCutAndExpand = new backupsForCutAndExpand();
            Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
            Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
            Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
            Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
            Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
            Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;

            boreholesOffSetToSave offSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
            // The offset backup is rebuilt only when the JSON holds at least one Borehole1 entry;
            // otherwise LineBoreholesOffSetBackup keeps its current value.
            if (offSet != null && offSet.Borehole1 != null && offSet.Borehole1.Count > 0)
            {
                Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                // Borehole1, Borehole2, BoreholeStart, BoreholeLineNumber and BoreholeNumber are
                // parallel lists read at the same index, so none may be shorter than Borehole1.
                for (int i = 0; i < offSet.Borehole1.Count; i++)
                {
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                    {
                        boreholeLineNumber = offSet.BoreholeLineNumber[i],
                        v1 = new Vector3(offSet.Borehole1[i].X, offSet.Borehole1[i].Y, offSet.Borehole1[i].Z),
                        v2 = new Vector3(offSet.Borehole2[i].X, offSet.Borehole2[i].Y, offSet.Borehole2[i].Z),
                        vStart = new Vector3(offSet.BoreholeStart[i].X, offSet.BoreholeStart[i].Y, offSet.BoreholeStart[i].Z),
                        boreholeNumber = offSet.BoreholeNumber[i]
                    });
                }
                // OffSet1[i] and OffSet2[i] are paired into one two-point list per index, so
                // OffSet2 must be at least as long as OffSet1.
                for (int i = 0; i < offSet.OffSet1.Count; i++)
                {
                    Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>
                    {
                        new Vector3(offSet.OffSet1[i].X, offSet.OffSet1[i].Y, offSet.OffSet1[i].Z),
                        new Vector3(offSet.OffSet2[i].X, offSet.OffSet2[i].Y, offSet.OffSet2[i].Z)
                    });
                }
            }

            var Points = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
            for (int i = 0; i < Points.Count; i++)
            {
                // Each drawn point is a 0.3-radius marker in a fixed orange-brown (178, 58, 0),
                // and its circle radius comes from the payload.
                Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(
                    new Vector3(Points[i].Position.X, Points[i].Position.Y, Points[i].Position.Z), 0.3f, Main.getXNA(),
                    new Color(178, 58, 0)));
                Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = Points[i].CircleRadio;
                // A radius below 0.1 counts as no circle, so both circle vertex buffers are
                // dropped before updateCircle runs; for example a radius of 0.05 leaves the point
                // without a circle.
                if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                    Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                }
                Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
            }
            var Lines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
            for (int i = 0; i < Lines.Count; i++)
            {
                Microsoft.Xna.Framework.Vector3 v1 = new Vector3(Lines[i].Position1.X, Lines[i].Position1.Y, Lines[i].Position1.Z);
                Microsoft.Xna.Framework.Vector3 v2 = new Vector3(Lines[i].Position2.X, Lines[i].Position2.Y, Lines[i].Position2.Z);
                bool UseArrow = Lines[i].UseArrow;
                // Line endpoints are found by exact Vector3 equality against the points loaded
                // just above, so the points must be loaded first, and each endpoint must coincide
                // with a stored point or First throws.
                Main.backupsForCutAndExpand.geometricalLines.Add(new Line(Main.backupsForCutAndExpand.geometricalPoints.First(a=>a.sphere.Position == v1),Main.backupsForCutAndExpand.geometricalPoints.First(a=>a.sphere.Position == v2),Main,UseArrow));
            }

            RockProperties rockPropertiesTemp = new RockProperties(Main)
            {
                Compressive = MainPHP.rockProperties.Compressive,
                Density = MainPHP.rockProperties.density,
                RockFactor = MainPHP.rockProperties.RockFator,
                RockName = MainPHP.rockProperties.RockName,
                Young = MainPHP.rockProperties.Young
            };
            // Date is parsed from text with Convert.ToDateTime, which uses the current culture's
            // date format.
            BlastInformation BlastInformationTemp = new BlastInformation
            {
                Comments = MainPHP.blastInformation.Comments,
                Country = MainPHP.blastInformation.Country,
                Date = Convert.ToDateTime(MainPHP.blastInformation.Date),
                DbResponsible = MainPHP.blastInformation.DbResponsible,
                Location = MainPHP.blastInformation.Location,
                Shotfirer = MainPHP.blastInformation.Shotfirer,
                SiteName = MainPHP.blastInformation.SiteName
            };
            List<Fragmentation> ListFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

            // Rock, blast and fragmentation data are built into locals first and assigned to Main
            // together here.
            Main.RockProperties = rockPropertiesTemp;
            Main.BlastInformation = BlastInformationTemp;
            Main.ListFragmentation = ListFragmentation;
            Main.eliminateListFragmentation = false;
            Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
            // The centre is kept only if both coordinates exceed 0.1; for example (0, 500) or a
            // NaN coordinate empties the list rather than keeping a partial centre.
            if (!(Main.getTerrain().CenterOfBlast[0] > 0.1) || !(Main.getTerrain().CenterOfBlast[1] > 0.1))
            {
                Main.getTerrain().CenterOfBlast.Clear();
            }

            // Runs last so that it sees every loaded borehole with its length, charges and
            // connections already set.
            LineBorehole.updateAll(Main);
        }
    }
}
