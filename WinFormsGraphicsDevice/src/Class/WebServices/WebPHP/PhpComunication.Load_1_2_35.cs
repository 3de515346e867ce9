/*
 * Rebuilds the open blast scene from a PHPMainClass payload, in the load layout named 1_2_35. It
 * empties the terrain's borehole, connection, charge-rule and crest/toe lists. It then adds
 * detonators and explosives to the shared libraries and builds boreholes from JSON columns and
 * deck rows. After that it links connections between loaded holes by number and restores crest/toe
 * markers and the geometric backups used by cut-and-expand. Rock, blast, fragmentation and centre
 * data are set last. The order matters: later sections look up objects that earlier sections
 * created, by name, number or position.
 */
using Microsoft.Xna.Framework.Graphics;
using Newtonsoft.Json;
using PdfSharp.Charting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.WebServices;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Moves the progress bar from 0 to 90 across the detonator, explosive, charge-rule,
        /// borehole and connection sections. Any exception stops the load at the point where it is
        /// thrown. Lists already replaced on Main stay as they are, because nothing is rolled back.
        /// </summary>
        private void load_1_2_35(PHPMainClass MainPHP)
        {

            try
            {
                // Drawing is switched off before the scene lists are swapped out. In this method,
                // only the catch block switches it back on.
                Main.canIBeDrawed = false;

                // New empty lists replace the old content instead of merging with it. Every
                // borehole and connection from the previous scene is dropped.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();

                // The sphere and position lists are cleared together. The crest and toe loops
                // further down can then append to them in step, so SphereCrest[k] marks Crest[k]
                // and SphereToe[k] marks Toe[k].
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Microsoft.Xna.Framework.Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Microsoft.Xna.Framework.Vector3>();

                // These hold original/replaced name pairs for library items added by this load.
                // Charge rules, borehole in-hole detonators and connections pass their names
                // through them.
                List<replacedName> detonatorChanges = new List<replacedName>();
                List<replacedName> explosiveChanges = new List<replacedName>();

                //detonadores
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // Each section fills a fixed slice of the bar; detonators take 0–20. With 4
                    // detonators, i = 0..3 gives 0, 5, 10 and 15.
                    Main.getProgressBarItem().Value = (int)(((double)20 * i) / MainPHP.detonators.Count);

                    PHPDetonator detonator = MainPHP.detonators[i];
                    // A detonator is added only when the library has no entry with the same Name.
                    // When a name is already present, the library entry is kept and the payload's
                    // fields for it are ignored.
                    if (!Main.AllDetonators.Any(x => x.Name == detonator.Name))
                    {
                        //adicionar detonador a lista
                        bool searching = true;
                        int count = 2;
                        string originalName = detonator.Name;
                        while (searching)
                        {
                            //nao pode ter o msm nome
                            if (Main.AllDetonators.Any(x => x.Name == detonator.Name))
                            {
                                detonator.Name = originalName + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                searching = false;
                            }
                        }
                        // The pair is recorded even when the name stays the same. Name lookups
                        // later in the load then treat it as a mapping to itself.
                        detonatorChanges.Add(new replacedName() { originalName = originalName, replaced = detonator.Name }); //guardo o nome trocado, e o nome original

                        // The type string must match exactly, including case. "DualDelay",
                        // "SurfaceConnector" and "InHoleDelay" map to their own types, and any
                        // other value, such as "dualdelay", becomes Electronic.
                        Main.AllDetonators.Add(new Elements_Class.DetonatorAndConnections.Detonator()
                        {
                            Color = generalFunctions.stringToColorXNA(detonator.Color),
                            Length = detonator.Length,
                            Name = detonator.Name,
                            Price = detonator.Price,
                            Scatter = detonator.Scatter,
                            TimeInhole = detonator.TimeInhole,
                            TimeSurface = detonator.TimerSurface,
                            TypeDetonator = detonator.Type == "DualDelay" ? Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.DualDelay : (detonator.Type == "SurfaceConnector" ? Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.SurfaceConnector : (detonator.Type == "InHoleDelay" ? Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.InHoleDelay : Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)),
                        });

                    }

                }

                //explosivos
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // Explosives fill the 20–40 slice. With 10 explosives, i = 5 gives 20 +
                    // (int)(100.0 / 10) = 30.
                    Main.getProgressBarItem().Value = 20 + (int)(((double)20 * i) / MainPHP.explosives.Count);

                    PHPExplosive explosive = MainPHP.explosives[i];
                    // The library is matched on ExplosiveName, so an explosive that is already
                    // present keeps its stored density, weight and other values.
                    if (!Main.AllExplosives.Any(x => x.ExplosiveName == explosive.Name))
                    {
                        //adicionar explosivo a lista
                        bool searching = true;
                        int count = 2;
                        string originalName = explosive.Name;
                        while (searching)
                        {
                            //nao pode ter o msm nome
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == explosive.Name))
                            {
                                explosive.Name = originalName + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                searching = false;
                            }
                        }
                        explosiveChanges.Add(new replacedName() { originalName = originalName, replaced = explosive.Name }); //guardo o nome trocado, e o nome original

                        // The type mapping is case-sensitive. "bulk" and "cartridge" map to
                        // themselves, and everything else, including "Bulk", becomes booster.
                        Main.AllExplosives.Add(new Elements_Class.Explosives()
                        {
                            Density = explosive.Density,
                            ExplosiveName = explosive.Name,
                            Length = explosive.Length,
                            Price = explosive.Price,
                            Rws = explosive.Rws,
                            TypeExplosive = explosive.Type == "bulk" ? Explosives.typeOfExplosive.bulk : (explosive.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster),
                            Weight = explosive.Weight,
                            Width = explosive.Width,
                            Crushing = explosive.Crushing
                        });
                    }
                }

                //carga
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    // Charge rules fill the 40–60 slice.
                    Main.getProgressBarItem().Value = 40 + (int)(((double)20 * i) / MainPHP.chargeRules.Count);

                    // A rule's explosive name is rewritten before conversion, so the ChargeRule
                    // objects built next point at the name held in the explosive library.
                    if (explosiveChanges.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        MainPHP.chargeRules[i].ExplosiveName = explosiveChanges.First(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                    }
                }

                // The converted payload rules replace AllChargeRules completely.
                // calculateChargeCylinder reads this list for each borehole, so it has to be
                // filled before the borehole loop.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                

                //furos
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // Boreholes fill the 60–80 slice.
                    Main.getProgressBarItem().Value = 60 + (int)(((double)20 * i) / MainPHP.boreholes.Count);
                    // Angle, azimuth, diameter, stemming and subdrilling go in through the
                    // constructor config. The rest of the hole's fields are set on the object
                    // afterwards.
                    Borehole borehole = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd,
                    });

                    borehole.Label = MainPHP.boreholes[i].La;
                    borehole.Comment = MainPHP.boreholes[i].Co;

                    borehole.Position = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    borehole.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();

                    // This uses the same filter and DP ordering as the charge list. Index k of
                    // CylindricalVoidList therefore comes from the same deck row as index k of
                    // CylindricalChargeList.
                    borehole.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();

                    // The integer flags count as true only when the value is exactly 1. Any other
                    // value, such as 2, reads as false.
                    borehole.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    borehole.Number = MainPHP.boreholes[i].Nu;
                    borehole.LineNumber = MainPHP.boreholes[i].RN;
                    borehole.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // Ty is compared in lower case, so "Buffer" and "BUFFER" both give Buffer. Any
                    // value other than production, buffer or contour, such as "pilot", makes the
                    // hole Ghost.
                    borehole.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : (MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : (MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost));

                    // BD holds the boretrack survey as a JSON array of points. An empty array
                    // gives an empty BoretrackMeasure list.
                    List<PHPVector3> phpVector3List = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);

                    borehole.BoretrackMeasure = phpVector3List.Count == 0 ? new List<Microsoft.Xna.Framework.Vector3>() : phpVector3List.Select(x => x.toVector3()).ToList();
                    borehole.BoretrackNumber = MainPHP.boreholes[i].BN;
                    borehole.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    borehole.WaterColumn = MainPHP.boreholes[i].WC;

                    borehole.PositionBurden = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    borehole.PositionSpacing = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    borehole.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    borehole.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                    borehole.Crushing = MainPHP.boreholes[i].CF;


                    // This is called after the position, burden/spacing vectors and boretrack
                    // fields above have been assigned. Moving it earlier would run it before they
                    // hold this hole's loaded values.
                    borehole.calculateBoretrackShape();

                    // De is a JSON array of per-deck initiation data. Connector and detonator are
                    // matched by name against the library, and a name with no match leaves that
                    // slot null.
                    List<PHPHoleDeck> holeDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    borehole.Deck = new List<deck>();
                    if (holeDeckData.Count > 0)
                    {
                        for (int j = 0; j < holeDeckData.Count; j++)
                        {
                            borehole.Deck.Add(new deck()
                            {
                                Connector = Main.AllDetonators.Any(x => x.Name == holeDeckData[j].con) ? Main.AllDetonators.First(x => x.Name == holeDeckData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(x => x.Name == holeDeckData[j].det) ? Main.AllDetonators.First(x => x.Name == holeDeckData[j].det).getCopy() : null,
                                detonatingTime = holeDeckData[j].dt,
                                Mode = holeDeckData[j].mo,
                                Ordem = holeDeckData[j].or
                            });

                            // The deck's dt overrides the in-hole time of the object returned by
                            // getCopy. The type's default TimeInhole does not carry over into the
                            // deck.
                            if (borehole.Deck.Last().Detonator != null)
                            {
                                borehole.Deck.Last().Detonator.TimeInhole = holeDeckData[j].dt;
                            }
                        }
                    }

                    // DecksAux is always reset to an empty list first. It is replaced only when
                    // the JSON array has entries.
                    List<PHPHoleDeckAux> decksAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);

                    borehole.DecksAux = new List<deckAux>();
                    if (decksAux.Count > 0)
                    {
                        borehole.DecksAux = decksAux.Select(dk => dk.toDeckAux()).ToList();
                    }

                    //carregador externo
                    List<PHPExtraDetonator> phpExtraDetonators = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    // ExtraDetonators is assigned only for a non-empty array. With an empty array
                    // the hole keeps whatever value the Borehole instance already had.
                    if (phpExtraDetonators.Count > 0)
                    {
                        borehole.ExtraDetonators = phpExtraDetonators.Select(dk => dk.toExtraDetonator()).ToList();
                    }

                    // An empty DN means the hole has no in-hole detonator, and InholeDetonator is
                    // not touched.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // The name is remapped through the pairs recorded in the detonator section
                        // before it is looked up in the library.
                        if (detonatorChanges.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            MainPHP.boreholes[i].DN = detonatorChanges.First(x => x.originalName == MainPHP.boreholes[i].DN).replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            //check if the borehole detonator isnt an electronic detonator
                            Detonator temporaryDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // A non-electronic type is shared as the library object itself, which
                            // is the element First returns. An electronic type gets a fresh
                            // Detonator per hole, because its in-hole time is the hole's own DT.
                            if (temporaryDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                borehole.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                // This copies only the name and price from the library entry.
                                // Surface time is fixed at 0, and in-hole time comes from DT. For
                                // example, DT = 125 sets both TimeInhole and DetonatingTime to
                                // 125.
                                borehole.InholeDetonator = new Elements_Class.DetonatorAndConnections.Detonator()
                                {
                                    Name = temporaryDetonator.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = temporaryDetonator.Price
                                };
                                borehole.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }

                    // The hole is added before its length and charges are calculated. The two
                    // calls below reach it through BoreholesList.Last().
                    Main.getTerrain().BoreholesList.Add(borehole);

                    // The length is applied before calculateChargeCylinder. The charge is then
                    // laid out on the hole's final length, which comes from Le, and not on an
                    // earlier value.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);

                }

                //ligações
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // Connections fill only the 80–90 slice, using a factor of 10. The bar is not
                    // moved past 90 in this method.
                    Main.getProgressBarItem().Value = 80 + (int)(((double)10 * i) / MainPHP.connections.Count);

                    // B1 and B2 are matched against Borehole.Number of holes loaded in the loop
                    // above. The detonator is taken from the library by DN. If any of the three
                    // lookups finds no match, First throws and the load ends in the catch.
                    Connection c = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                    };

                    // DN is remapped here, but only after the Detonator above was already chosen
                    // by the unmapped name.
                    if (detonatorChanges.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        MainPHP.connections[i].DN = detonatorChanges.First(x => x.originalName == MainPHP.connections[i].DN).replaced;
                    }

                    // The connection is added before update() runs on it through Last().
                    Main.getTerrain().ListConnections.Add(c);
                    Main.getTerrain().ListConnections.Last().update();
                }

                //crestas e toes
                List<PHPVector3> crests = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                // Each crest point becomes a 0.1-radius marker sphere in the crest colour and is
                // also stored as a plain position. The toe loop does the same with the toe colour.
                for (int i = 0; i < crests.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 location = new Microsoft.Xna.Framework.Vector3((float)crests[i].X, (float)crests[i].Y, (float)crests[i].Z);
                    // The double coordinates from the JSON are narrowed to float for the XNA
                    // vector.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(location, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(location);
                }

                List<PHPVector3> toes = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < toes.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 location = new Microsoft.Xna.Framework.Vector3((float)toes[i].X, (float)toes[i].Y, (float)toes[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(location, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(location);

                }
                //geometricos

                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                // The point, line and zone lists start empty. The sections below fill them in that
                // order, because lines and zones look up points that are already loaded.
                Main.backupsForCutAndExpand.geometricalLines = new List<Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<Elements_Class.GeometricElements.DrawElements.GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                // The bench colour comes from the current configuration, not from the payload. The
                // bench azimuth, angle and altitude come from the payload.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;

                //offset
                boreholesOffSetToSave boreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                // The offset backup is rebuilt only when the JSON gives a non-null object whose
                // Borehole1 list has at least one entry. Otherwise LineBoreholesOffSetBackup is
                // left unchanged.
                if (boreholesOffSet != null)
                {
                    if (boreholesOffSet.Borehole1 != null)
                    {
                        if (boreholesOffSet.Borehole1.Count > 0)
                        {
                            // Borehole1, Borehole2, BoreholeStart, BoreholeLineNumber and
                            // BoreholeNumber are read as parallel lists by the same index i. Each
                            // must be at least as long as Borehole1, or the indexer throws and the
                            // load ends in the catch.
                            Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                            for (int i = 0; i < boreholesOffSet.Borehole1.Count; i++)
                            {
                                Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                                {
                                    boreholeLineNumber = boreholesOffSet.BoreholeLineNumber[i],

                                    v1 = new Microsoft.Xna.Framework.Vector3(boreholesOffSet.Borehole1[i].X, boreholesOffSet.Borehole1[i].Y, boreholesOffSet.Borehole1[i].Z),
                                    v2 = new Microsoft.Xna.Framework.Vector3(boreholesOffSet.Borehole2[i].X, boreholesOffSet.Borehole2[i].Y, boreholesOffSet.Borehole2[i].Z),
                                    vStart = new Microsoft.Xna.Framework.Vector3(boreholesOffSet.BoreholeStart[i].X, boreholesOffSet.BoreholeStart[i].Y, boreholesOffSet.BoreholeStart[i].Z),

                                    boreholeNumber = boreholesOffSet.BoreholeNumber[i],
                                });

                            }
                            // OffSet1[i] and OffSet2[i] form one two-point entry in offSets. For
                            // example, three OffSet1 items produce three pairs, so OffSet2 needs
                            // at least three items.
                            for (int i = 0; i < boreholesOffSet.OffSet1.Count; i++)
                            {
                                Main.LineBoreholesOffSetBackup.offSets.Add(
                                    new List<Microsoft.Xna.Framework.Vector3>()
                                    {
                                        new Microsoft.Xna.Framework.Vector3(boreholesOffSet.OffSet1[i].X, boreholesOffSet.OffSet1[i].Y, boreholesOffSet.OffSet1[i].Z),
                                        new Microsoft.Xna.Framework.Vector3(boreholesOffSet.OffSet2[i].X, boreholesOffSet.OffSet2[i].Y, boreholesOffSet.OffSet2[i].Z)
                                    }
                                    );
                            }
                        }
                    }
                }

                //pontos geometricos
                List<GeometricDrawsPoints> phpGeometricalDrawPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                // Each point is drawn as a 0.3-radius marker in a fixed colour (178, 58, 0), then
                // given its saved circle radius.
                for (int i = 0; i < phpGeometricalDrawPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new Elements_Class.GeometricElements.DrawElements.DrawPoint(new Microsoft.Xna.Framework.Vector3(phpGeometricalDrawPoints[i].Position.X, phpGeometricalDrawPoints[i].Position.Y, phpGeometricalDrawPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = phpGeometricalDrawPoints[i].CircleRadio;

                    // A radius under 0.1, such as 0.05, is treated as no circle, and both circle
                    // vertex buffers are nulled before updateCircle. A radius of 0.1 or more keeps
                    // them.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                //linhas geometricas
                List<GeometricDrawLines> phpGeometricalDrawLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < phpGeometricalDrawLines.Count; i++)
                {
                    var v1 = new Microsoft.Xna.Framework.Vector3(phpGeometricalDrawLines[i].Position1.X, phpGeometricalDrawLines[i].Position1.Y, phpGeometricalDrawLines[i].Position1.Z);
                    var v2 = new Microsoft.Xna.Framework.Vector3(phpGeometricalDrawLines[i].Position2.X, phpGeometricalDrawLines[i].Position2.Y, phpGeometricalDrawLines[i].Position2.Z);
                    bool useArrow = phpGeometricalDrawLines[i].UseArrow;

                    // Line endpoints are matched to loaded points by exact Vector3 equality, with
                    // no tolerance. Each endpoint must equal a point's sphere position exactly, or
                    // First throws.
                    var p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v1);
                    var p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v2);

                    Main.backupsForCutAndExpand.geometricalLines.Add(
                        new Elements_Class.GeometricElements.DrawElements.Line(p1, p2, Main, useArrow)
                        );
                }
                //zonas geometricas
                List<GeometricalZoneStructure> phpGeometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                // Each zone vertex is matched with a distance below 0.01 rather than exact
                // equality. Every loaded point within that distance is added, so a vertex near two
                // stored points adds both, and a vertex with no match adds none.
                for (int i = 0; i < phpGeometricalZones.Count; i++)
                {
                    List<Elements_Class.GeometricElements.DrawElements.DrawPoint> points = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                    for (int j = 0; j < phpGeometricalZones[i].points.Count; j++)
                    {
                        for (int f = 0; f < Main.backupsForCutAndExpand.geometricalPoints.Count; f++)
                        {
                            if (Microsoft.Xna.Framework.Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[f].sphere.Position, new Microsoft.Xna.Framework.Vector3((float)phpGeometricalZones[i].points[j].X, (float)phpGeometricalZones[i].points[j].Y, (float)phpGeometricalZones[i].points[j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[f]);
                            }
                        }
                    }
                    // The zone's outline positions are taken from the matched points, so vertices
                    // with no match are dropped from the outline as well. The colour components X,
                    // Y and Z are cast to int, so 200.9 becomes 200.
                    Main.backupsForCutAndExpand.geometricalZones.Add(
                        new Elements_Class.GeometricElements.DrawElements.GeometricalZone(
                            points.Select(x => x.sphere.Position).ToList(),
                            Main,
                            points,
                            phpGeometricalZones[i].label,
                (new Microsoft.Xna.Framework.Color((int)phpGeometricalZones[i].color.X, (int)phpGeometricalZones[i].color.Y, (int)phpGeometricalZones[i].color.Z))
                        ));

                }

                //propriedades da rocha
                var RockProp = new TerrainClass.RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                //informações da mina
                var blastInfo = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.Date),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName,
                };

                //granulometria
                var granulometriaList = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                // These assignments run only after the rock properties, blast information and
                // fragmentation list have all been built. If the date parse or the fragmentation
                // JSON fails, Main keeps its previous values for all three.
                Main.RockProperties = RockProp;
                Main.BlastInformation = blastInfo;
                Main.ListFragmentation = granulometriaList;
                Main.eliminateListFragmentation = false;


                // The centre is kept only when both coordinates are above 0.1. For example,
                // (350.2, 120.7) is kept, while (0, 0) or (500, 0.05) clears the list and turns
                // off calculateCenter in the vibration options.
                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };


                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1 && Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                // This runs last, after every borehole has been added to the terrain list.
                LineBorehole.updateAll(Main);
            }
            catch (Exception ex)
            {
                // On failure, drawing is switched back on and the exception message is shown.
                // Sections that had already finished keep their new content.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }



    }
}
