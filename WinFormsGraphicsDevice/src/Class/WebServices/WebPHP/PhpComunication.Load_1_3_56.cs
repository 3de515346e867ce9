/*
 * Rebuilds the open blast project from a PHPMainClass payload in one pass. It first swaps in empty
 * terrain collections, then merges the incoming detonators and explosives into Main's shared
 * catalogues, renaming new entries on a clash. It records each final name in replacedName lists,
 * which are then applied to charge rules, borehole explosive names and detonator names before
 * those names are looked up. After that it builds boreholes, connections, crest and toe, drawn
 * points, lines and zones, rock and blast information, with most nested data arriving as JSON
 * strings read through Newtonsoft.Json. The progress bar moves through fixed bands as each stage
 * runs.
 */
using System;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using System.Collections.Generic;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Controles;
using Microsoft.Xna.Framework;
using System.Drawing;
using System.Linq;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Loads a design into the open project, replacing its boreholes, connections, charge rules
        /// and crest and toe lines while adding to the shared detonator and explosive lists. Every
        /// exception ends the load and is shown to the user, so a failure partway leaves the
        /// project holding whatever had been loaded up to that point.
        /// </summary>
        void load_1_3_56(PHPMainClass MainPHP)
        {

            try
            {
                // Drawing is switched off while the terrain lists are swapped. In this method it
                // is set back to true only in the catch block, so a load that succeeds returns
                // with it still false.
                Main.canIBeDrawed = false;
                // New lists are assigned rather than the old ones cleared, so any reference held
                // to a previous list keeps its old contents.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                // Charge rules are emptied here and reassigned after renaming. AllDetonators and
                // AllExplosives are not cleared, so the loaded entries are merged into whatever
                // the catalogues already hold.
                Main.AllChargeRules = new List<ChargeRule>();
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // Each replacedName pairs an incoming name with the name it finally has in the
                // catalogue. Later lookups take the first pair whose originalName matches, so if
                // an original name appears twice only its first mapping is used.
                List<replacedName> replacedNamesDetonators = new List<replacedName>();
                List<replacedName> replacedNamesExplosives = new List<replacedName>();

                // The design string carries burden and spacing separated by '-', so "3.5-4" gives
                // a burden of 3.5 and a spacing of 4. With fewer than two parts, the current
                // burden and spacing are left unchanged.
                var design = MainPHP.design.Split(new[] { '-' }).ToList();
                if (design.Count >= 2)
                {
                    Main.TheoreticalBurden =Convert.ToDouble(design[0]);
                    Main.TheoreticalSpacing = Convert.ToDouble(design[1]);
                }

                // Detonators move the progress bar through the band from 0 toward 20.
                for (int i = 0;i < MainPHP.detonators.Count; i++)
                {
                    // With 5 detonators, i = 3 gives (int)(20.0 * 3 / 5) = 12. When the list is
                    // empty the body never runs, so the division is never reached with a zero
                    // count.
                    Main.getProgressBarItem().Value = (int)(20.0 * i / MainPHP.detonators.Count);
                    PHPDetonator phpDetonator = MainPHP.detonators[i];
                    // This block runs only when no existing detonator has the incoming name, so
                    // the loop below finds a match on its first pass and exits without renaming. A
                    // detonator whose name already exists is not added, and later lookups resolve
                    // to the existing entry.
                    if(!Main.AllDetonators.Any(d=>d.Name == phpDetonator.Name))
                    {
                        bool searching = true;
                        // Counting starts at 2, so the first suffix tried is "(2)".
                        int count = 2;
                        string detonatorName = phpDetonator.Name;
                        // Appends "(2)", "(3)" and so on to the original name until it is unused,
                        // so "X" becomes "X(2)" if both "X" and "X(2)" are absent only after a
                        // clash. The mapping is recorded so that charge rules, boreholes and
                        // connections can be pointed at the final name.
                        while (searching)
                        {
                            if (Main.AllDetonators.Any(d => d.Name == phpDetonator.Name))
                            {
                                // The suffix is always appended to the saved original name, so
                                // successive attempts are "X(2)" and then "X(3)", never "X(2)(3)".
                                // The new name is written back into the payload's own detonator
                                // entry.
                                phpDetonator.Name = detonatorName + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                searching = false;
                            }
                        }
                        // A mapping is stored for every detonator added, even when the name did
                        // not change, in which case originalName and replaced are equal.
                        replacedNamesDetonators.Add(new replacedName { originalName = detonatorName, replaced = phpDetonator.Name });
                        // The type string is compared exactly, so case matters. "DualDelay",
                        // "SurfaceConnector", "InHoleDelay" and "Electronic" map to their types,
                        // and anything else becomes Cord. The payload's TimerSurface feeds
                        // TimeSurface, and its gramature feeds Gramature.
                        Main.AllDetonators.Add(new Detonator
                        {
                            Color = generalFunctions.stringToColorXNA(phpDetonator.Color),
                            Length = phpDetonator.Length,
                            Name = phpDetonator.Name,
                            Price = phpDetonator.Price,
                            Scatter = phpDetonator.Scatter,
                            TimeInhole = phpDetonator.TimeInhole,
                            TimeSurface = phpDetonator.TimerSurface,
                            TypeDetonator = phpDetonator.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : phpDetonator.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : phpDetonator.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : phpDetonator.Type == "Electronic" ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord,
                            Gramature = phpDetonator.gramature
                        });
                    }
                }

                // New explosives are collected separately and added in one batch after the loop,
                // so the duplicate checks in this loop compare only against explosives that
                // existed before the load.
                List<Explosives> auxExpl = new List<Explosives>();

                // Explosives move the progress bar from 20 toward 40.
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / MainPHP.explosives.Count);
                    PHPExplosive phpExplosive = MainPHP.explosives[i];
                    // The rename scheme matches the one for detonators. Because new explosives are
                    // held in auxExpl until after the loop, this test and the suffix search look
                    // only at explosives that were in the catalogue before the load.
                    if (!Main.AllExplosives.Any(e => e.ExplosiveName == phpExplosive.Name))
                    {
                        bool searching = true;
                        int count = 2;
                        string explosiveName = phpExplosive.Name;
                        while (searching)
                        {
                            if (Main.AllExplosives.Any(e => e.ExplosiveName == phpExplosive.Name))
                            {
                                phpExplosive.Name = explosiveName + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                searching = false;
                            }
                        }
                        replacedNamesExplosives.Add(new replacedName { originalName = explosiveName, replaced = phpExplosive.Name });
                        // The type string is compared exactly: "bulk" and "cartridge" map to their
                        // types, and every other value becomes booster. The payload's EfEnergy
                        // feeds EffectiveEnergy.
                        auxExpl.Add(new Explosives
                        {
                            Density = phpExplosive.Density,
                            ExplosiveName = phpExplosive.Name,
                            Length = phpExplosive.Length,
                            Price = phpExplosive.Price,
                            Rws = phpExplosive.Rws,
                            TypeExplosive = phpExplosive.Type == "bulk" ? Explosives.typeOfExplosive.bulk : phpExplosive.Type == "cartridge" ? Explosives.typeOfExplosive.cartridge : Explosives.typeOfExplosive.booster,
                            Weight = phpExplosive.Weight,
                            Width = phpExplosive.Width,
                            Crushing = phpExplosive.Crushing,
                            EffectiveEnergy = phpExplosive.EfEnergy,
                            VoD = phpExplosive.VoD
                        });
                    }
                }

                // Only from this point can the borehole loop find the new explosives by name.
                Main.AllExplosives.AddRange(auxExpl);

                // Charge rule explosive names are rewritten before the rules are copied below, so
                // the copies carry the final names.
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    // Charge rules move the progress bar from 30 toward 50.
                    Main.getProgressBarItem().Value = 30 + (int)(20.0 * i / MainPHP.chargeRules.Count);
                    // Only the charge rule's ExplosiveName is remapped, and only when it matches
                    // an explosive added in this load.
                    if (replacedNamesExplosives.Any(n => n.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        replacedName replacement = replacedNamesExplosives.First(n => n.originalName == MainPHP.chargeRules[i].ExplosiveName);
                        MainPHP.chargeRules[i].ExplosiveName = replacement.replaced;
                    }
                }
                // The renaming of borehole explosive names has to finish before the borehole loop,
                // because that loop looks explosives up by name.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // This renaming pass moves the progress bar from 40 toward 60.
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / MainPHP.boreholes.Count);
                    // ICE is the name that later selects the borehole's InputedChargeExplosive. It
                    // is rewritten here so that it matches an explosive renamed on entry to the
                    // catalogue.
                    if (replacedNamesExplosives.Any(n => n.originalName == MainPHP.boreholes[i].ICE))
                    {
                        replacedName replacement = replacedNamesExplosives.First(n => n.originalName == MainPHP.boreholes[i].ICE);
                        MainPHP.boreholes[i].ICE = replacement.replaced;
                    }
                }

                // Conversion happens after the renaming above and before the borehole loop,
                // because calculateChargeCylinder below reads Main.AllChargeRules.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                // Building boreholes moves the progress bar from 60 toward 80.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / MainPHP.boreholes.Count);
                    // The constructor receives only angle, azimuth, diameter, stemming and
                    // subdrilling. Every other borehole property is assigned after construction.
                    Borehole b = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd,
                    });
                    b.InputedCharge = MainPHP.boreholes[i].IC;
                    // If the name is not found, the first bulk (granel) explosive is used instead.
                    // This throws if there is no bulk explosive at all, and the outer catch then
                    // ends the load.
                    b.InputedChargeExplosive =  Main.AllExplosives.Any(e=> e.ExplosiveName == MainPHP.boreholes[i].ICE) ? Main.AllExplosives.First(e => e.ExplosiveName == MainPHP.boreholes[i].ICE) : Main.AllExplosives.Where(e => e.TypeExplosive == Explosives.typeOfExplosive.booster).First();
                    b.Label = MainPHP.boreholes[i].La;
                    b.Comment = MainPHP.boreholes[i].Co;
                    // The float fields PX, PY and PZ become the collar position.
                    b.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);

                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    b.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();

                    // This uses the same BN filter and DP ordering as the charge list, so entry k
                    // of the void list and entry k of the charge list come from the same deck row.
                    b.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();

                    // Integer flags count as true only when they equal exactly 1. The same rule
                    // applies to UBP, USP and CB below.
                    b.FirstBorehole = MainPHP.boreholes[i].Fi == 1;

                    // Number is the key that deck rows (BN) and connections (B1, B2) use to refer
                    // to this borehole.
                    b.Number = MainPHP.boreholes[i].Nu;
                    b.LineNumber = MainPHP.boreholes[i].RN;
                    b.ChargeRuleCode = MainPHP.boreholes[i].CR;
                    // The comparison ignores case, and any unrecognised type becomes Pioneer.
                    b.Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production :
                        MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer :
                        MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;

                    
                    // BD is a JSON array of points. JSON text of null would deserialize to null,
                    // and the Count check would then throw into the catch.
                    var boretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    // Each coordinate is narrowed from the payload's numeric value to float.
                    b.BoretrackMeasure = boretrackMeasure.Count == 0 ? new List<Vector3>() : boretrackMeasure.Select(v => new Vector3((float)v.X, (float)v.Y, (float)v.Z)).ToList();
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
                    b.CalculateBurden = MainPHP.boreholes[i].CB == 1;

                    // The diameter is multiplied by 1000 and rounded, so a Di of 0.089 gives 89.
                    // When DiN is empty, that rounded number formatted as "89" becomes the name.
                    // Math.Round without a mode rounds an exact midpoint to the even neighbour.
                    b.Drilling = new Drilling
                    {
                        Diameter = (int)Math.Round(MainPHP.boreholes[i].Di*1000, 0),
                        Name = MainPHP.boreholes[i].DiN == "" ? String.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };
                    // This runs after position, angle, azimuth and the boretrack measures are set,
                    // because the shape is built from them.
                    b.calculateBoretrackShape();
                    // De holds this hole's deck JSON. Each det and con name is looked up in
                    // AllDetonators without passing through replacedNamesDetonators, and a name
                    // that is not found leaves that field null.
                    List<PHPHoleDeck> HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    b.Deck = new List<WinFormsGraphicsDevice.Class.Elements_Class.Borehole.deck>();
                    if (HoleDeckData.Count > 0)
                        for (int j = 0; j < HoleDeckData.Count; j++)
                        {
                            // The deck receives the result of getCopy on the catalogue entry
                            // rather than the entry itself.
                            b.Deck.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Borehole.deck()
                            {
                                Connector = Main.AllDetonators.Any(d => d.Name == HoleDeckData[j].con) ? Main.AllDetonators.First(d => d.Name == HoleDeckData[j].con).getCopy() : null,
                                Detonator =Main.AllDetonators.Any(d => d.Name == HoleDeckData[j].det) ? Main.AllDetonators.First(d => d.Name == HoleDeckData[j].det).getCopy() : null,
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem = HoleDeckData[j].or
                            });
                            // When a detonator is present, its TimeInhole is overwritten with the
                            // deck's own dt.
                            if (b.Deck.Last().Detonator != null)
                                b.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                        }

                    // DeA holds auxiliary deck JSON. An empty array leaves DecksAux as the empty
                    // list assigned on the next line.
                    List<PHPHoleDeckAux> HoleDeckDataAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    b.DecksAux = new List<deckAux>();
                    if(HoleDeckDataAux.Count > 0)
                    {
                        b.DecksAux = HoleDeckDataAux.Select(dk => dk.toDeckAux()).ToList();
                    }
                    List<PHPExtraDetonator> extraDetonators = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    // When the array is empty, ExtraDetonators is not assigned and keeps whatever
                    // value the Borehole object already had.
                    if (extraDetonators.Count > 0) b.ExtraDetonators = extraDetonators.Select(e => e.toExtraDetonator()).ToList();
                    // An empty DN leaves InholeDetonator unset, so the nominal time below equals
                    // DetonatingTime.
                    if(MainPHP.boreholes[i].DN != "")
                    {
                        // The in-hole detonator name is redirected to its renamed catalogue entry
                        // before it is looked up.
                        if (replacedNamesDetonators.Any(n => n.originalName == MainPHP.boreholes[i].DN)){
                            var replacement = replacedNamesDetonators.First(d => d.originalName == MainPHP.boreholes[i].DN);
                            MainPHP.boreholes[i].DN = replacement.replaced;
                        }
                        // A name that is not in the catalogue leaves InholeDetonator unset, just
                        // as an empty DN does.
                        if (Main.AllDetonators.Any(d => d.Name == MainPHP.boreholes[i].DN))
                        {
                            Detonator dt = Main.AllDetonators.First(d => d.Name == MainPHP.boreholes[i].DN);
                            // Non-electronic detonators share the catalogue instance. An
                            // electronic one gets its own object whose in-hole time is the
                            // borehole's firing time, since each electronic hole can be programmed
                            // to a different time.
                            if(dt.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                // This is the same catalogue instance as dt, so any change to it
                                // affects every borehole that shares it.
                                b.InholeDetonator = Main.AllDetonators.First(d => d.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                // The per-hole electronic detonator copies only the name, type and
                                // price from the catalogue entry. Its surface time is 0 and its
                                // in-hole time is DT, and all its other fields keep their
                                // defaults.
                                b.InholeDetonator = new Detonator
                                {
                                    Name = dt.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = dt.Price
                                };
                                // This assigns the same DT that was already given to
                                // DetonatingTime above.
                                b.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }
                    // A non-electronic detonator subtracts its in-hole delay, so a DT of 500 with
                    // a delay of 475 gives 25. An electronic detonator has TimeInhole equal to DT,
                    // so the result is 0.
                    b.NominalDetonatingTime = b.InholeDetonator != null ? b.DetonatingTime - b.InholeDetonator.TimeInhole : b.DetonatingTime;
                    Main.getTerrain().BoreholesList.Add(b);

                    // The length is applied only after the borehole is in the list, and the charge
                    // cylinder is then recomputed from the charge rule against that length.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    // The charge rule is chosen by ChargeRuleCode from the list rebuilt at 169,
                    // and the cylinder is computed against the length that was just applied.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }

                // Connections move the progress bar from 80 toward 90.
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / MainPHP.connections.Count);
                    // Both boreholes are found by Number, and the detonator by DN, all through
                    // First. A number or name with no match throws, and the catch ends the load,
                    // leaving the boreholes already loaded in place.
                    Connection c = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(b => b.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(b => b.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(d => d.Name == MainPHP.connections[i].DN)
                    };
                    if (replacedNamesDetonators.Any(n => n.originalName == MainPHP.connections[i].DN)) { var rn = replacedNamesDetonators.First(d => d.originalName == MainPHP.connections[i].DN); MainPHP.connections[i].DN = rn.replaced; }
                    Main.getTerrain().ListConnections.Add(c);
                    // update runs only after the connection is in ListConnections.
                    Main.getTerrain().ListConnections.Last().update();
                }

                // Crest is a JSON array of points. Each point adds a sphere of radius 0.1 in
                // CrestColor and its raw Vector3, so SphereCrest and Crest stay aligned by index.
                var crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < crest.Count; i++)
                {
                    var v = new Vector3((float)crest[i].X, (float)crest[i].Y, (float)crest[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, .1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(v);
                }

                // Toe points are handled the same way as crest points, using ToeColor and keeping
                // SphereToe and Toe aligned by index.
                var toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < toe.Count; i++)
                {
                    var v = new Vector3((float)toe[i].X, (float)toe[i].Y, (float)toe[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, .1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                }
                // This resets the drawn geometry before points, lines and zones are rebuilt. The
                // layer state is carried over from this instance's fields rather than from the
                // design.
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                // These empty lists are filled by the point, line and zone loops further down.
                Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                // Bench azimuth, inclination and level come from the payload, while the bench
                // colour comes from the current configuration.
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                // extraCharge is JSON holding a list of ExtraChargeData.
                Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);
                Main.backupsForCutAndExpand.layerConfiguration = LayerConfiguration;
                Main.backupsForCutAndExpand.layerIndex = layerIndex;
                Main.backupsForCutAndExpand.layerPoints = layerPoints;

                // The whole MapInformationAndStructures object is replaced by the deserialized
                // value.
                Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);
                
                // If the JSON deserializes to null, the whole offset block is skipped.
                boreholesOffSetToSave boreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                if(boreholesOffSet != null)
                {
                    if(boreholesOffSet.Borehole1 != null)
                    {
                        // The backup is rebuilt only when Borehole1 has entries. Otherwise
                        // LineBoreholesOffSetBackup keeps the value it had before the load.
                        if(boreholesOffSet.Borehole1.Count > 0)
                        {
                            Main.LineBoreholesOffSetBackup = new WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                            Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                            // Index i reads BoreholeLineNumber, Borehole1, Borehole2,
                            // BoreholeStart and BoreholeNumber together. If any of these is
                            // shorter than Borehole1, the indexer throws and the catch ends the
                            // load.
                            for (int i = 0; i < boreholesOffSet.Borehole1.Count; i++)
                            {
                                Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber
                                {
                                    boreholeLineNumber = boreholesOffSet.BoreholeLineNumber[i],
                                    v1 = new Vector3(boreholesOffSet.Borehole1[i].X, boreholesOffSet.Borehole1[i].Y, boreholesOffSet.Borehole1[i].Z),
                                    v2 = new Vector3(boreholesOffSet.Borehole2[i].X, boreholesOffSet.Borehole2[i].Y, boreholesOffSet.Borehole2[i].Z),
                                    vStart = new Vector3(boreholesOffSet.BoreholeStart[i].X, boreholesOffSet.BoreholeStart[i].Y, boreholesOffSet.BoreholeStart[i].Z),
                                    boreholeNumber = boreholesOffSet.BoreholeNumber[i],
                                });
                            }
                            // Assumes OffSet1 and OffSet2 have the same length, and that the
                            // borehole arrays used above match Borehole1 in length. offSets is
                            // expected to exist already on the new instance.
                            for(int i = 0; i < boreholesOffSet.OffSet1.Count; i++)
                            {
                                // Each offset entry is a two-element list that pairs OffSet1[i]
                                // with OffSet2[i].
                                Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> { new Vector3(boreholesOffSet.OffSet1[i].X, boreholesOffSet.OffSet1[i].Y, boreholesOffSet.OffSet1[i].Z) ,
                                    new Vector3(boreholesOffSet.OffSet2[i].X, boreholesOffSet.OffSet2[i].Y, boreholesOffSet.OffSet2[i].Z) });
                            }
                        }
                    }
                }

                // Each saved point becomes a DrawPoint with a 0.3 marker in the fixed colour (178,
                // 58, 0), and the points are added in the order saved.
                var geometricalPoints =  JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for(int i = 0; i < geometricalPoints.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(geometricalPoints[i].Position.X, geometricalPoints[i].Position.Y, geometricalPoints[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    // The saved circle radius is copied before the buffer check and before
                    // updateCircle.
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricalPoints[i].CircleRadio;
                    // A radius below 0.1 means no circle is drawn, so the circle buffers are
                    // cleared before updateCircle runs.
                    if(Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    // updateCircle runs for every point, including those whose buffers were just
                    // cleared.
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();

                }

                // Lines are rebuilt after the points, because their endpoints must refer to
                // DrawPoint objects already in the list.
                var geometricalLines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for(int i = 0; i < geometricalLines.Count; i++)
                {
                    var v1 = new Vector3(geometricalLines[i].Position1.X, geometricalLines[i].Position1.Y, geometricalLines[i].Position1.Z);
                    var v2 = new Vector3(geometricalLines[i].Position2.X, geometricalLines[i].Position2.Y, geometricalLines[i].Position2.Z);
                    bool useArrow = geometricalLines[i].UseArrow;
                    // Line endpoints are found by exact position equality with the points loaded
                    // above. First throws if no drawn point matches exactly.
                    DrawPoint d1 = Main.backupsForCutAndExpand.geometricalPoints.First(p => p.sphere.Position == v1);
                    // When several points share an exact position, First picks the earliest one
                    // loaded.
                    DrawPoint d2 = Main.backupsForCutAndExpand.geometricalPoints.First(p => p.sphere.Position == v2);
                    // The line is built from the DrawPoint objects themselves, so it refers to the
                    // same instances held in geometricalPoints.
                    Main.backupsForCutAndExpand.geometricalLines.Add(new Line(d1, d2, Main, useArrow));
                }

                // zoneInfo is JSON; each zone carries its vertex points, a label and a colour.
                var geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                // electronicPath is JSON holding a list of editPathToSave.
                Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);

                for(int i = 0; i < geometricalZones.Count; i++)
                {
                    // The matched points are collected in the order of the zone's vertices.
                    List<DrawPoint> points = new List<DrawPoint>();
                    for(int j = 0; j < geometricalZones[i].points.Count; j++)
                    {
                        for(int k = 0; k < Main.backupsForCutAndExpand.geometricalPoints.Count; k++)
                        {
                            // Zone vertices are matched to drawn points within a tolerance of
                            // 0.01. A zone point with no match is dropped, and a zone point within
                            // range of two drawn points adds both.
                            if(Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[k].sphere.Position, new Vector3((float)geometricalZones[i].points[j].X, (float)geometricalZones[i].points[j].Y, (float)geometricalZones[i].points[j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[k]);
                            }
                        }
                    }
                    if (Main.backupsForCutAndExpand != null)
                    {
                        // The electronic path is deserialized again once for each zone.
                        Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                    }
                    // The zone receives the matched positions, the matched DrawPoint objects and
                    // the label. Its colour components are cast to int, so a colour of (255.0,
                    // 128.0, 0.0) becomes Color(255, 128, 0).
                    Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(points.Select(p=>p.sphere.Position).ToList(), Main, points, 
                        geometricalZones[i].label, new Microsoft.Xna.Framework.Color((int)geometricalZones[i].color.X, (int)geometricalZones[i].color.Y, (int)geometricalZones[i].color.Z)));
                }

                // The payload's density and RockFator feed Density and RockFactor.
                RockProperties rockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // The date text is built as "month/day/year hour" and read with the invariant
                // culture, which takes the first number as the month. An invalid combination
                // throws FormatException into the catch.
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
                // fragmentationAnalise.json holds a list of Fragmentation.
                List<Fragmentation> frags = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);
                // Rock and blast information are assigned to Main only once the date has been
                // parsed, so a failed date leaves the previous objects in place.
                Main.RockProperties = rockProperties;
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = frags;
                // This clears the flag so that the fragmentation list just loaded is kept.
                Main.eliminateListFragmentation = false;
                // The centre is stored as a two-element list of X then Y, which the check below
                // reads by index.
                Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
                var rulers = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are rebuilt against the newly loaded BoreholesList, so this has to come
                // after the borehole loop.
                Main.getTerrain().RulerList = rulerToSave.toBeLoaded(rulers, Main.getTerrain().BoreholesList);
                // extracosts is JSON holding a list of ExtraCosts.
                Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);
                // A centre coordinate of 0.1 or less, or NaN, counts as unset. In that case the
                // centre is cleared and vibration centre calculation is switched off.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1) || !(Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    // A centre of (0, 0) is cleared, and so is (500.2, 0.05), because its Y is not
                    // above 0.1.
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                // Line data is refreshed only once all boreholes and connections are in place.
                LineBorehole.updateAll(Main);
                // This flag is turned off at the end of a load that completes.
                Main.CanTryFindTimes = false;
            }
            catch (Exception ex)
            {
                // Drawing is re-enabled on failure, so the partially loaded project is still
                // drawn.
                Main.canIBeDrawed = true;
                // Only the exception message is shown. The load does not retry and leaves no other
                // trace in the shown code.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
