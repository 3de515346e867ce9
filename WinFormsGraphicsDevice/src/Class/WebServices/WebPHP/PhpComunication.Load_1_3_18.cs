/*
 * Rebuilds the current blast project held by Main and its terrain from a PHPMainClass snapshot,
 * replacing boreholes, connections, charge rules, crest and toe, drawing backups, rock and blast
 * information. Detonators and explosives whose names Main does not already know are added to its
 * catalogs first, and a list of original-to-added names is kept so that later records can be
 * pointed at the added names. Charge rules are built before boreholes because each borehole's
 * charge cylinder is calculated against them. Boreholes come before connections and rulers, which
 * look them up, and drawing points come before the lines and zones matched to them. Several
 * borehole and drawing fields arrive as JSON strings and are decoded with Newtonsoft.Json along
 * the way.
 */
using TellaRio;
using IxMilia.Dxf.Entities;
using Newtonsoft.Json;
using NGenerics.DataStructures.Mathematical;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Reflection.Emit;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Detonator = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Loads every part of MainPHP into Main in a fixed order, with drawing turned off for the
        /// duration; any exception stops the load at that step and is reported to the user in a
        /// message box.
        /// </summary>
        void load_1_3_18(PHPMainClass MainPHP)
        {
            try
            {
                // Drawing is turned off while the lists below are replaced; on the success path
                // this method leaves it off, and only the catch turns it back on.
                Main.canIBeDrawed = false;
                // Boreholes, connections, charge rules and the crest and toe lists are replaced
                // with fresh lists rather than cleared, so the old contents are dropped before
                // anything is read from MainPHP.
                Main.getTerrain().BoreholesList = new List<Elements_Class.Borehole.Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                this.Main.getTerrain().CrestAndToe.SphereCrest = new List<Elements_Class.Sphere>();
                this.Main.getTerrain().CrestAndToe.Crest = new List<Microsoft.Xna.Framework.Vector3>();
                this.Main.getTerrain().CrestAndToe.SphereToe = new List<Elements_Class.Sphere>();
                this.Main.getTerrain().CrestAndToe.Toe = new List<Microsoft.Xna.Framework.Vector3>();
                // Each entry pairs a name as it appears in MainPHP with the name it was added
                // under; later passes use these to rewrite names in charge rules, boreholes and
                // connections.
                List<replacedName> renamedDetonators = new List<replacedName>();
                List<replacedName> renamedExplosives = new List<replacedName>();


                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // The progress bar takes 0 to 20 during this pass; with 10 detonators, i = 5
                    // gives 20 * 5 / 10 = 10. An empty list skips the loop, so the division is
                    // never reached with a zero count.
                    this.Main.getProgressBarItem().Value = (int)(20.0f * i / MainPHP.detonators.Count);
                    PHPDetonator d = MainPHP.detonators[i];
                    // A detonator whose name is already in Main.AllDetonators is skipped and the
                    // existing catalog entry is kept; only unknown names are added.
                    if (!Main.AllDetonators.Any(x => x.Name == d.Name))
                    {
                        bool repeted = true;
                        int indexName = 2;
                        string nameMemory = d.Name;
                        while (repeted)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == d.Name))
                            {
                                d.Name = nameMemory + "(" + indexName.ToString() + ")";
                                indexName++;
                            }
                            else
                            {
                                repeted = false;
                            }
                        }
                        // The mapping is recorded for every added detonator, so later lookups by
                        // original name find the name that was actually added.
                        renamedDetonators.Add(new replacedName() { originalName = nameMemory, replaced = d.Name });
                        // The type string is matched exactly against "DualDelay",
                        // "SurfaceConnector", "InHoleDelay" and "Electronic"; any other value,
                        // including different casing, becomes Cord.
                        Main.AllDetonators.Add(new Elements_Class.DetonatorAndConnections.Detonator()
                        {
                            Color = generalFunctions.stringToColorXNA(d.Color),
                            Length = d.Length,
                            Name = d.Name,
                            Price = d.Price,
                            Scatter = d.Scatter,
                            TimeInhole = d.TimeInhole,
                            TimeSurface = d.TimerSurface,
                            TypeDetonator = d.Type == "DualDelay" ?
                            Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.DualDelay :
                            d.Type == "SurfaceConnector" ?
                            Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.SurfaceConnector :
                            d.Type == "InHoleDelay" ? Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.InHoleDelay :
                            d.Type == "Electronic" ?
                            Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic :
                            Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Cord,
                            Gramature = d.gramature
                        });
                    }
                }
                // New explosives are gathered in a local list first so that they can be filtered
                // by type before they reach Main.AllExplosives.
                List<Class.Elements_Class.Explosives> _explosives = new List<Elements_Class.Explosives>();
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // Explosives move the progress bar from 20 to 40, following the same formula
                    // as the detonator pass.
                    this.Main.getProgressBarItem().Value = 20 + (int)(20.0f * i / MainPHP.explosives.Count);
                    PHPExplosive e = MainPHP.explosives[i];
                    if (!Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                    {
                        bool repeted = true;
                        int indexName = 2;
                        string nameMemory = e.Name;
                        while (repeted)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                            {
                                e.Name = nameMemory + "(" + indexName.ToString() + ")";
                                indexName++;
                            }
                            else
                            {
                                repeted = false;
                            }
                        }
                        renamedExplosives.Add(new replacedName() { originalName = nameMemory, replaced = e.Name });
                        // A type of "bulk" or "cartridge" maps to that kind, and any other string
                        // maps to booster.
                        _explosives.Add(new Class.Elements_Class.Explosives()
                        {
                            Density = e.Density,
                            ExplosiveName = e.Name,
                            Length = e.Length,
                            Price = e.Price,
                            Rws = e.Rws,
                            TypeExplosive = e.Type == "bulk" ? Elements_Class.Explosives.typeOfExplosive.bulk : e.Type == "cartridge" ? Elements_Class.Explosives.typeOfExplosive.cartridge : Elements_Class.Explosives.typeOfExplosive.booster,
                            Weight = e.Weight,
                            Width = e.Width,
                            Crushing = e.Crushing
                        });
                    }
                }
                // Only booster explosives from the file reach the catalog; bulk and cartridge
                // entries built above are dropped, although their name mappings stay in
                // renamedExplosives.
                _explosives = _explosives.Where(x => x.TypeExplosive == Elements_Class.Explosives.typeOfExplosive.booster).ToList();
                this.Main.AllExplosives.AddRange(_explosives);

                #region Load Data To Objects

                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = 30 + (int)(20.0f * i / MainPHP.chargeRules.Count);
                    // Charge rules that name an explosive added under another name are rewritten
                    // in place on the MainPHP object before they are converted at the charge-rule
                    // conversion step, so the built rules carry the catalog name.
                    if (renamedExplosives.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        PHPChargeRule phpChargeRule = MainPHP.chargeRules[i];
                        replacedName repNam = renamedExplosives.First(x => x.originalName == phpChargeRule.ExplosiveName);
                        phpChargeRule.ExplosiveName = repNam.replaced;
                    }
                }
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = 40 + (int)(20.0f * i / MainPHP.boreholes.Count);
                    // The same name rewrite is applied to each borehole's inputted-charge
                    // explosive (ICE) before the borehole loop below reads it.
                    if (renamedExplosives.Any(x => x.originalName == MainPHP.boreholes[i].ICE))
                    {
                        PHPBorehole phpBorehole = MainPHP.boreholes[i];
                        replacedName repNam = renamedExplosives.First(x => x.originalName == phpBorehole.ICE);
                        phpBorehole.ICE = repNam.replaced;
                    }
                }

                // Charge rules are built only after the name rewrite, and before the borehole
                // loop, because each borehole's charge cylinder is calculated against this list.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = 60 + (int)(20.0f * i / MainPHP.boreholes.Count);

                    Elements_Class.Borehole.Borehole bh;
                    bh = new Elements_Class.Borehole.Borehole(new DefaultBoreholeConfig
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd,
                    });
                    bh.InputedCharge = MainPHP.boreholes[i].IC;
                    // If no catalog explosive has the borehole's ICE name, the first bulk
                    // explosive in Main.AllExplosives is used; with no bulk explosive at all,
                    // First throws and the load stops in the catch.
                    bh.InputedChargeExplosive = Main.AllExplosives.Any(ex => ex.ExplosiveName == MainPHP.boreholes[i].ICE) ? Main.AllExplosives.First(ex => ex.ExplosiveName == MainPHP.boreholes[i].ICE) : Main.AllExplosives.Where(ex => ex.TypeExplosive == Elements_Class.Explosives.typeOfExplosive.bulk).First();
                    bh.Label = MainPHP.boreholes[i].La;
                    bh.Comment = MainPHP.boreholes[i].Co;
                    bh.Position = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    bh.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                    bh.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();

                    // Only a stored value of exactly 1 counts as true; 0 or any other number is
                    // false. UBP and USP below follow the same rule.
                    bh.FirstBorehole = MainPHP.boreholes[i].Fi == 1 ? true : false;
                    bh.Number = MainPHP.boreholes[i].Nu;
                    bh.LineNumber = MainPHP.boreholes[i].RN;
                    bh.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The type text is lower-cased before matching, so "Production" and
                    // "PRODUCTION" both map to Production; anything other than production, buffer
                    // or contour becomes Ghost.
                    bh.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Elements_Class.Borehole.Borehole.typeOfBorehole.Production : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Elements_Class.Borehole.Borehole.typeOfBorehole.Buffer : MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Elements_Class.Borehole.Borehole.typeOfBorehole.Contour : Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost;

                    // BD holds the measured boretrack as a JSON array of points; an empty array
                    // gives an empty list, otherwise each point's coordinates are narrowed to
                    // float.
                    List<PHPVector3> boretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    bh.BoretrackMeasure = boretrackMeasure.Count == 0 ? new List<Microsoft.Xna.Framework.Vector3>() : boretrackMeasure.Select(pr => new Microsoft.Xna.Framework.Vector3 { X = (float)pr.X, Y = (float)pr.Y, Z = (float)pr.Z }).ToList();
                    bh.BoretrackNumber = MainPHP.boreholes[i].BN;
                    bh.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    bh.GlobalId = MainPHP.boreholes[i].GId;

                    bh.WaterColumn = MainPHP.boreholes[i].WC;
                    bh.PositionBurden = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    bh.PositionSpacing = new Microsoft.Xna.Framework.Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    bh.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1 ? true : false;
                    bh.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1 ? true : false;
                    bh.Crushing = MainPHP.boreholes[i].CF;
                    bh.DetonatingTime = MainPHP.boreholes[i].DT;
                    // The drilling diameter is Di scaled by 1000 and rounded; Di = 0.0889 gives
                    // 88.9, rounded to 89. When DiN is empty the same rounded number, formatted
                    // with no decimals as "89", becomes the drilling name.
                    bh.Drilling = new Drilling() { Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000, 0), Name = MainPHP.boreholes[i].DiN == "" ? String.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)) : MainPHP.boreholes[i].DiN, Price = MainPHP.boreholes[i].DiP };
                    // Called once the boretrack measure, number and azimuth fields above have been
                    // assigned.
                    bh.calculateBoretrackShape();
                    // De holds the hole's decks as a JSON array; each deck looks up its connector
                    // and detonator by name in Main.AllDetonators and gets null when the name is
                    // not found.
                    List<PHPHoleDeck> holeData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    bh.Deck = new List<deck>();
                    if (holeData.Count > 0)
                    {
                        for (int j = 0; j < holeData.Count; j++)
                        {
                            bh.Deck.Add(new deck()
                            {
                                Connector = Main.AllDetonators.Any(dt => dt.Name == holeData[j].con) ? Main.AllDetonators.First(dt => dt.Name == holeData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(dt => dt.Name == holeData[j].det) ? Main.AllDetonators.First(dt => dt.Name == holeData[j].det).getCopy() : null,
                                detonatingTime = holeData[j].dt,
                                Mode = holeData[j].mo,
                                Ordem = holeData[j].or
                            });
                            // The deck's own detonating time replaces the in-hole time on the
                            // detonator object returned by getCopy, so each deck carries its own
                            // timing.
                            if (bh.Deck.Last().Detonator != null)
                                bh.Deck.Last().Detonator.TimeInhole = holeData[j].dt;
                        }
                    }

                    // DeA is decoded the same way; an empty array leaves DecksAux as the empty
                    // list set just above.
                    List<PHPHoleDeckAux> holeDataAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    bh.DecksAux = new List<deckAux>();
                    if (holeDataAux.Count > 0)
                    {
                        bh.DecksAux = holeDataAux.Select(dk => dk.toDeckAux()).ToList();
                    }

                    List<PHPExtraDetonator> extraDetonatorInHole = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    // When ED decodes to an empty array, ExtraDetonators is not assigned here and
                    // keeps whatever value the Borehole constructor gave it.
                    if (extraDetonatorInHole.Count > 0)
                    {
                        bh.ExtraDetonators = extraDetonatorInHole.Select(dk => dk.toExtraDetonator()).ToList();
                    }

                    // An empty DN means the hole has no in-hole detonator, and InholeDetonator is
                    // not assigned here.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // DN is rewritten to the added name before the catalog lookup, so a
                        // detonator added under a new name is still found.
                        if (renamedDetonators.Any(pr => pr.originalName == MainPHP.boreholes[i].DN))
                        {
                            PHPBorehole phpBorehole = MainPHP.boreholes[i];
                            replacedName repNam = renamedDetonators.First(pr => pr.originalName == phpBorehole.DN);
                            phpBorehole.DN = repNam.replaced;


                        }

                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {

                            var detonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // Non-electronic detonators are shared: the borehole holds the catalog
                            // entry itself, so later changes to that entry show through every hole
                            // that uses it.
                            if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                bh.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                // An electronic detonator gets its own instance whose in-hole time
                                // is the hole's DT and whose surface time is zero, so each hole
                                // can carry its own programmed time.
                                bh.InholeDetonator = new Detonator() { Name = detonator.Name, TypeDetonator = Detonator.typeOfDetonator.Electronic, TimeSurface = 0, TimeInhole = MainPHP.boreholes[i].DT, Price = detonator.Price };
                                bh.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }
                    // The nominal time is the detonating time minus the in-hole delay: DT = 500
                    // with a 400 in-hole delay gives 100, while an electronic detonator, whose
                    // in-hole time was set to DT, gives 0. Without an in-hole detonator the
                    // nominal time equals DetonatingTime.
                    bh.NominalDetonatingTime = bh.InholeDetonator != null ? bh.DetonatingTime - bh.InholeDetonator.TimeInhole : bh.DetonatingTime;
                    this.Main.getTerrain().BoreholesList.Add(bh);
                    // The length is applied after the borehole has been added to the terrain list,
                    // and the charge cylinder is then calculated from the charge rule code against
                    // Main.AllChargeRules built earlier.
                    this.Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(this.Main.getTerrain().BoreholesList.Last().ChargeRuleCode, this.Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // Connections move the progress bar from 80 to 90.
                    this.Main.getProgressBarItem().Value = 80 + (int)(10.0f * i / MainPHP.connections.Count);
                    // Both boreholes are found by number among the boreholes just loaded and the
                    // detonator by name in the catalog; a missing number or name makes First throw
                    // and stops the load.
                    Elements_Class.DetonatorAndConnections.Connection connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(b => b.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(b => b.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(b => b.Name == MainPHP.connections[i].DN)
                    };
                    if (renamedDetonators.Any(rn => rn.originalName == MainPHP.connections[i].DN))
                    {
                        PHPConnection phpConnection = MainPHP.connections[i];
                        replacedName repNam = renamedDetonators.First(rn => rn.originalName == phpConnection.DN);
                        phpConnection.DN = repNam.replaced;
                    }
                    // update is called on the connection only after it has been added to the
                    // terrain list.
                    Main.getTerrain().ListConnections.Add(connection);
                    Main.getTerrain().ListConnections.Last().update();
                }
                #endregion

                #region load blastGeneralInformation

                // Crest and toe arrive as JSON arrays of points; each point is stored both as a
                // raw vector and as a 0.1-radius sphere in the crest or toe color, so the two
                // lists stay index-aligned.
                List<PHPVector3> CrestList = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < CrestList.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 newpoint = new Microsoft.Xna.Framework.Vector3((float)CrestList[i].X, (float)CrestList[i].Y, (float)CrestList[i].Z);
                    this.Main.getTerrain().CrestAndToe.SphereCrest.Add(new Elements_Class.Sphere(newpoint, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.CrestColor));
                    this.Main.getTerrain().CrestAndToe.Crest.Add(newpoint);
                }

                List<PHPVector3> ToeList = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < ToeList.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 newpoint = new Microsoft.Xna.Framework.Vector3((float)ToeList[i].X, (float)ToeList[i].Y, (float)ToeList[i].Z);
                    this.Main.getTerrain().CrestAndToe.SphereToe.Add(new Elements_Class.Sphere(newpoint, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.ToeColor));
                    this.Main.getTerrain().CrestAndToe.Toe.Add(newpoint);
                }

                // The cut-and-expand backup is replaced with a new object; bench azimuth, angle
                // and altitude come from the file, while the bench color comes from the current
                // configuration.
                this.Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                this.Main.backupsForCutAndExpand.geometricalLines = new List<Elements_Class.GeometricElements.DrawElements.Line>();
                this.Main.backupsForCutAndExpand.geometricalPoints = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                this.Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                this.Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                this.Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
                this.Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                this.Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                boreholesOffSetToSave	offset = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                // The offset backup is rebuilt only when the decoded offsets contain at least one
                // Borehole1 entry; otherwise LineBoreholesOffSetBackup keeps its previous value.
                if (offset != null && offset.Borehole1 != null && offset.Borehole1.Count > 0)
                {
                    this.Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    this.Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // BoreholeLineNumber, Borehole1, Borehole2, BoreholeStart and BoreholeNumber
                    // are read at the same index, so the loop expects them to be parallel arrays
                    // with at least as many entries as Borehole1.
                    for (int i = 0; i < offset.Borehole1.Count; i++)
                    {
                        LineBoreholesOffSet.VectorsAndBoreholesNumber vectors = new LineBoreholesOffSet.VectorsAndBoreholesNumber();
                        vectors.boreholeLineNumber = offset.BoreholeLineNumber[i];
                        vectors.v1 = new Microsoft.Xna.Framework.Vector3(offset.Borehole1[i].X, offset.Borehole1[i].Y, offset.Borehole1[i].Z);
                        vectors.v2 = new Microsoft.Xna.Framework.Vector3(offset.Borehole2[i].X, offset.Borehole2[i].Y, offset.Borehole2[i].Z);
                        vectors.vStart = new Microsoft.Xna.Framework.Vector3(offset.BoreholeStart[i].X, offset.BoreholeStart[i].Y, offset.BoreholeStart[i].Z);
                        vectors.boreholeNumber = offset.BoreholeNumber[i];
                        this.Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(vectors);
                    }
                    // Each offset is stored as a two-vector list pairing OffSet1[i] with
                    // OffSet2[i].
                    for (int i = 0; i < offset.OffSet1.Count; i++)
                    {
                        List<Microsoft.Xna.Framework.Vector3> offSetPair = new List<Microsoft.Xna.Framework.Vector3>();
                        offSetPair.Add(new Microsoft.Xna.Framework.Vector3(offset.OffSet1[i].X, offset.OffSet1[i].Y, offset.OffSet1[i].Z));
                        offSetPair.Add(new Microsoft.Xna.Framework.Vector3(offset.OffSet2[i].X, offset.OffSet2[i].Y, offset.OffSet2[i].Z));
                        this.Main.LineBoreholesOffSetBackup.offSets.Add(offSetPair);
                    }
                }


                List<GeometricDrawsPoints> listOfGeometricalPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < listOfGeometricalPoints.Count; i++)
                {
                    // Each drawing point is rebuilt as a 0.3-size marker in a fixed color, and its
                    // stored circle radius is applied afterwards.
                    this.Main.backupsForCutAndExpand.geometricalPoints.Add(new Elements_Class.GeometricElements.DrawElements.DrawPoint(new Microsoft.Xna.Framework.Vector3(listOfGeometricalPoints[i].Position.X, listOfGeometricalPoints[i].Position.Y, listOfGeometricalPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = listOfGeometricalPoints[i].CircleRadio;
                    // A radius below 0.1 counts as no circle: both circle vertex buffers are
                    // cleared before updateCircle runs.
                    if (this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                List<GeometricDrawLines> listOfGeometricalLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < listOfGeometricalLines.Count; i++)
                {
                    Microsoft.Xna.Framework.Vector3 v1 = new Microsoft.Xna.Framework.Vector3(listOfGeometricalLines[i].Position1.X, listOfGeometricalLines[i].Position1.Y, listOfGeometricalLines[i].Position1.Z);
                    Microsoft.Xna.Framework.Vector3 v2 = new Microsoft.Xna.Framework.Vector3(listOfGeometricalLines[i].Position2.X, listOfGeometricalLines[i].Position2.Y, listOfGeometricalLines[i].Position2.Z);
                    bool useArrow = listOfGeometricalLines[i].UseArrow;
                    // Line endpoints are not stored as references; each is matched to the first
                    // loaded point within 0.01 of the saved position, so points must already be
                    // loaded, and an endpoint with no match makes First throw.
                    DrawPoint p1 = this.Main.backupsForCutAndExpand.geometricalPoints.First(pr => Microsoft.Xna.Framework.Vector3.Distance(pr.sphere.Position, v1) < 0.01f);
                    DrawPoint p2 = this.Main.backupsForCutAndExpand.geometricalPoints.First(pr => Microsoft.Xna.Framework.Vector3.Distance(pr.sphere.Position,v2) < 0.01f);
                    this.Main.backupsForCutAndExpand.geometricalLines.Add(new Elements_Class.GeometricElements.DrawElements.Line(p1, p2, Main, useArrow));
                }

                List<GeometricalZoneStructure> geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int i = 0; i < geometricalZones.Count; i++)
                {
                    List<DrawPoint> _points = new List<DrawPoint>();
                    // Every loaded point within 0.01 of a zone vertex is added, so a vertex with
                    // no match is left out of the zone, and two loaded points within that distance
                    // both get added.
                    for (int j = 0; j < geometricalZones[i].points.Count; j++)
                    {
                        for (int p = 0; p < this.Main.backupsForCutAndExpand.geometricalPoints.Count; p++)
                        {
                            if (Microsoft.Xna.Framework.Vector3.Distance(this.Main.backupsForCutAndExpand.geometricalPoints[p].sphere.Position, new Microsoft.Xna.Framework.Vector3((float)geometricalZones[i].points[j].X, (float)geometricalZones[i].points[j].Y, (float)geometricalZones[i].points[j].Z)) < 0.01f)
                            {
                                _points.Add(this.Main.backupsForCutAndExpand.geometricalPoints[p]);
                            }
                        }
                    }
                    // The zone's outline uses the positions of the matched points, and its color
                    // components are cast from the stored vector to int.
                    this.Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(_points.Select(x => x.sphere.Position).ToList(), Main, _points, geometricalZones[i].label, new Microsoft.Xna.Framework.Color((int)geometricalZones[i].color.X, (int)geometricalZones[i].color.Y, (int)geometricalZones[i].color.Z))); ;
                }

                RockProperties rockProperties = new Class.TerrainClass.RockProperties(this.Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };
                BlastInformation blastInfo = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, System.Globalization.CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName
                };
                List<Fragmentation> ListFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                this.Main.RockProperties = rockProperties;
                this.Main.BlastInformation = blastInfo;
                this.Main.ListFragmentation = ListFragmentation;
                // The fragmentation list just loaded is kept rather than marked for elimination.
                this.Main.eliminateListFragmentation = false;

                this.Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                List<rulerToSave> rulerList = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are rebuilt against the boreholes loaded above, which is why this step
                // comes after the borehole loop.
                this.Main.getTerrain().RulerList = rulerToSave.toBeLoaded(rulerList, this.Main.getTerrain().BoreholesList);
                this.Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                #endregion


                #region centerAndVibrationOptions
                // The center is kept only when both coordinates exceed 0.1; (0, 0) or (500.2,
                // 0.05) clears the list and turns off automatic center calculation for vibration.
                if (!(this.Main.getTerrain().CenterOfBlast[0] > 0.1 && this.Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    this.Main.getTerrain().CenterOfBlast.Clear();
                    this.Main.MyVibrationOptions.calculateCenter = false;
                }
                #endregion
                // Line updates run last, once boreholes, connections, charge cylinders and offset
                // backups are all in place.
                LineBorehole.updateAll(this.Main);
                // Any exception from the steps above skips everything after the failing step; the
                // catch shows it, with no rollback of the lists already replaced.
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Drawing is turned back on so that the view stays usable after a failed load, and
                // the exception message is shown to the user.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
		}

	}
}
