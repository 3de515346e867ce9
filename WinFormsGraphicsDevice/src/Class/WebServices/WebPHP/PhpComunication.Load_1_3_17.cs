/*
 * Rebuilds the whole in-memory blast design from one PHPMainClass record set in a fixed order:
 * detonator and explosive catalogs first, then charge rules, boreholes with their decks and
 * detonators, surface connections, crest and toe lines, cut-and-expand backups, geometric
 * drawings, rock and blast details, rulers and extra costs. Later steps look up objects that
 * earlier steps built, by name or number, so the order matters: charge rules must exist before
 * charges are computed, boreholes before connections and rulers, and draw points before lines and
 * zones. Catalog names are written back into the MainPHP records as they are read, so the caller's
 * object is changed by the load. Every step writes straight into Main and its terrain, and many
 * nested fields are serialized JSON strings that are decoded here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Microsoft.Xna.Framework;
using System.Windows.Forms;
using Calvobex.GoogleMap;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Calvobex.GoogleMap.Data;
using Calvobex.GoogleMap.WinForms;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using Newtonsoft.Json.Serialization;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Loads a design saved in the 1.3.17 layout into Main. A failing First lookup, a missing
        /// JSON list or an index past the end of a parallel list throws, and the catch below
        /// reports it.
        /// </summary>
        private void load_1_3_17(PHPMainClass MainPHP)
        {
            // Any exception stops the load where it happened and is shown to the user. Whatever
            // was already rebuilt stays in place, so a failure can leave the design half loaded.
            try
            {
                // Drawing stays off for the whole load, and only the catch below turns it back on.
                Main.canIBeDrawed = false;
                // The borehole, connection, charge rule and crest/toe lists are replaced rather
                // than merged, so nothing from the previous design survives in them. The detonator
                // and explosive catalogs are kept and extended instead.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // Each record pairs the name a catalog entry had before the suffix loop with the
                // name it ends with. The passes further down look names up by originalName and
                // swap in replaced.
                List<replacedName> replacedDetonator = new List<replacedName>();
                List<replacedName> replacedExplosive = new List<replacedName>();
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // Progress runs from 0 to 20 over the detonators. The multiplication comes
                    // before the integer division, so with 10 detonators and i = 5 the bar reads
                    // 20 * 5 / 10 = 10. The division sits inside the loop, so a count of zero
                    // never reaches it.
                    Main.getProgressBarItem().Value = 20 * i / MainPHP.detonators.Count;
                    var d = MainPHP.detonators[i];
                    // Only detonators whose name is not in the catalog yet are added. A detonator
                    // whose name already exists is skipped, and later lookups by that name find
                    // the existing catalog entry.
                    if (Main.AllDetonators.Any(x => x.Name.Equals(d.Name)) == false)
                    {
                        bool keepRun = true;
                        // The suffix counter starts at 2, so a name taken once would be tried as
                        // name(2), then name(3), and so on, for as long as the catalog still holds
                        // the current name.
                        int counter = 2;
                        string name = d.Name;
                        while (keepRun)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == d.Name))
                            {
                                d.Name = name + "(" + counter.ToString() + ")";
                                counter++;
                            }
                            else
                            {
                                keepRun = false;
                            }
                        }
                        replacedDetonator.Add(new replacedName { originalName = name, replaced = d.Name });
                        // The type string must match exactly, including case. "DualDelay",
                        // "SurfaceConnector", "InHoleDelay" and "Electronic" map to their enum
                        // values, and any other text, including an empty one, becomes Cord.
                        Main.AllDetonators.Add(new Detonator
                        {
                            Color = generalFunctions.stringToColorXNA(d.Color),
                            Length = d.Length,
                            Name = d.Name,
                            Price = d.Price,
                            Scatter = d.Scatter,
                            TimeInhole = d.TimeInhole,
                            TimeSurface = d.TimerSurface,
                            TypeDetonator = d.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : d.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector :
                             d.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : d.Type == "Electronic" ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord,
                            Gramature = d.gramature
                        });
                    }
                }
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // Explosives move the bar from 20 to 40. With 4 explosives and i = 2, the
                    // value is 20 + 40 / 4 = 30.
                    Main.getProgressBarItem().Value = 20 + 20 * i / MainPHP.explosives.Count;
                    var phpExplosive = MainPHP.explosives[i];
                    // Uses the same add-only-when-absent rule as the detonator pass. An explosive
                    // already in the catalog by name is neither added nor recorded in
                    // replacedExplosive.
                    if (Main.AllExplosives.Any(x => x.ExplosiveName.Equals(phpExplosive.Name)) == false)
                    {
                        bool keepRun = true;
                        int counter = 2;
                        string name = phpExplosive.Name;
                        while (keepRun)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == phpExplosive.Name))
                            {
                                phpExplosive.Name = name + "(" + counter.ToString() + ")";
                                counter++;
                            }
                            else
                            {
                                keepRun = false;
                            }
                        }
                        replacedExplosive.Add(new replacedName { originalName = name, replaced = phpExplosive.Name });
                        // The type is matched case-sensitively: "bulk" and "cartridge" map
                        // directly, and every other value, unknown text included, becomes booster.
                        Main.AllExplosives.Add(new Explosives
                        {
                            Density = phpExplosive.Density,
                            ExplosiveName = phpExplosive.Name,
                            Length = phpExplosive.Length,
                            Price = phpExplosive.Price,
                            Rws = phpExplosive.Rws,
                            TypeExplosive = phpExplosive.Type == "bulk" ? Explosives.typeOfExplosive.bulk : phpExplosive.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                            Weight = phpExplosive.Weight,
                            Width = phpExplosive.Width,
                            Crushing = phpExplosive.Crushing
                        });
                    }
                }

                // Rewrites each charge rule's explosive name to the recorded catalog name before
                // the rules are converted below. Rules whose explosive name was not recorded are
                // left as they are.
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    Main.getProgressBarItem().Value = 30 + 20 * i / MainPHP.chargeRules.Count;
                    if (replacedExplosive.Any(x => x.originalName.Equals(MainPHP.chargeRules[i].ExplosiveName)))
                    {
                        var phpChargeRule = MainPHP.chargeRules[i];
                        var replacement = replacedExplosive.First(x => x.originalName.Equals(MainPHP.chargeRules[i].ExplosiveName));
                        phpChargeRule.ExplosiveName = replacement.replaced;
                    }

                }
                // Applies the same rewrite to each borehole's ICE field. The rewritten name is
                // what the borehole build below uses to find its explosive.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 40 + 20 * i / MainPHP.boreholes.Count;
                    if (replacedExplosive.Any(x => x.originalName.Equals(MainPHP.boreholes[i].ICE)))
                    {
                        var phpBorehole = MainPHP.boreholes[i];
                        var replacement = replacedExplosive.First(x => x.originalName.Equals(MainPHP.boreholes[i].ICE));
                        phpBorehole.ICE = replacement.replaced;
                    }

                }


                // Charge rules are converted only after the name rewrite, and before any borehole
                // is built. calculateChargeCylinder at the end of each borehole iteration reads
                // this list.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + 20 * i / MainPHP.boreholes.Count;
                    // The constructor config carries only angle, azimuth, diameter, stemming and
                    // subdrilling. Every other borehole field is assigned afterwards from the same
                    // record.
                    var b = new Borehole(new DefaultBoreholeConfig
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    });
                    b.InputedCharge = MainPHP.boreholes[i].IC;
                    // First throws when no catalog explosive carries the ICE name. That stops the
                    // whole load at this borehole and goes to the catch.
                    b.InputedChargeExplosive = Main.AllExplosives.First(x => x.ExplosiveName == MainPHP.boreholes[i].ICE);
                    b.Label = MainPHP.boreholes[i].La;
                    b.Comment = MainPHP.boreholes[i].Co;

                    b.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Both lists come from the same deck records, filtered by borehole number Nu
                    // and ordered by DP. Each matching deck therefore yields one charge cylinder
                    // and one void, in the same order.
                    b.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();
                    b.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                    b.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    b.Number = MainPHP.boreholes[i].Nu;
                    b.LineNumber = MainPHP.boreholes[i].RN;
                    b.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The type is compared after ToLower, so "Production" and "production" both
                    // match. Any value other than production, buffer or contour becomes Ghost.
                    b.Type = (MainPHP.boreholes[i].Ty.ToLower() == "production") ? Borehole.typeOfBorehole.Production : (MainPHP.boreholes[i].Ty.ToLower() == "buffer") ?
                     Borehole.typeOfBorehole.Buffer : (MainPHP.boreholes[i].Ty.ToLower() == "contour") ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;
                    // BD holds the measured boretrack as a JSON array of points. An empty array
                    // gives an empty Vector3 list rather than a converted one.
                    List<PHPVector3> boretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    b.BoretrackMeasure = boretrackMeasure.Count == 0 ? new List<Vector3>() : boretrackMeasure.Select(C=>C.toVector3()).ToList();
                    b.BoretrackNumber = MainPHP.boreholes[i].BN;
                    b.BoretrackAzimuth = MainPHP.boreholes[i].BA;
                    b.GlobalId = MainPHP.boreholes[i].GId;
                    b.WaterColumn = MainPHP.boreholes[i].WC;
                    b.PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ);
                    b.PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ);
                    b.UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1;
                    b.UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1;
                    b.Crushing = MainPHP.boreholes[i].CF;
                    b.DetonatingTime = MainPHP.boreholes[i].DT;
                    // Di is stored in metres and the drilling diameter in millimetres. For
                    // example, Di = 0.089 gives 89. When DiN is empty, the name is that rounded
                    // number formatted without decimals, here "89".
                    b.Drilling = new Drilling()
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000, 0),
                        Name = MainPHP.boreholes[i].DiN == "" ? string.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };
                    
                    
                    // Runs after position, angle, azimuth and the boretrack measures have been
                    // assigned to this borehole.
                    b.calculateBoretrackShape();
                    // De is a JSON array of deck entries. Each entry's connector and detonator are
                    // looked up by name in the catalog and get null when no name matches.
                    List<PHPHoleDeck> holeDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    b.Deck = new List<deck>();
                    if (holeDeckData.Count > 0)
                    {
                        for (int j = 0; j < holeDeckData.Count; j++)
                        {
                            b.Deck.Add(new deck
                            {
                                Connector = Main.AllDetonators.Any(x => x.Name == holeDeckData[j].con) ? Main.AllDetonators.First(x => x.Name == holeDeckData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(x => x.Name == holeDeckData[j].det) ? Main.AllDetonators.First(x => x.Name == holeDeckData[j].det).getCopy() : null,
                                detonatingTime = holeDeckData[j].dt,
                                Mode = holeDeckData[j].mo,
                                Ordem = holeDeckData[j].or
                            });
                            // The in-hole time is set only when a detonator matched the name.
                            if (b.Deck.Last().Detonator != null)
                            {
                                // The deck's own detonator takes the deck time dt as its in-hole
                                // time.
                                b.Deck.Last().Detonator.TimeInhole = holeDeckData[j].dt;
                            }
                        }
                    }
                    // DecksAux is always replaced, so a borehole with an empty DeA array ends up
                    // with an empty list.
                    List<PHPHoleDeckAux> listOfHoleDeckAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    b.DecksAux = new List<deckAux>();
                    if (listOfHoleDeckAux.Count > 0)
                    {
                        b.DecksAux = listOfHoleDeckAux.Select(dk => dk.toDeckAux()).ToList();
                    }
                    // ExtraDetonators is assigned only when the array has entries. Otherwise it
                    // keeps whatever the Borehole constructor gave it.
                    List<PHPExtraDetonator> listOfExtraDetonators = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    if (listOfExtraDetonators.Count > 0)
                    {
                        b.ExtraDetonators = listOfExtraDetonators.Select(dk => dk.toExtraDetonator()).ToList();
                    }
                    // An empty DN leaves InholeDetonator unset, so the nominal time below falls
                    // back to DetonatingTime.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // The name is rewritten on the PHP record first, so the catalog lookup
                        // that follows uses the recorded name.
                        if (replacedDetonator.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            var phpBorehole = MainPHP.boreholes[i];
                            var replacement = replacedDetonator.First(x => x.originalName == MainPHP.boreholes[i].DN);
                            phpBorehole.DN = replacement.replaced;
                        }
                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            var detonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                // A non-electronic in-hole detonator is the catalog object itself,
                                // so this borehole and the catalog share that instance.
                                b.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                // An electronic detonator gets a new object per borehole. Its
                                // in-hole time is the borehole's own DT and its surface time is 0,
                                // so each hole can carry a different time.
                                b.InholeDetonator = new Detonator
                                {

                                    Name = detonator.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,//electronic
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = detonator.Price
                                };
                                b.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }
                    // The nominal time is the detonating time minus the in-hole delay. With DT =
                    // 542 and a non-electronic TimeInhole of 500, the nominal time is 42. For an
                    // electronic detonator, TimeInhole equals DT, so the nominal time is 0.
                    b.NominalDetonatingTime = b.InholeDetonator != null ? b.DetonatingTime - b.InholeDetonator.TimeInhole : b.DetonatingTime;
                    Main.getTerrain().BoreholesList.Add(b);
                    // The length is applied after the borehole is in the terrain list, and the
                    // charge cylinder is computed only after that, using the stored length.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    // Uses the borehole's charge rule code against the rule list built earlier.
                    // This must run after updateLength on the same borehole.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // Connections fill the bar from 80 to 90. Nothing later in this method moves
                    // it further.
                    Main.getProgressBarItem().Value = 80 + 10 * i / MainPHP.connections.Count;
                    // Both boreholes are found by Number among the boreholes just built, and the
                    // detonator by DN in the catalog. Any of the three First calls throws when
                    // nothing matches.
                    var c = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = this.Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN),
                    };
                    // Rewrites the record's DN to the recorded catalog name. The Connection above
                    // has already taken its detonator by then.
                    if (replacedDetonator.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        var phpConnection = MainPHP.connections[i];
                        var replacement = replacedDetonator.First(x => x.originalName == MainPHP.connections[i].DN);
                        phpConnection.DN = replacement.replaced;

                    }
                    Main.getTerrain().ListConnections.Add(c);
                    // update runs on the connection only once it is in the terrain list.
                    Main.getTerrain().ListConnections.Last().update();
                }
                // Crest is a JSON array of points whose coordinates are cast to float. Each point
                // becomes both a marker sphere of radius 0.1 in the crest color and a plain
                // vertex.
                List<PHPVector3> Crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < Crest.Count; i++)
                {
                    Vector3 crest = new Vector3((float)Crest[i].X, (float)Crest[i].Y, (float)Crest[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(crest, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(crest);
                }

                // The toe line is rebuilt the same way as the crest, with the toe color.
                List<PHPVector3> Toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < Toe.Count; i++)
                {
                    Vector3 toe = new Vector3((float)Toe[i].X, (float)Toe[i].Y, (float)Toe[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(toe, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(toe);
                }
                // The cut-and-expand backup is created fresh with empty point, line and zone
                // lists. The geometric drawings below fill those lists.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                // The bench color comes from the current configuration, not from the file.
                Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                // The offset JSON may deserialize to null. The backup is rebuilt only when
                // Borehole1 exists and has entries; otherwise the previous
                // LineBoreholesOffSetBackup is left untouched.
                boreholesOffSetToSave boreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                if (boreholesOffSet != null)
                {
                    if ((boreholesOffSet.Borehole1 != null) && (boreholesOffSet.Borehole1.Count > 0))
                    {
                        Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                        for (int i = 0; i < boreholesOffSet.Borehole1.Count; i++)
                        {
                            // Borehole1 sets the count, and BoreholeLineNumber, Borehole2,
                            // BoreholeStart and BoreholeNumber are read at the same index. A
                            // shorter list throws and ends the load.
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                            {
                                boreholeLineNumber = boreholesOffSet.BoreholeLineNumber[i],
                                v1 = new Vector3(boreholesOffSet.Borehole1[i].X, boreholesOffSet.Borehole1[i].Y, boreholesOffSet.Borehole1[i].Z),
                                v2 = new Vector3(boreholesOffSet.Borehole2[i].X, boreholesOffSet.Borehole2[i].Y, boreholesOffSet.Borehole2[i].Z),
                                vStart = new Vector3(boreholesOffSet.BoreholeStart[i].X, boreholesOffSet.BoreholeStart[i].Y, boreholesOffSet.BoreholeStart[i].Z),
                                boreholeNumber =boreholesOffSet.BoreholeNumber[i]
                            });
                        }
                        // OffSet1 and OffSet2 are parallel lists. Each index adds one two-vector
                        // entry, in that order, to offSets.
                        for (int i = 0; i < boreholesOffSet.OffSet1.Count; i++)
                        {
                            Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> { new Vector3(boreholesOffSet.OffSet1[i].X, boreholesOffSet.OffSet1[i].Y, boreholesOffSet.OffSet1[i].Z), new Vector3(boreholesOffSet.OffSet2[i].X, boreholesOffSet.OffSet2[i].Y, boreholesOffSet.OffSet2[i].Z) });
                        }
                    }
                }
                // Draw points are loaded before lines and zones, because both of those find their
                // points among this list.
                List<GeometricDrawsPoints> listofpoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < listofpoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(listofpoints[i].Position.X, listofpoints[i].Position.Y, listofpoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = listofpoints[i].CircleRadio;
                    // A circle radius under 0.1 clears both circle vertex buffers before
                    // updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                // Each line's endpoints are matched to draw points by exact Vector3 equality of
                // the sphere position. If a position does not match to the last bit, First throws.
                List<GeometricDrawLines> listoflines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < listoflines.Count; i++)
                {
                    Vector3 v1 = new Vector3(listoflines[i].Position1.X, listoflines[i].Position1.Y, listoflines[i].Position1.Z);
                    Vector3 v2 = new Vector3(listoflines[i].Position2.X, listoflines[i].Position2.Y, listoflines[i].Position2.Z);
                    var useArrow = listoflines[i].UseArrow;
                    DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v1);
                    DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v2);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(p1, p2, Main, useArrow));
                }
                // Zone corners are matched with a 0.01 tolerance instead. Every draw point within
                // that distance is added, so a corner can match several draw points or none.
                List<GeometricalZoneStructure> geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int i = 0; i < geometricalZones.Count; i++)
                {
                    List<DrawPoint> geometricalZoneDrawpoint = new List<DrawPoint>();
                    for (int j = 0; j < geometricalZones[i].points.Count; j++)
                    {
                        for (int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, 
                                new Vector3((float)geometricalZones[i].points[j].X, (float)geometricalZones[i].points[j].Y, (float)geometricalZones[i].points[j].Z)) < 0.01f)
                            {
                                geometricalZoneDrawpoint.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    // The zone polygon follows the order of the matched draw points. The color's
                    // X, Y and Z components are cast to int as the red, green and blue values.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(geometricalZoneDrawpoint.Select(C => C.sphere.Position).ToList(), Main, geometricalZoneDrawpoint,
                        geometricalZones[i].label, new Color((int)geometricalZones[i].color.X, (int)geometricalZones[i].color.Y, (int)geometricalZones[i].color.Z)));
                }
                RockProperties rockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young,
                };
                // The date string is built as month/day/year followed by the hour, and parsed with
                // the invariant culture, which reads the first number as the month.
                BlastInformation blastInformation = new BlastInformation
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName,
                };
                List<Fragmentation> ListFragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);
                Main.RockProperties = rockProperties;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = ListFragmentation;

                // The fragmentation list was just loaded from the file, and this flag is cleared
                // along with it.
                Main.eliminateListFragmentation = false;
                // The blast center is stored as an X, Y pair.
                Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
                // Rulers are rebuilt against the borehole list loaded above, so they must come
                // after the borehole pass.
                List<rulerToSave> allrulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                this.Main.getTerrain().RulerList = rulerToSave.toBeLoaded(allrulers, this.Main.getTerrain().BoreholesList);

                this.Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);

                // A center coordinate that is not above 0.1 (zero, negative or NaN) clears the
                // center and turns off automatic center calculation. For example, (0, 250.3) is
                // cleared.
                if (!(this.Main.getTerrain().CenterOfBlast[0] > 0.1) || !(this.Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    this.Main.getTerrain().CenterOfBlast.Clear();
                    this.Main.MyVibrationOptions.calculateCenter = false;
                }
                // Runs last, after the boreholes and the offset backup are in place.
                LineBorehole.updateAll(Main);
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Drawing is switched back on even though the design may be only partly rebuilt.
                Main.canIBeDrawed = true;
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
            
        }



    }
}
