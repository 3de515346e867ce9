/*
 * Rebuilds the whole blast project held by Main from a PHPMainClass payload fetched from the web
 * service. It first replaces the borehole, connection, charge rule, crest and toe lists with empty
 * ones. It then merges detonators and explosives into Main's lists by name, converts the charge
 * rules, and builds each borehole with its decks and detonators. Connections, crest, toe, offsets,
 * drawings, zones, rock, report and fragmentation data follow. The order matters: charge rules
 * must exist before each borehole's charge is calculated, and boreholes and detonators must exist
 * before connections look them up. Several payload fields are JSON text that Newtonsoft.Json
 * deserializes here, and the progress bar advances in fixed bands as each stage runs.
 */
using DevComponents.DotNetBar;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.LinesOfBoreholes;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        //Carregar encomenda site
        private void load_1_2_40(PHPMainClass MainPHP)
        {
            // Any exception thrown while loading ends the load and is shown to the user, and a failure
            // partway through leaves the project holding whatever had been rebuilt up to that point.
            try
            {
                // Drawing is switched off here while the lists it reads are replaced, and only a
                // failed load switches it back on in this method.
                Main.canIBeDrawed = false;
                // Assigning new lists, rather than adding to the old ones, means nothing from the
                // previous project survives among the boreholes and connections that are rebuilt
                // below.
                Main.getTerrain().BoreholesList = new System.Collections.Generic.List<Elements_Class.Borehole.Borehole>(); //Apaga todos os furos antigos
                Main.getTerrain().ListConnections = new System.Collections.Generic.List<Elements_Class.DetonatorAndConnections.Connection>(); //Apaga todas as ligações antigas

                // Cleared here and fully reassigned later from the payload rules, so a failure
                // before that point leaves the project with no charge rules at all.
                Main.AllChargeRules = new System.Collections.Generic.List<Elements_Class.Borehole.ChargeRule>();
                // The sphere lists and the position lists for crest and toe are rebuilt together
                // further down, one entry in each per point, so they stay the same length with
                // matching indexes.
                Main.getTerrain().CrestAndToe.SphereCrest = new System.Collections.Generic.List<Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Crest = new System.Collections.Generic.List<Vector3>();
                Main.getTerrain().CrestAndToe.SphereToe = new System.Collections.Generic.List<Elements_Class.Sphere>();
                Main.getTerrain().CrestAndToe.Toe = new System.Collections.Generic.List<Vector3>();

                //Cria as listas dos nomes originais e alterados dos detonadores e explosivos no caso de haver repetido
                List<replacedName> replacedNameOfDetonators = new List<replacedName>();
                // Each entry pairs a payload name with the name actually stored in Main's list.
                // Charge rules, boreholes and connections later use these pairs to translate the
                // names they reference.
                List<replacedName> replacedNameOfExplosives = new List<replacedName>();

                //Acrescenta os detonadores
                for (int i = 0; i < MainPHP.detonators.Count; i++)
                {
                    // The detonator stage fills 0 to 20 of the bar; with 5 detonators, i = 2 gives
                    // (int)(20.0 * 2 / 5) = 8. An empty list skips the loop, so the division never
                    // runs with a zero count.
                    Main.getProgressBarItem().Value = (int)(20.0 * i / (MainPHP.detonators.Count)); //Altera a barra de carregamento

                    
                    //Verifica se o nome do detonador já foi usado anteriomente, e se já foi guarda o nome com numero entre parenteses
                    var d = MainPHP.detonators[i];
                    // Only payload detonators whose name is not already in Main.AllDetonators are
                    // added and recorded. A name that already exists is skipped, and later lookups
                    // by that name resolve to the entry that was already there.
                    if (!Main.AllDetonators.Any(x => x.Name == d.Name))
                    {
                        bool ok = true;
                        int count = 2;
                        string nameOriginal = d.Name;
                        while (ok)
                        {
                            if (Main.AllDetonators.Any(x => x.Name == d.Name))
                            {
                                d.Name = nameOriginal + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                ok = false;
                            }
                        }

                        // The payload object d was possibly renamed in place above, so the stored
                        // detonator and this pair both take the name from d.Name.
                        replacedNameOfDetonators.Add(new replacedName() { originalName = nameOriginal, replaced = d.Name });
                        Main.AllDetonators.Add(
                            new Elements_Class.DetonatorAndConnections.Detonator()
                            {
                                Color = generalFunctions.stringToColorXNA(d.Color),
                                Length = d.Length,
                                Name = d.Name,
                                Price = d.Price,
                                Scatter = d.Scatter,
                                TimeInhole = d.TimeInhole,
                                TimeSurface = d.TimerSurface,
                                TypeDetonator = (d.Type == "DualDelay" ? Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.DualDelay : d.Type == "SurfaceConnector" ? Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.SurfaceConnector : d.Type == "InHoleDelay" ? Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.InHoleDelay : Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                            }
                        );
                    }
                }

                //Acrescenta os explosivos
                for (int i = 0; i < MainPHP.explosives.Count; i++)
                {
                    // The explosive stage fills 20 to 40 of the bar, using the same calculation as
                    // the detonator stage.
                    Main.getProgressBarItem().Value = 20 + (int)(20.0 * i / (MainPHP.explosives.Count)); //Altera a barra de carregamento

                    //Verifica se o nome do explosivo já foi usado anteriomente, e se já foi guarda o nome com numero entre parenteses
                    var e = MainPHP.explosives[i];
                    // The same rule as for detonators: an explosive is added only when no existing
                    // explosive carries that ExplosiveName.
                    if (!Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                    {
                        bool ok = true;
                        int count = 2;
                        string nameOriginal = e.Name;
                        while (ok)
                        {
                            if (Main.AllExplosives.Any(x => x.ExplosiveName == e.Name))
                            {
                                e.Name = nameOriginal + "(" + count + ")";
                                count++;
                            }
                            else
                            {
                                ok = false;
                            }
                        }

                        // Any Type string other than "bulk" or "cartridge" becomes booster in the
                        // object built below, just as an unrecognised detonator type becomes
                        // Electronic above.
                        replacedNameOfExplosives.Add(new replacedName() { originalName = nameOriginal, replaced = e.Name });
                        Main.AllExplosives.Add(
                            new Elements_Class.Explosives
                            {
                                Density = e.Density,
                                ExplosiveName = e.Name,
                                Length = e.Length,
                                Price = e.Price,
                                Rws = e.Rws,
                                TypeExplosive = (e.Type == "bulk" ? Elements_Class.Explosives.typeOfExplosive.bulk : (e.Type == "cartridge" ? Elements_Class.Explosives.typeOfExplosive.cartridge : Elements_Class.Explosives.typeOfExplosive.booster)),
                                Weight = e.Weight,
                                Width = e.Width,
                                Crushing = e.Crushing
                            }
                        );
                    }
                }

                //Atualiza nas regras o nome dos explosivos que foram alterados
                for (int i = 0; i < MainPHP.chargeRules.Count; i++)
                {
                    // The rule stage fills 40 to 60 of the bar.
                    Main.getProgressBarItem().Value = 40 + (int)(20.0 * i / (MainPHP.chargeRules.Count)); //Altera a barra de carregamento
                    // This rewrites each payload rule's explosive name through the recorded pairs
                    // before the rules are converted on the next step, so the converted rules use
                    // the names stored in Main.AllExplosives.
                    if (replacedNameOfExplosives.Any(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName))
                    {
                        MainPHP.chargeRules[i].ExplosiveName = replacedNameOfExplosives.First(x => x.originalName == MainPHP.chargeRules[i].ExplosiveName).replaced;
                    }
                }

                //Cria as regras de carga
                Main.AllChargeRules = MainPHP.chargeRules.Select(pc => pc.toChargeRule()).ToList();

                //Cria os furos
                for (int i = 0; i < MainPHP.boreholes.Count; i++)
                {
                    // The borehole stage fills 60 to 80 of the bar.
                    Main.getProgressBarItem().Value = 60 + (int)(20.0 * i / (MainPHP.boreholes.Count)); //Altera a barra de carregamento


                    //Cria os dados coodenados
                    Elements_Class.Borehole.Borehole borehole = new Elements_Class.Borehole.Borehole(
                        new Elements_Class.Borehole.DefaultBoreholeConfig()
                        {
                            Angle = MainPHP.boreholes[i].An,
                            Azimuth = MainPHP.boreholes[i].Az,
                            Diameter = MainPHP.boreholes[i].Di,
                            Stemming = MainPHP.boreholes[i].St,
                            Subdrilling = MainPHP.boreholes[i].Sd
                        }
                        )
                    { 
                        // The short payload field names are mapped onto borehole properties here.
                        // Angle, azimuth, diameter, stemming and subdrilling go through the
                        // DefaultBoreholeConfig passed to the constructor instead.
                        Label = MainPHP.boreholes[i].La,
                        Comment = MainPHP.boreholes[i].Co,

                        Position = new Vector3(MainPHP.boreholes[i].PX, MainPHP.boreholes[i].PY, MainPHP.boreholes[i].PZ),
                        CylindricalChargeList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalCharge()).ToList(),

                        CylindricalVoidList = MainPHP.decks.Where(dk => dk.BN == MainPHP.boreholes[i].Nu).OrderBy(dk => dk.DP).Select(dk => dk.toCylindricalVoid()).ToList(),

                        FirstBorehole = MainPHP.boreholes[i].Fi == 1,
                        Number = MainPHP.boreholes[i].Nu,
                        LineNumber = MainPHP.boreholes[i].RN,
                        ChargeRuleCode = MainPHP.boreholes[i].CR,

                        Type = (MainPHP.boreholes[i].Ty.ToLower() == "production") ? (Elements_Class.Borehole.Borehole.typeOfBorehole.Production) : (MainPHP.boreholes[i].Ty.ToLower() == "buffer") ? (Elements_Class.Borehole.Borehole.typeOfBorehole.Buffer) : (MainPHP.boreholes[i].Ty.ToLower() == "contour") ? (Elements_Class.Borehole.Borehole.typeOfBorehole.Contour) : (Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost),

                        BoretrackMeasure = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD).Count == 0 ? new List<Vector3>() : JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.boreholes[i].BD).Select(item => item).Select(v => v.toVector3()).ToList(),

                        BoretrackNumber = MainPHP.boreholes[i].BN,
                        BoretrackAzimuth = MainPHP.boreholes[i].BA,
                        WaterColumn = MainPHP.boreholes[i].WC,
                        PositionBurden = new Vector3(MainPHP.boreholes[i].PBX, MainPHP.boreholes[i].PBY, MainPHP.boreholes[i].PBZ),
                        PositionSpacing = new Vector3(MainPHP.boreholes[i].PSX, MainPHP.boreholes[i].PSY, MainPHP.boreholes[i].PSZ),
                        UseBurdenVectorPosition = MainPHP.boreholes[i].UBP == 1,
                        UseSpacingVectorPostion = MainPHP.boreholes[i].USP == 1,

                        Crushing = MainPHP.boreholes[i].CF
                    };
                    // This runs after the initializer, because the shape is computed from
                    // BoretrackMeasure and the other fields that have just been set.
                    borehole.calculateBoretrackShape();


                    // This JSON is expected to be an array. A value that deserializes to null
                    // would throw at the Count check, and the catch then ends the load.
                    List<PHPHoleDeck> holeDeckData = JsonConvert.DeserializeObject<List<PHPHoleDeck>>(MainPHP.boreholes[i].De);

                    // Deck is always replaced with a new list, so the hole ends up with exactly
                    // the entries from its De JSON, in JSON order.
                    borehole.Deck = new List<Elements_Class.Borehole.deck>();

                    // Each deck's connector and detonator are looked up by name in
                    // Main.AllDetonators, and the deck stores the result of getCopy(). A name with
                    // no match leaves that slot null rather than throwing.
                    if (holeDeckData.Count > 0)
                    {
                        for (int j = 0; j < holeDeckData.Count; j++)
                        {
                            borehole.Deck.Add(new Elements_Class.Borehole.deck()
                            {

                                Connector = Main.AllDetonators.Any(x => x.Name == holeDeckData[j].con) ? Main.AllDetonators.First(x => x.Name == holeDeckData[j].con).getCopy() : null,
                                Detonator = Main.AllDetonators.Any(x => x.Name == holeDeckData[j].det) ? Main.AllDetonators.First(x => x.Name == holeDeckData[j].det).getCopy() : null,
                                detonatingTime = holeDeckData[j].dt,
                                Mode = holeDeckData[j].mo,
                                Ordem = holeDeckData[j].or
                            });

                            //Altera o tempo do detonador de pega de fundo tem de ser o mesmo tempo de quando estiver a ser detonado
                            if (borehole.Deck.Last().Detonator != null)
                            {
                                // The timing on the deck's own detonator object is set to the
                                // deck's detonating time, so the two values agree for that deck.
                                borehole.Deck.Last().Detonator.TimeInhole = holeDeckData[j].dt;
                            }
                        }
                    }

                    // DecksAux is reset to an empty list first. It is then swapped for the
                    // converted entries only when the DeA array has items.
                    List<PHPHoleDeckAux> holeAux = JsonConvert.DeserializeObject<List<PHPHoleDeckAux>>(MainPHP.boreholes[i].DeA);
                    borehole.DecksAux = new List<Elements_Class.Borehole.deckAux>();

                    if (holeAux.Count > 0)
                    {
                        borehole.DecksAux = holeAux.Select(dk => dk.toDeckAux()).ToList();
                    }

                    //Guarda os que estão dentro dos furos
                    List<PHPExtraDetonator> extras = JsonConvert.DeserializeObject<List<PHPExtraDetonator>>(MainPHP.boreholes[i].ED);
                    // ExtraDetonators is assigned only when the ED array is non-empty. Otherwise
                    // it keeps whatever value the Borehole constructor gave it.
                    if (extras.Count > 0)
                    {
                        borehole.ExtraDetonators = extras.Select(dk => dk.toExtraDetonator()).ToList();
                    }


                    
                    // An empty DN means the hole gets no in-hole detonator from this step. A name
                    // that matches no detonator, even after translation, is also ignored.
                    if (MainPHP.boreholes[i].DN != "")
                    {
                        // The payload name is first translated through the recorded pairs, so the
                        // lookup below searches for the name as it was stored in
                        // Main.AllDetonators.
                        if (replacedNameOfDetonators.Any(x => x.originalName == MainPHP.boreholes[i].DN))
                        {
                            MainPHP.boreholes[i].DN = replacedNameOfDetonators.First(x => x.originalName == MainPHP.boreholes[i].DN).replaced;
                        }

                        if (Main.AllDetonators.Any(x => x.Name == MainPHP.boreholes[i].DN))
                        {
                            Elements_Class.DetonatorAndConnections.Detonator detonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            // Non-electronic types reference the shared list entry itself, and
                            // every hole with that name points to the same object. Electronic
                            // types get their own object, because each hole carries its own DT
                            // time.
                            if (detonator.TypeDetonator != Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                            {
                                borehole.InholeDetonator = Main.AllDetonators.First(x => x.Name == MainPHP.boreholes[i].DN);
                            }
                            else
                            {
                                // This per-hole electronic detonator copies only the name and
                                // price from the list entry. Its in-hole time is this hole's DT
                                // and its surface time is zero, and DT is also stored as the
                                // hole's DetonatingTime.
                                borehole.InholeDetonator = new Elements_Class.DetonatorAndConnections.Detonator()
                                {
                                    Name = detonator.Name,
                                    TypeDetonator = Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic,
                                    TimeSurface = 0.0,
                                    TimeInhole =  MainPHP.boreholes[i].DT,
                                    Price = detonator.Price
                                };
                                borehole.DetonatingTime = MainPHP.boreholes[i].DT;
                            }
                        }
                    }

                    // The hole is added before its length and charge are updated, so Last() on the
                    // next lines refers to this borehole.
                    Main.getTerrain().BoreholesList.Add(borehole);

                    //Atualiza a listagem de furos
                    Main.getTerrain().BoreholesList.Last().updateLength(MainPHP.boreholes[i].Le);
                    // Charge cylinders are calculated from the rule code and the charge rules
                    // converted earlier. That is why the rules had to be assigned before this loop
                    // began.
                    Elements_Class.Borehole.ChargeRule.calculateChargeCylinder(Main.getTerrain().BoreholesList.Last().ChargeRuleCode, Main.getTerrain().BoreholesList.Last(), Main.AllChargeRules);

                }

                //Cria as ligações
                for (int i = 0; i < MainPHP.connections.Count; i++)
                {
                    // The connection stage fills 80 to 90 of the bar; with 4 connections, i = 3
                    // gives 80 + (int)(7.5) = 87.
                    Main.getProgressBarItem().Value = 80 + (int)(10.0 * i / (MainPHP.connections.Count)); //Altera a barra de carregamento

                    // Each First call throws when no borehole has the given number or no detonator
                    // has the name. That exception ends the whole load through the catch, so
                    // connections depend on the boreholes and detonators loaded above.
                    Elements_Class.DetonatorAndConnections.Connection connection = new Elements_Class.DetonatorAndConnections.Connection(Main)
                    {
                        Borehole1 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B1),
                        Borehole2 = Main.getTerrain().BoreholesList.First(x => x.Number == MainPHP.connections[i].B2),
                        Main = Main,
                        Detonator = Main.AllDetonators.First(x => x.Name == MainPHP.connections[i].DN)
                    };

                    if (replacedNameOfDetonators.Any(x => x.originalName == MainPHP.connections[i].DN))
                    {
                        MainPHP.connections[i].DN = replacedNameOfDetonators.First(x => x.originalName == MainPHP.connections[i].DN).replaced;
                    }

                    // update() runs on the connection after it is added to the terrain list.
                    Main.getTerrain().ListConnections.Add(connection);

                    Main.getTerrain().ListConnections.Last().update();
                }



                //Metodo para obter a crista
                var Crest = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Crest);
                // Each crest point becomes both a small sphere drawn in the crest colour, with
                // radius 0.1, and a plain position. The toe loop below follows the same pattern
                // with the toe colour.
                for (int i = 0; i < Crest.Count; i++)
                {
                    Vector3 position = new Vector3((float)Crest[i].X, (float)Crest[i].Y, (float)Crest[i].Z);
                    Main.getTerrain().CrestAndToe.SphereCrest.Add(new Elements_Class.Sphere(position, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.CrestColor));
                    Main.getTerrain().CrestAndToe.Crest.Add(position);
                }

                //Metodo para obter o pe
                var Toe = JsonConvert.DeserializeObject<List<PHPVector3>>(MainPHP.blastGeneralInformation.Toe);
                for (int i = 0; i < Toe.Count; i++)
                {
                    Vector3 position = new Vector3((float)Toe[i].X, (float)Toe[i].Y, (float)Toe[i].Z);
                    Main.getTerrain().CrestAndToe.SphereToe.Add(new Elements_Class.Sphere(position, 0.1f, Main.getXNA(), Main.getTerrain().CrestAndToe.ToeColor));
                    Main.getTerrain().CrestAndToe.Toe.Add(position);
                }

                //Cria a informação auxiliar para poder fazer backup e recuperar em caso de erro
                Main.backupsForCutAndExpand = new backupsForCutAndExpand();
                Main.backupsForCutAndExpand.geometricalLines = new List<Elements_Class.GeometricElements.DrawElements.Line>();
                Main.backupsForCutAndExpand.geometricalPoints = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();
                Main.backupsForCutAndExpand.geometricalZones = new List<Elements_Class.GeometricElements.DrawElements.GeometricalZone>();
                Main.backupsForCutAndExpand.benchAzimuth = MainPHP.blastGeneralInformation.BenchAzimuth;
                Main.backupsForCutAndExpand.benchColor = Main.getConfiguration().BenchBottomColor;
                Main.backupsForCutAndExpand.benchInclination = MainPHP.blastGeneralInformation.BenchAngle;
                Main.backupsForCutAndExpand.benchLevel = MainPHP.blastGeneralInformation.BenchAltitud;

                //Metodo para obter os offSets dos furos
                boreholesOffSetToSave offSetLine = JsonConvert.DeserializeObject<boreholesOffSetToSave>(MainPHP.offSetBoreholes.json);

                // Offsets are restored only when there is at least one Borehole1 vector. A null or
                // empty payload leaves LineBoreholesOffSetBackup as it was before this load.
                if (offSetLine != null && offSetLine.Borehole1 != null && offSetLine.Borehole1.Count > 0)
                {
                    Main.LineBoreholesOffSetBackup = new LineBoreholesOffSet();
                    Main.LineBoreholesOffSetBackup.vectorsAndNumber = new List<LineBoreholesOffSet.VectorsAndBoreholesNumber>();

                    // BoreholeLineNumber, Borehole2, BoreholeStart and BoreholeNumber are read at
                    // the same index i as Borehole1, so they must have at least as many entries,
                    // or the indexing throws.
                    for (int i = 0; i < offSetLine.Borehole1.Count; i++)
                    {
                        //Guarda os furos
                        Main.LineBoreholesOffSetBackup.vectorsAndNumber.Add(new LineBoreholesOffSet.VectorsAndBoreholesNumber()
                        {
                            boreholeLineNumber = offSetLine.BoreholeLineNumber[i],
                            v1 = new Vector3(offSetLine.Borehole1[i].X, offSetLine.Borehole1[i].Y, offSetLine.Borehole1[i].Z),
                            v2 = new Vector3(offSetLine.Borehole2[i].X, offSetLine.Borehole2[i].Y, offSetLine.Borehole2[i].Z),
                            vStart = new Vector3(offSetLine.BoreholeStart[i].X, offSetLine.BoreholeStart[i].Y, offSetLine.BoreholeStart[i].Z),
                            boreholeNumber = offSetLine.BoreholeNumber[i],
                        });
                    }

                    //Guarda os lasdos
                    for (int i = 0; i < offSetLine.OffSet1.Count; i++)
                    {
                        // Each saved offset becomes a two-element list that pairs OffSet1[i] with
                        // OffSet2[i], which also relies on the two arrays having matching lengths.
                        Main.LineBoreholesOffSetBackup.offSets.Add(new List<Vector3>() { new Vector3(offSetLine.OffSet1[i].X, offSetLine.OffSet1[i].Y, offSetLine.OffSet1[i].Z), new Vector3(offSetLine.OffSet2[i].X, offSetLine.OffSet2[i].Y, offSetLine.OffSet2[i].Z) });
                    }
                }

                //Metodo para obter os desenhos nas informações auxiliares

                //Pontos geométricos
                var Points = JsonConvert.DeserializeObject<List<GeometricDrawsPoints>>(MainPHP.geometricalDrawPoints.json);

                // Points are rebuilt before lines and zones, because both of those find their
                // points in this list by position.
                for (int i = 0; i < Points.Count; i++)
                {
                    Main.backupsForCutAndExpand.geometricalPoints.Add(new Elements_Class.GeometricElements.DrawElements.DrawPoint(new Vector3(Points[i].Position.X, Points[i].Position.Y, Points[i].Position.Z), 0.3f, Main.getXNA(), new Microsoft.Xna.Framework.Color(178, 58, 0)));
                    Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio = Points[i].CircleRadio;
                    // With a circle radius below 0.1, for example 0.05, both circle vertex buffers
                    // are cleared before updateCircle runs.
                    if (Main.backupsForCutAndExpand.geometricalPoints.Last().circleRadio < 0.1f)
                    {
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircuference = null;
                        Main.backupsForCutAndExpand.geometricalPoints.Last().VertexBufferCircle = null;
                    }

                    Main.backupsForCutAndExpand.geometricalPoints.Last().updateCircle();
                }

                //Linhas geométricas
                var Lines = JsonConvert.DeserializeObject<List<GeometricDrawLines>>(MainPHP.geometricalDrawLines.json);

                for (int i = 0; i < Lines.Count; i++)
                {
                    Vector3 v1 = new Vector3(Lines[i].Position1.X, Lines[i].Position1.Y, Lines[i].Position1.Z);
                    Vector3 v2 = new Vector3(Lines[i].Position2.X, Lines[i].Position2.Y, Lines[i].Position2.Z);


                    bool useArrow = Lines[i].UseArrow;
                    // Line ends are matched by exact Vector3 equality with a point's sphere
                    // position. If no point matches, First throws and the load stops.
                    Elements_Class.GeometricElements.DrawElements.DrawPoint p1 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v1);
                    Elements_Class.GeometricElements.DrawElements.DrawPoint p2 = Main.backupsForCutAndExpand.geometricalPoints.First(x => x.sphere.Position == v2);

                    Main.backupsForCutAndExpand.geometricalLines.Add(new Elements_Class.GeometricElements.DrawElements.Line(p1, p2, Main, useArrow));
                }

                //Zonas
                var Zones = JsonConvert.DeserializeObject<List<GeometricalZoneStructure>>(MainPHP.zoneInfo);

                for (int i = 0; i < Zones.Count; i++)
                {
                    List<Elements_Class.GeometricElements.DrawElements.DrawPoint> points = new List<Elements_Class.GeometricElements.DrawElements.DrawPoint>();

                    // Zone points are matched by distance, within 0.01, instead of exact equality.
                    // A zone point near several draw points adds all of them, and one near none
                    // adds nothing.
                    for (int j = 0; j < Zones[i].points.Count; j++)
                    {
                        for (int n = 0; n < Main.backupsForCutAndExpand.geometricalPoints.Count; n++)
                        {
                            if (Vector3.Distance(Main.backupsForCutAndExpand.geometricalPoints[n].sphere.Position, new Vector3((float)Zones[i].points[j].X, (float)Zones[i].points[j].Y, (float)Zones[i].points[j].Z)) < 0.01f)
                            {
                                points.Add(Main.backupsForCutAndExpand.geometricalPoints[n]);
                            }
                        }
                    }

                    // The zone's colour is built from the X, Y and Z components of its stored
                    // colour vector, each truncated to an int.
                    Main.backupsForCutAndExpand.geometricalZones.Add(new Elements_Class.GeometricElements.DrawElements.GeometricalZone(points.Select(x => x.sphere.Position).ToList(), Main, points, Zones[i].label, new Microsoft.Xna.Framework.Color((int)Zones[i].color.X, (int)Zones[i].color.Y, (int)Zones[i].color.Z)));
                }

                //Metodo para obter as informações do maciço
                RockProperties rock = new RockProperties(Main)
                {
                    Compressive = MainPHP.rockProperties.Compressive,
                    Density = MainPHP.rockProperties.density,
                    RockFactor = MainPHP.rockProperties.RockFator,
                    RockName = MainPHP.rockProperties.RockName,
                    Young = MainPHP.rockProperties.Young
                };

                //Metodo para obter as informações do relatorio
                BlastInformation blast = new BlastInformation()
                {
                    Comments = MainPHP.blastInformation.Comments,
                    Country = MainPHP.blastInformation.Country,
                    Date = Convert.ToDateTime(MainPHP.blastInformation.Date),
                    DbResponsible = MainPHP.blastInformation.DbResponsible,
                    Location = MainPHP.blastInformation.Location,
                    Shotfirer = MainPHP.blastInformation.Shotfirer,
                    SiteName = MainPHP.blastInformation.SiteName
                };



                //Metodo para obter as informações da fragmentação 
                var fragmentation = JsonConvert.DeserializeObject<List<Fragmentation>>(MainPHP.fragmentationAnalise.json);

                //Colocar os parâmetros no programa principal

                Main.RockProperties = rock;
                // The rock, report and fragmentation objects are only assigned to Main here. Any
                // exception before this point leaves Main's previous values in place.
                Main.BlastInformation = blast;
                Main.ListFragmentation = fragmentation;
                Main.eliminateListFragmentation = false;


                // The centre is kept only when both coordinates are greater than 0.1. For example,
                // (0, 250) fails the X test, so the list is cleared and calculateCenter is set to
                // false. NaN also fails, because any comparison with NaN is false.
                Main.getTerrain().CenterOfBlast = new List<double>() { MainPHP.blastGeneralInformation.CenterX, MainPHP.blastGeneralInformation.CenterY };
                if (!(Main.getTerrain().CenterOfBlast[0] > 0.1) || !(Main.getTerrain().CenterOfBlast[1] > 0.1))
                {
                    Main.getTerrain().CenterOfBlast.Clear();
                    Main.MyVibrationOptions.calculateCenter = false;
                }

                // Runs last, once all boreholes exist in the terrain list.
                LineBorehole.updateAll(Main);

            }
            catch (Exception ex)
            {
                Main.canIBeDrawed = true;
                // Only the exception message is shown. The lists that were cleared at the start
                // stay in whatever state the load had reached.
                System.Windows.Forms.MessageBox.Show("The file could not be loaded completely: " + ex.Message, "Load file", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
    }
}
