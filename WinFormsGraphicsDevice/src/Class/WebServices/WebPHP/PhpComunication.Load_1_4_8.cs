/*
 * Rebuilds the blast design held by Main from one PHPMainClass record, replacing the boreholes,
 * connections, charge rules and crest and toe data. Detonators and explosives whose names are not
 * already in the catalogs are appended first, because charge rules, borehole decks and connections
 * are later resolved against those catalogs by name. Boreholes are built before connections,
 * rulers and the final line update, because those look boreholes up by number or need them
 * present. Most nested sections arrive as JSON strings and are deserialized with Newtonsoft.Json
 * into helper types, then converted. Any exception ends the load with a message box and does not
 * undo what was already replaced.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Security;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    /// <summary>
    /// Classe que faz a comunicação com o PHP
    /// </summary>
    public partial class PhpComunication
    {
        /// <summary>
        /// Reads every section of MainPHP in a fixed order and writes the results into Main and its
        /// terrain. The progress bar is driven through 0-20 for detonators, 20-40 for explosives,
        /// 30-50 for charge rules, 40-60 for borehole explosive names, 60-80 for boreholes and
        /// 80-90 for connections.
        /// </summary>
        private void load_1_4_8(PHPMainClass MainPHP)
        {
            // One catch-all handler covers the whole load, so a failure in any section stops every
            // section after it.
            try
            {
                // Drawing is switched off while the terrain lists are being rebuilt; the catch
                // block switches it back on if loading fails.
                Main.canIBeDrawed = false;

                // Boreholes and connections are replaced, not merged, so anything loaded before
                // this call is dropped.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();

                // Charge rules start empty and are rebuilt from MainPHP.chargeRules before the
                // borehole loop, which passes them to calculateChargeCylinder.
                Main.AllChargeRules = new List<ChargeRule>();
                // Crest and toe each keep a point list and a sphere list; both are emptied here
                // and filled together later, one sphere per point.
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Microsoft.Xna.Framework.Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Microsoft.Xna.Framework.Vector3>();


                // Pairs of incoming and stored names; later passes use them to rewrite the
                // explosive names in charge rules and boreholes and the detonator names in
                // boreholes and connections.
                List<replacedName> DetonatorsReplace = new List<replacedName>();
                List<replacedName> ExplosivesReplace = new List<replacedName>();
                var split = MainPHP.design.Split('-').ToList();
                if(split.Count >= 2)
                {
                         Main.TheoreticalBurden = Convert.ToDouble(split[0]);
                    Main.TheoreticalSpacing = Convert.ToDouble(split[1]);
                }


                // An incoming detonator is added only when no catalog detonator has the same name.
                // It goes into Main.AllDetonators at once, so a later incoming detonator with a
                // repeated name is skipped.
                for (int detNum = 0; detNum < MainPHP.detonators.Count; detNum++)
                {
                    // Maps the loop index onto 0-20 of the bar; 20.0 forces floating division,
                    // e.g. detNum 3 of 12 gives 5. With zero detonators the body never runs, so
                    // the division by the count never sees zero.
                    Main.getProgressBarItem().Value = (int)(20.0 * detNum / MainPHP.detonators.Count);
                    var det = MainPHP.detonators[detNum];
                    if (!Main.AllDetonators.Any(at => at.Name == det.Name))
                    {
                        bool next = true;
                        int count = 2;
                        var name = det.Name;
                        while(next)
                        {
                            if(Main.AllDetonators.Any(at => at.Name == det.Name))
                            {
                                det.Name = name + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                next = false;
                            }
                        }
                        // Records the name as read from the record next to the name the catalog
                        // entry is given.
                        DetonatorsReplace.Add(new replacedName { originalName = name, replaced = det.Name });

                        // Type strings are compared exactly, including case; any text other than
                        // the four named types becomes Cord.
                        Main.AllDetonators.Add(new Detonator()
                        {
                            Color = generalFunctions.stringToColorXNA(det.Color),
                            Length = det.Length,
                            Name = det.Name,
                            Price = det.Price,
                            Scatter = det.Scatter,
                            TimeInhole = det.TimeInhole,
                            TimeSurface = det.TimerSurface,
                            TypeDetonator = det.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay
                            : det.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector
                            : det.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay
                            : det.Type == "Electronic" ? Detonator.typeOfDetonator.Electronic :
                            Detonator.typeOfDetonator.Cord,
                            Gramature = det.gramature
                        });
                    }
                }


                // New explosives are gathered here and appended only after the loop. The name
                // check below therefore sees only explosives that were in the catalog before this
                // load.
                List<Explosives> newExplosives = new List<Explosives>();

                for (int exNUm = 0; exNUm < MainPHP.explosives.Count; exNUm++)
                {
                    // Fills 20-40 of the bar, using the same scaling as the detonator loop.
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * exNUm / MainPHP.explosives.Count);

                    var ex = MainPHP.explosives[exNUm];
                    if (!Main.AllExplosives.Any(at => at.ExplosiveName == ex.Name))
                    {
                        bool next = true;
                        int count = 2;
                        var name = ex.Name;
                        while (next)
                        {
                            if (Main.AllExplosives.Any(at => at.ExplosiveName == ex.Name))
                            {
                                ex.Name = name + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                next = false;
                            }
                        }


                        ExplosivesReplace.Add(new replacedName { originalName = name, replaced = ex.Name });

                        // Type "bulk" and "cartridge" map directly; any other string, including
                        // other casing, becomes booster.
                        newExplosives.Add(new Explosives()
                        {
                            Density = ex.Density,
                            ExplosiveName = ex.Name,
                            Length = ex.Length,
                            Price = ex.Price,
                            Rws = ex.Rws,
                            TypeExplosive = ex.Type == "bulk" ? Explosives.typeOfExplosive.bulk :
                            ex.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                            Weight = ex.Weight,
                            Width = ex.Width,
                            Crushing = ex.Crushing,
                            EffectiveEnergy = ex.EfEnergy,
                            VoD = ex.VoD
                        });
                    }
                }

                // Appended before the borehole loop, which looks explosives up by name when it
                // sets InputedChargeExplosive.
                Main.AllExplosives.AddRange(newExplosives);





                // Rewrites each charge rule's ExplosiveName to the stored name recorded in
                // ExplosivesReplace; this has to happen before the rules are converted below,
                // since the conversion reads the record.
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 30 + (int)(20.0 * i / MainPHP.chargeRules.Count);

                    if (ExplosivesReplace.Any(at => at.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        var phpChargeRule = MainPHP.chargeRules[i];
                        var replacement = ExplosivesReplace.First(at => at.originalName == phpChargeRule.ExplosiveName);
                        phpChargeRule.ExplosiveName = replacement.replaced;
                    }
                }

                // Applies the same rewrite to each borehole's ICE field, so the explosive lookup
                // in the borehole loop uses the catalog name.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / MainPHP.boreholes.Count);
                    if (ExplosivesReplace.Any(at => at.originalName == MainPHP.boreholes[i].ICE))
                    {
                        var phpBorehole = MainPHP.boreholes[i];
                        var replacement = ExplosivesReplace.First(at => at.originalName == phpBorehole.ICE);
                        phpBorehole.ICE = replacement.replaced;
                    }
                }










                //Gerar os chargeRules

                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();










                //adicionar boreholes
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // Fills 60-80 of the bar, one step per borehole.
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / MainPHP.boreholes.Count);

                    // The five geometric values are passed through the config to the constructor;
                    // everything else is set on the new borehole afterwards.
                    Borehole b = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    });
                    b.InputedCharge = MainPHP.boreholes[i].IC;
                    // Uses the explosive named by ICE, or the first bulk explosive in the catalog
                    // when no name matches. With no bulk explosive in the catalog, First throws
                    // and the catch block reports it.
                    b.InputedChargeExplosive = Main.AllExplosives.Any(at => at.ExplosiveName == MainPHP.boreholes[i].ICE) ? Main.AllExplosives.First(at => at.ExplosiveName == MainPHP.boreholes[i].ICE) : Main.AllExplosives.Where(atx => atx.TypeExplosive == Explosives.typeOfExplosive.bulk).First();
                    b.Label = MainPHP.boreholes[i].La;
                    b.Comment = MainPHP.boreholes[i].Co;
                    b.Position = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);

                    // Each borehole receives the charge and void decks of its number (BN).
                    b.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                    // The same deck records, filtered by BN and sorted by DP, also produce the
                    // void list, so the charge and void lists have the same length and order.
                    b.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                    // Integer flags in the record mean true only when equal to 1; any other value
                    // reads as false.
                    b.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    b.Number = MainPHP.boreholes[i].Nu;
                    b.LineNumber = MainPHP.boreholes[i].RN;
                    b.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // Type text is compared in lower case; anything other than production, buffer
                    // or contour becomes Ghost.
                    b.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production :
                        MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer :
                        MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;

                    // BD is a JSON array of points. An empty array gives an empty boretrack;
                    // otherwise each coordinate is narrowed to float for the XNA Vector3.
                    var vecPoints = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);

                    b.BoretrackMeasure = vecPoints.Count == 0 ? new List<Microsoft.Xna.Framework.Vector3>() : vecPoints.Select(at => new Microsoft.Xna.Framework.Vector3((float)at.X, (float)at.Y, (float)at.Z)).ToList();
                    b.BoretrackNumber = MainPHP.boreholes[i].BN;
                    b.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    b.GlobalId = MainPHP.boreholes[i].GId;
                    b.WaterColumn = MainPHP.boreholes[i].WC;
                    b.PositionBurden = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    b.PositionSpacing = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    b.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    b.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;

                    b.Crushing = MainPHP.boreholes[i].CF;
                    b.DetonatingTime = MainPHP.boreholes[i].DT;
                    b.CalculateBurden = (MainPHP.boreholes[i].CB == 1);
                    // Di is scaled by 1000 and rounded for both the drilling diameter and its
                    // default name, e.g. Di 0.1016 gives 101.6, rounded to 102 and named "102"
                    // when DiN is empty.
                    b.Drilling = new Drilling()
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000, 0),
                        Name = MainPHP.boreholes[i].DiN == "" ? string.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };

                    // Called only after BoretrackMeasure, BoretrackNumber and BoretrackAzimuth
                    // have been assigned above.
                    b.calculateBoretrackShape();

                    // De is a JSON array of hole decks. Each deck's connector and detonator are
                    // looked up by exact name in the catalog and left null when nothing matches.
                    var HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    b.Deck = new List<deck>();
                    if (HoleDeckData.Count > 0)
                    {
                        for (int j = 0; j < HoleDeckData.Count; j++)
                        {
                            b.Deck.Add(new deck()
                            {
                                Connector = Main.AllDetonators.Any(att => att.Name == HoleDeckData[j].con) ? Main.AllDetonators.First(att => att.Name == HoleDeckData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(att => att.Name == HoleDeckData[j].det) ? Main.AllDetonators.First(att => att.Name == HoleDeckData[j].det).getCopy() : null,
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem = HoleDeckData[j].or
                            });

                            // The deck's own detonating time replaces the in-hole time on the
                            // object returned by getCopy.
                            if (b.Deck.Last().Detonator != null)
                                b.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                        }
                    }


                    // DecksAux defaults to an empty list and is replaced only when DeA holds
                    // entries.
                    var decksAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    b.DecksAux = new List<deckAux>();
                    if (decksAux.Count > 0)
                    {
                        b.DecksAux = decksAux.Select(dk => dk.toDeckAux()).ToList();
                    }

                    // ExtraDetonators is assigned only when ED holds entries; otherwise it keeps
                    // whatever the Borehole constructor gave it.
                    var extraDetonators = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    if (extraDetonators.Count > 0)
                    {
                        b.ExtraDetonators = extraDetonators.Select(dk => dk.toExtraDetonator()).ToList();
                    }

                    // An empty DN sets no in-hole detonator, leaving InholeDetonator as
                    // constructed.
                    if (MainPHP.boreholes[i].DN != "")
                    {

                        // Maps DN to the stored name before the catalog lookup below.
                        if (DetonatorsReplace.Any(att => att.originalName == MainPHP.boreholes[i].DN))
                        {
                            var phpBorehole = MainPHP.boreholes[i];
                            var replacement = DetonatorsReplace.First(att => att.originalName == phpBorehole.DN);
                            phpBorehole.DN = replacement.replaced;
                        }

                        if (Main.AllDetonators.Any(att => att.Name == MainPHP.boreholes[i].DN))
                        {
                            var dt = Main.AllDetonators.First(att => att.Name == MainPHP.boreholes[i].DN);
                            // Non-electronic detonators assign the object found in the catalog.
                            // Electronic ones get a new Detonator whose in-hole time is the
                            // borehole's DT, and the borehole's DetonatingTime is set to that same
                            // DT.
                            if(dt.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                                b.InholeDetonator = Main.AllDetonators.First(att => att.Name == MainPHP.boreholes[i].DN);
                            else
                            {
                                b.InholeDetonator = new Detonator
                                {
                                    Name = dt.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = dt.Price
                                };

                                b.DetonatingTime = MainPHP.boreholes[i].DT;
                            }

                        }
                    }
                    // Nominal time removes the in-hole delay, e.g. DetonatingTime 142 with
                    // TimeInhole 100 gives 42. For an electronic detonator both equal DT, so the
                    // result is 0; with no in-hole detonator it equals DetonatingTime.
                    b.NominalDetonatingTime = b.InholeDetonator != null ? b.DetonatingTime - b.InholeDetonator.TimeInhole : b.DetonatingTime;
                    Main.getTerrain().BoreholesList.Add(b);
                    // Length is applied once the borehole is in the terrain list. The charge
                    // cylinder is then computed from its ChargeRuleCode against the rules built
                    // above.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }


                // Connections come after all boreholes because both ends are found by borehole
                // Number. First throws when a number is missing or when DN names no catalog
                // detonator.
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // Fills 80-90 of the bar.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / MainPHP.connections.Count);

                    Connection c = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(attt => attt.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(attt => attt.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(att => att.Name == MainPHP.connections[i].DN)
                    };

                    if (DetonatorsReplace.Any(att => att.originalName == MainPHP.connections[i].DN))
                    {
                        var phpConnection = MainPHP.connections[i];
                        var replacement = DetonatorsReplace.First(att => att.originalName == phpConnection.DN);
                        phpConnection.DN = replacement.replaced;
                    }

                    Main.getTerrain().ListConnections.Add(c);
                    // update runs on each connection right after it is added to the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }






                // Crest is a JSON array; each point becomes a 0.1 sphere in the crest color and an
                // entry in the Crest list, in the same order.
                var Crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < Crest.Count; i++)
                {
                    var point = new Microsoft.Xna.Framework.Vector3((float)Crest[i].X, (float)Crest[i].Y, (float)Crest[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(point, 0.1f,Main.getXNA(),Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(point);
                    
                }

                // Toe follows the same pattern as the crest, using the toe color.
                var Toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < Toe.Count; i++)
                {
                    var point = new Microsoft.Xna.Framework.Vector3((float)Toe[i].X, (float)Toe[i].Y, (float)Toe[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere (point, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(point);
                }

                // A new backup object replaces the previous one. Its geometry lists start empty
                // and are filled below, and the bench values come from blastGeneralInformation.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();

                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);
                // The layer values come from this class's own fields rather than from MainPHP.
                Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = layerIndex;
                Main.backupsForCutAndExpand.layerPoints = layerPoints;
                Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);


                // Offset data is loaded only when Borehole1 has entries. Borehole2, BoreholeStart,
                // BoreholeNumber and BoreholeLineNumber are read at the same index, so each needs
                // at least as many entries.
                var offSetBoreholes = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);

                if(offSetBoreholes != null
                    && offSetBoreholes.Borehole1!= null
                    && offSetBoreholes.Borehole1.Count>0)
                {

                    
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();

                    for (int i=0;i< offSetBoreholes.Borehole1.Count;i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                        {
                            boreholeLineNumber = offSetBoreholes.BoreholeLineNumber[i],
                            v1 = new Vector3(offSetBoreholes.Borehole1[i].X, offSetBoreholes.Borehole1[i].Y, offSetBoreholes.Borehole1[i].Z),

                            v2 = new Vector3(offSetBoreholes.Borehole2[i].X, offSetBoreholes.Borehole2[i].Y, offSetBoreholes.Borehole2[i].Z),
                            vStart = new Vector3(offSetBoreholes.BoreholeStart[i].X, offSetBoreholes.BoreholeStart[i].Y, offSetBoreholes.BoreholeStart[i].Z),
                            boreholeNumber = offSetBoreholes.BoreholeNumber[i]
                        });

                    } 
                    // Offsets are paired by index, OffSet1[i] with OffSet2[i], and each pair is
                    // added as a two-point list.
                    for (int i = 0; i < offSetBoreholes.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                        {
                            new Vector3(offSetBoreholes.OffSet1[i].X, offSetBoreholes.OffSet1[i].Y, offSetBoreholes.OffSet1[i].Z),
                            new Vector3(offSetBoreholes.OffSet2[i].X, offSetBoreholes.OffSet2[i].Y, offSetBoreholes.OffSet2[i].Z)
                        });
                    }

                }
                

                // Each stored point becomes a DrawPoint of size 0.3 in a fixed color, with its
                // circle radius copied from the record.
                var points = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < points.Count; i++) {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Microsoft.Xna.Framework.Vector3(points[i].Position.X, points[i].Position.Y, points[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = points[i].CircleRadio;

                    // A circle radius under 0.1 clears both circle vertex buffers before
                    // updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();

                } 
                // Lines store only end positions. Each end is matched to a loaded draw point by
                // exact Vector3 equality, so the points must be loaded first, and First throws
                // when no point matches.
                var lines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < lines.Count; i++) {
                    var v1 = new Microsoft.Xna.Framework.Vector3(lines[i].Position1.X, lines[i].Position1.Y, lines[i].Position1.Z);
                    var v2 = new Microsoft.Xna.Framework.Vector3(lines[i].Position2.X, lines[i].Position2.Y, lines[i].Position2.Z);
                    var useArrow = lines[i].UseArrow;

                    var p1 = Main.backupsForCutAndExpand.geometricalPoints.First(atT => atT.sphere.Position == v1);
                    var p2 = Main.backupsForCutAndExpand.geometricalPoints.First(atT => atT.sphere.Position == v2);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
                }


                var geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                // connectionPath is restored from electronicPath next to the zones.
                Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                for (int i = 0; i < geometricalZones.Count; i++)
                {
                    var zonePoints = new List<DrawPoint>();
                    // Zone corners are matched to draw points within a distance of 0.01. Every
                    // point within that distance is added, so one corner can add several points or
                    // none.
                    for (int j=0;j< geometricalZones[i].points.Count;j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if(Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Microsoft.Xna.Framework.Vector3((float)geometricalZones[i].points[j].X, (float)geometricalZones[i].points[j].Y, (float)geometricalZones[i].points[j].Z))<0.01f)
                            {
                                zonePoints.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }

                    // The outline uses the matched points' positions in corner order. The color
                    // uses the stored X, Y and Z components cast to int.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(
                        zonePoints.Select(atx => atx.sphere.Position).ToList()
                    , Main, zonePoints, geometricalZones[i].label, new Color((int)geometricalZones[i].color.X,
                                                (int)geometricalZones[i].color.Y,
                                                (int)geometricalZones[i].color.Z)
                    )
                    {
                        IsBlastVolume = geometricalZones[i].isBlastVolume,
                        IsBlastVolumeExcluded = geometricalZones[i].isBlastVolumeExcluded,
                        BlastVolume = geometricalZones[i].blastVolume,
                        BlastVolumeExcluded = geometricalZones[i].blastVolumeExcluded
                    });


                }




                var PHPRockProperties = MainPHP.rockProperties;
                var rockProperties = new RockProperties(Main)
                {
                    Compressive = PHPRockProperties.Compressive,
                    Density = PHPRockProperties.density,
                    RockFactor = PHPRockProperties.RockFator,
                    RockName = PHPRockProperties.RockName,
                    Young = PHPRockProperties.Young
                };

                var PHPblastInfo = MainPHP.blastInformation;
                // The date text is built as month/day/year followed by the hour and parsed with
                // the invariant culture, so the month is read first whatever the machine's
                // settings.
                var blastInformation = new BlastInformation()
                {
                    Comments = PHPblastInfo.Comments,
                    Country = PHPblastInfo.Country,
                    Date = Convert.ToDateTime(PHPblastInfo.month + "/" + PHPblastInfo.day + "/" + PHPblastInfo.year + " " + PHPblastInfo.hour, CultureInfo.InvariantCulture),
                    DbResponsible = PHPblastInfo.DbResponsible,
                    Location = PHPblastInfo.Location,
                    Shotfirer = PHPblastInfo.Shotfirer,
                    SiteName = PHPblastInfo.SiteName
                };


                var FragAnalise = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);


                Main.RockProperties = rockProperties;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = FragAnalise;
                // Clearing this flag keeps the fragmentation list that was just loaded.
                Main.eliminateListFragmentation = false;
                // The center of the blast is stored as X, then Y.
                Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY};

                var allRulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are resolved against the boreholes loaded above, so this has to follow
                // the borehole loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(allRulers,Main.getTerrain().BoreholesList);

                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                // The center counts as set only when both coordinates exceed 0.1. Otherwise, e.g.
                // (0, 0) or (250, 0), the list is emptied and MyVibrationOptions.calculateCenter
                // is set to false.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1 && Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }

                // Runs after all boreholes and connections are in place; CanTryFindTimes is
                // cleared afterwards.
                LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Lists cleared at the start stay as the failure left them. Drawing is re-enabled
                // before the message shows ex.Message.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

        }
    }
}
