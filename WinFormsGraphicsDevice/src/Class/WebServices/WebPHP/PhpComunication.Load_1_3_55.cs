/*
 * Rebuilds the whole in-memory blast model held by Main from one PHPMainClass record, most of
 * whose nested parts arrive as JSON strings read with Newtonsoft.Json. Detonator and explosive
 * catalogues are merged first, so that charge rules, boreholes and connections can look them up by
 * name. Boreholes are built next, followed by connections that point at boreholes by Number, then
 * crest and toe points, drawing backups, zones, rock and blast information. The progress bar
 * climbs from 0 to about 90 across these stages. Any exception stops the load partway and is shown
 * in a message box.
 */
using ClosedXML.Excel;
using dllWeldetixFileServer;
using iRedes_dll;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using RFID_dll;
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
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Controles;
using Vector3 = Microsoft.Xna.Framework.Vector3;
using Connection = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Connection;
using ChargeRule = WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule;
using Detonator = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {

        /// <summary>
        /// Clears Main's terrain collections and refills them from MainPHP; the stages must run in
        /// this order because each one resolves names or numbers produced by the one before it.
        /// </summary>
        private void load_1_3_55(PHPMainClass MainPHP)
        {
            // Every failure inside the load lands in the single catch below, including Convert
            // parse errors, a First with no match and JSON that does not fit its target type.
            try
            {
                // Drawing is switched off before the lists it would read are replaced; only the
                // catch switches it back on.
                Main.canIBeDrawed = false;
                // Fresh lists are created here, so holes, connections, charge rules and crest/toe
                // points from a previously loaded design are discarded rather than merged.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // Each entry pairs a catalogue name as read from MainPHP (originalName) with the
                // name actually added to Main (replaced); later stages use these pairs to rewrite
                // references before looking names up.
                List<replacedName> replacedDetonators = new List<replacedName>();
                List<replacedName> replacedExplosives = new List<replacedName>();
                // The design string holds burden and spacing separated by '-', e.g. "4.5-5" gives
                // burden 4.5 and spacing 5. Parts after the second are ignored, and with fewer
                // than two parts both values keep their previous settings.
                var design = MainPHP.design.Split(new[] { '-' }).ToList();
                if (design.Count() >= 2)
                {
                    Main.TheoreticalBurden = Convert.ToDouble(design[0]);
                    Main.TheoreticalSpacing = Convert.ToDouble(design[1]);
                }
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // (20 * i) / Count is integer division, so this stage covers 0 to just under
                    // 20; with 5 detonators and i = 3 the value is 60 / 5 = 12.
                    Main.getProgressBarItem().Value = Convert.ToInt32((20 * i) / MainPHP.detonators.Count);
                    var finalDet = MainPHP.detonators[i];
                    // Only names not yet in Main.AllDetonators are added; a name already present
                    // is skipped, and later lookups by that name resolve to the existing entry.
                    // Each new detonator is added inside this loop, so a second record with the
                    // same name is skipped too.
                    if (!Main.AllDetonators.Any(x => x.Name == finalDet.Name))
                    {
                        bool loop = true;
                        int count = 2;
                        string originalName = finalDet.Name;
                        while (loop)
                        {
                            // This repeats the test of the enclosing if, which has just found the
                            // name free, so the loop ends on its first pass and finalDet.Name
                            // stays as read.
                            if (Main.AllDetonators.Any(x => x.Name == finalDet.Name))
                            {
                                finalDet.Name = originalName + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                loop = false;
                            }
                        }
                        replacedDetonators.Add(new replacedName() { originalName = originalName, replaced = finalDet.Name });
                        // Type strings are matched exactly and case-sensitively; any value other
                        // than the four listed, including null, becomes Cord.
                        Main.AllDetonators.Add(
      new Detonator()
      {
                                    Color = generalFunctions.stringToColorXNA(finalDet.Color),
                                    Length = finalDet.Length,
                                    Name = finalDet.Name,
                                    Price = finalDet.Price,
                                    Scatter = finalDet.Scatter,
                                    TimeInhole = finalDet.TimeInhole,
                                    TimeSurface = finalDet.TimerSurface,
                                    TypeDetonator =
                                    (finalDet.Type == "DualDelay") ? Detonator.typeOfDetonator.DualDelay :
                                    (finalDet.Type == "SurfaceConnector") ? Detonator.typeOfDetonator.SurfaceConnector :
                                    (finalDet.Type == "InHoleDelay") ? Detonator.typeOfDetonator.InHoleDelay :
                                    (finalDet.Type == "Electronic") ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord,
                                    Gramature = finalDet.gramature
                                });
                    }
                }
                // New explosives go to this local list and reach Main.AllExplosives only after the
                // loop, so two records sharing a new name both pass the check below and are both
                // added.
                var explosives = new List<Explosives>();
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // This stage runs from 20 to just under 40.
                    Main.getProgressBarItem().Value = 20 + Convert.ToInt32((20 * i) / MainPHP.explosives.Count);
                    var finalExp = MainPHP.explosives[i];
                    if (!Main.AllExplosives.Any(x => x.ExplosiveName == finalExp.Name))
                    {
                        bool loop = true;
                        int count = 2;
                        string originalName = finalExp.Name;
                        while (loop)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == finalExp.Name))
                            {
                                finalExp.Name = originalName + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                loop = false;
                            }
                        }
                        replacedExplosives.Add(new replacedName() { originalName = originalName, replaced = finalExp.Name });
                        explosives.Add(new Explosives()
                        {
                            Density = finalExp.Density,
                            ExplosiveName = finalExp.Name,
                            Length = finalExp.Length,
                            Price = finalExp.Price,
                            Rws = finalExp.Rws,
                            TypeExplosive =
                            (finalExp.Type == "bulk") ? Explosives.typeOfExplosive.bulk :
                            (finalExp.Type == "cartridge") ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                            Weight = finalExp.Weight,
                            Width = finalExp.Width,
                            Crushing = finalExp.Crushing,
                            EffectiveEnergy = finalExp.EfEnergy,
                            VoD = finalExp.VoD
                        });
                    }

                }
                Main.AllExplosives.AddRange(explosives);
                // Charge rules are only renamed here, with progress from 30 to just under 50; they
                // are converted at the Main.AllChargeRules assignment below, after this rewrite,
                // so they carry the final explosive names.
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 30 + Convert.ToInt32((20 * i) / MainPHP.chargeRules.Count);
                    if (replacedExplosives.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        var finalChargeRule = MainPHP.chargeRules[i];
                        finalChargeRule.ExplosiveName = replacedExplosives.First(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                    }
                }
                // Renames each hole's ICE explosive reference in MainPHP (progress 40 to just
                // under 60) before the hole objects are built from it.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + Convert.ToInt32((20 * i) / MainPHP.boreholes.Count);
                    if (replacedExplosives.Any(x => x.originalName == MainPHP.boreholes[i].ICE))
                    {
                        var phpBorehole = MainPHP.boreholes[i];
                        phpBorehole.ICE = replacedExplosives.First(x => x.originalName == MainPHP.boreholes[i].ICE).replaced;
                    }
                }
                // Must run before the borehole loop, because calculateChargeCylinder at the end of
                // each hole reads Main.AllChargeRules.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();
                // Builds one Borehole per MainPHP.boreholes record, with progress from 60 to just
                // under 80.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + Convert.ToInt32((20 * i) / MainPHP.boreholes.Count);
                    var borehole = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    });
                    borehole.InputedCharge = MainPHP.boreholes[i].IC;
                    // Falls back to the catalogue explosive named "None" when ICE matches nothing;
                    // if no such entry exists, First throws and the load stops in the catch.
                    borehole.InputedChargeExplosive = (Main.AllExplosives.Any(x => x.ExplosiveName == MainPHP.boreholes[i].ICE)) ? Main.AllExplosives.First(x => x.ExplosiveName == MainPHP.boreholes[i].ICE) : Main.AllExplosives.First(x => x.ExplosiveName == "None");
                    borehole.Label = MainPHP.boreholes[i].La;
                    borehole.Comment = MainPHP.boreholes[i].Co;
                    borehole.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    borehole.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                    // Built from the same deck rows, filtered and ordered the same way, so the
                    // charge and void lists have equal length and index k of each refers to the
                    // same row.
                    borehole.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                    // Only the value 1 sets the flag; 0 or any other number clears it.
                    borehole.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    borehole.Number = MainPHP.boreholes[i].Nu;
                    borehole.LineNumber = MainPHP.boreholes[i].RN;
                    borehole.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // Compared in lower case, so "Buffer" and "BUFFER" both match; any other text
                    // becomes Ghost, and a null Ty throws at ToLower.
                    borehole.Type = (MainPHP.boreholes[i].Ty.ToLower() == "production") ? Borehole.typeOfBorehole.Production :
                    (MainPHP.boreholes[i].Ty.ToLower() == "buffer") ? Borehole.typeOfBorehole.Buffer :
                    (MainPHP.boreholes[i].Ty.ToLower() == "contour") ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;
                    // BD is a JSON array of X/Y/Z points that are narrowed to float; an empty
                    // array leaves the hole with an empty measure list.
                    var bdMeasures = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    borehole.BoretrackMeasure = (bdMeasures.Count == 0) ? new List<Vector3>() : bdMeasures.Select(x => new Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
                    borehole.BoretrackNumber = MainPHP.boreholes[i].BN;
                    borehole.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    borehole.GlobalId = MainPHP.boreholes[i].GId;
                    borehole.WaterColumn = MainPHP.boreholes[i].WC;
                    borehole.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    borehole.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    borehole.UseBurdenVectorPosition = (MainPHP.boreholes[i].UBP == 1);
                    borehole.UseSpacingVectorPostion = (MainPHP.boreholes[i].USP == 1);
                    borehole.Crushing = MainPHP.boreholes[i].CF;
                    borehole.DetonatingTime = MainPHP.boreholes[i].DT;

                    // Di is multiplied by 1000 and rounded to an int, e.g. Di = 0.089 gives
                    // Diameter 89; when DiN is empty, that rounded number with no decimals ("89")
                    // becomes the name.
                    borehole.Drilling = new Drilling()
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000.0, 0),
                        Name = (MainPHP.boreholes[i].DiN == "") ? string.Format("{0:0}", (Math.Round(MainPHP.boreholes[i].Di * 1000.0, 0))) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };
                    // Runs after Position and all the boretrack fields are set, and before
                    // updateLength further down.
                    borehole.calculateBoretrackShape();
                    // De is a JSON array of per-deck entries whose det and con names are resolved
                    // against Main.AllDetonators; a name with no match leaves that slot null.
                    var HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    borehole.Deck = new List<deck>();
                    if (HoleDeckData.Count > 0)
                    {
                        for (int j = 0; j < HoleDeckData.Count; j++)
                        {
                            borehole.Deck.Add(new deck()
                            {
                                Connector = Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].con) ? Main.AllDetonators.First(x => x.Name == HoleDeckData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].det) ? Main.AllDetonators.First(x => x.Name == HoleDeckData[j].det).getCopy() : null,
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem = HoleDeckData[j].or
                            });
                            // The deck's own time dt overrides the TimeInhole of the detonator
                            // instance returned by getCopy.
                            if (borehole.Deck.Last().Detonator != null)
                                borehole.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                        }
                    }


                    var decksAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    borehole.DecksAux = new List<deckAux>();
                    if (decksAux.Count > 0)
                    {
                        borehole.DecksAux = decksAux.Select(dk => dk.toDeckAux()).ToList();
                    }
                    // ExtraDetonators is assigned only when the array has entries; an empty array
                    // leaves whatever value the Borehole already holds.
                    var extraDetonator = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);

                    if (extraDetonator.Count > 0)
                    {
                        borehole.ExtraDetonators = extraDetonator.Select(dk => dk.toExtraDetonator()).ToList();
                    }
                    // An empty DN leaves InholeDetonator unassigned, so the nominal time below
                    // equals DetonatingTime.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        if (replacedDetonators.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            var finalBorehole = MainPHP.boreholes[i];
                            // The rename is written back into the MainPHP record so the lookup
                            // that follows uses the catalogue name.
                            finalBorehole.DN = replacedDetonators.First(x => x.originalName == MainPHP.boreholes[i].DN).replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            var det = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // Non-electronic holes get the catalogue entry returned by First.
                            // Electronic holes get a new Detonator that holds this hole's DT as
                            // its in-hole time and has no surface time.
                            if (det.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                borehole.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                borehole.InholeDetonator = new Detonator()
                                {
                                    Name = det.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = det.Price
                                };
                                borehole.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }
                    // Subtracts the in-hole delay from the firing time, e.g. DT 517 with a 500
                    // in-hole detonator gives 17. For electronic holes TimeInhole equals DT, so
                    // the result is 0.
                    borehole.NominalDetonatingTime = (borehole.InholeDetonator != null) ? (borehole.DetonatingTime - borehole.InholeDetonator.TimeInhole) : borehole.DetonatingTime;
                    Main.getTerrain().BoreholesList.Add(borehole);
                    // The hole is added to the list before updateLength and
                    // calculateChargeCylinder run on it; the charge rule is looked up by
                    // ChargeRuleCode in the list built above.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                // Connections need every borehole in place, because their ends are found by
                // Number; a missing number makes First throw. Progress runs from 80 to just under
                // 90.
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + Convert.ToInt32((10 * i) / MainPHP.connections.Count);
                    Connection connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                    };
                    if (replacedDetonators.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        var finalCon = MainPHP.connections[i];
                        finalCon.DN = replacedDetonators.First(x => x.originalName == MainPHP.connections[i].DN).replaced;
                    }
                    Main.getTerrain().ListConnections.Add(connection);
                    Main.getTerrain().ListConnections.Last().update();
                }
                // Crest is a JSON point list; every point gets a 0.1 sphere in the crest colour
                // plus a plain vector, so SphereCrest and Crest stay index-aligned.
                var Crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < Crest.Count; i++)
                {
                    var crestVector = new Vector3((float)Crest[i].X, (float)Crest[i].Y, (float)Crest[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(
                        new Sphere(crestVector, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(crestVector);
                }
                // Same as the crest, using the toe colour and the SphereToe and Toe lists.
                var ToeVector = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < ToeVector.Count; i++)
                {
                    var crestVector = new Vector3((float)ToeVector[i].X, (float)ToeVector[i].Y, (float)ToeVector[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(
                        new Sphere(crestVector, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(crestVector);
                }
                // A new backup object replaces the old one; its point, line and zone lists start
                // empty and are filled further down.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                // The bench colour comes from the current configuration, not from MainPHP.
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);

                // These three values are read from this class's own members rather than from
                // MainPHP, so they must already hold the intended layer data when this method
                // runs.
                Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = layerIndex;
                Main.backupsForCutAndExpand.layerPoints = layerPoints;

                Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);

                var boreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);

                // The offset backup is rebuilt only when Borehole1 has entries; otherwise
                // Main.LineBoreholesOffSetBackup keeps its previous value.
                if (boreholesOffSet != null && boreholesOffSet.Borehole1 != null && boreholesOffSet.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read at
                    // the same index as Borehole1, so each must be at least as long as it.
                    for (int i = 0; i < boreholesOffSet.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(
                            new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                            {
                                boreholeLineNumber = boreholesOffSet.BoreholeLineNumber[i],
                                v1 = new Vector3(boreholesOffSet.Borehole1[i].X, boreholesOffSet.Borehole1[i].Y, boreholesOffSet.Borehole1[i].Z),
                                v2 = new Vector3(boreholesOffSet.Borehole2[i].X, boreholesOffSet.Borehole2[i].Y, boreholesOffSet.Borehole2[i].Z),
                                vStart = new Vector3(boreholesOffSet.BoreholeStart[i].X, boreholesOffSet.BoreholeStart[i].Y, boreholesOffSet.BoreholeStart[i].Z),
                                boreholeNumber = boreholesOffSet.BoreholeNumber[i]
                            });
                    }
                    // OffSet1 and OffSet2 are paired by index into two-point lists. The offSets
                    // list is not created here; entries are appended to whatever list the new
                    // LineBoreholesOffSet holds.
                    for (int i = 0; i < boreholesOffSet.OffSet1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() {
                            new Vector3(boreholesOffSet.OffSet1[i].X, boreholesOffSet.OffSet1[i].Y, boreholesOffSet.OffSet1[i].Z),
                            new Vector3(boreholesOffSet.OffSet2[i].X, boreholesOffSet.OffSet2[i].Y, boreholesOffSet.OffSet2[i].Z)});
                    }
                }


                // Points are loaded before lines and zones, because both of those find their
                // vertices among these points.
                var drawsPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < drawsPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(
                        new DrawPoint(
                            new Vector3(drawsPoints[i].Position.X,
                            drawsPoints[i].Position.Y,
                            drawsPoints[i].Position.Z),
                            0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = drawsPoints[i].CircleRadio;
                    // With a radius under 0.1 both circle buffers are set to null before
                    // updateCircle is called.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                var drawsLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < drawsLines.Count; i++)
                {
                    var v1 = new Vector3(drawsLines[i].Position1.X, drawsLines[i].Position1.Y, drawsLines[i].Position1.Z);
                    var v2 = new Vector3(drawsLines[i].Position2.X, drawsLines[i].Position2.Y, drawsLines[i].Position2.Z);
                    bool useArrow = drawsLines[i].UseArrow;
                    // Endpoints are matched by exact Vector3 equality with a loaded point's sphere
                    // position; if no point matches exactly, First throws and the load stops.
                    DrawPoint point1Draw = Main.backupsForCutAndExpand.geometricalPoints.First(xx => xx.sphere.Position == v1);
                    DrawPoint point2Draw = Main.backupsForCutAndExpand.geometricalPoints.First(xx => xx.sphere.Position == v2);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(point1Draw, point2Draw, Main, useArrow));
                }
                var zoneInfo = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                // Zone vertices are matched within a distance of 0.01, unlike the exact match used
                // for lines. Each stored vertex adds every loaded point inside that distance, in
                // point-list order, so it may add none or several.
                for (int i = 0; i < zoneInfo.Count; i++)
                {
                    List<DrawPoint> points = new List<DrawPoint>();
                    for (int j = 0; j < zoneInfo[i].points.Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)zoneInfo[i].points[j].X, (float)zoneInfo[i].points[j].Y, (float)zoneInfo[i].points[j].Z)) < 0.01)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    if (Main.backupsForCutAndExpand != null)
                    {
                        // The electronic path is read again for every zone.
                        Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                    }
                    // The zone colour's X, Y and Z are cast to int and used as red, green and
                    // blue.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(xx => xx.sphere.Position).ToList(), Main, points, zoneInfo[i].label, new Color((int)zoneInfo[i].color.X, (int)zoneInfo[i].color.Y, (int)zoneInfo[i].color.Z)));
                }
                RockProperties rockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };
                // The parts are joined as "month/day/year hour" and parsed with the invariant
                // culture, which reads the first number as the month; a malformed value throws
                // FormatException.
                BlastInformation blastInformation = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" +
                    MainPHP.blastInformation.day + "/" +
                    MainPHP.blastInformation.year + " " +
                    MainPHP.blastInformation.hour, System.Globalization.CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName
                };
                var ListFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);
                // Rock properties, blast information and fragmentation reach Main only after all
                // three have been built without error.
                Main.RockProperties = rockProperties;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = ListFragmentation;
                Main.eliminateListFragmentation = false;
                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
                var allMeasures = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are rebuilt against the borehole list loaded above, so this must come
                // after the borehole loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(allMeasures, Main.getTerrain().BoreholesList);
                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);
                // Unless both coordinates exceed 0.1 the centre is dropped, e.g. (0, 250) clears
                // the list and turns off center calculation for vibration.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1 && Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                // Runs once every hole has been added and sized.
                LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Whatever was assigned to Main before the exception stays there and is not rolled
                // back; drawing is switched on again and ex.Message is shown.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
