/*
 * Rebuilds the blast scene held by Main from a PHPMainClass record that was read from the web
 * service. The catalogues go first: detonators and explosives whose names are new are merged into
 * Main's shared lists, and the charge rules are then replaced. Boreholes are built next, and they
 * look up those catalogues and rules by name and code. Connections, crest and toe points,
 * cut-and-expand backups, drawn points, lines and zones follow, then rock data, blast data and
 * vibration data. The order matters because later sections resolve boreholes, detonators and drawn
 * points that earlier sections loaded. The progress bar advances through fixed bands as the
 * sections run.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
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
        /// Loads one PHPMainClass into Main and its terrain, replacing what was there. Any
        /// exception aborts the rest of the load. It is caught below and shown to the user, and
        /// whatever was assigned before the failure stays in place.
        /// </summary>
        private void load_1_3_2(PHPMainClass MainPHP)
        {
            try
            {
                // Drawing stays off for the whole load, and only the catch below turns it back
                // on. That keeps the renderer from reading lists while they are still being
                // rebuilt.
                Main.canIBeDrawed = false;
                // The terrain and catalogue lists are swapped for empty ones before filling, so
                // the loops below only append to lists that start empty.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // These lists record, for each catalogue entry added in this load, the incoming
                // name and the name it was stored under. Charge rules, borehole detonators and
                // connections pass their names through them.
                List<replacedName> replacementsDetonators = new List<replacedName>();
                List<replacedName> replacementsExplosives = new List<replacedName>();
                
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // The detonators fill 0–20 of the progress bar. For example, i = 5 of 10 gives
                    // 20 × 0.5 = 10. When Count is 0 the loop body never runs, so there is no
                    // division by zero.
                    Main.getProgressBarItem().Value = (int)(20 * ((double)i / MainPHP.detonators.Count));

                    PHPDetonator d = MainPHP.detonators[i];

                    // An incoming detonator is only added when no detonator with that name is
                    // already in Main.AllDetonators. If the name is taken, the existing entry is
                    // kept and later name lookups resolve to it.
                    if (!Main.AllDetonators.Any(x => x.Name == d.Name))
                    {
                        bool nameNotOk = true;
                        int count = 2; string oldName = d.Name;

                        while (nameNotOk)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == d.Name))
                            {
                                d.Name = oldName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                                nameNotOk = false;
                        }

                        // The name pair is stored so that later references to the incoming name
                        // can be rewritten to the stored name.
                        replacementsDetonators.Add(new replacedName { originalName = oldName, replaced = d.Name });
                        // The type string is matched exactly, including case. Any value other than
                        // DualDelay, SurfaceConnector, InHoleDelay or Electronic becomes Cord.
                        Main.AllDetonators.Add(new Detonator
                        {
                            Color = generalFunctions.stringToColorXNA(d.Color),
                            Length = d.Length,
                            Name = d.Name,
                            Price = d.Price,
                            Scatter = d.Scatter,
                            TimeInhole = d.TimeInhole,
                            TimeSurface = d.TimerSurface,
                            TypeDetonator = d.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : d.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : d.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : d.Type == "Electronic" ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord,
                            Gramature = d.gramature
                        });
                    }
                }

                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // The explosives fill the 20–40 band of the progress bar.
                    Main.getProgressBarItem().Value = 20 + (int)(20 * ((double)i / MainPHP.explosives.Count));

                    PHPExplosive e = MainPHP.explosives[i];

                    // As with detonators, an explosive is only added when its ExplosiveName is not
                    // already in Main.AllExplosives.
                    if (!Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                    {
                        bool nameNotOk = true;
                        int count = 2; string oldName = e.Name;

                        while (nameNotOk)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                            {
                                e.Name = oldName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                                nameNotOk = false;
                        }

                        replacementsExplosives.Add(new replacedName { originalName = oldName, replaced = e.Name });

                        // Any type string other than "bulk" or "cartridge" becomes booster.
                        Main.AllExplosives.Add(new Explosives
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

                // Each rule's ExplosiveName is rewritten through replacementsExplosives before
                // conversion, so the rules refer to names as they are stored in
                // Main.AllExplosives. This section fills the 40–60 band.
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20 * ((double)i / MainPHP.chargeRules.Count));

                    if (replacementsExplosives.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                        MainPHP.chargeRules[i].ExplosiveName = replacementsExplosives.First(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                }

                // This replaces the whole rule list.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                //Buraco a buraco

                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // The boreholes fill the 60–80 band. For example, i = 3 of 12 gives 60 + 5 =
                    // 65.
                    Main.getProgressBarItem().Value = 60 + (int)(20 * ((double)i / MainPHP.boreholes.Count));

                    // Angle, azimuth, diameter, stemming and subdrilling are passed through a
                    // DefaultBoreholeConfig at construction. The remaining fields are assigned
                    // afterwards.
                    Borehole b = new Borehole(new DefaultBoreholeConfig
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
                    // Each borehole gets the charge and void decks of its number (BN).
                    b.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                    // The voids use the same filter and DP ordering as the charges, so both lists
                    // come from the same decks, in the same order.
                    b.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                    b.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    b.Number = MainPHP.boreholes[i].Nu;
                    b.LineNumber = MainPHP.boreholes[i].RN;
                    b.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The type match ignores case. Any value other than production, buffer or
                    // contour makes the hole a Ghost.
                    b.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;

                    // BD holds a JSON array of points. An empty array leaves the hole with an
                    // empty BoretrackMeasure.
                    List<PHPVector3> boretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);

                    b.BoretrackMeasure = boretrackMeasure.Count == 0 ? new List<Vector3>() : boretrackMeasure.Select(x => x.toVector3()).ToList();
                    b.BoretrackNumber = MainPHP.boreholes[i].BN;
                    b.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    b.WaterColumn = MainPHP.boreholes[i].WC;
                    b.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    b.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    b.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    b.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                    b.Crushing = MainPHP.boreholes[i].CF;
                    b.DetonatingTime = MainPHP.boreholes[i].DT;
                    // The drilling diameter is Di × 1000, rounded. For example, Di = 0.0889 gives
                    // 88.9, which rounds to 89. When DiN is empty, the name becomes that number as
                    // text, "89".
                    b.Drilling = new Drilling { Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000, 0), Name = MainPHP.boreholes[i].DiN == "" ? String.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)) : MainPHP.boreholes[i].DiN, Price = MainPHP.boreholes[i].DiP };
                    // This is called once the boretrack measure, number and azimuth above are
                    // assigned.
                    b.calculateBoretrackShape();
                    // De holds the deck list as JSON. b.Deck is reset to an empty list, so a hole
                    // with no decks ends up with an empty list.
                    List<PHPHoleDeck> holeDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    b.Deck = new List<deck>();

                    if (holeDeckData.Count > 0)
                    {
                        for (int j = 0; j < holeDeckData.Count; j++)
                        {
                            // A connector or detonator name that is not found in
                            // Main.AllDetonators leaves that slot null on the deck.
                            b.Deck.Add(new deck
                            {
#pragma warning disable CS0612 // Type or member is obsolete
                                Connector = Main.AllDetonators.Any(x => x.Name == holeDeckData[j].con) ? Main.AllDetonators.First(x => x.Name == holeDeckData[j].con).getCopy() : null,
#pragma warning restore CS0612 // Type or member is obsolete
                                Detonator = Main.AllDetonators.Any(x => x.Name == holeDeckData[j].det) ? Main.AllDetonators.First(x => x.Name == holeDeckData[j].det).getCopy() : null,
                                detonatingTime = holeDeckData[j].dt,
                                Mode = holeDeckData[j].mo,
                                Ordem = holeDeckData[j].or
                            });
                            // This overwrites the in-hole time on the copied detonator with the
                            // deck's detonating time. A deck whose detonator was not found has
                            // null here and is skipped.
                            if (b.Deck.Last().Detonator != null)
                                b.Deck.Last().Detonator.TimeInhole = holeDeckData[j].dt;

                        }
                    }
                    
                    // DecksAux is always reset to an empty list, and it is only replaced when DeA
                    // contains at least one entry.
                    List<PHPHoleDeckAux> decksAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
#pragma warning disable CS0612 // Type or member is obsolete
                    b.DecksAux = new List<deckAux>();
#pragma warning restore CS0612 // Type or member is obsolete

                    if (decksAux.Count > 0)
                    {
#pragma warning disable CS0612 // Type or member is obsolete
                        b.DecksAux = decksAux.Select(dk => dk.toDeckAux()).ToList();
#pragma warning restore CS0612 // Type or member is obsolete
                    }

                    // ExtraDetonators is only assigned when ED is non-empty. Otherwise it keeps
                    // whatever the Borehole constructor gave it.
                    List<PHPExtraDetonator> extraDetonators = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    
                    if (extraDetonators.Count > 0)
                    {
                        b.ExtraDetonators = extraDetonators.Select(dk => dk.toExtraDetonator()).ToList();
                    }

                    // An empty DN means the hole has no in-hole detonator, and InholeDetonator is
                    // left as the constructor set it.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        if (replacementsDetonators.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            MainPHP.boreholes[i].DN = replacementsDetonators.First(x => x.originalName == MainPHP.boreholes[i].DN).replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                           Detonator dn = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);

                            // A non-electronic detonator is assigned as the catalogue object
                            // itself, so every hole with that name refers to the same instance. An
                            // electronic one gets its own Detonator, whose TimeInhole is this
                            // hole's DT and whose TimeSurface is 0.
                            if (dn.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                                b.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            else
                            {
                                b.InholeDetonator = new Detonator
                                {
                                    Name = dn.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = dn.Price
                                };
                                b.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }

                    // The nominal time is the hole's detonating time minus the in-hole delay. For
                    // example, DT 125 with TimeInhole 100 gives 25. For an electronic detonator
                    // TimeInhole equals DT, so the result is 0.
                    b.NominalDetonatingTime = b.InholeDetonator != null ? b.DetonatingTime - b.InholeDetonator.TimeInhole : b.DetonatingTime;

                    Main.getTerrain().BoreholesList.Add(b);
                    // The length is applied after the hole is added, and then the charge cylinder
                    // is computed from the hole's rule code. The rule lookup uses
                    // Main.AllChargeRules, so the rules have to be loaded before this loop.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                //Conenctions configuration
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // Connections fill the 80–90 band of the progress bar.
                    Main.getProgressBarItem().Value = 80 + (int)(10 * ((double)i / MainPHP.connections.Count));

                    // Both end holes are found by Number with First, which throws when no hole
                    // matches. That ends the load in the catch block, so every connection must
                    // refer to a hole loaded above.
                    Connection c = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(m => m.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(m => m.Number == MainPHP.connections[i].B2),
                        Main = Main,
#pragma warning disable CS0612 // Type or member is obsolete
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
#pragma warning restore CS0612 // Type or member is obsolete
                    };

                    if (replacementsDetonators.Any(x => x.originalName == MainPHP.connections[i].DN))
                        MainPHP.connections[i].DN = replacementsDetonators.First(x => x.originalName == MainPHP.connections[i].DN).replaced;

                    Main.getTerrain().ListConnections.Add(c);
                    // update() runs after the connection is added and its end holes and detonator
                    // are set.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Each crest point is stored twice: as a Sphere of radius 0.1 in the crest colour,
                // and as a plain vector in Crest. Both lists are filled in the same order.
                List<PHPVector3> crestPositions = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);

                for (int i = 0; i < crestPositions.Count; i++)
                {
                    Vector3 v = new Vector3((float)crestPositions[i].X, (float)crestPositions[i].Y, (float)crestPositions[i].Z);

                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(v);
                }

                // Toe points follow the same pattern as the crest points, using the toe colour.
                List<PHPVector3> toePositions = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);

                for (int i = 0; i < toePositions.Count; i++)
                {
                    Vector3 v = new Vector3((float)toePositions[i].X, (float)toePositions[i].Y, (float)toePositions[i].Z);

                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                }

                // A fresh backup object is created, so nothing from a previous scene survives.
                // Bench azimuth, angle and level come from the general information, and the bench
                // colour comes from the configuration.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;

                // The offset backup is only rebuilt when Borehole1 has entries. The arrays
                // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read at the
                // same index i, so they are expected to be at least as long as Borehole1.
                boreholesOffSetToSave boreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);

                if (boreholesOffSet != null && boreholesOffSet.Borehole1 != null && boreholesOffSet.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();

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

                    // Each offset is stored as a pair of vectors, taking OffSet1[i] and OffSet2[i]
                    // together.
                    for (int i = 0; i < boreholesOffSet.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() { new Vector3(boreholesOffSet.OffSet1[i].X, boreholesOffSet.OffSet1[i].Y, boreholesOffSet.OffSet1[i].Z), new Vector3(boreholesOffSet.OffSet2[i].X, boreholesOffSet.OffSet2[i].Y, boreholesOffSet.OffSet2[i].Z) });
                    }
                }

                // Every drawn point becomes a DrawPoint of size 0.3 in one fixed colour. A
                // circleRadio below 0.1 clears both circle vertex buffers before updateCircle
                // runs.
                List<GeometricDrawsPoints> geometricalPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);

                for (int i = 0; i < geometricalPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(geometricalPoints[i].Position.X, geometricalPoints[i].Position.Y, geometricalPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricalPoints[i].CircleRadio;

                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                // Lines find their end points by exact position equality among the points loaded
                // above. First throws when a point is not found, so the points must be loaded
                // before the lines.
                List<GeometricDrawLines> geometricalLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);

                for (int i = 0; i < geometricalLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(geometricalLines[i].Position1.X, geometricalLines[i].Position1.Y, geometricalLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(geometricalLines[i].Position2.X, geometricalLines[i].Position2.Y, geometricalLines[i].Position2.Z);
                    bool useArrow = geometricalLines[i].UseArrow;
                    DrawPoint dp1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v1);
                    DrawPoint dp2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v2);

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(dp1, dp2, Main, useArrow));
                }

                // Zones find their points by distance instead, within 0.01. Every loaded point
                // inside that tolerance is added, and they are added in zone-point order. The
                // colour's X, Y and Z are cast to int and used as red, green and blue.
                List<GeometricalZoneStructure> geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);

                for (int i = 0; i < geometricalZones.Count; i++)
                {
                    List<DrawPoint> points = new List<DrawPoint>();

                    for (int j = 0; j < geometricalZones[i].points.Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)geometricalZones[i].points[j].X, (float)geometricalZones[i].points[j].Y, (float)geometricalZones[i].points[j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }

                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, points, geometricalZones[i].label, new Color((int)geometricalZones[i].color.X, (int)geometricalZones[i].color.Y, (int)geometricalZones[i].color.Z)));
                }

                RockProperties rockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // The date text is built as month/day/year followed by the hour, and it is parsed
                // with the invariant culture, which reads the first field as the month.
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

                Main.RockProperties = rockProperties;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = listFragmentation;
                Main.eliminateListFragmentation = false;

                // The blast centre comes from CenterX and CenterY.
                Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                List<rulerToSave> rulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);

                // Rulers are resolved against BoreholesList, so they have to load after the
                // boreholes.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(rulers, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                // The centre is kept only when both coordinates exceed 0.1. For example, (0, 0) or
                // (512.3, 0.05) clears it, and the vibration centre calculation is switched off.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1 && Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }

                // The lines of boreholes are refreshed last, once every hole is in the terrain.
                LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Drawing is turned back on here, and the user sees the exception message. Lists
                // that were already rebuilt keep their partial contents.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
