/*
 * Rebuilds the blast model held by Main from a PHPMainClass payload, replacing boreholes,
 * connections, charge rules and crest/toe data. Detonators and explosives from the payload are
 * merged into Main's catalogs, and each original-to-final name pair is recorded. Charge rules and
 * boreholes then have their explosive names rewritten through those pairs before they are
 * converted. Boreholes are built next. Connections, geometry, rock and blast information follow,
 * and they look up the boreholes and catalogs built earlier. The progress bar advances through
 * fixed bands, and any exception stops the load partway and shows a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;

using Newtonsoft.Json;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using System.Net.Http;

using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;


using WinFormsGraphicsDevice.Class.WebServices.WebPHP;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;

using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// The order of the steps matters. Charge rules must exist before each borehole's charge
        /// cylinder is calculated, boreholes must exist before connections and rulers look them up
        /// by number, and draw points must exist before lines and zones look them up by position.
        /// </summary>
        private void load_1_5_36(PHPMainClass MainPHP)
        {
            // Any exception from parsing or lookups lands in the catch at the end. Whatever was
            // already assigned to Main at that point stays in place.
            try
            {
                // Drawing is switched off while lists are swapped out. Only the catch turns it
                // back on here.
                Main.canIBeDrawed = false;
                // Borehole, connection, charge-rule and crest/toe lists are replaced, not cleared,
                // so the loaded data never mixes with the previous design. The detonator and
                // explosive catalogs are not reset; the payload's items are merged into them
                // below.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();

                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();

                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();

                // Each list keeps original-name/final-name pairs. Later references in charge
                // rules, boreholes and connections are redirected to the final catalog name
                // through these lists.
                System.Collections.Generic.List<replacedName> _dtNameReplaced = new List<replacedName>();
                System.Collections.Generic.List<replacedName> _explosiveNameReplaced = new List<replacedName>();

                // The design string is dash-separated. For example, "3.5-4-10" sets burden 3.5,
                // spacing 4 and bench height 10. Two more fields such as "-1-2500" turn on the
                // inputted volume and set it to 2500.
                var spltDesign = MainPHP.design.Split('-').ToList();

                if (spltDesign.Count >= 3)
                {
                    Main.TheoreticalBurden = NumberComaDotChoose.DotComaSelection(spltDesign[0]);
                    Main.TheoreticalSpacing = NumberComaDotChoose.DotComaSelection(spltDesign[1]);
                    Main.TheoreticalBenchHigh = NumberComaDotChoose.DotComaSelection(spltDesign[2]);
                    // A value other than "1" in the fourth field turns the inputted volume off.
                    // With fewer than five fields, the configuration keeps its previous volume
                    // settings.
                    if (spltDesign.Count >= 5)
                    {
                        Main.getConfiguration().UseVolumeTheoreticalyInputed = spltDesign[3] == "1" ? true : false;
                        Main.getConfiguration().VolumeTheoreticalyInputed = NumberComaDotChoose.DotComaSelection(spltDesign[4]);
                    }
                }


                // The detonator pass fills progress values 0–20. For example, with 4 detonators, i
                // = 2 gives 20*2/4 = 10.
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    Main.getProgressBarItem().Value = (int)(((double)20) * i / MainPHP.detonators.Count); ;
                    var phpDetonator = MainPHP.detonators[i];
                    // A payload detonator whose name already exists in Main.AllDetonators is
                    // skipped. References to that name then resolve to the existing catalog entry.
                    if (!Main.AllDetonators.Any(dtl => dtl.Name == phpDetonator.Name))
                    {
                        bool checkLoop = true;
                        int count = 2;
                        string baseName = phpDetonator.Name;
                        // While the candidate name is taken, a numeric suffix is appended,
                        // starting at 2. For example, "X" becomes "X(2)" and then "X(3)". The name
                        // is written back onto the payload object, so the detonator added below
                        // uses the final name.
                        while (checkLoop)
                        {

                            if (Main.AllDetonators.Any(det => det.Name == phpDetonator.Name))
                            {
                                phpDetonator.Name = baseName + "(" + count.ToString() + ")";
                                count++;


                            }
                            else
                            {
                                checkLoop = false;
                            }

                        }

                        _dtNameReplaced.Add(new replacedName() { originalName = baseName, replaced = phpDetonator.Name });
                        // Type strings other than the four listed names map to Cord. Surface time
                        // is read from the payload's TimerSurface property.
                        Main.AllDetonators.Add(new Detonator()
                        {
                            Color = generalFunctions.stringToColorXNA(phpDetonator.Color),
                            Length = phpDetonator.Length,
                            Name = phpDetonator.Name,
                            Price = phpDetonator.Price,
                            Scatter = phpDetonator.Scatter,
                            TimeInhole = phpDetonator.TimeInhole,
                            TimeSurface = phpDetonator.TimerSurface,
                            TypeDetonator = phpDetonator.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay :
                                     phpDetonator.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector :
                                     phpDetonator.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay :
                                     phpDetonator.Type == "Electronic" ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord,
                            Gramature = phpDetonator.gramature

                        }
                        );
                    }
                }


                // New explosives are collected here and appended to Main.AllExplosives in one step
                // after the loop. The duplicate checks inside the loop therefore see only the
                // catalog as it was before this load.
                List<Explosives> explosives = new List<Explosives>();

                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // The explosive pass covers progress values 20–40.
                    Main.getProgressBarItem().Value = 20 + (int)(((double)20) * i / MainPHP.explosives.Count);
                    var ex = MainPHP.explosives[i];
                    if (!Main.AllExplosives.Any(exl => exl.ExplosiveName == ex.Name))
                    {
                        bool checkLoop = true;
                        int count = 2;
                        string baseName = ex.Name;
                        while (checkLoop)
                        {

                            // The suffix loop works the same way as the detonator one. Each pair
                            // is recorded so that charge rules and boreholes can be redirected
                            // from the original explosive name.
                            if (Main.AllExplosives.Any(exsl => exsl.ExplosiveName == ex.Name))
                            {
                                ex.Name = baseName + "(" + count.ToString() + ")";
                                count++;


                            }
                            else
                            {
                                checkLoop = false;
                            }

                        }

                        _explosiveNameReplaced.Add(new replacedName() { originalName = baseName, replaced = ex.Name });

                        explosives.Add(new Explosives()
                        {
                            Density = ex.Density,
                            ExplosiveName = ex.Name,
                            Length = ex.Length,
                            Price = ex.Price,
                            Rws = ex.Rws,
                            TypeExplosive = ex.Type == "bulk" ? Explosives.typeOfExplosive.bulk : ex.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                            Weight = ex.Weight,
                            Width = ex.Width,
                            Crushing = ex.Crushing,
                            EffectiveEnergy = ex.EfEnergy,
                            VoD = ex.VoD
                        }
                        );
                    }
                }

                Main.AllExplosives.AddRange(explosives); ;

                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 30 + (int)(((double)20) * i / MainPHP.chargeRules.Count);
                    if (_explosiveNameReplaced.Any(rpl => rpl.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        MainPHP.chargeRules[i].ExplosiveName = _explosiveNameReplaced.First(rpl => rpl.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                    }
                }
                // Each borehole's ICE name is rewritten the same way, before the borehole loop
                // uses it to pick InputedChargeExplosive.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + (int)(((double)20) * i / MainPHP.boreholes.Count);
                    if (_explosiveNameReplaced.Any(rpl => rpl.originalName == MainPHP.boreholes[i].ICE))
                    {
                        MainPHP.boreholes[i].ICE = _explosiveNameReplaced.First(rpl => rpl.originalName == MainPHP.boreholes[i].ICE).replaced;
                    }
                }


                // The charge rules replace Main.AllChargeRules outright.
                // ChargeRule.calculateChargeCylinder reads this list for every borehole below.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();


                // The borehole build fills progress values 60–80. Each payload row becomes one
                // Borehole, added to the terrain in payload order.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {

                    Main.getProgressBarItem().Value = 60 + (int)(((double)20) * i / MainPHP.boreholes.Count); ;
                    // The default configuration takes the An, Az, Di, St and Sd values as Angle,
                    // Azimuth, Diameter, Stemming and Subdrilling.
                    Borehole borehole = new Borehole(new DefaultBoreholeConfig() { Angle = MainPHP.boreholes[i].An, Azimuth = MainPHP.boreholes[i].Az, Diameter = MainPHP.boreholes[i].Di, Stemming = MainPHP.boreholes[i].St, Subdrilling = MainPHP.boreholes[i].Sd })
                    {

                        // If no explosive in the catalog matches ICE, the first explosive that is
                        // not a cartridge is used. If the catalog holds none, First throws and the
                        // whole load ends in the catch.
                        InputedCharge = MainPHP.boreholes[i].IC,


                        InputedChargeExplosive = Main.AllExplosives.Any(exsl => exsl.ExplosiveName == MainPHP.boreholes[i].ICE) ? Main.AllExplosives.First(exsl => exsl.ExplosiveName == MainPHP.boreholes[i].ICE) : Main.AllExplosives.Where(ex => ex.TypeExplosive != Explosives.typeOfExplosive.cartridge).First(),
                        Label = MainPHP.boreholes[i].La,
                        Comment = MainPHP.boreholes[i].Co,
                        Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ),

                        CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList(),

                        CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList(),
                        FirstBorehole = MainPHP.boreholes[i].Fi == 1 ? true : false,
                        Number = MainPHP.boreholes[i].Nu,
                        LineNumber = MainPHP.boreholes[i].RN,
                        ChargeRuleCode = MainPHP.boreholes[i].CR,
                        Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost,
                        BoretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD).Count == 0 ? new List<Vector3>() : JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD).Select(el => new Vector3((float)el.X, (float)el.Y, (float)el.Z)).ToList(),
                        BoretrackNumber = MainPHP.boreholes[i].BN,
                        BoretrackAzimuth = MainPHP.boreholes[i].BA,
                        GlobalId = MainPHP.boreholes[i].GId,
                        WaterColumn = MainPHP.boreholes[i].WC,
                        PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ),
                        PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ),
                        UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1 ? true : false,
                        UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1 ? true : false,
                        Crushing = MainPHP.boreholes[i].CF,
                        DetonatingTime = MainPHP.boreholes[i].DT,
                        CalculateBurden = MainPHP.boreholes[i].CB == 1 ? true : false,


                        Drilling = new Drilling() { Diameter = (int)Math.Round((double)MainPHP.boreholes[i].Di * 1000), Name = MainPHP.boreholes[i].DiN == "" ? String.Format("{0:0}", Math.Round((double)MainPHP.boreholes[i].Di * 1000)) : MainPHP.boreholes[i].DiN, Price = MainPHP.boreholes[i].DiP }
                    };


                    // The boretrack shape is computed from the BoretrackMeasure and angle values
                    // set just above, before decks and length are applied.
                    borehole.calculateBoretrackShape();
                    // De holds this borehole's deck list as JSON. One deck is created per entry,
                    // in the stored order.
                    List<PHPHoleDeck> _holeDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    borehole.Deck = new List<deck>();
                    if (_holeDeckData.Count > 0)
                    {
                        for (int j = 0; j < _holeDeckData.Count; j++)
                        {
                            // Connector and detonator are matched by name in the catalog. Unknown
                            // or empty names leave them null.
                            borehole.Deck.Add(new deck()
                            {
                                Connector = Main.AllDetonators.Any(dt => dt.Name == _holeDeckData[j].con) ? Main.AllDetonators.First(dt => dt.Name == _holeDeckData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(dt => dt.Name == _holeDeckData[j].det) ? Main.AllDetonators.First(dt => dt.Name == _holeDeckData[j].det).getCopy() : null,
                                detonatingTime = _holeDeckData[j].dt,
                                Mode = _holeDeckData[j].mo,
                                Ordem = _holeDeckData[j].or
                            }

                            );
                            // A matched deck detonator takes the deck's dt as its TimeInhole.
                            if (borehole.Deck.Last().Detonator != null)
                            {
                                borehole.Deck.Last().Detonator.TimeInhole = _holeDeckData[j].dt;
                            }
                        }
                    }

                    // DeA is deserialized the same way. The auxiliary deck list starts empty and
                    // is filled only when entries exist.
                    List<PHPHoleDeckAux> _holeDeckAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    borehole.DecksAux = new List<deckAux>();
                    if (_holeDeckAux.Count > 0)
                    {
                        borehole.DecksAux = _holeDeckAux.Select(dk => dk.toDeckAux()).ToList();
                    }

                    // ExtraDetonators is assigned only when ED holds entries. Otherwise it keeps
                    // whatever value the Borehole constructor gave it.
                    List<PHPExtraDetonator> _extraDetonatorData = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);

                    if (_extraDetonatorData.Count > 0)
                    {
                        borehole.ExtraDetonators = _extraDetonatorData.Select(dk => dk.toExtraDetonator()).ToList();
                    }


                    // An empty DN means the borehole gets no in-hole detonator from the catalog. A
                    // name that matches no catalog entry has the same effect.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        if (_dtNameReplaced.Any(dtl => dtl.originalName == MainPHP.boreholes[i].DN))
                        {
                            MainPHP.boreholes[i].DN = _dtNameReplaced.First(dtl => dtl.originalName == MainPHP.boreholes[i].DN).replaced;
                        }
                        if (Main.AllDetonators.Any(dt => dt.Name == MainPHP.boreholes[i].DN))
                        {
                            Detonator selectedDetonator = Main.AllDetonators.First(dt => dt.Name == MainPHP.boreholes[i].DN);
                            // A non-electronic detonator is assigned as the catalog object itself,
                            // so every borehole using that name shares one instance.
                            if (selectedDetonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                borehole.InholeDetonator = Main.AllDetonators.First(dt => dt.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {

                                // An electronic detonator gets a separate Detonator per hole. Its
                                // in-hole time is the hole's own DT and its surface time is zero,
                                // and the hole's DetonatingTime is set to DT as well.
                                borehole.InholeDetonator = new Detonator() { Name = selectedDetonator.Name, TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = MainPHP.boreholes[i].DT, Price = selectedDetonator.Price };
                                borehole.DetonatingTime = MainPHP.boreholes[i].DT;
                            }

                        }
                    }

                    // The nominal time is the detonating time minus the in-hole delay. For
                    // example, 500 minus an in-hole delay of 400 gives 100. For an electronic hole
                    // both values equal DT, which gives 0.
                    borehole.NominalDetonatingTime = borehole.InholeDetonator != null ? borehole.DetonatingTime - borehole.InholeDetonator.TimeInhole : borehole.DetonatingTime;

                    Main.getTerrain().BoreholesList.Add(borehole);
                    // The stored length Le is applied after the borehole joins the terrain list.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);

                }

                // The connection pass fills progress values 80–90. Boreholes are matched by Number
                // against the boreholes just built. A missing borehole number or detonator name
                // makes First throw and ends the load in the catch.
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)(((double)10) * i / MainPHP.connections.Count);
                    Connection connectionAux = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(bor => bor.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(bor => bor.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(dt => dt.Name == MainPHP.connections[i].DN),
                    };

                    // The DN on the payload object is rewritten after the connection's Detonator
                    // has already been looked up by the name before the rewrite.
                    if (_dtNameReplaced.Any(dtl => dtl.originalName == MainPHP.connections[i].DN))
                    {
                        MainPHP.connections[i].DN = _dtNameReplaced.First(dtl => dtl.originalName == MainPHP.connections[i].DN).replaced;
                    }

                    Main.getTerrain().ListConnections.Add(connectionAux);
                    // update() runs once Borehole1, Borehole2 and Detonator are set and the
                    // connection is in the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }


                // Crest points come as a JSON list. Each one becomes both a 0.1-radius sphere in
                // the crest color and a plain Vector3, so SphereCrest and Crest stay
                // index-aligned.
                List<PHPVector3> _crestList = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < _crestList.Count; i++)
                {
                    Vector3 crestAux = new Vector3((float)_crestList[i].X, (float)_crestList[i].Y, (float)_crestList[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(crestAux, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(crestAux);
                }

                // Toe points are handled the same way with the toe color, keeping SphereToe and
                // Toe index-aligned.
                List<PHPVector3> _toeList = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < _toeList.Count; i++)
                {
                    Vector3 toeAux = new Vector3((float)_toeList[i].X, (float)_toeList[i].Y, (float)_toeList[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(toeAux, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(toeAux);
                }
                // A fresh backup object receives bench settings, extra charge data, layer data and
                // the electronic poly tool. Its point, line and zone lists start empty and are
                // filled below.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);
                // The layer configuration, index and points come from this class's own
                // LayerConfiguration, layerIndex and layerPoints members, not from MainPHP.
                Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = layerIndex;
                Main.backupsForCutAndExpand.layerPoints = layerPoints;
                Main.backupsForCutAndExpand.electronicPolyTool = JsonConvert.DeserializeObject<List<polyLineAux>>(MainPHP.electronicPolyTool);


                Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);

                // If the drag connection scheme cannot be deserialized or read, the exception is
                // swallowed here. ListAuxDragFlow and ListAuxDragFlow2 then keep their previous
                // values, and the rest of the load continues.
                try
                {
                    AuxDragConnectionScheme dragConnectionScheme = JsonConvert.DeserializeObject<AuxDragConnectionScheme>(MainPHP.dragConnectionScheme);
                    Main.ListAuxDragFlow = dragConnectionScheme.ListAuxDragFlow;
                    Main.ListAuxDragFlow2 = dragConnectionScheme.ListAuxDragFlow2;
                }
                catch (Exception)
                {

                }

                // A null result or an empty Borehole1 list leaves LineBoreholesOffSetBackup
                // unchanged from before the load.
                boreholesOffSetToSave BoreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);

                if (BoreholesOffSet != null)
                {
                    if (BoreholesOffSet.Borehole1 != null && BoreholesOffSet.Borehole1.Count > 0)
                    {
                        Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                        // Borehole1, Borehole2, BoreholeStart, BoreholeLineNumber and
                        // BoreholeNumber are read as parallel lists by the same index. Each must
                        // be at least as long as Borehole1.
                        for (int i = 0; i < BoreholesOffSet.Borehole1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                            {
                                boreholeLineNumber = BoreholesOffSet.BoreholeLineNumber[i],
                                v1 = new Vector3(BoreholesOffSet.Borehole1[i].X, BoreholesOffSet.Borehole1[i].Y, BoreholesOffSet.Borehole1[i].Z),
                                v2 = new Vector3(BoreholesOffSet.Borehole2[i].X, BoreholesOffSet.Borehole2[i].Y, BoreholesOffSet.Borehole2[i].Z),
                                vStart = new Vector3(BoreholesOffSet.BoreholeStart[i].X, BoreholesOffSet.BoreholeStart[i].Y, BoreholesOffSet.BoreholeStart[i].Z),
                                boreholeNumber = BoreholesOffSet.BoreholeNumber[i]
                            });
                        }

                        // OffSet1 and OffSet2 are paired by index, and each pair becomes a
                        // two-vector entry in offSets.
                        for (int i = 0; i < BoreholesOffSet.OffSet1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                            {
                                new Vector3(BoreholesOffSet.OffSet1[i].X, BoreholesOffSet.OffSet1[i].Y, BoreholesOffSet.OffSet1[i].Z),
                                new Vector3(BoreholesOffSet.OffSet2[i].X, BoreholesOffSet.OffSet2[i].Y, BoreholesOffSet.OffSet2[i].Z),
                            }
                            );
                        }

                    }
                }

                // Each saved point becomes a 0.3-size DrawPoint in a fixed color, with its saved
                // circle radius.
                List<GeometricDrawsPoints> _geometricalPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < _geometricalPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(_geometricalPoints[i].Position.X, _geometricalPoints[i].Position.Y, _geometricalPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = _geometricalPoints[i].CircleRadio;
                    // A radius below 0.1 clears both circle vertex buffers before updateCircle
                    // runs. For example, a radius of 0.05 gets no circle buffers, while 0.1 keeps
                    // them.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                // Line endpoints are resolved by exact Vector3 equality against the draw points
                // loaded above. An endpoint with no matching point makes First throw.
                List<GeometricDrawLines> _geometricalLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < _geometricalLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(_geometricalLines[i].Position1.X, _geometricalLines[i].Position1.Y, _geometricalLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(_geometricalLines[i].Position2.X, _geometricalLines[i].Position2.Y, _geometricalLines[i].Position2.Z);
                    bool useArrow = _geometricalLines[i].UseArrow;
                    DrawPoint dp1 = Main.backupsForCutAndExpand.geometricalPoints.First(p => p.sphere.Position.Equals(v1));
                    DrawPoint dp2 = Main.backupsForCutAndExpand.geometricalPoints.First(p => p.sphere.Position.Equals(v2));
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(dp1, dp2, Main, useArrow));
                }


                // Zone corners are matched to loaded draw points within a distance of 0.01. A
                // corner near several points adds each of them, and a corner near none is dropped.
                // The zone outline uses the matched points' positions, in corner order.
                List<GeometricalZoneStructure> _listZone = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);

                for (int i = 0; i < _listZone.Count; i++)
                {

                    List<DrawPoint> points = new List<DrawPoint>();
                    for (int j = 0; j < _listZone[i].points.Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)_listZone[i].points[j].X, (float)_listZone[i].points[j].Y, (float)_listZone[i].points[j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }


                    // The zone color is stored as a vector and truncated to int channels for the
                    // XNA Color.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(el => el.sphere.Position).ToList(), Main, points, _listZone[i].label, new Color((int)_listZone[i].color.X, (int)_listZone[i].color.Y, (int)_listZone[i].color.Z))
                    {
                        IsBlastVolume = _listZone[i].isBlastVolume,
                        IsBlastVolumeExcluded = _listZone[i].isBlastVolumeExcluded,
                        BlastVolume = _listZone[i].blastVolume,
                        BlastVolumeExcluded = _listZone[i].blastVolumeExcluded,
                        IsBlastVolumeToe = _listZone[i].isBlastVolumeToe,
                        BlastVolumeToe = _listZone[i].blastVolumeToe
                    }
                    );
                }






                if (Main.backupsForCutAndExpand != null)
                {
                    Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                }



                RockProperties rockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // The date is assembled month/day/year followed by the hour text. It is parsed
                // with the invariant culture, so the result does not depend on the machine's
                // regional settings.
                BlastInformation blastInformation = new BlastInformation() 
                { 
                    Comments= MainPHP.blastInformation.Comments,
                    Country= MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year +  " "+ MainPHP.blastInformation.hour, CultureInfo.InvariantCulture),
                    DbResponsible= MainPHP.blastInformation.DbResponsible,
                    Location= MainPHP.blastInformation.Location,
                    Shotfirer= MainPHP.blastInformation.Shotfirer,
                    SiteName= MainPHP.blastInformation.SiteName,
                    UseBlastingMat = MainPHP.blastInformation.useBlastMat == 1 

                
                };

                List<Fragmentation> fragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);
                Main.RockProperties = rockProperties;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = fragmentation;
                // The freshly loaded fragmentation list is kept rather than cleared.
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                // Rulers are rebuilt against the final borehole list, so they must be loaded after
                // the borehole loop.
                List<rulerToSave> _allMeasures = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(_allMeasures, Main.getTerrain().BoreholesList);

                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);
                // Both center coordinates must exceed 0.1 to keep the center. For example, (0,
                // 250) fails on X, so the center list is emptied and the vibration options stop
                // calculating a center.
                if (!(Main.getTerrain().CenterOfBlast[0] > (0.1) && Main.getTerrain().CenterOfBlast[1] > (0.1)))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                // Borehole lines are refreshed only after all boreholes, connections and geometry
                // are in place.
                LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Drawing is turned back on so the partially loaded state can still be shown, and
                // the exception message is reported to the user.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
