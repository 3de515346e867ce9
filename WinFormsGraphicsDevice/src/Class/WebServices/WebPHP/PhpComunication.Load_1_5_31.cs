/*
 * Loads a saved blast from a PHPMainClass record into Main and its terrain. It replaces the
 * current boreholes, connections, charge rules, crest and toe, but merges the incoming detonators
 * and explosives into the catalogues Main already holds. Name maps from that merge are then used
 * to rewrite explosive and detonator references in the incoming records before they are used. The
 * steps depend on their order: explosives and charge rules exist before boreholes are built,
 * boreholes exist before connections and rulers, and draw points exist before lines and zones look
 * them up. A progress bar is advanced through the detonator, explosive, charge rule, borehole and
 * connection steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using WinFormsGraphicsDevice.Class.TerrainClass;
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Controles;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Reads each section of MainPHP in a fixed order and writes the results onto Main and
        /// Main.getTerrain(). MainPHP is changed as well: detonator and explosive names, charge
        /// rule explosive names, and borehole and connection detonator names can be overwritten in
        /// place.
        /// </summary>
        private void load_1_5_31(PHPMainClass MainPHP)
        {
            // Any exception ends the load, is shown to the user and keeps whatever was rebuilt up to that
            // point. Lookups below that use First throw when nothing matches, so a single missing
            // name or number stops the rest of the load.
            try
            {
                // Drawing is turned off while the terrain lists are replaced, so the renderer
                // never walks a half-built list. Only the catch below turns it back on.
                this.Main.canIBeDrawed = false;
                // Boreholes, connections and charge rules start empty, so the load replaces the
                // current blast. AllDetonators and AllExplosives are not cleared and keep every
                // entry they already had.
                Main.getTerrain().BoreholesList = new List<Borehole>();
                Main.getTerrain().ListConnections = new List<Connection>();
                Main.AllChargeRules = new List<ChargeRule>();
                // Crest and toe are stored twice, as spheres for drawing and as plain points. Both
                // pairs are refilled together further down, so index k in SphereCrest and in Crest
                // refers to the same point.
                this.Main.getTerrain().CrestAndToe.SphereCrest = new List<WinFormsGraphicsDevice.Class.Elements_Class.Sphere>();
                this.Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                this.Main.getTerrain().CrestAndToe.SphereToe = new List<WinFormsGraphicsDevice.Class.Elements_Class.Sphere>();
                this.Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();



                // These lists map each incoming name to the name it was stored under.
                // replacedDetonators covers detonators and replacedExplosives covers explosives. Later
                // references are rewritten through them.
                List<replacedName> replacedDetonators = new List<replacedName>(), replacedExplosives = new List<replacedName>();

                // Example: a design of "4.5-5-10" sets burden 4.5, spacing 5 and bench height 10.
                // Any parts after the third are ignored. With fewer than three parts, the previous
                // theoretical values are kept.
                List<string> designList = MainPHP.design.Split('-').ToList();
                if(designList.Count>=3)
                {
                    Main.TheoreticalBurden = NumberComaDotChoose.DotComaSelection(designList[0]);
                    Main.TheoreticalSpacing = NumberComaDotChoose.DotComaSelection(designList[1]);
                    Main.TheoreticalBenchHigh = NumberComaDotChoose.DotComaSelection(designList[2]);
                }
                //Detonators
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // Detonators fill 0 to 20 of the bar. With 4 detonators and i = 2 the value is
                    // (int)(20 * 0.5) = 10.
                    this.Main.getProgressBarItem().Value = (int)(20 * (i / (double)MainPHP.detonators.Count));
                    PHPDetonator d = MainPHP.detonators[i];
                    // An incoming detonator whose name already exists in AllDetonators is skipped.
                    // It is neither added nor recorded in replacedDetonators, so later references
                    // by that name resolve to the existing catalogue entry.
                    if (!this.Main.AllDetonators.Any(x => x.Name == d.Name))
                    {
                        bool searching = true;
                        int name = 2;
                        string namesemnum = d.Name;
                        // Tries namesemnum, then namesemnum(2), namesemnum(3) and so on, and stops
                        // at the first name that no entry in AllDetonators uses.
                        while (searching)
                        {
                            if (this.Main.AllDetonators.Any(x => x.Name == d.Name))
                            {
                                d.Name = namesemnum + '(' + name.ToString() + ')';
                                name++;
                            }
                            else
                            {
                                searching = false;
                            }
                        }
                        // The mapping is recorded even when the name did not change, so later
                        // lookups in replacedDetonators always find the entry.
                        replacedDetonators.Add(new replacedName()
                        {
                            originalName = namesemnum,
                            replaced = d.Name
                        });
                        // The type string must equal an enum name exactly, with case counted. Any
                        // other text, including Cord itself, becomes Cord. TimeSurface is read
                        // from the record's TimerSurface field.
                        this.Main.AllDetonators.Add(new Detonator()
                        {
                            Color = generalFunctions.stringToColorXNA(d.Color),
                            Length = d.Length,
                            Name = d.Name,
                            Price = d.Price,
                            Scatter = d.Scatter,
                            TimeInhole = d.TimeInhole,
                            TimeSurface = d.TimerSurface,
                            TypeDetonator = d.Type == Detonator.typeOfDetonator.DualDelay.ToString() ? Detonator.typeOfDetonator.DualDelay :
                            d.Type == Detonator.typeOfDetonator.SurfaceConnector.ToString() ? Detonator.typeOfDetonator.SurfaceConnector :
                            d.Type == Detonator.typeOfDetonator.InHoleDelay.ToString() ? Detonator.typeOfDetonator.InHoleDelay :
                            d.Type == Detonator.typeOfDetonator.Electronic.ToString() ? Detonator.typeOfDetonator.Electronic : Detonator.typeOfDetonator.Cord,
                            Gramature = d.gramature
                        });
                    }
                }


                //Explosive
                List<Elements_Class.Explosives> expTMP = new List<Elements_Class.Explosives>();
                // New explosives are collected in expTMP and added only after the loop. Every
                // existence check inside the loop therefore sees only the explosives that were
                // present before this load.
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // Explosives fill 20 to 40 of the bar.
                    this.Main.getProgressBarItem().Value = 20+(int)(20 * (i / (double)MainPHP.explosives.Count));
                    PHPExplosive e = MainPHP.explosives[i];
                    if (!this.Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                    {
                        bool searching = true;
                        int name = 2;
                        string namesemnum = e.Name;
                        while (searching)
                        {
                            if (this.Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                            {
                                e.Name = namesemnum + '(' + name.ToString() + ')';
                                name++;
                            }
                            else
                            {
                                searching = false;
                            }
                        }
                        replacedExplosives.Add(new replacedName()
                        {
                            originalName = namesemnum,
                            replaced = e.Name
                        });
                        // The type text is matched case-sensitively against bulk and cartridge.
                        // Anything else becomes booster.
                        expTMP.Add(new Elements_Class.Explosives()
                        {
                            Density = e.Density,
                            ExplosiveName = e.Name,
                            Length = e.Length,
                            Price = e.Price,
                            Rws = e.Rws,
                            TypeExplosive = e.Type == Elements_Class.Explosives.typeOfExplosive.bulk.ToString() ? Elements_Class.Explosives.typeOfExplosive.bulk :
                            e.Type == Elements_Class.Explosives.typeOfExplosive.cartridge.ToString() ? Elements_Class.Explosives.typeOfExplosive.cartridge : Elements_Class.Explosives.typeOfExplosive.booster,
                            Weight = e.Weight,
                            Width = e.Width,
                            Crushing = e.Crushing,
                            EffectiveEnergy = e.EfEnergy,
                            VoD = e.VoD
                        });
                    }
                }

                
                this.Main.AllExplosives.AddRange(expTMP);
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = 30+(int)(20 * (i / (double)MainPHP.chargeRules.Count));
                    if (replacedExplosives.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        PHPChargeRule phpChargeRule = MainPHP.chargeRules[i];
                        replacedName replacement = replacedExplosives.First(x => x.originalName == phpChargeRule.ExplosiveName);
                        phpChargeRule.ExplosiveName = replacement.replaced;
                    }
                }
                // Each borehole's ICE name is rewritten the same way, so the explosive lookup in
                // the next loop uses the stored names.
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = 40 + (int)(20 * (i / (double)MainPHP.boreholes.Count));
                    if (replacedExplosives.Any(x => x.originalName == MainPHP.boreholes[i].ICE))
                    {
                        PHPBorehole phpBorehole = MainPHP.boreholes[i];
                        replacedName replacement = replacedExplosives.First(x => x.originalName == phpBorehole.ICE);
                        phpBorehole.ICE = replacement.replaced;
                    }
                }
                // All charge rules must exist before the borehole loop, because
                // calculateChargeCylinder receives this list for each hole.
                this.Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // Building boreholes fills 60 to 80 of the bar.
                    this.Main.getProgressBarItem().Value = 60 + (int)(20 * (i / (double)MainPHP.boreholes.Count));
                    // Angle, azimuth, diameter, stemming and subdrilling come from the record's
                    // An, Az, Di, St and Sd fields.
                    Borehole b = new Borehole(new DefaultBoreholeConfig()
                    { 
                        Angle = MainPHP.boreholes[i].An, 
                        Azimuth = MainPHP.boreholes[i].Az, 
                        Diameter = MainPHP.boreholes[i].Di, 
                        Stemming = MainPHP.boreholes[i].St, 
                        Subdrilling = MainPHP.boreholes[i].Sd
                    });
                    b.InputedCharge = MainPHP.boreholes[i].IC;
                    // If no explosive has the ICE name, the first explosive whose name contains
                    // "ANFO" in any letter case is used. If there is none, First throws and the
                    // load stops at this hole.
                    b.InputedChargeExplosive = this.Main.AllExplosives.Any(x => x.ExplosiveName == MainPHP.boreholes[i].ICE) ? this.Main.AllExplosives.First(x => x.ExplosiveName == MainPHP.boreholes[i].ICE) : this.Main.AllExplosives.Where(x=> x.ExplosiveName.IndexOf("ANFO", StringComparison.CurrentCultureIgnoreCase)>=0).First();
                    b.Label = MainPHP.boreholes[i].La;
                    b.Comment = MainPHP.boreholes[i].Co;

                    b.Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ);
                    // Each deck row of this hole (BN) gives a charge and the void above it, in deck order.
                    b.CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList();

                    // Voids use the same filter and DP order as the charges, so charge k and void
                    // k come from the same deck row.
                    b.CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList();
                    // Only the value 1 counts as true. Every other value gives false. The same
                    // rule applies to UBP, USP and CB below.
                    b.FirstBorehole = MainPHP.boreholes[i].Fi == 1;
                    b.Number = MainPHP.boreholes[i].Nu;
                    b.LineNumber = MainPHP.boreholes[i].RN;
                    b.ChargeRuleCode = MainPHP.boreholes[i].CR;

                    // Compared without letter case against Production, Buffer and Contour. Any
                    // other text makes the hole a Ghost.
                    b.Type = MainPHP.boreholes[i].Ty.ToLower() == Borehole.typeOfBorehole.Production.ToString().ToLower() ? Borehole.typeOfBorehole.Production :
                        MainPHP.boreholes[i].Ty.ToLower() == Borehole.typeOfBorehole.Buffer.ToString().ToLower() ? Borehole.typeOfBorehole.Buffer :
                        MainPHP.boreholes[i].Ty.ToLower() == Borehole.typeOfBorehole.Contour.ToString().ToLower() ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost;
                    // BD holds a JSON list of points. An empty list gives an empty
                    // BoretrackMeasure. Otherwise each double coordinate is narrowed to float.
                    List<PHPVector3> BoretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD);
                    b.BoretrackMeasure = BoretrackMeasure.Count == 0 ? new List<Vector3>() : BoretrackMeasure.Select(x => new Vector3((float)x.X, (float)x.Y, (float)x.Z)).ToList();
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
                    // Di is multiplied by 1000 and rounded. Di 0.089 gives Diameter 89, and with
                    // an empty DiN the Name becomes "89".
                    b.Drilling = new Drilling()
                    {
                        Diameter = (int)(Math.Round(MainPHP.boreholes[i].Di * 1000.0, 0)),
                        Name = MainPHP.boreholes[i].DiN == "" ? string.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000.0, 0)) : MainPHP.boreholes[i].DiN,
                        Price = MainPHP.boreholes[i].DiP
                    };

                    // Runs only after every borehole field above has been assigned.
                    b.calculateBoretrackShape();
                    // De is a JSON list with one entry per deck, giving connector and detonator
                    // names, time, mode and order.
                    List<PHPHoleDeck> HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                        
                    // Deck is reset here even when the JSON list is empty, so a hole never keeps
                    // decks from its default configuration.
                    b.Deck = new List<deck>();
                    if (HoleDeckData.Count>0)
                    {
                        for(int j=0;j<HoleDeckData.Count;j++)
                        {
                            // Each deck gets its own copy from getCopy, so changes to a deck's
                            // detonator do not reach the catalogue entry. A name that matches no
                            // detonator leaves that slot null.
                            b.Deck.Add(new deck()
                            {
                                Connector = this.Main.AllDetonators.Any(x => x.Name == (HoleDeckData[j].con)) ? this.Main.AllDetonators.First(x => x.Name == (HoleDeckData[j].con)).getCopy() : null,
                                Detonator = this.Main.AllDetonators.Any(x => x.Name == (HoleDeckData[j].det)) ? this.Main.AllDetonators.First(x => x.Name == (HoleDeckData[j].det)).getCopy() : null,
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem = HoleDeckData[j].or,
                            });
                            // The deck time is written onto the deck's own detonator object. If
                            // the name was unknown, Detonator is null here and nothing is set.
                            if (b.Deck.Last().Detonator != null)
                                b.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                        }
                    }


                    List<PHPHoleDeckAux> HoleDeckAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    
                    // DecksAux starts empty and is replaced only when DeA holds entries.
                    b.DecksAux = new List<deckAux>();
                    if(HoleDeckAux.Count>0)
                    {
                        b.DecksAux = HoleDeckAux.Select(dk => dk.toDeckAux()).ToList();
                    }
                        
                    List<PHPExtraDetonator> ExtraDetonators = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    // When ED is an empty list, ExtraDetonators is left as the new Borehole set
                    // it.
                    if(ExtraDetonators.Count>0)
                    {
                        b.ExtraDetonators = ExtraDetonators.Select(dk => dk.toExtraDetonator()).ToList();
                    }
                        
                        
                    // An empty DN leaves InholeDetonator as the new Borehole set it.
                    // NominalDetonatingTime below then depends on that value.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        
                        // Maps the incoming detonator name to the name it was stored under before
                        // the catalogue is searched.
                        if(replacedDetonators.Any(x=>x.originalName== MainPHP.boreholes[i].DN))
                        {
                            PHPBorehole phpBorehole = MainPHP.boreholes[i];
                            replacedName replacement = replacedDetonators.First(x => x.originalName == phpBorehole.DN);
                            phpBorehole.DN = replacement.replaced;
                        }
                        if (this.Main.AllDetonators.Any(x=>x.Name== MainPHP.boreholes[i].DN))
                        {
                            Detonator dt = this.Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // A non-electronic in-hole detonator is the catalogue object itself,
                            // shared with every other hole that uses it. An electronic one gets a
                            // new object whose in-hole time is this hole's own DT and whose
                            // surface time is 0.
                            if(dt.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                            {
                                b.InholeDetonator = this.Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                b.InholeDetonator = new Detonator()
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
                    // Example: DT 125 with a non-electronic detonator of TimeInhole 100 gives a
                    // nominal time of 25. For an electronic detonator, TimeInhole equals DT, so
                    // the nominal time is 0. With no detonator, the nominal time is DT.
                    b.NominalDetonatingTime = b.InholeDetonator != null ? b.DetonatingTime - b.InholeDetonator.TimeInhole : b.DetonatingTime;
                    this.Main.getTerrain().BoreholesList.Add(b);
                    // The length is applied after the hole is in the list. The charge cylinder is
                    // then calculated from its charge rule code against AllChargeRules.
                    this.Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    ChargeRule.calculateChargeCylinder(this.Main.getTerrain().BoreholesList.Last().ChargeRuleCode, this.Main.getTerrain().BoreholesList.Last(), this.Main.AllChargeRules);

                }

                // Connections fill 80 to 90 of the bar.
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    this.Main.getProgressBarItem().Value = 80 + (int)(10 * (i / (double)MainPHP.connections.Count));

                    // Both ends are matched by Number in the list the borehole loop just filled.
                    // The detonator is matched by DN in its incoming form. Any failed match throws
                    // and stops the load.
                    Connection con = new Connection(this.Main)
                    {
                        Borehole1 = this.Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = this.Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = this.Main,
                        Detonator = this.Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                    };
                    // This rewrite changes only the PHPConnection record. con already holds the
                    // detonator found above.
                    if (replacedDetonators.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        PHPConnection phpConnection = MainPHP.connections[i];
                        replacedName replacement = replacedDetonators.First(x => x.originalName == phpConnection.DN);
                        phpConnection.DN = replacement.replaced;
                    }
                    this.Main.getTerrain().ListConnections.Add(con);
                    // update runs after the connection is in ListConnections.
                    this.Main.getTerrain().ListConnections.Last().update();
                }

                // Crest is a JSON list of points. Each point becomes a sphere of radius 0.1 in
                // CrestColor plus a Vector3 at the same index.
                List<PHPVector3> Crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < Crest.Count; i++)
                {
                    Vector3 v = new Vector3((float)Crest[i].X, (float)Crest[i].Y, (float)Crest[i].Z);
                    this.Main.getTerrain().CrestAndToe.SphereCrest.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Sphere(v, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.CrestColor));
                    this.Main.getTerrain().CrestAndToe.Crest.Add(v);
                }
                // Toe is read the same way as crest, with ToeColor.
                List<PHPVector3> Toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < Toe.Count; i++)
                {
                    Vector3 v = new Vector3((float)Toe[i].X, (float)Toe[i].Y, (float)Toe[i].Z);
                    this.Main.getTerrain().CrestAndToe.SphereToe.Add(new WinFormsGraphicsDevice.Class.Elements_Class.Sphere(v, 0.1f, this.Main.getXNA(), this.Main.getTerrain().CrestAndToe.ToeColor));
                    this.Main.getTerrain().CrestAndToe.Toe.Add(v);
                }

                // A fresh backup object replaces any earlier one. Its three lists start empty and
                // are filled by the draw point, line and zone steps further down.
                this.Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                this.Main.backupsForCutAndExpand.geometricalLines = new List<Line>();
                this.Main.backupsForCutAndExpand.geometricalPoints = new List<DrawPoint>();
                this.Main.backupsForCutAndExpand.geometricalZones = new List<GeometricalZone>();
                this.Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                // The bench colour comes from the current configuration, not from MainPHP.
                // Azimuth, inclination and level come from blastGeneralInformation.
                this.Main.backupsForCutAndExpand.benchColor = this.Main.getConfiguration().BenchBottomColor;
                this.Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                this.Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                // Extra charge data and the electronic poly tool are stored as deserialized,
                // without further checks.
                this.Main.backupsForCutAndExpand.ExtraChargeData = JsonConvert.DeserializeObject<List<ExtraChargeData>>(MainPHP.extraCharge);
                // The layer data is copied from this object's own fields, not from MainPHP.
                this.Main.backupsForCutAndExpand.layerConfiguration = this.LayerConfiguration;
                this.Main.backupsForCutAndExpand.layerIndex = this.layerIndex;
                this.Main.backupsForCutAndExpand.layerPoints = this.layerPoints;
                this.Main.backupsForCutAndExpand.electronicPolyTool = JsonConvert.DeserializeObject<List<polyLineAux>>(MainPHP.electronicPolyTool);
                // Replaces Main.MapInformationAndStructures with whatever mapAndStructures
                // deserializes to.
                this.Main.MapInformationAndStructures = JsonConvert.DeserializeObject<MapInformationAndStructures>(MainPHP.mapAndStructures);
                
                // Any failure while reading the drag scheme is swallowed. ListAuxDragFlow and
                // ListAuxDragFlow2 then keep their previous values, and the load continues.
                try
                {
                    var dragConnectionScheme = JsonConvert.DeserializeObject<AuxDragConnectionScheme>(MainPHP.dragConnectionScheme);

                    this.Main.ListAuxDragFlow = dragConnectionScheme.ListAuxDragFlow;
                    this.Main.ListAuxDragFlow2 = dragConnectionScheme.ListAuxDragFlow2;
                }
                catch (Exception ex)
                {

                }



                // The offset backup is rebuilt only when the JSON gives at least one Borehole1
                // entry. Otherwise LineBoreholesOffSetBackup keeps its previous value.
                boreholesOffSetToSave boreholesOffSet = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                if (boreholesOffSet != null && boreholesOffSet.Borehole1 != null && boreholesOffSet.Borehole1.Count > 0)
                {
                    this.Main.LineBoreholesOffSetBackup = new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet();
                    this.Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // Borehole1, Borehole2, BoreholeStart, BoreholeLineNumber and BoreholeNumber
                    // are parallel lists read at the same index j. Each must be at least as long
                    // as Borehole1.
                    for (int j = 0; j < boreholesOffSet.Borehole1.Count; j++)
                    {
                        this.Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new Elements_Class.LinesOfBoreholes.LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = boreholesOffSet.BoreholeLineNumber[j],
                            v1 = new Vector3(boreholesOffSet.Borehole1[j].X, boreholesOffSet.Borehole1[j].Y, boreholesOffSet.Borehole1[j].Z),
                            v2 = new Vector3(boreholesOffSet.Borehole2[j].X, boreholesOffSet.Borehole2[j].Y, boreholesOffSet.Borehole2[j].Z),
                            vStart = new Vector3(boreholesOffSet.BoreholeStart[j].X, boreholesOffSet.BoreholeStart[j].Y, boreholesOffSet.BoreholeStart[j].Z),
                            boreholeNumber = boreholesOffSet.BoreholeNumber[j],
                        });
                    }

                    // OffSet1 and OffSet2 are read in pairs by index. Each pair becomes a
                    // two-point list in offSets.
                    for (int j = 0; j < boreholesOffSet.OffSet1.Count; j++)
                    {
                        this.Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>()
                        {
                            new Vector3(boreholesOffSet.OffSet1[j].X, boreholesOffSet.OffSet1[j].Y, boreholesOffSet.OffSet1[j].Z),
                            new Vector3(boreholesOffSet.OffSet2[j].X, boreholesOffSet.OffSet2[j].Y, boreholesOffSet.OffSet2[j].Z),
                        });
                    }
                }

                //-----------DRAW POINTS------//
                List<GeometricDrawsPoints> geometricalDrawPoints = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < geometricalDrawPoints.Count; i++)
                {
                    // Every draw point gets radius 0.3 and the same fixed colour. The saved
                    // CircleRadio is applied just after.
                    this.Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(geometricalDrawPoints[i].Position.X, geometricalDrawPoints[i].Position.Y, geometricalDrawPoints[i].Position.Z), 0.3f, this.Main.getXNA(), new Color(178, 58, 0)));
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = geometricalDrawPoints[i].CircleRadio;
                    // A circle radius below 0.1 clears both circle vertex buffers before
                    // updateCircle runs.
                    if(this.Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio<0.1f)
                    {
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        this.Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    this.Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                //-------------Draw Lines-------//
                List<GeometricDrawLines> geometricalDrawlines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < geometricalDrawlines.Count; i++)
                {
                    Vector3 v1 = new Vector3(geometricalDrawlines[i].Position1.X, geometricalDrawlines[i].Position1.Y, geometricalDrawlines[i].Position1.Z),
                            v2 = new Vector3(geometricalDrawlines[i].Position2.X, geometricalDrawlines[i].Position2.Y, geometricalDrawlines[i].Position2.Z);
                    bool useArrow = geometricalDrawlines[i].UseArrow;
                    // Line ends are found by exact Vector3 equality with a draw point created
                    // above. A position that matches no point makes First throw and stops the
                    // load.
                    DrawPoint Point1 = this.Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v1), Point2 = this.Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v2);
                    this.Main.backupsForCutAndExpand.geometricalLines.Add(new Line(Point1, Point2, this.Main, useArrow));
                }

                //--------------Zone Info -------//
                List<GeometricalZoneStructure> geometricalZones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int i = 0; i < geometricalZones.Count; i++)
                {
                    List<DrawPoint> auxDrawPoints = new List<DrawPoint>();
                    // Zone points are matched by distance below 0.01 rather than by equality.
                    // Every draw point within that distance is added, and a zone point with no
                    // match is left out. The resulting order follows the zone's own point order.
                    for (int j = 0; j < geometricalZones[i].points.Count; j++)
                    {
                        for (int t = 0; t < this.Main.backupsForCutAndExpand.geometricalPoints.Count; t++)
                        {
                            if (Vector3.Distance(this.Main.backupsForCutAndExpand.geometricalPoints[t].sphere.Position, new Vector3((float)geometricalZones[i].points[j].X, (float)geometricalZones[i].points[j].Y, (float)geometricalZones[i].points[j].Z)) < 0.01f)
                            {
                                auxDrawPoints.Add(this.Main.backupsForCutAndExpand.geometricalPoints[t]);
                            }
                        }
                    }
                    // The zone colour is stored as a vector whose X, Y and Z are truncated to
                    // integer red, green and blue.
                    this.Main.backupsForCutAndExpand.geometricalZones.Add(new GeometricalZone(auxDrawPoints.Select(x => x.sphere.Position).ToList(), this.Main, auxDrawPoints, geometricalZones[i].label, new Color((int)geometricalZones[i].color.X, (int)geometricalZones[i].color.Y, (int)geometricalZones[i].color.Z))
                    {
                        IsBlastVolume = geometricalZones[i].isBlastVolume,
                        IsBlastVolumeExcluded = geometricalZones[i].isBlastVolumeExcluded,
                        BlastVolume = geometricalZones[i].blastVolume,
                        BlastVolumeExcluded = geometricalZones[i].blastVolumeExcluded,
                        IsBlastVolumeToe = geometricalZones[i].isBlastVolumeToe,
                        BlastVolumeToe = geometricalZones[i].blastVolumeToe,
                    });
                }

                if(this.Main.backupsForCutAndExpand!=null)
                {
                    this.Main.backupsForCutAndExpand.connectionPath = JsonConvert.DeserializeObject<List<editPathToSave>>(MainPHP.electronicPath);
                }

                // Rock properties and blast information are built first and assigned to Main
                // together below. The JSON fragmentation list is also read before any of the three
                // is assigned.
                RockProperties rockProperties = new RockProperties(this.Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                // The date is assembled as month/day/year plus hour and parsed with the invariant
                // culture, which reads month first.
                BlastInformation blastInformation = new BlastInformation()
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
                this.Main.BlastInformation = blastInformation;
                this.Main.ListFragmentation = ListFragmentation;
                // Marks the loaded fragmentation list to be kept.
                this.Main.eliminateListFragmentation = false;
                // The blast centre is stored as a two-item list, X then Y.
                this.Main.getTerrain().CenterOfBlast = new List<double> { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };

                

                List<rulerToSave> allmeasures = JsonConvert.DeserializeObject<List<rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are rebuilt against the boreholes loaded above, so this must come after
                // the borehole loop.
                this.Main.getTerrain().RulerList = rulerToSave.toBeLoaded(allmeasures, this.Main.getTerrain().BoreholesList);
                this.Main.getTerrain().ExtraCosts = JsonConvert.DeserializeObject<List<ExtraCosts>>(MainPHP.blastGeneralInformation.extracosts);
                // If either coordinate is not above 0.1, the centre is discarded and automatic
                // centre calculation is switched off. For example, (0, 5000) is cleared. A NaN
                // coordinate also fails the test and is cleared.
                if (!(this.Main.getTerrain().CenterOfBlast[0] > 0.1) || !(this.Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    this.Main.getTerrain().CenterOfBlast.Clear();
                    this.Main.MyVibrationOptions.calculateCenter = false;
                }

                // Runs after every borehole and connection is in place.
                LineBorehole.updateAll(this.Main);

                this.Main.CanTryFindTimes = false;
            
            }
            catch (Exception ex)
            {
                Main.canIBeDrawed = true;
                // The message shows only ex.Message, so the user is not told which section failed.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
