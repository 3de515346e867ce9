/*
 * Gathers the open blast design (terrain triangulation and layers, boreholes with their decks and
 * charges, detonators, charge rules, explosives, connections, site and rock data, drawings,
 * offsets and fragmentation results) and posts it to the server's blast update endpoint. The
 * terrain goes into a binary-serialized temporary file, a PDF report is generated into a cleared
 * temp folder, and both are uploaded as files. A form of string parameters goes with them, most as
 * JSON, and the main design is packed into one "json" field. Several null members of the live
 * model are replaced with empty objects along the way, so the call also changes Main's state. The
 * server's reply, or an exception message, is stored in WebServices.resultUpdateBlast.
 */
using TellaRio;
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Threading;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using WinFormsGraphicsDevice.Class.Elements_Class.GeometricElements.DrawElements;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.Borehole;
using static WinFormsGraphicsDevice.Class.Elements_Class.Borehole.ChargeRule;
using static WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;
using static WinFormsGraphicsDevice.Class.Elements_Class.Explosives;
using static WinFormsGraphicsDevice.Class.SaveFiles.boreholesFile;
using static WinFormsGraphicsDevice.Class.SaveFiles.createPDF;
using static WinFormsGraphicsDevice.Class.SaveFiles.createPDF.printOptions;
using static WinFormsGraphicsDevice.Class.SaveFiles.editPathToSave;
using Detonator = WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections.Detonator;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// The web project supplies the Name and Owner that are sent, the credentials flag is sent
        /// as "1" or "0" under melbemexUserList, and the print options shape the PDF. Nothing is
        /// returned, so callers read WebServices.resultUpdateBlast afterwards. Every step reads
        /// Main, so a terrain, triangulation, configuration and database must already be loaded.
        /// Errors never leave this method: the outer catch turns them into the stored message.
        /// </summary>
        public void updateBlastForServer(string blastName, WebProject webProject, bool melbemexCredentials, printOptions printOptions)
        {
            // The three streams are declared outside the try so that both the success path and the
            // catch block can close whichever were opened. Any stream still null at failure throws
            // on Close, and the empty catches absorb that.
            FileStream temp = null;
            FileStream fs = null;
            FileStream fs2 = null;
            try
            {
                // This is a fixed scratch path under the user's local application data. It is
                // deleted and recreated, so each call overwrites the previous upload's terrain
                // file. If the folder itself does not exist, the FileStream constructor throws and
                // the catch records the message.
                String pathTemp = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\tempOpit";
                if (File.Exists(pathTemp))
                    File.Delete(pathTemp);
                temp = new FileStream(pathTemp, FileMode.Create);
                List<PHPVector3> listVertex = new List<PHPVector3>();
                // Converts each triangulation vertex position to PHPVector3, the serializable
                // vector form used throughout this method in place of the XNA Vector3.
                listVertex = (from x in Main.getTriangulation().getVertexs()
                              select x.getPosition()).Select(x => new PHPVector3(x.X, x.Y, x.Z)).ToList();
                PHPTerrainAndLayers php = new PHPTerrainAndLayers();
                php.points = listVertex;
                // The index list refers into points by position, so points must keep the vertex
                // order returned by getVertexs.
                php.index = Main.getTriangulation().getIndex();

                php.LayerConfiguration = Main.getTriangulation().LayerConfiguration;
                php.indexLayer = Main.getTriangulation().indexLayer;
                // pointsLayer is a list of point lists; the nested query keeps that shape, giving
                // one inner PHPVector3 list per layer in the same order.
                php.pointsLayer = (from x in Main.getTriangulation().pointsLayer select (from p in x select new PHPVector3(p.X, p.Y, p.Z)).ToList()).ToList();


                // BinaryFormatter writes the .NET binary form of PHPTerrainAndLayers, so that type
                // and its member types must stay marked serializable. The stream is closed right
                // away so the file can be reopened for reading at upload time.
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binFormat = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                binFormat.Serialize(temp, php);
                temp.Close();

                // These are the form fields sent with the upload. Every value is a string, so
                // numbers are formatted as text and structures are JSON-encoded below.
                NameValueCollection parameters = new NameValueCollection();
                parameters["jalberenId"] = Main.getConfiguration().JalberenBlastId;
                parameters["project"] = webProject.Name;
                parameters["owner"] = webProject.Owner;
                parameters["user"] = Main.getUsuario().Login;
                parameters["blast"] = blastName;
                parameters["opitversion"] = Application.ProductVersion.ToString();
                // Only drilling records whose diameter in millimetres matches at least one
                // borehole are sent. Borehole diameters are held in metres. For example, 0.0889 m
                // × 1000 = 88.9, which rounds to 89 and matches a record with Diameter 89. Holes
                // of every type, Ghost included, count for this match.
                parameters["driller"] = JsonConvert.SerializeObject(
                    (from x in DatabaseExtraction.getDrillingFromDB(Main)
                     where (from p in Main.getTerrain().BoreholesList
                            where (int)Math.Round((p.Diameter * 1000), 0) == x.Diameter
                            select p).Any()
                     select x).ToList());

                // Both updates run before ppv.mic is read, so the value sent reflects the current
                // design rather than an older calculation.
                Main.MyVibrationOptions.updateMyppv();
                Main.MyVibrationOptions.updateMICInfo();
                // The value is rounded to two decimals and any comma is turned into a dot, because
                // ToString follows the current culture. For example, 12.3467 gives "12.35" whether
                // the culture writes "12,35" or "12.35". The same Replace(",", ".") pattern recurs
                // for the decimals sent below.
                parameters["mic"] = Math.Round(Main.MyVibrationOptions.ppv.mic, 2).ToString().Replace(",", ".");

                parameters["melbemexUserList"] = melbemexCredentials ? "1" : "0";
                // Each electronic-path connection is converted by editPathToSave.toFile into its
                // saved form before being serialized as one JSON array.
                parameters["electronicPath"] = JsonConvert.SerializeObject((from x in Main.EditPath.Connections
                                                                            select editPathToSave.toFile(x)).ToList());

                // First throws InvalidOperationException when no selectedCurrency configuration
                // exists. That lands in the catch and stops the upload before anything is posted.
                string currency = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "selectedCurrency").stringValue;
                parameters["currency"] = currency;
                // The exchange rate comes from the currency fixer for the selected currency and is
                // made culture-neutral with the dot replacement.
                parameters["rate"] = Main.CurrencyFixer.getRate(currency).ToString().Replace(",", ".");
                parameters["extraCharge"] = JsonConvert.SerializeObject(Main.getTerrain().ExtraChargeData);
                parameters["extraInitiationSystem"] = JsonConvert.SerializeObject(Main.getTerrain().ExtraInitiationSystemData);
                parameters["mapAndStructures"] = JsonConvert.SerializeObject(MapInformationAndStructures.getJSON(Main));
                // The result of getCenterBlast is read as latitude at index 0 and longitude at
                // index 1. A list shorter than two throws ArgumentOutOfRangeException into the
                // catch.
                List<double> tempv = Attenuation.getCenterBlast(Main);
                parameters["latlng"] = JsonConvert.SerializeObject(new PHPCoordinates { lat = tempv[0], lng = tempv[1] });
                // Wraps the single blast volume in a one-element list of {val0, val1}. val0 is the
                // volume with a dot as the decimal mark, and val1 is the configured VolumeMet as
                // text.
                parameters["blastVolume"] = JsonConvert.SerializeObject((from x in new List<double>() { CalculateSurfaceAreaVolume.getBlastVolume(Main) } select new { val0 = x.ToString().Replace(",", "."), val1 = Main.getConfiguration().VolumeMet.ToString() }).ToList());

                // The tool is created on demand so that ListLines can be serialized. The new
                // instance is stored on the terrain and stays there after this call.
                if (Main.getTerrain().PolyLinesToolElectronic == null)
                    Main.getTerrain().PolyLinesToolElectronic = new PolyLinesToolElectronic(Main);
                parameters["electronicPolyTool"] = JsonConvert.SerializeObject(Main.getTerrain().PolyLinesToolElectronic.ListLines);
                // Both drag-flow lists go into one object so the server receives them under a
                // single field.
                parameters["dragConnectionScheme"] = JsonConvert.SerializeObject(new AuxDragConnectionScheme
                {
                    ListAuxDragFlow = Main.ListAuxDragFlow,
                    ListAuxDragFlow2 = Main.ListAuxDragFlow2,
                });

                // PHPMainClass is the main payload. Each list is set to empty first, so a blast
                // with no boreholes or detonators serializes to [] rather than null.
                PHPMainClass m = new PHPMainClass();
                m.boreholes = new List<PHPBorehole>();
                m.detonators = new List<PHPDetonator>();
                m.explosives = new List<PHPExplosive>();
                m.chargeRules = new List<PHPChargeRule>();
                m.connections = new List<PHPConnection>();
                m.decks = new List<PHPDecks>();

                // The design summary is a dash-joined string of burden, spacing, bench height, the
                // theoretical-volume flag and that volume. For burden 3.5, spacing 4, bench 12,
                // the flag on and volume 1500, it reads "3.5-4-12-1-1500".
                m.design = Main.TheoreticalBurden.ToString().Replace(",", ".") +
                    "-" + Main.TheoreticalSpacing.ToString().Replace(",", ".") +
                    "-" + Main.TheoreticalBenchHigh.ToString().Replace(",", ".") +
                    "-" + (Main.getConfiguration().UseVolumeTheoreticalyInputed ? "1" : "0") +
                    "-" + Main.getConfiguration().VolumeTheoreticalyInputed.ToString().Replace(",", ".");

                List<GeometricalZoneStructure> tempGeoZone = new List<GeometricalZoneStructure>();

                // Each geometrical zone is copied with its outline points and label. Its colour's
                // R, G and B go into a PHPVector3, and three volume values are each sent alongside
                // their own flag.
                for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                {
                    tempGeoZone.Add(new GeometricalZoneStructure
                    {
                        points = (from x in Main.getTerrain().GeometricalZone[i].points
                                  select new PHPVector3(x.X, x.Y, x.Z)).ToList(),
                        label = Main.getTerrain().GeometricalZone[i].label,
                        color = new PHPVector3(Main.getTerrain().GeometricalZone[i].mycolor.R, Main.getTerrain().GeometricalZone[i].mycolor.G, Main.getTerrain().GeometricalZone[i].mycolor.B),
                        blastVolume = Main.getTerrain().GeometricalZone[i].BlastVolume,
                        isBlastVolume = Main.getTerrain().GeometricalZone[i].IsBlastVolume,
                        blastVolumeExcluded = Main.getTerrain().GeometricalZone[i].BlastVolumeExcluded,
                        isBlastVolumeExcluded = Main.getTerrain().GeometricalZone[i].IsBlastVolumeExcluded,
                        blastVolumeToe = Main.getTerrain().GeometricalZone[i].BlastVolumeToe,
                        isBlastVolumeToe = Main.getTerrain().GeometricalZone[i].IsBlastVolumeToe,
                    });

                }
               



                // The zone list is embedded as a JSON string, so it is serialized a second time
                // when m itself is serialized.
                m.zoneInfo = JsonConvert.SerializeObject(tempGeoZone);

                // This is an alias of the live list, not a copy. The loop reads each borehole and
                // writes BoretrackMeasure on it in place.
                List<Borehole> boreholes = Main.getTerrain().BoreholesList;
                for (int i = 0; i < boreholes.Count; i++)
                {
                    Borehole b = boreholes[i];
                    // An empty list is set so that boretrackJson below always serializes to [] rather than
                    // null. Like the other null-fills in this method, this also modifies the live
                    // borehole.
                    if (b.BoretrackMeasure == null)
                        b.BoretrackMeasure = new List<Vector3>();
                    // Adds one PHPDecks entry per void segment. CylindricalChargeList is read with
                    // the same index j, so it must be at least as long as CylindricalVoidList;
                    // otherwise ArgumentOutOfRangeException stops the upload. DP carries the
                    // segment's position j.
                    for (int j = 0; j < b.CylindricalVoidList.Count; j++)
                    {
                        // DN falls back to "" when the void has no detonator or an unnamed one,
                        // and Fi becomes 1 or 0 from the charge's flag. DC repeats the
                        // borehole-level IsValidDetonatorAndCharge JSON on every deck entry of
                        // that hole.
                        m.decks.Add(new PHPDecks
                        {
                            Bid = 0,
                            BoId = 0,
                            BN = b.Number,
                            Ch = b.CylindricalChargeList[j].Charge,
                            CB = b.CylindricalChargeList[j].ChargeBulk,
                            CC = b.CylindricalChargeList[j].ChargeCartridge,
                            CCo = WinFormsGraphicsDevice.Class.General_Class.generalFunctions.colorToString(b.CylindricalChargeList[j].Color),
                            CL = b.CylindricalChargeList[j].Length,
                            DP = j,
                            DN = b.CylindricalVoidList[j].Detonator != null ? b.CylindricalVoidList[j].Detonator.Name != null ? b.CylindricalVoidList[j].Detonator.Name : "" : "",
                            Fi = b.CylindricalChargeList[j].IsFirstBorehole != false ? 1 : 0,
                            Id = 0,
                            St = b.CylindricalVoidList[j].Length,
                            DC = JsonConvert.SerializeObject(b.IsValidDetonatorAndCharge)
                        });
                    }
                    // The boretrack points become the JSON string sent as BD; the null fill above
                    // guarantees a list to read.
                    string boretrackJson = JsonConvert.SerializeObject((from x in b.BoretrackMeasure select new PHPVector3(x.X, x.Y, x.Z)).ToList());
                    // The per-hole explosive totals start from ExplosivesAndQuantities1, with
                    // quantities rounded to three decimals and the type sent as text.
                    List<nameAndQty> explosivesAndQuantities = (from x in b.ExplosivesAndQuantities1 select new nameAndQty { name = x.explosive.ExplosiveName, qty = Math.Round(x.totalExplosive, 3), mytype = x.explosive.TypeExplosive.ToString() }).ToList();
                    // Adds manually input charges. A quantity is added to an existing entry with
                    // the same explosive name, or a new entry is appended. For example, an entry E
                    // of 50.0 plus an input of E at 12.5 gives one E entry of 62.5. Inputs with no
                    // explosive are skipped.
                    for (int j = 0; j < b.InputedChargeList.Count; j++)
                    {
                        InputedChargeAuxiliar icl = b.InputedChargeList[j];
                        if (icl.Explosive != null)
                        {
                            // Merging is by explosive name only, so the type already stored on the
                            // first matching entry is kept.
                            if ((from x in explosivesAndQuantities where x.name == icl.Explosive.ExplosiveName select x).Any())
                                (from x in explosivesAndQuantities where x.name == icl.Explosive.ExplosiveName select x).First().qty += icl.Quantity;
                            else
                                explosivesAndQuantities.Add(new nameAndQty { name = icl.Explosive.ExplosiveName, qty = icl.Quantity, mytype = icl.Explosive.TypeExplosive.ToString() });
                        }
                    }
                    // Totals of zero or less are dropped. A Ghost borehole then sends an empty
                    // list whatever its charges are.
                    explosivesAndQuantities = (from x in explosivesAndQuantities where x.qty > 0 select x).ToList();
                    if (b.Type == typeOfBorehole.Ghost)
                        explosivesAndQuantities = new List<nameAndQty>();
                    string explosiveAndQty = JsonConvert.SerializeObject((from x in explosivesAndQuantities select x).ToList());

                    // Each deck slot is packed with short keys: connector name, detonator name,
                    // detonating time, mode and the Ordem order value.
                    string deck = (JsonConvert.SerializeObject((from x in b.Deck select new PHPHoleDeck
                    {
                        // A deck's Connector or Detonator may be null (a mode 3 deck has neither); a
                        // missing one is sent as "".
                        con = x.Connector == null ? "" : x.Connector.Name,
                        det = x.Detonator == null ? "" : x.Detonator.Name,
                        dt = x.detonatingTime,
                        mo = x.Mode,
                        or = x.Ordem
                    }).ToList()));
                    // Sends the auxiliary deck data (position, length and charge), which the
                    // detonator collection further down reads by the same index as Deck.
                    string deckAux = (JsonConvert.SerializeObject((from x in b.DecksAux select new PHPHoleDeckAux { pos = x.position, len = x.length, cha = x.charge }).ToList()));
                    // Each extra detonator sends its detonator's name and TimeInhole as the
                    // detonating time, plus its position both as a percentage and as a value.
                    // x.detonator must be set here, or NullReferenceException stops the upload.
                    string extraDets = JsonConvert.SerializeObject((from x in b.ExtraDetonators
                                                               select new PHPExtraDetonator
                                                               {
                                                                   DetonatorName = x.detonator.Name,
                                                                   positionPercent = x.positionInsidePercent,
                                                                   position = x.position,
                                                                   detonatingTime = x.detonator.TimeInhole
                                                               }).ToList());
                    //updateding complete description of charges:
                    List<completeChargeDescription> tempCompleteChargeDescription = new List<completeChargeDescription>(b.CompleteChargeDescription);
                    // Builds the list from a copy of CompleteChargeDescription, so the borehole's
                    // own list is not modified. Every entry appended here gets the original count
                    // as its index; for example, with 4 existing entries, all new ones are indexed
                    // 4.
                    b.InputedChargeList.ForEach(inputed =>
                    {
                        // A plain charge sends its explosive name and kilos rounded to three
                        // decimals. Its type is "deck" only when the explosive has the default
                        // type and is named DECK; otherwise it is the type's name.
                        // kilosPerCartridge is the explosive's Weight for cartridges and 1 for
                        // anything else.
                        if (inputed.GalrevelAccessory == null)
                        {
                            tempCompleteChargeDescription.Add(new completeChargeDescription()
                            {
                                explosiveName = inputed.Explosive.ExplosiveName,
                                index = b.CompleteChargeDescription.Count,
                                kilos = Math.Round(inputed.Quantity, 3),
                                type = inputed.Explosive.TypeExplosive == default(typeOfExplosive) && inputed.Explosive.ExplosiveName == "DECK" ? "deck" : inputed.Explosive.TypeExplosive.ToString(),
                                kilosPerCartridge = inputed.Explosive.TypeExplosive == typeOfExplosive.cartridge ? inputed.Explosive.Weight : 1,
                            });
                        }
                        else
                        {
                            // An accessory entry has no explosive and zero kilos; it carries the
                            // accessory object and its input quantity instead.
                            tempCompleteChargeDescription.Add(new completeChargeDescription()
                            {
                                explosiveName = "",
                                index = b.CompleteChargeDescription.Count,
                                kilos = 0,
                                type = "accessory",
                                kilosPerCartridge = 1,
                                accessories = inputed.GalrevelAccessory,
                                quantity = inputed.Quantity
                            });
                        }
                    });

                    // Short keys map the borehole fields, and the boolean flags are turned into 1
                    // or 0. The literal zeros and "" (BId, Ch, WCP, El, Id, ChC, ChG, Red, Pr, IC,
                    // ICE) are constant in every request. DiN is the drilling name, or the
                    // diameter in millimetres when that name is empty: 0.115 m gives "115".
                    // b.Drilling is dereferenced, so every borehole needs one.
                    m.boreholes.Add(new PHPBorehole
                    {
                        An = b.Angle,
                        Az = b.Azimuth,
                        BId = 0,
                        BN = b.BoretrackNumber,
                        Bu = b.Burden,
                        Ch = 0,
                        WCP = 0,
                        CR = b.ChargeRuleCode,
                        Co = b.Comment,
                        Di = b.Diameter,
                        El = 0,
                        Fi = b.FirstBorehole != false ? 1 : 0,
                        Id = 0,
                        La = b.Label,
                        La2 = b.Label2,
                        Le = b.Length,
                        Nu = b.Number,
                        PBX = b.PositionBurden.X,
                        PBY = b.PositionBurden.Y,
                        PBZ = b.PositionBurden.Z,
                        PSX = b.PositionSpacing.X,
                        PSY = b.PositionSpacing.Y,
                        PSZ = b.PositionSpacing.Z,
                        PX = b.Position.X,
                        PY = b.Position.Y,
                        PZ = b.Position.Z,
                        RN = b.LineNumber,
                        Sp = b.Spacing,
                        St = b.Stemming,
                        Sd = b.Subdrilling,
                        TE = b.getCharge,
                        Ty = b.Type.ToString(),
                        UBP = b.UseBurdenVectorPosition != false ? 1 : 0,
                        USP = b.UseSpacingVectorPostion != false ? 1 : 0,
                        WC = b.WaterColumn,
                        DN = b.InholeDetonator != null ? b.InholeDetonator.Name != null ? b.InholeDetonator.Name : "" : "",
                        BD = boretrackJson,
                        TEB = b.getChargeBulk,
                        TEC = b.getChargeCartridge,
                        EaQ = explosiveAndQty,
                        DT = (int)b.DetonatingTime,
                        BA = b.BoretrackAzimuth,
                        CF = b.Crushing,
                        ChC = 0,
                        ChG = 0,
                        Red = 0,
                        Pr = "",
                        De = deck,
                        DeA = deckAux,
                        ED = extraDets,
                        DiN = b.Drilling.Name == "" ? string.Format("{0:0}", Math.Round(b.Diameter * 1000, 0)) : b.Drilling.Name,
                        DiP = b.Drilling.Price,
                        GId = b.GlobalId,
                        IC = 0,
                        ICE = "",
                        Vo = b.getVolume,
                        CB = b.CalculateBurden != false ? 1 : 0,
                        STy = b.StemType.ToString(),
                        InCh = JsonConvert.SerializeObject(b.InputedChargeList),
                        Po = GetListOfPolygons(b),
                        DP = getDynamicFromHole(b),
                        CD = JsonConvert.SerializeObject(tempCompleteChargeDescription)
                    });
                }
                // The total charge covers all boreholes, Ghost ones included. It is formatted with
                // two decimals and a dot as the decimal mark.
                parameters["QTotalKG"] = string.Format("{0:0.00}", (from x in boreholes select x.getCharge).Sum()).Replace(",", ".");
                // The ignition type comes only from the first borehole that has an in-hole
                // detonator: Electronic gives "electronic", Cord gives "cord" and InHoleDelay
                // gives "nonel". Any other type, or no such borehole, leaves "".
                string Ignition = "";
                if (boreholes.Count > 0)
                {
                    if ((from x in boreholes where x.InholeDetonator != null select x).Any())
                    {
                        Borehole ok = (from x in boreholes where x.InholeDetonator != null select x).First();
                        if (ok.InholeDetonator.TypeDetonator == typeOfDetonator.Electronic)
                            Ignition = "electronic";
                        else if (ok.InholeDetonator.TypeDetonator == typeOfDetonator.Cord)
                            Ignition = "cord";
                        else if ((ok.InholeDetonator.TypeDetonator == typeOfDetonator.InHoleDelay) || (ok.InholeDetonator.TypeDetonator == typeOfDetonator.InHoleDelay))
                            Ignition = "nonel";
                    }
                }
                parameters["Ignition"] = Ignition;
                // The supervisor signature field reuses DbResponsible, which is also sent in
                // blastInformation.
                parameters["BlastSupervisorSign"] = Main.BlastInformation.DbResponsible;
                // The hole statistics below count only non-Ghost boreholes. With none left, the
                // diameter is "" and the other values are "0".
                parameters["NumberOfHoles"] = (from x in boreholes where x.Type != typeOfBorehole.Ghost select x).Count().ToString();
                // Finds the most common diameter. Each hole is paired with the number of holes
                // within 0.001 m of its diameter, and the highest count wins; on ties, the first
                // hole in list order wins. The result is shown in mm. For example, 0.089, 0.089
                // and 0.102 give counts 2, 2 and 1, so the result is "89.00".
                parameters["HoleDiameterMM"] = (from x in boreholes where x.Type != typeOfBorehole.Ghost select x).Any() ? string.Format("{0:0.00}", (from x in boreholes where x.Type != typeOfBorehole.Ghost select new { x = x, counter = (from p in boreholes where (p.Type != typeOfBorehole.Ghost) && Math.Abs(p.Diameter - x.Diameter) < 0.001f select p).Count() }).OrderByDescending(x => x.counter).First().x.Diameter * 1000).Replace(",", ".") : "";
                // Average burden of the non-Ghost holes, with two decimals.
                parameters["ContinuedM"] = (from x in boreholes where x.Type != typeOfBorehole.Ghost select x).Any() ? string.Format("{0:0.00}", (from x in boreholes where x.Type != typeOfBorehole.Ghost select x).Average(x => x.Burden)).Replace(",", ".") : "0";
                // Average spacing of the non-Ghost holes, with two decimals.
                parameters["HoleIntervalM"] = (from x in boreholes where x.Type != typeOfBorehole.Ghost select x).Any() ? string.Format("{0:0.00}", (from x in boreholes where x.Type != typeOfBorehole.Ghost select x).Average(x => x.Spacing)).Replace(",", ".") : "0";
                // Average realLength of the non-Ghost holes, so the depth follows that method
                // rather than the raw Length field.
                parameters["HoleDepthM"] = (from x in boreholes where x.Type != typeOfBorehole.Ghost select x).Any() ? string.Format("{0:0.00}", (from x in boreholes where x.Type != typeOfBorehole.Ghost select x).Average(x => x.realLength())).Replace(",", ".") : "0";
                // Total drilled metres, as the sum of realLength over non-Ghost holes.
                parameters["DuringDrillingM"] = (from x in boreholes where x.Type != typeOfBorehole.Ghost select x).Any() ? string.Format("{0:0.00}", (from x in boreholes where x.Type != typeOfBorehole.Ghost select x).Sum(x => x.realLength())).Replace(",", ".") : "0";

                // The detonator list starts from catalogue entries whose name matches a surface
                // connection's or an in-hole detonator's name. The loops that follow add detonator
                // objects used in the design that are not yet listed, checking by name. Every
                // connection must have a Detonator, since its Name is read without a check.
                List<Detonator> detonators = (from x in Main.AllDetonators where (from p in Main.getTerrain().ListConnections where p.Detonator.Name == x.Name select p).Any() || (from p in Main.getTerrain().BoreholesList where p.InholeDetonator != null select p).Where(p => p.InholeDetonator.Name == x.Name).Any() select x).ToList();
                for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++)
                {
                    if (!(from x in detonators where x.Name == Main.getTerrain().ListConnections[i].Detonator.Name select x).Any())
                    {
                        detonators.Add(Main.getTerrain().ListConnections[i].Detonator);
                    }
                }

                List<Detonator> detonatorsInTheDecksAUX = new List<Detonator>();

                // Collects deck, extra and in-hole detonators. A Deck slot is read only while j is
                // also within DecksAux, so slots beyond DecksAux's length are ignored. The mode
                // decides what is taken: 0 takes the connector, 1 and 3 the detonator, and 2 both;
                // any other mode adds nothing.
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    for (int j = 0; j < Main.getTerrain().BoreholesList[i].Deck.Count; j++)
                    {
                        if (j < Main.getTerrain().BoreholesList[i].DecksAux.Count)
                        {
                            switch (Main.getTerrain().BoreholesList[i].Deck[j].Mode)
                            {
                                case 0: detonatorsInTheDecksAUX.Add(Main.getTerrain().BoreholesList[i].Deck[j].Connector); break;
                                case 1: detonatorsInTheDecksAUX.Add(Main.getTerrain().BoreholesList[i].Deck[j].Detonator); break;
                                case 2:
                                    detonatorsInTheDecksAUX.Add(Main.getTerrain().BoreholesList[i].Deck[j].Detonator);
                                    detonatorsInTheDecksAUX.Add(Main.getTerrain().BoreholesList[i].Deck[j].Connector); break;
                                case 3: detonatorsInTheDecksAUX.Add(Main.getTerrain().BoreholesList[i].Deck[j].Detonator); break;
                            }
                        }
                    }
                    // Extra detonators are added unfiltered here; nulls and repeated names are
                    // removed by the check in the foreach below.
                    detonatorsInTheDecksAUX.AddRange((from x in Main.getTerrain().BoreholesList[i].ExtraDetonators select x.detonator).ToList());
                    // The in-hole detonator is added directly when its name is not listed yet.
                    if (Main.getTerrain().BoreholesList[i].InholeDetonator != null && !(from x in detonators where x.Name == Main.getTerrain().BoreholesList[i].InholeDetonator.Name select x).Any())
                    {
                        detonators.Add(Main.getTerrain().BoreholesList[i].InholeDetonator);
                    }
                }
                // Null entries, such as a missing connector or detonator on a deck, are skipped,
                // and names already present are not added again.
                foreach (var item in detonatorsInTheDecksAUX)
                    if (item != null && !(from x in detonators where x.Name == item.Name select x).Any())
                        detonators.Add(item);
                // Every collected detonator becomes a PHPDetonator. Its colour is converted to
                // text, and TimeSurface goes out under the name TimerSurface.
                for (int i = 0; i < detonators.Count; i++)
                {
                    Detonator d = detonators[i];
                    m.detonators.Add(new PHPDetonator
                    {
                        Color = WinFormsGraphicsDevice.Class.General_Class.generalFunctions.colorToString(d.Color),
                        Id = 0,
                        Length = d.Length,
                        Name = d.Name,
                        Price = d.Price,
                        Scatter = d.Scatter,
                        TimeInhole = d.TimeInhole,
                        TimerSurface = d.TimeSurface,
                        Type = d.TypeDetonator.ToString(),
                        BlastPlanId = 0,
                        gramature = d.Gramature
                    });
                }

                // Only charge rules whose Code is used by some borehole are sent. Each rule's
                // Explosive must be set, since its name is read here and again when collecting
                // explosives.
                List<ChargeRule> ChargeRules = (from x in Main.AllChargeRules where (from p in Main.getTerrain().BoreholesList where p.ChargeRuleCode == x.Code select p).Any() select x).ToList();
                for (int i = 0; i < ChargeRules.Count; i++)
                {
                    ChargeRule rp = ChargeRules[i];
                    // Metric is sent as 1 or 0, and the accessories become JSON, or "" when
                    // absent.
                    m.chargeRules.Add(new PHPChargeRule
                    {
                        BlastPlanId = 0,
                        Code = rp.Code,
                        DeckPosition = rp.DeckNumber,
                        ExplosiveId = 0,
                        ExplosiveName = rp.Explosive.ExplosiveName,
                        Id = 0,
                        Metric = rp.Metric != false ? 1 : 0,
                        Name = rp.RuleName,
                        Qty = rp.Qty,
                        accessories = rp.GalrevelAccessories == null ? "" : JsonConvert.SerializeObject(rp.GalrevelAccessories),
                    });
                }
                // The explosives list starts from catalogue entries named by the selected charge
                // rules. It then gains inputed-charge explosives and rule explosives that are not
                // yet present by name.
                List<Explosives> explosives = (from x in Main.AllExplosives where (from p in ChargeRules where p.Explosive.ExplosiveName == x.ExplosiveName select p).Any() select x).ToList();
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    for (int j = 0; j < Main.getTerrain().BoreholesList[i].InputedChargeList.Count; j++)
                    {
                        InputedChargeAuxiliar icl = Main.getTerrain().BoreholesList[i].InputedChargeList[j];
                        // A null explosive is compared as "" and then skipped by the null check,
                        // so only real explosive objects are added.
                        if (!(from x in explosives where x.ExplosiveName == (icl.Explosive?.ExplosiveName ?? "") select x).Any())
                        {
                            if (icl.Explosive != null)
                                explosives.Add(icl.Explosive);
                        }
                    }
                    // Every catalogue rule with the borehole's code is visited, and each explosive
                    // not yet listed by name is added.
                    if ((from x in Main.AllChargeRules where x.Code == Main.getTerrain().BoreholesList[i].ChargeRuleCode select x).Any())
                    {
                        foreach (ChargeRule cr in (from x in Main.AllChargeRules where x.Code == Main.getTerrain().BoreholesList[i].ChargeRuleCode select x))
                        {
                            if (!(from x in explosives where x.ExplosiveName == cr.Explosive.ExplosiveName select x).Any())
                            {
                                explosives.Add(cr.Explosive);
                            }
                        }
                    }
                }
               

                for (int i = 0; i < explosives.Count; i++)
                {
                    Explosives e = explosives[i];
                    
                   

                    // Null entries are skipped rather than sent.
                    if (e != null)
                    {
                        m.explosives.Add(new PHPExplosive
                        {
                            BlastPlanId = 0,
                            Density = e.Density,
                            Id = 0,
                            Length = e.Length,
                            Name = e.ExplosiveName,
                            Price = e.Price,
                            Rws = e.Rws,
                            Type = e.TypeExplosive.ToString(),
                            Weight = e.Weight,
                            Width = e.Width,
                            Crushing = e.Crushing,
                            VoD = e.VoD,
                            EfEnergy = e.EffectiveEnergy
                        });
                    }
                }
                // Each surface connection refers to its two boreholes by Number and to its
                // detonator by name. Borehole1, Borehole2 and Detonator must all be set.
                List<Connection> conns = Main.getTerrain().ListConnections;
                for (int i = 0; i < conns.Count; i++)
                {
                    Connection f = conns[i];
                    m.connections.Add(new PHPConnection
                    {
                        BId = 0,
                        B1 = f.Borehole1.Number,
                        B2 = f.Borehole2.Number,
                        Ch = 0,
                        Cto = 0,
                        DId = 0,
                        DN = f.Detonator.Name,
                        El = 0,
                        Id = 0
                    });
                }


                // The blast date is sent as Date.ToString(), which depends on the culture. It is
                // also split into day, month and year and an h:m:s string without zero padding;
                // for example, 9:05:00 becomes "9:5:0".
                PHPBlastInformation bi = new PHPBlastInformation();
                bi.BlastPlanId = 0;
                bi.Comments = Main.BlastInformation.Comments;
                bi.Country = Main.BlastInformation.Country;
                bi.Date = Main.BlastInformation.Date.ToString();
                bi.DbResponsible = Main.BlastInformation.DbResponsible;
                bi.day = Main.BlastInformation.Date.Day.ToString();
                bi.Id = 0;
                bi.Location = Main.BlastInformation.Location;
                bi.Shotfirer = Main.BlastInformation.Shotfirer;
                bi.SiteName = Main.BlastInformation.SiteName;
                bi.hour = Main.BlastInformation.Date.Hour.ToString() + ":" + Main.BlastInformation.Date.Minute.ToString() + ":" + Main.BlastInformation.Date.Second.ToString();
                bi.month = Main.BlastInformation.Date.Month.ToString();
                bi.year = Main.BlastInformation.Date.Year.ToString();
                // useBlastMat is 1 when the blasting-mat checkbox in the UI is ticked.
                bi.useBlastMat = Main.getCheckboxUseBlastingMat() ? 1 : 0;

                m.blastInformation = bi;

                // Null crest or toe lists are replaced on the live CrestAndToe before serializing,
                // so the value sent is [] rather than null.
                if (Main.getTerrain().CrestAndToe.Crest == null)
                    Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                string crestS = JsonConvert.SerializeObject((from x in Main.getTerrain().CrestAndToe.Crest select new PHPVector3(x.X, x.Y, x.Z)).ToList());
                if (Main.getTerrain().CrestAndToe.Toe == null)
                    Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                string ToeS = JsonConvert.SerializeObject((from x in Main.getTerrain().CrestAndToe.Toe select new PHPVector3(x.X, x.Y, x.Z)).ToList());

                // Rulers, extra costs and detonating-cord data are turned into strings here and
                // stored in the general information block below.
                string rulerInfoS = JsonConvert.SerializeObject(rulerToSave.toBeSaved(Main.getTerrain().RulerList));
                string extracostsS = JsonConvert.SerializeObject(Main.getTerrain().ExtraCosts);
                string DetCord = getDetonatingCord();

                PHPBlastGeneralInformation bgi = new PHPBlastGeneralInformation();

                // The bench level, inclination and azimuth come from the bench bottom object.
                bgi.BenchAltitud = Main.getBenchBottom().Level;
                bgi.BenchAngle = Main.getBenchBottom().Inclination;
                bgi.BenchAzimuth = Main.getBenchBottom().Azimuth;
                bgi.BlastPlanId = 0;
                // CenterOfBlast is used only when it holds at least three values; otherwise all
                // three centre coordinates are 0.
                bgi.CenterX = Main.getTerrain().CenterOfBlast.Count >= 3 ? Main.getTerrain().CenterOfBlast[0] : 0;
                bgi.CenterY = Main.getTerrain().CenterOfBlast.Count >= 3 ? Main.getTerrain().CenterOfBlast[1] : 0;
                bgi.CenterZ = Main.getTerrain().CenterOfBlast.Count >= 3 ? Main.getTerrain().CenterOfBlast[2] : 0;
                bgi.Crest = crestS;
                bgi.Toe = ToeS;
                bgi.Id = 0;
                // getInitialCoordinates is called once per axis, and its result is read as an X,
                // Y, Z triple.
                bgi.InitialX = Main.getConfiguration().getInitialCoordinates()[0];
                bgi.InitialY = Main.getConfiguration().getInitialCoordinates()[1];
                bgi.InitialZ = Main.getConfiguration().getInitialCoordinates()[2];
                // The application version is sent both here and as the opitversion parameter.
                bgi.version = Application.ProductVersion.ToString();
                bgi.allMeasures = rulerInfoS;
                bgi.extracosts = extracostsS;
                bgi.detonatingCord = DetCord;

                m.blastGeneralInformation = bgi;

                // A default RockProperties is created and kept on Main when none exists, so the
                // block below always has an object to read.
                if (Main.RockProperties == null)
                    Main.RockProperties = new RockProperties(Main);

                // Holds both static and dynamic rock values; the dynamic compressive, confined,
                // Poisson and tensile figures go out under the shorter field names.
                m.rockProperties = new PHPRockProperties
                {
                    BlastPlanId = 0,
                    Compressive = Main.RockProperties.Compressive,
                    density = Main.RockProperties.Density,
                    Id = 0,
                    RockFator = Main.RockProperties.RockFactor,
                    RockName = Main.RockProperties.RockName,
                    Young = Main.RockProperties.Young,
                    CompressiveStrength = Main.RockProperties.DynamicCompresive, //Compressive
                    Confined = Main.RockProperties.DynamicConfined, //confined
                    Poisson = Main.RockProperties.PoissonsRatios,//poisson
                    Tensile = Main.RockProperties.DynamicTensile//tensile
                };

                // Each drawn point is reduced to its circle radius and sphere centre.
                List<GeometricDrawsPoints> pointsDrawsGeometrical = (from x in Main.getTerrain().GeometricalPoints
                                                                     select new GeometricDrawsPoints
                                                                     {
                                                                         CircleRadio = x.circleRadio,
                                                                         Position = new GeometricDrawsPoints.myVector3
                                                                         {
                                                                             X = x.sphere.Position.X,
                                                                             Y = x.sphere.Position.Y,
                                                                             Z = x.sphere.Position.Z
                                                                         }
                                                                     }).ToList();
                // Points are dropped from the end until the JSON text is at most 65000 characters.
                // Each pass serializes the whole list again, so the points that remain are the
                // earliest ones.
                while (JsonConvert.SerializeObject(pointsDrawsGeometrical).Length > 65000)
                    pointsDrawsGeometrical.RemoveAt(pointsDrawsGeometrical.Count - 1);
                m.geometricalDrawPoints = new PHPGeometricalDrawPoints()
                {
                    BlastPlanId = 0,
                    Id = 0,
                    json = JsonConvert.SerializeObject(pointsDrawsGeometrical)
                };

                // Each drawn line is sent as the centres of its two endpoint spheres plus the
                // arrow flag, trimmed to the same 65000-character limit.
                List<GeometricDrawLines> linesDrawsGeometrical = (from x in Main.getTerrain().GeometricalLines
                                                                  select new GeometricDrawLines
                                                                  {
                                                                      Position1 = new GeometricDrawLines.myVector3
                                                                      {
                                                                          X = x.p1.sphere.Position.X,
                                                                          Y = x.p1.sphere.Position.Y,
                                                                          Z = x.p1.sphere.Position.Z
                                                                      },
                                                                      Position2 = new GeometricDrawLines.myVector3
                                                                      {
                                                                          X = x.p2.sphere.Position.X,
                                                                          Y = x.p2.sphere.Position.Y,
                                                                          Z = x.p2.sphere.Position.Z
                                                                      },
                                                                      UseArrow = x.ArrowLine
                                                                  }).ToList();
                while (JsonConvert.SerializeObject(linesDrawsGeometrical).Length > 65000)
                    linesDrawsGeometrical.RemoveAt(linesDrawsGeometrical.Count - 1);
                m.geometricalDrawLines = new PHPGeometricalDrawLines()
                {
                    BlastPlanId = 0,
                    Id = 0,
                    json = JsonConvert.SerializeObject(linesDrawsGeometrical)
                };

                // The offset lists are filled only when vectorsAndNumber has entries. Otherwise an
                // object whose lists are all null is sent.
                boreholesOffSetToSave boreholesOffsets = new boreholesOffSetToSave();
                if (Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber != null &&
                    Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber.Count > 0)
                {
                    boreholesOffsets.Borehole1 = new List<boreholesOffSetToSave.myVector3>();
                    boreholesOffsets.Borehole2 = new List<boreholesOffSetToSave.myVector3>();
                    boreholesOffsets.BoreholeLineNumber = new List<int>();
                    boreholesOffsets.BoreholeNumber = new List<int>();
                    boreholesOffsets.BoreholeStart = new List<boreholesOffSetToSave.myVector3>();
                    boreholesOffsets.OffSet1 = new List<boreholesOffSetToSave.myVector3>();
                    boreholesOffsets.OffSet2 = new List<boreholesOffSetToSave.myVector3>();
                    // Each vectorsAndNumber entry adds one item to each of the five parallel
                    // lists, so they share an index.
                    for (int i = 0; i < Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber.Count; i++)
                    {
                        boreholesOffsets.Borehole1.Add(new boreholesOffSetToSave.myVector3
                        {
                            X = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v1.X,
                            Y = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v1.Y,
                            Z = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v1.Z,
                        });
                        boreholesOffsets.Borehole2.Add(new boreholesOffSetToSave.myVector3
                        {
                            X = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v2.X,
                            Y = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v2.Y,
                            Z = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v2.Z,
                        });
                        boreholesOffsets.BoreholeStart.Add(new boreholesOffSetToSave.myVector3
                        {
                            X = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].vStart.X,
                            Y = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].vStart.Y,
                            Z = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].vStart.Z,
                        });
                        boreholesOffsets.BoreholeLineNumber.Add(Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].boreholeLineNumber);
                        boreholesOffsets.BoreholeNumber.Add(Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].boreholeNumber);
                    }
                    // Each offSets entry is read at [0] and [1], so each must hold at least two
                    // vectors; these fill OffSet1 and OffSet2.
                    for (int i = 0; i < Main.getTerrain().LineBoreholesOffSet.offSets.Count; i++)
                    {
                        boreholesOffsets.OffSet1.Add(new boreholesOffSetToSave.myVector3
                        {
                            X = Main.getTerrain().LineBoreholesOffSet.offSets[i][0].X,
                            Y = Main.getTerrain().LineBoreholesOffSet.offSets[i][0].Y,
                            Z = Main.getTerrain().LineBoreholesOffSet.offSets[i][0].Z,
                        });
                        boreholesOffsets.OffSet2.Add(new boreholesOffSetToSave.myVector3
                        {
                            X = Main.getTerrain().LineBoreholesOffSet.offSets[i][1].X,
                            Y = Main.getTerrain().LineBoreholesOffSet.offSets[i][1].Y,
                            Z = Main.getTerrain().LineBoreholesOffSet.offSets[i][1].Z,
                        });
                    }
                }
                // Unlike the drawing lists, an oversized offset set is not trimmed. It is replaced
                // whole by an empty object.
                if (JsonConvert.SerializeObject(boreholesOffsets).Length > 65000)
                    boreholesOffsets = new boreholesOffSetToSave();

                m.offSetBoreholes = new PHPOffSetBoreholes()
                {
                    BlastPlanId = 0,
                    Id = 0,
                    json = JsonConvert.SerializeObject(boreholesOffsets)
                };

                // A null fragmentation list becomes empty, and an oversized one is replaced by an
                // empty list rather than trimmed. Main.ListFragmentation itself is left unchanged.
                List<Fragmentation> fraganalise = Main.ListFragmentation;
                if (fraganalise == null)
                    fraganalise = new List<Fragmentation>();
                if (JsonConvert.SerializeObject(fraganalise).Length > 65000)
                    fraganalise = new List<Fragmentation>();
                m.fragmentationAnalise = new PHPFragmentationAnalise()
                {
                    BlastPlanId = 0,
                    Id = 0,
                    json = JsonConvert.SerializeObject(fraganalise)
                };

                // Everything gathered into m travels as the single json form field.
                string json = JsonConvert.SerializeObject(m);
                parameters["json"] = json;
                // Reopens the binary terrain file for reading; the upload reads it from this
                // stream.
                fs = File.Open(pathTemp, FileMode.Open);


                // The temppdf folder is created if needed and then emptied of all files and
                // subfolders, so only this call's PDF remains there.
                if (!Directory.Exists(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\temppdf"))
                    Directory.CreateDirectory(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\temppdf");

                var di = new DirectoryInfo(System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\temppdf");
                foreach (FileInfo file in di.GetFiles())
                {
                    file.Delete();
                }
                foreach (DirectoryInfo subDirectory in di.GetDirectories())
                {
                    subDirectory.Delete(true);
                }
                // The file name comes from the current local time with colons and slashes removed.
                // Its format follows the culture, so it may still contain spaces or other
                // separators.
                String pathpdf = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\temppdf\\" + DateTime.Now.ToString().Replace(":", "").Replace("/", "") + ".pdf";

                if (File.Exists(pathpdf))
                    File.Delete(pathpdf);
                // generatePDF writes the report to pathpdf using the caller's print options, with
                // the blast name as a label. The file is then opened for upload.
                createPDF c = new createPDF();
                c.generatePDF(Main, printOptions, pathpdf, "Blast Id: " + blastName);
                fs2 = File.Open(pathpdf, FileMode.Open);

                // There are two multipart files: the binary terrain under the field "file",
                // labelled text/plain, and the PDF under "filepdf".
                UploadFile[] files = new UploadFile[] {
                new UploadFile {
                    Name = "file",
                    Filename = Path.GetFileName(pathTemp),
                    ContentType = "text/plain",
                    Stream = fs
                },
                new UploadFile {
                    Name = "filepdf",
                    Filename = Path.GetFileName(pathpdf),
                    ContentType = "application/pdf",
                    Stream = fs2
                }
            };
                // The endpoint is built from the serverAddress configuration; First throws if that
                // entry is missing, and the catch records the message.
                var url = (from x in DatabaseExtraction.getAllConfigurations() where x.configName == "serverAddress" select x).First().stringValue + "//APIBlasts.php?p=update";

                // With the hololens option on, a lighter terrain is added. It is built from a
                // random sample of vertices (20000 as the size argument) plus every borehole
                // collar position, then triangulated again.
                if (Main.hololensChecked())
                {
                    parameters["useHololens"] = "useHololens";
                    List<Vector3> pointsForHollens = RandomSample.getSample((from x in Main.getTriangulation().getVertexs() select x.getPosition()).ToList(), 20000);

                    if (Main.getTerrain().BoreholesList.Count > 0)
                    {
                        pointsForHollens.AddRange((from x in Main.getTerrain().BoreholesList select x.Position).ToList());
                    }
                    WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure.ListVector3AndIndex tempListTriangulation = TriangulationOperations.getTriangulation(pointsForHollens);


                    List<PHPTriangles> tempIndices = new List<PHPTriangles>();
                    // The flat index list is grouped in threes into triangles, so its count must
                    // be a multiple of 3.
                    for (int i = 0; i < tempListTriangulation.indices.Count; i += 3)
                        tempIndices.Add(new PHPTriangles(tempListTriangulation.indices[i], tempListTriangulation.indices[i + 1], tempListTriangulation.indices[i + 2]));
                    phpHololensTerrain phpHololens = new phpHololensTerrain
                    {
                        points = (from x in tempListTriangulation.vertices select new PHPVector3(x.X, x.Y, x.Z)).ToList(),
                        triangles = tempIndices
                    };
                    // The bottom and top colours come from the configuration's down and up
                    // colours, stored as R, G and B in a PHPVector3.
                    phpHololens.colorDown = new PHPVector3(Main.getConfiguration().getDownColor().R, Main.getConfiguration().getDownColor().G, Main.getConfiguration().getDownColor().B);
                    phpHololens.colorTop = new PHPVector3(Main.getConfiguration().getUpColor().R, Main.getConfiguration().getUpColor().G, Main.getConfiguration().getUpColor().B);
                    // Coordinates are rounded to three decimals to shorten the JSON, so 12.34567
                    // is sent as 12.346.
                    phpHololens.points = (from x in phpHololens.points select new PHPVector3(Math.Round(x.X, 3), Math.Round(x.Y, 3), Math.Round(x.Z, 3))).ToList();

                    string tempHollensJson = JsonConvert.SerializeObject(phpHololens);

                    parameters["hololensTerrain"] = tempHollensJson;
                }
                else
                {
                    // Without hololens, the server gets the "dontUse" marker and no
                    // hololensTerrain field.
                    parameters["useHololens"] = "dontUse";
                }


                // UploadFiles posts the files and parameters to the URL. Its byte reply is decoded
                // as ASCII into resultUpdateBlast, which callers read as the outcome.
                byte[] data = UploadFiles(url, files, parameters);
                WebServices.resultUpdateBlast = Encoding.ASCII.GetString(data);



                // Errors while closing are swallowed, so a finished upload still reports the
                // server's reply. The temp stream was already closed after serialization.
                try
                {
                    fs.Close();
                    temp.Close();
                    fs2.Close();
                }
                catch { }
            }
            catch (Exception e)
            {
                // On any failure only the exception message is stored. Each stream is then closed
                // in its own try, so a null or failing stream does not stop the others from being
                // closed. Files already written stay on disk.
                WebServices.resultUpdateBlast = e.Message;
                try
                {
                    temp.Close();
                }
                catch { }
                try
                {
                    fs.Close();
                }
                catch { }
                try
                {
                    fs2.Close();
                }
                catch { }
            }
        }
    }
}
