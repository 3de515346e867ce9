/*
 * Rebuilds the current blast project from a PHPMainClass payload in the 1.3.0 layout. It turns off
 * drawing and empties the terrain's boreholes, connections, charge rules and crest/toe lists. It
 * then adds detonators and explosives whose names are missing from the global catalogs, recording
 * each original name against the name it was stored under, and uses that table to translate names
 * in charge rules, borehole detonators and connections. Steps run in a fixed order because later
 * ones look up earlier results: boreholes need the catalogs and charge rules, connections and
 * rulers need boreholes, and lines and zones need draw points. Any exception stops the load at
 * that point, turns drawing back on and shows a message; whatever was already loaded stays in
 * place.
 */
using DevComponents.DotNetBar;
using DotSpatial.Projections;
using Microsoft.Win32;
using netDxf;
using netDxf.Entities;
using netDxf.Tables;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;
using WinFormsGraphicsDevice.Properties;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using netDxf.Header;
using Vector3 = Microsoft.Xna.Framework.Vector3;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {

        #region 1.3.0
        /// <summary>
        /// Each progress-bar block maps a loop index into its own slice: detonators 0–20,
        /// explosives 20–40, charge rules 40–60, boreholes 60–80, connections 80–90. For example,
        /// with 5 detonators, i = 2 gives (int)(20 × 0.4) = 8. An empty list skips its loop, so the
        /// division by Count never runs with zero.
        /// </summary>
        private void load_1_3_0(PHPMainClass MainPHP)
        {
            // Every lookup below that uses First, and every JsonConvert result used without a null
            // check, can throw on missing or malformed data; all such failures end in the single
            // catch at the bottom.
            try
            {
                // Drawing is switched off before the terrain lists are replaced, so the renderer
                // does not read lists while they are half built.
                Main.canIBeDrawed = false;
                //1º - limpar a lista de furos e ligações
                Main.getTerrain().BoreholesList = new List<Borehole>();
                // Connections are cleared together with boreholes because each connection holds
                // references to Borehole objects from the old list.
                Main.getTerrain().ListConnections = new List<Connection>();
                // This empty list is a placeholder only; step 3 overwrites it with the rules from
                // the payload.
                Main.AllChargeRules = new List<ChargeRule>();
                //1º - limpar a lista de crista
                Main.getTerrain().CrestAndToe.SphereCrest = new List<Sphere>();
                // Crest and Toe hold the raw vertices, and SphereCrest and SphereToe hold one
                // drawable marker per vertex. Step 6 refills both lists of each pair in step.
                Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new List<Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                // These two tables map a name as it appears in the payload to the name the item
                // ended up with in the catalog. Later steps use them to translate references to
                // that item.
                List<replacedName> replacesName_detonators = new List<replacedName>();
                List<replacedName> replacesName_explosive = new List<replacedName>();
                //3º - carregar os detonadores que não são encontrados na lista de detonadores do software
                for (int i = 0; i < MainPHP.detonators.Count;i++)
                {
                    // The slice for detonators runs from 0 up to (but not reaching) 20.
                    Main.getProgressBarItem().Value = (int)(20.0 * (i / (double)MainPHP.detonators.Count));
                    PHPDetonator phpDetonator = MainPHP.detonators[i];
                    // Only payload detonators whose exact name (case-sensitive Equals) is missing
                    // from the catalog are added; a detonator with a matching name reuses the
                    // existing catalog entry.
                    if (!Main.AllDetonators.Any(x => x.Name.Equals(phpDetonator.Name)))
                    {
                        //vê se o nome ja existe, caso exista, pôr em anexo o (1)
                        bool run = true;
                        // Suffixes start at (2). If "D" were already present, the candidates would
                        // be "D(2)", then "D(3)", and so on, each built from the untouched
                        // original name rather than the last candidate.
                        int count = 2;
                        string originalName = phpDetonator.Name;
                        while (run)
                        {
                            // The loop ends as soon as the current name is absent from the
                            // catalog.
                            if (Main.AllDetonators.Any(x => x.Name.Equals(phpDetonator.Name)))
                            {
                                // The new name is written back into the payload object, so the
                                // Name field of the PHPDetonator holds the stored name from here
                                // on.
                                phpDetonator.Name = originalName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                run = false;
                            }
                        }
                        // Each added detonator gets an entry, even when the stored name equals the
                        // original.
                        replacesName_detonators.Add(new replacedName()
                        {
                            originalName = originalName,
                            replaced = phpDetonator.Name
                        });
                        // The PHP field TimerSurface feeds TimeSurface. The type is matched by
                        // exact, case-sensitive string, and any value other than "DualDelay",
                        // "SurfaceConnector" or "InHoleDelay" becomes Electronic.
                        Main.AllDetonators.Add(new Detonator()
                        {
                            Color = generalFunctions.stringToColorXNA(phpDetonator.Color),
                            Length = phpDetonator.Length,
                            Name = phpDetonator.Name,
                            Price = phpDetonator.Price,
                            Scatter = phpDetonator.Scatter,
                            TimeInhole = phpDetonator.TimeInhole,
                            TimeSurface = phpDetonator.TimerSurface,
                            TypeDetonator = phpDetonator.Type == "DualDelay" ? Detonator.typeOfDetonator.DualDelay : phpDetonator.Type == "SurfaceConnector" ? Detonator.typeOfDetonator.SurfaceConnector : phpDetonator.Type == "InHoleDelay" ? Detonator.typeOfDetonator.InHoleDelay : Detonator.typeOfDetonator.Electronic
                        });
                    }
                }
                //2º - carregar as explosivos que não são encontrados na lista de explosivos do software
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // The slice for explosives runs from 20 to 40.
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * (i / (double)MainPHP.explosives.Count));
                    PHPExplosive phpExplosive = MainPHP.explosives[i];
                    // The explosive handling repeats the detonator logic, keyed on ExplosiveName.
                    if (!Main.AllExplosives.Any(x => x.ExplosiveName.Equals(phpExplosive.Name)))
                    {
                        //vê se o nome ja existe, caso exista, pôr em anexo o (1)
                        bool run = true;
                        // The same suffix scheme as for detonators: original name plus "(2)",
                        // "(3)", and so on.
                        int count = 2;
                        string originalName = phpExplosive.Name;
                        while (run)
                        {
                            // The check runs against the name as it is now, which changes on every
                            // pass.
                            if (Main.AllExplosives.Any(x => x.ExplosiveName.Equals(phpExplosive.Name)))
                            {
                                // The payload object is renamed in place.
                                phpExplosive.Name = originalName + "(" + count.ToString() + ")";
                                count++;
                            }
                            else
                            {
                                // The name is free, so the loop ends.
                                run = false;
                            }
                        }
                        // This table is read in step 3, so charge rules that point to this
                        // explosive use the stored name.
                        replacesName_explosive.Add(new replacedName()
                        {
                            originalName = originalName,
                            replaced = phpExplosive.Name
                        });
                        // The type is matched by exact string: "bulk" or "cartridge", and anything
                        // else becomes booster.
                        Main.AllExplosives.Add(new Explosives()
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
                //3º - carregar as regras de carga da obra 
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    // The slice for charge rules runs from 40 to 60.
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * (i / (double)MainPHP.chargeRules.Count));
                    // Rules whose explosive name is not in the table keep their name unchanged.
                    if (replacesName_explosive.Any(f => f.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {//se a regras do charge force usa um explosivo que já existia noutros projectos, então é preciso renomea-lo
                        // The rule object is edited in place, so the Select below picks up the
                        // translated name.
                        PHPChargeRule phpChargeRule = MainPHP.chargeRules[i];
                        // First takes the earliest table entry with that original name.
                        phpChargeRule.ExplosiveName = replacesName_explosive.First(f => f.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                    }
                }
                // This replaces the whole global rule list. It must happen before the borehole
                // loop, because calculateChargeCylinder reads Main.AllChargeRules.
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();
                //4º - carregar os furos do projecto
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // The slice for boreholes runs from 60 to 80.
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * (i / (double)MainPHP.boreholes.Count));
                    // The default config carries the angle, azimuth, diameter, stemming and
                    // subdrilling. The object initializer then sets the remaining per-hole fields.
                    Borehole b = new Borehole(new DefaultBoreholeConfig()
                    {
                        Angle = MainPHP.boreholes[i].An,
                        Azimuth = MainPHP.boreholes[i].Az,
                        Diameter = MainPHP.boreholes[i].Di,
                        Stemming = MainPHP.boreholes[i].St,
                        Subdrilling = MainPHP.boreholes[i].Sd
                    })
                    {
                        // The payload uses short keys. Nu is the borehole number, which decks (BN)
                        // and connections (B1/B2) point to.
                        Label = MainPHP.boreholes[i].La,
                        Comment = MainPHP.boreholes[i].Co,
                        Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ),
                        CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList(),
                        //apenas recupera as alturas das ocas, nedhuma distribuição porque sao varios
                        CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList(),
                        FirstBorehole = MainPHP.boreholes[i].Fi == 1,
                        Number = MainPHP.boreholes[i].Nu,
                        LineNumber = MainPHP.boreholes[i].RN,
                        ChargeRuleCode = MainPHP.boreholes[i].CR,
                        Type = MainPHP.boreholes[i].Ty.ToLower() == "production" ? Borehole.typeOfBorehole.Production : MainPHP.boreholes[i].Ty.ToLower() == "buffer" ? Borehole.typeOfBorehole.Buffer : MainPHP.boreholes[i].Ty.ToLower() == "contour" ? Borehole.typeOfBorehole.Contour : Borehole.typeOfBorehole.Ghost,
                        BoretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD).Count == 0 ? new List<Vector3>() : JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD).Select(f => f.toVector3()).ToList(),
                        BoretrackNumber = MainPHP.boreholes[i].BN,
                        BoretrackAzimuth = MainPHP.boreholes[i].BA,
                        WaterColumn = MainPHP.boreholes[i].WC,
                        PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ),
                        PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ),
                        UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1,
                        UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1,
                        Crushing = MainPHP.boreholes[i].CF,
                        Drilling = new Drilling()
                        {
                            Diameter = (int)Math.Round(MainPHP.boreholes[i].Di * 1000, 0),
                            Name = MainPHP.boreholes[i].DiN == "" ? string.Format("{0:0}", Math.Round(MainPHP.boreholes[i].Di * 1000, 0)) : MainPHP.boreholes[i].DiN,
                            Price = MainPHP.boreholes[i].DiP,
                        },
                    };
                    // The boretrack shape is computed after the initializer, so it sees the
                    // BoretrackMeasure, BoretrackNumber and BoretrackAzimuth set above.
                    b.calculateBoretrackShape();
                    //variável para guardar a info dos deckinfo
                    List<PHPHoleDeck> HoleDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);
                    // Every borehole starts with an empty deck list, so a hole with no deck data
                    // ends up with zero decks rather than null.
                    b.Deck = new List<deck>();
                    // De is a JSON array in the payload. A JSON "null" would deserialize to null
                    // and throw on Count, which leads to the catch block.
                    if (HoleDeckData.Count > 0)
                    {
                        // Decks keep the order of the JSON array, and their own Ordem value comes
                        // from "or".
                        for(int j = 0; j < HoleDeckData.Count; j++)
                        {
                            // Connector and detonator are looked up by exact name in the catalog;
                            // a name that is not found leaves that slot null.
                            b.Deck.Add(new deck
                            {
                                Connector = Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].con) ? Main.AllDetonators.First(xd => xd.Name == HoleDeckData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(x => x.Name == HoleDeckData[j].det) ? Main.AllDetonators.First(xd => xd.Name == HoleDeckData[j].det).getCopy() : null,
                                detonatingTime = HoleDeckData[j].dt,
                                Mode = HoleDeckData[j].mo,
                                Ordem = HoleDeckData[j].or
                            });
                            // The in-hole time of the deck's detonator is set to the deck's own
                            // "dt", which takes priority over the catalog value.
                            if (b.Deck.Last().Detonator != null)
                                b.Deck.Last().Detonator.TimeInhole = HoleDeckData[j].dt;
                        }
                    }

                    // fazer load do data de auxilio
                    List<PHPHoleDeckAux> HoleDeckDataAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    // DecksAux defaults to an empty list and is replaced only when the payload has
                    // entries.
                    b.DecksAux = new List<deckAux>();
                    if (HoleDeckDataAux.Count > 0)
                    {
                        // Each auxiliary entry is converted one-to-one by toDeckAux.
                        b.DecksAux = HoleDeckDataAux.Select(dk => dk.toDeckAux()).ToList();
                    }

                    //carregar prolongamentos
                    List<PHPExtraDetonator> extraDetData = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    // ExtraDetonators is assigned only when the payload has entries; otherwise it
                    // keeps whatever the Borehole constructor gave it.
                    if (extraDetData.Count > 0)
                    {
                        // Each extra detonator is converted one-to-one by toExtraDetonator.
                        b.ExtraDetonators = extraDetData.Select(dk => dk.toExtraDetonator()).ToList();
                    }
                    //atribui o detonador do furo
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // The payload name is translated through the detonator table before the
                        // catalog lookup.
                        if (replacesName_detonators.Any(f => f.originalName == MainPHP.boreholes[i].DN))
                            MainPHP.boreholes[i].DN = replacesName_detonators.First(f => f.originalName == MainPHP.boreholes[i].DN).replaced;
                        // A name still missing from the catalog leaves InholeDetonator unset.
                        if (Main.AllDetonators.Any(f => f.Name == MainPHP.boreholes[i].DN))
                        {//correção de furos com detonadores electronicos, inHoleDetonator a null
                            // Electronic detonators are handled separately, because their timing
                            // is per hole.
                            Detonator detonator = Main.AllDetonators.First(f => f.Name == MainPHP.boreholes[i].DN);
                            // Non-electronic types take the catalog entry itself as the in-hole
                            // detonator.
                            if (detonator.TypeDetonator != Detonator.typeOfDetonator.Electronic)
                                b.InholeDetonator = Main.AllDetonators.First(f => f.Name == MainPHP.boreholes[i].DN);
                            else
                            {
                                // Electronic types get a new Detonator per hole. Its in-hole time
                                // is the hole's DT and its surface time is 0, and only the name,
                                // type and price are carried over from the catalog.
                                b.InholeDetonator = new Detonator()
                                {
                                    Name = detonator.Name,
                                    TypeDetonator = Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0,
                                    TimeInhole = MainPHP.boreholes[i].DT,
                                    Price = detonator.Price
                                };
                                // The borehole's own DetonatingTime mirrors the electronic delay,
                                // so both hold DT.
                                b.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }
                    // The hole is added first and then worked on through Last(), so the two calls
                    // below act on this hole.
                    Main.getTerrain().BoreholesList.Add(b);
                    // The length is applied after the decks, charges and detonators are in place,
                    // because the existing comment notes that the charge distributions are
                    // computed here.
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);//aqui são calculadas as distribuições da carga e as alturas da carga e dos inertes
                    // The charge cylinders are resolved by the hole's ChargeRuleCode against the
                    // rule list loaded in step 3.
                    ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);
                }
                //5º - ligar os detonadores dos furos entre os furos
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // Connections use a slice of only 10 points, from 80 to 90.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * (i / (double)MainPHP.connections.Count));
                    // Both boreholes are matched by Number, and the detonator by the DN name in
                    // the payload. If any of them is missing, First throws and the load stops.
                    Connection connection = new Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(f => f.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(f => f.Number == MainPHP.connections[i].B2),
                        Main = this.Main,
                        Detonator = Main.AllDetonators.First(f => f.Name == MainPHP.connections[i].DN)
                    };
                    // The DN in the payload is rewritten through the table after the Detonator
                    // above has already been resolved.
                    if (replacesName_detonators.Any(f => f.originalName == MainPHP.connections[i].DN))
                        MainPHP.connections[i].DN = replacesName_detonators.First(f => f.originalName == MainPHP.connections[i].DN).replaced;
                    // update() is called only after the connection is in the terrain list, through
                    // Last().
                    Main.getTerrain().ListConnections.Add(connection);
                    // Each connection is refreshed as soon as it is added, not in a single pass
                    // after the loop.
                    Main.getTerrain().ListConnections.Last().update();
                }
                //6º - carregar a crista e toe da obra
                List<PHPVector3> Crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                for (int i = 0; i < Crest.Count; i++)
                {
                    // The PHPVector3 components are cast to float for the XNA vector.
                    Vector3 v = new Vector3((float)Crest[i].X, (float)Crest[i].Y, (float)Crest[i].Z);
                    // Each crest vertex gets a marker sphere of radius 0.1 in the crest colour.
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    // The same vector also goes into the raw crest list, so both lists stay the
                    // same length and order.
                    Main.getTerrain().CrestAndToe.Crest.Add(v);
                }
                // The toe is loaded exactly like the crest, using the toe colour.
                List<PHPVector3> Toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < Toe.Count; i++)
                {
                    Vector3 v = new Vector3((float)Toe[i].X, (float)Toe[i].Y, (float)Toe[i].Z);
                    // Each toe vertex gets a marker sphere of radius 0.1 in the toe colour.
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Sphere(v, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    // The raw toe list is filled in the same order as the spheres.
                    Main.getTerrain().CrestAndToe.Toe.Add(v);
                }
                //7º - carrega os objectos de desenho do projecto
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                // The drawing objects go into a fresh backupsForCutAndExpand, together with the
                // bench azimuth, angle and level and the configured bench colour.
                Main.backupsForCutAndExpand.geometricalLines = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;
                // The offsets payload is a JSON object made of parallel arrays. A null result or
                // an empty Borehole1 skips step 7.1, which leaves LineBoreholesOffSetBackup
                // unchanged.
                boreholesOffSetToSave linesBoreholes = JsonConvert.DeserializeObject<SaveFiles.boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);
                if (linesBoreholes != null && linesBoreholes.Borehole1 != null && linesBoreholes.Borehole1.Count > 0)
                {
                    //7.1ª - carrega os offsets dos furos
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();
                    // Entry i reads index i from BoreholeLineNumber, Borehole2, BoreholeStart and
                    // BoreholeNumber, so each of these arrays needs at least as many items as
                    // Borehole1; a shorter one throws.
                    for (int i = 0; i < linesBoreholes.Borehole1.Count; i++)
                    {
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = linesBoreholes.BoreholeLineNumber[i],
                            v1 = new Vector3(linesBoreholes.Borehole1[i].X, linesBoreholes.Borehole1[i].Y, linesBoreholes.Borehole1[i].Z),
                            v2 = new Vector3(linesBoreholes.Borehole2[i].X, linesBoreholes.Borehole2[i].Y, linesBoreholes.Borehole2[i].Z),
                            vStart = new Vector3(linesBoreholes.BoreholeStart[i].X, linesBoreholes.BoreholeStart[i].Y, linesBoreholes.BoreholeStart[i].Z),
                            boreholeNumber = linesBoreholes.BoreholeNumber[i],
                        });
                    }
                    // Each offset pair joins OffSet1[i] and OffSet2[i] into a two-vector list, so
                    // OffSet2 must be at least as long as OffSet1.
                    for (int i = 0; i < linesBoreholes.OffSet1.Count; i++)
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3> {
                            new Vector3(linesBoreholes.OffSet1[i].X, linesBoreholes.OffSet1[i].Y, linesBoreholes.OffSet1[i].Z),
                            new Vector3(linesBoreholes.OffSet2[i].X, linesBoreholes.OffSet2[i].Y, linesBoreholes.OffSet2[i].Z)
                        });
                }
                // Draw points load before lines and zones, because those two are matched against
                // the points' positions.
                List<SaveFiles.GeometricDrawsPoints> allDrawPoints = JsonConvert.DeserializeObject<List<SaveFiles.GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);
                for (int i = 0; i < allDrawPoints.Count; i++)
                {
                    //adicionar o sphere
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new DrawPoint(new Vector3(allDrawPoints[i].Position.X, allDrawPoints[i].Position.Y, allDrawPoints[i].Position.Z), 0.3f, Main.getXNA(), new Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = allDrawPoints[i].CircleRadio;
                    // A circle radius below 0.1 counts as no circle, so both circle vertex buffers
                    // are cleared before updateCircle.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }
                    // updateCircle runs for every point, whether or not its buffers were cleared.
                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }
                List<SaveFiles.GeometricDrawLines> allDrawLines = JsonConvert.DeserializeObject<List<SaveFiles.GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);
                for (int i = 0; i < allDrawLines.Count; i++)
                {
                    Vector3 v1 = new Vector3(allDrawLines[i].Position1.X, allDrawLines[i].Position1.Y, allDrawLines[i].Position1.Z);
                    Vector3 v2 = new Vector3(allDrawLines[i].Position2.X, allDrawLines[i].Position2.Y, allDrawLines[i].Position2.Z);
                    bool useArrow = allDrawLines[i].UseArrow;
                    // A line endpoint is the first loaded point within 0.01 of the stored
                    // position. A line whose end has no such point makes First throw and stops the
                    // load.
                    DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(f => Vector3.Distance(f.sphere.Position, v1) < 0.01f);
                    DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(f => Vector3.Distance(f.sphere.Position, v2) < 0.01f);
                    Main.backupsForCutAndExpand.geometricalLines.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.Line(p1, p2, Main, useArrow));
                }
                // zoneInfo is a JSON array of zones, each with a label, an RGB colour held as a
                // vector, and a list of vertex positions.
                List<GeometricalZoneStructure> zoneInfo = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);
                for (int i = 0; i < zoneInfo.Count; i++)
                {
                    List<DrawPoint> points = new List<DrawPoint>();
                    // For each stored vertex, in order, every draw point within 0.01 is added. A
                    // vertex that matches nothing adds no point, and one that matches two adds
                    // both.
                    for (int j = 0; j < zoneInfo[i].points.Count; j++)
                    {
                        for (int e = 0; e < Main.backupsForCutAndExpand.geometricalPoints.Count; e++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[e].sphere.Position, new Vector3((float)zoneInfo[i].points[j].X, (float)zoneInfo[i].points[j].Y, (float)zoneInfo[i].points[j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[e]);
                            }
                        }
                    }
                    // The zone is built from the matched points and their sphere positions, and
                    // the colour components are truncated to int.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements.GeometricalZone(points.Select(f=>f.sphere.Position).ToList(), Main, points, zoneInfo[i].label, new Color((int)zoneInfo[i].color.X, (int)zoneInfo[i].color.Y, (int)zoneInfo[i].color.Z)));
                }
                //10 - carrega as propriedades da rocha
                RockProperties rockProperties = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young,
                };
                //11 - carrega as informações do desmonte
                BlastInformation blastInformation = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.month + "/" + MainPHP.blastInformation.day + "/" + MainPHP.blastInformation.year + " " + MainPHP.blastInformation.hour, CultureInfo.InvariantCulture),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName,
                };
                //12 - carregar as fragmentações do projecto selecionado
                List<Fragmentation> fragmentationList = JsonConvert.DeserializeObject<List<WinFormsGraphicsDevice.Class.TerrainClass.Fragmentation>>(MainPHP.fragmentationAnalise.json);
                //atrbui os resultados todos no local certo
                Main.RockProperties = rockProperties;
                // Rock properties, blast information and fragmentation are all assigned together
                // here, after each of them has been parsed.
                Main.BlastInformation = blastInformation;
                Main.ListFragmentation = fragmentationList;
                // This flag is cleared so that the fragmentation list just loaded is kept.
                Main.eliminateListFragmentation = false;
                //atribui o centro de medições
                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
                //atribui as réguas todas
                List<rulerToSave> medicoes = JsonConvert.DeserializeObject<List<WinFormsGraphicsDevice.Class.SaveFiles.rulerToSave>>(MainPHP.blastGeneralInformation.allMeasures);
                // Rulers are rebuilt against the borehole list that was just loaded, so this must
                // come after step 4.
                Main.getTerrain().RulerList = WinFormsGraphicsDevice.Class.SaveFiles.rulerToSave.toBeLoaded(medicoes, Main.getTerrain().BoreholesList);
                // The centre is dropped unless both coordinates are above 0.1. Zero, negative or
                // NaN values all fail the > test; for example, (0, 500) clears the list.
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1) || !(Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    // With the centre cleared, vibration options stop computing it automatically.
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }
                //actualizar tudo
                LineBorehole.updateAll(Main);
            }
            catch (Exception ex)
            {
                // Drawing is turned back on so the partly loaded model can still be shown.
                Main.canIBeDrawed = true;
                // Only the exception message is shown, and the method returns normally without
                // rethrowing.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
