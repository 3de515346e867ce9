/*
 * Packages the open blast design and posts it, together with a freshly generated PDF report, to
 * the server named by the "serverAddress" configuration. The terrain triangulation and its layers
 * are binary-serialized into a temp file. Most other data goes into form fields, as plain values
 * or JSON strings, and one large PHPMainClass object holds boreholes, decks, detonators, charge
 * rules, explosives, connections, blast information, rock properties and drawing aids under the
 * "json" field. Both files are reopened as streams and handed with the fields to UploadFiles. The
 * response text, or an exception message, is left in WebServices.resultCreateBlast for the caller.
 * Along the way, missing pieces of Main's state are filled with defaults that stay after the call.
 */
using Microsoft.Xna.Framework;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.MathematicalAndLogicalClass;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.Triangulation;
using WinFormsGraphicsDevice.Class.Triangulation.MyTriangulationStructure;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;
using static WinFormsGraphicsDevice.Class.SaveFiles.boreholesOffSetToSave;
using static WinFormsGraphicsDevice.Class.SaveFiles.createPDF;

namespace WinFormsGraphicsDevice.Class.WebServices.WebPHP
{
    public partial class PhpComunication
    {
        /// <summary>
        /// Runs synchronously, returns nothing and reports its outcome only through
        /// WebServices.resultCreateBlast. webProject.Name is rewritten on the caller's object, not
        /// on a copy. melbemexCredentials only becomes the "1"/"0" melbemexUserList field, and
        /// printOptions only shapes the PDF report.
        /// </summary>
        public void uploadBlastForServer(string blastName, WebProject webProject, bool melbemexCredentials, string blastExtraOptions, printOptions printOptions)
        {
            // Both streams are declared outside the try so the catch block can close them. If the
            // failure happens before a stream is opened, it is still null, and the Close call's
            // NullReferenceException is swallowed by its own empty catch.
            FileStream objFileStream = null;
            FileStream pdfFileStream = null;
            try
            {
                // Every "&" becomes "and" before the names are posted, so "Pit A & B" is sent as
                // "Pit A and B".
                blastName = blastName.Replace("&", "and");
                webProject.Name = webProject.Name.Replace("&", "and");
                // The temp file has a fixed path, so each upload replaces the previous one. If the
                // folder under LocalApplicationData does not exist, the FileStream constructor
                // throws and the catch records the message.
                String filePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\tempOpit";
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
                // This stream is opened for writing only, and it is closed once the terrain object
                // is serialized.
                objFileStream = new FileStream(filePath,
                    FileMode.Create);
                List<PHPVector3> points = new List<PHPVector3>();
                // Vertex positions are converted to PHPVector3 so the serialized object carries
                // plain coordinates rather than XNA vectors. The empty list created on the line
                // above is replaced at once.
                points = Main.getTriangulation().getVertexs().Select(x => x.getPosition()).Select(x => new PHPVector3(x.X, x.Y, x.Z)).ToList();
                PHPTerrainAndLayers phptl = new PHPTerrainAndLayers();
                phptl.points = points;
                // The index list and the layer data are assigned by reference from the
                // triangulation, so the serialized file reflects their state at this moment.
                phptl.index = Main.getTriangulation().getIndex();
                phptl.LayerConfiguration = Main.getTriangulation().LayerConfiguration;
                phptl.indexLayer = Main.getTriangulation().indexLayer;
                // pointsLayer is a list of point lists, one inner list per layer. Each inner list
                // is converted separately so the nesting is kept.
                phptl.pointsLayer = Main.getTriangulation().pointsLayer.Select(
                    (x) =>
                    {
                        return x.Select(p => new PHPVector3(p.X, p.Y, p.Z)).ToList();
                    }).ToList();
                // BinaryFormatter writes the .NET binary format, so the server receives that
                // format rather than JSON. Every type reachable from PHPTerrainAndLayers must be
                // marked serializable, or Serialize throws and the catch records the message.
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(objFileStream, phptl);
                // Closing here flushes the whole object to disk. The same path is reopened for
                // reading just before the upload.
                objFileStream.Close();
                // Holds every form field sent with the files. The keys are the field names the
                // server reads.
                NameValueCollection postParas = new NameValueCollection();
                postParas["jalberenId"] = Main.getConfiguration().JalberenBlastId;
                postParas["project"] = webProject.Name;
                postParas["owner"] = webProject.Owner;
                postParas["user"] = Main.getUsuario().Login;
                postParas["blast"] = blastName;
                postParas["blastExtraOptions"] = blastExtraOptions;
                postParas["opitversion"] = Application.ProductVersion.ToString();
                // Keeps only the database drilling records whose Diameter equals some borehole's
                // diameter in metres, scaled to whole millimetres. For example, a hole of 0.089
                // gives Math.Round(89.0) = 89, so a record with Diameter 89 is sent and one with
                // 90 is not.
                postParas["driller"] = JsonConvert.SerializeObject(DatabaseExtraction.getDrillingFromDB(Main).Where(x => Main.getTerrain().BoreholesList.Any(p => (int)Math.Round(p.Diameter * 1000, 0) == x.Diameter)).ToList());
                // Both updates must run before ppv.mic is read, so the posted value matches the
                // current design rather than a stale one.
                Main.MyVibrationOptions.updateMyppv();
                Main.MyVibrationOptions.updateMICInfo();
                // The value is rounded to two decimals, and any comma is replaced by a dot. Under
                // a comma-decimal culture, 12.3456 formats as "12,35" and is sent as "12.35". The
                // same replacement recurs for every numeric field below.
                postParas["mic"] = Math.Round(Main.MyVibrationOptions.ppv.mic, 2).ToString().Replace(",", ".");
                postParas["melbemexUserList"] = melbemexCredentials ? "1" : "0";
                // Each path connection is converted by editPathToSave.toFile, and the list is sent
                // as one JSON array.
                postParas["electronicPath"] = JsonConvert.SerializeObject(Main.EditPath.Connections.Select(x => editPathToSave.toFile(x)).ToList());
                postParas["extraCharge"] = JsonConvert.SerializeObject(Main.getTerrain().ExtraChargeData);
                postParas["extraInitiationSystem"] = JsonConvert.SerializeObject(Main.getTerrain().ExtraInitiationSystemData);
                // This field is already JSON text, built by MapInformationAndStructures from Main,
                // so it is stored without further serialization.
                postParas["mapAndStructures"] = Elements_Class.MapInformationAndStructures.getJSON(Main);
                // The code reads the first entry as latitude and the second as longitude. A list
                // shorter than two throws ArgumentOutOfRangeException, which ends the upload
                // through the outer catch.
                List<double> latlng = Attenuation.getCenterBlast(Main);
                postParas["latlng"] = JsonConvert.SerializeObject(new PHPCoordinates() { lat = latlng[0], lng = latlng[1] });
                // The tool is created on demand so that ListLines can be serialized below. The new
                // instance is stored on the terrain and stays there after this call.
                if (Main.getTerrain().PolyLinesToolElectronic == null)
                {
                    Main.getTerrain().PolyLinesToolElectronic = new Elements_Class.DetonatorAndConnections.PolyLinesToolElectronic(Main);
                }
                // The single volume is wrapped in a one-element list and projected to an anonymous
                // object, so the JSON is an array holding one object, such as
                // [{"val0":"1234.5","val1":"…"}]. Here val1 is the configured VolumeMet as text.
                postParas["blastVolume"] =
                    JsonConvert.SerializeObject(new List<double>() { CalculateSurfaceAreaVolume.getBlastVolume(Main) }.Select(
                        x => new { val0 = x.ToString().Replace(",", "."), val1 = Main.getConfiguration().VolumeMet.ToString() }));
                postParas["electronicPolyTool"] = JsonConvert.SerializeObject(Main.getTerrain().PolyLinesToolElectronic.ListLines);
                postParas["dragConnectionScheme"] = JsonConvert.SerializeObject(new AuxDragConnectionScheme()
                {
                    ListAuxDragFlow = Main.ListAuxDragFlow,
                    ListAuxDragFlow2 = Main.ListAuxDragFlow2
                });
                // The currency defaults to "EUR" and is overridden by the stringValue of the first
                // "selectedCurrency" configuration, if one exists.
                string currency = "EUR";
                if (DatabaseExtraction.getAllConfigurations().Any((x) => x.configName == "selectedCurrency"))
                {
                    currency = DatabaseExtraction.getAllConfigurations().First((x) => x.configName == "selectedCurrency").stringValue;
                }
                postParas["currency"] = currency;
                // The exchange rate is looked up for the chosen currency and sent with a dot
                // decimal separator, so "currency" and "rate" always describe the same currency.
                postParas["rate"] = Main.CurrencyFixer.getRate(currency).ToString().Replace(",", ".");


                // Every list starts empty so the loops below only add to them. The whole object is
                // serialized into the "json" field once it is complete.
                PHPMainClass main = new PHPMainClass();
                main.boreholes = new List<PHPBorehole>();
                main.detonators = new List<PHPDetonator>();
                main.explosives = new List<PHPExplosive>();
                main.chargeRules = new List<PHPChargeRule>();
                main.connections = new List<PHPConnection>();
                main.decks = new List<PHPDecks>();
                // Joins five values with "-": theoretical burden, spacing, bench height, a 1/0
                // flag for using the inputed volume, and that volume. For example, burden 3.5,
                // spacing 4, height 12, flag off and volume 0 give "3.5-4-12-0-0".
                main.design = Main.TheoreticalBurden.ToString().Replace(",", ".") + "-"
                    + Main.TheoreticalSpacing.ToString().Replace(",", ".") + "-"
                    + Main.TheoreticalBenchHigh.ToString().Replace(",", ".") + "-"
                    + (Main.getConfiguration().UseVolumeTheoreticalyInputed ? "1" : "0") + "-"
                    + Main.getConfiguration().VolumeTheoreticalyInputed.ToString().Replace(",", ".");

                // One GeometricalZoneStructure is built per terrain zone. Its colour is stored as
                // a PHPVector3 of the R, G and B bytes, and the volume values and flags are copied
                // unchanged.
                List<GeometricalZoneStructure> allzones = new List<GeometricalZoneStructure>();
                for (int i = 0; i < Main.getTerrain().GeometricalZone.Count; i++)
                {
                    allzones.Add(new GeometricalZoneStructure()
                    {
                        points = Main.getTerrain().GeometricalZone[i].points.Select(x => new PHPVector3(x.X, x.Y, x.Z)).ToList(),
                        label = Main.getTerrain().GeometricalZone[i].label,
                        color = new PHPVector3(Main.getTerrain().GeometricalZone[i].mycolor.R, Main.getTerrain().GeometricalZone[i].mycolor.G, Main.getTerrain().GeometricalZone[i].mycolor.B),
                        blastVolume = Main.getTerrain().GeometricalZone[i].BlastVolume,
                        isBlastVolume = Main.getTerrain().GeometricalZone[i].IsBlastVolume,
                        blastVolumeExcluded = Main.getTerrain().GeometricalZone[i].BlastVolumeExcluded,
                        isBlastVolumeExcluded = Main.getTerrain().GeometricalZone[i].IsBlastVolumeExcluded,
                        blastVolumeToe = Main.getTerrain().GeometricalZone[i].BlastVolumeToe,
                        isBlastVolumeToe = Main.getTerrain().GeometricalZone[i].IsBlastVolumeToe
                    });
                }
                // zoneInfo holds the zones as a JSON string, which is embedded again as a string
                // value when the whole main object is serialized.
                main.zoneInfo = JsonConvert.SerializeObject(allzones);

                // This is the terrain's own list, not a copy, so the null boretrack repair below
                // changes the real borehole objects.
                List<Elements_Class.Borehole.Borehole> boreholes = Main.getTerrain().BoreholesList;
                for (int i = 0; i < boreholes.Count; i++)
                {
                    Elements_Class.Borehole.Borehole b = boreholes[i];
                    // A null boretrack becomes an empty list, so the BD field serializes as "[]"
                    // instead of the Select throwing. The change persists on the borehole.
                    if (b.BoretrackMeasure == null)
                    {
                        b.BoretrackMeasure = new List<Vector3>();
                    }
                    // Adds one PHPDecks per cylindrical void, reading CylindricalChargeList at the
                    // same index a. The charge list therefore needs at least as many entries as
                    // the void list, or an ArgumentOutOfRangeException aborts the upload. DP is
                    // the deck's index, DN falls back to "" when the void's detonator or its name
                    // is null, and DC repeats the borehole-wide IsValidDetonatorAndCharge on every
                    // deck.
                    for (int a = 0; a < b.CylindricalVoidList.Count; a++)
                    {
                        main.decks.Add(
                         new PHPDecks()
                         {
                             Bid = 0,
                             BoId = 0,
                             BN = b.Number,
                             Ch = b.CylindricalChargeList[a].Charge,
                             CB = b.CylindricalChargeList[a].ChargeBulk,
                             CC = b.CylindricalChargeList[a].ChargeCartridge,
                             CCo = generalFunctions.colorToString(b.CylindricalChargeList[a].Color),
                             CL = b.CylindricalChargeList[a].Length,
                             DP = a,
                             DN = b.CylindricalVoidList[a].Detonator != null ? b.CylindricalVoidList[a].Detonator.Name != null ? b.CylindricalVoidList[a].Detonator.Name : "" : "",
                             Fi = b.CylindricalChargeList[a].IsFirstBorehole ? 1 : 0,
                             Id = 0,
                             St = b.CylindricalVoidList[a].Length,
                             DC = JsonConvert.SerializeObject(b.IsValidDetonatorAndCharge)
                         });
                    }
                    // The measured boretrack is sent as a JSON array of PHPVector3, empty when no
                    // measures exist.
                    string boretrackJson = JsonConvert.SerializeObject(b.BoretrackMeasure.Select(p => new PHPVector3(p.X, p.Y, p.Z)).ToList());

                    // Starts from the computed totals, rounded to three decimals, then merges the
                    // inputed charges by explosive name. A matching entry gets its quantity
                    // increased, and a new name is appended. For example, 120.0 of one explosive
                    // computed plus 5 of the same explosive inputed gives 125.0. The inputed
                    // amounts are added unrounded.
                    List<nameAndQty> explosivesAndQuantities = b.ExplosivesAndQuantities1.Select(x => new nameAndQty()
                    {
                        name = x.explosive.ExplosiveName,
                        qty = Math.Round(x.totalExplosive, 3),
                        mytype = x.explosive.TypeExplosive.ToString()
                    }).ToList();
                    for (int a = 0; a < b.InputedChargeList.Count; a++)
                    {
                        var icl = b.InputedChargeList[a];
                        // Inputed entries with no explosive are left out of this totals list.
                        // Accessory entries are handled later, in the charge description.
                        if (icl.Explosive != null)
                        {
                            if (explosivesAndQuantities.Any(x => x.name == icl.Explosive.ExplosiveName))
                            {
                                explosivesAndQuantities.First(x => x.name == icl.Explosive.ExplosiveName).qty += icl.Quantity;
                            }
                            else
                            {
                                explosivesAndQuantities.Add(new nameAndQty() { name = icl.Explosive.ExplosiveName, qty = icl.Quantity, mytype = icl.Explosive.TypeExplosive.ToString() });
                            }
                        }
                    }
                    // Totals of zero or less are dropped. A Ghost hole then sends an empty list
                    // whatever it contains, so ghost holes report no explosives.
                    explosivesAndQuantities = explosivesAndQuantities.Where(x => x.qty > 0).ToList();
                    if (b.Type == Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost)
                    {
                        explosivesAndQuantities = new List<nameAndQty>();
                    }
                    // The per-deck JSON strings built here become fields of the PHPBorehole below,
                    // so they end up as JSON strings nested inside the main JSON.
                    string explosiveAndQty = JsonConvert.SerializeObject(explosivesAndQuantities);
                    // A deck's connector or detonator may be null (a mode 3 deck has neither); a
                    // missing one is sent as "".
                    string deck = JsonConvert.SerializeObject(b.Deck.Select(x => new PHPHoleDeck()
                    {
                        con = x.Connector == null ? "" : x.Connector.Name,
                        det = x.Detonator == null ? "" : x.Detonator.Name,
                        dt = x.detonatingTime,
                        mo = x.Mode,
                        or = x.Ordem
                    }).ToList());
                    // Auxiliary deck data keeps only position, length and charge, in the same
                    // order as DecksAux.
                    string deckAux = JsonConvert.SerializeObject(b.DecksAux.Select(x => new PHPHoleDeckAux()
                    {
                        pos = x.position,
                        len = x.length,
                        cha = x.charge
                    }).ToList());
                    // Each extra detonator contributes its name, its position as a percentage and
                    // as a value, and its in-hole time. A null detonator in the list would throw
                    // here.
                    string extraDets = JsonConvert.SerializeObject(
                        b.ExtraDetonators.Select(x => new PHPExtraDetonator()
                        {
                            DetonatorName = x.detonator.Name,
                            positionPercent = x.positionInsidePercent,
                            position = x.position,
                            detonatingTime = x.detonator.TimeInhole
                        }).ToList());
                    // The description is copied into a new list so the inputed charges appended
                    // below do not change the borehole's own CompleteChargeDescription.
                    List<Elements_Class.Borehole.ChargeRule.completeChargeDescription> tempCompleteChargeDescription = new List<Elements_Class.Borehole.ChargeRule.completeChargeDescription>(b.CompleteChargeDescription);
                    // Each inputed charge becomes one description entry. Without an accessory, it
                    // is an explosive entry: its type is "deck" only for a booster named "DECK",
                    // and kilosPerCartridge is the explosive's Weight for cartridges and 1.0
                    // otherwise. Every appended entry gets the original list's count as its index,
                    // so with three computed entries all added ones carry index 3.
                    b.InputedChargeList.ForEach((inputed) =>
                    {
                        if (inputed.GalrevelAccessory == null)
                        {
                            tempCompleteChargeDescription.Add(new Elements_Class.Borehole.ChargeRule.completeChargeDescription()
                            {
                                explosiveName = inputed.Explosive.ExplosiveName,
                                index = b.CompleteChargeDescription.Count,
                                kilos = Math.Round(inputed.Quantity, 3),
                                type = inputed.Explosive.TypeExplosive == Elements_Class.Explosives.typeOfExplosive.booster

                                && inputed.Explosive.ExplosiveName == "DECK" ? "deck" : inputed.Explosive.TypeExplosive.ToString(),
                                kilosPerCartridge = inputed.Explosive.TypeExplosive == Elements_Class.Explosives.typeOfExplosive.cartridge ? inputed.Explosive.Weight : 1.0
                            }); return;
                        }
                        // An accessory entry carries zero kilos and an empty explosive name. The
                        // accessory object and its quantity travel in the accessories and quantity
                        // fields.
                        tempCompleteChargeDescription.Add(new Elements_Class.Borehole.ChargeRule.completeChargeDescription()
                        {
                            explosiveName = "",
                            index = b.CompleteChargeDescription.Count,
                            kilos = 0.0,
                            type = "accessory",
                            kilosPerCartridge = 1.0,
                            accessories = inputed.GalrevelAccessory,
                            quantity = inputed.Quantity
                        });
                    });
                    // Many fields are sent as fixed 0 or "". DT truncates DetonatingTime to int,
                    // so 25.7 becomes 25. DiN falls back to the diameter in whole millimetres when
                    // the drilling name is empty, so 0.1016 gives "102". b.Drilling must be
                    // non-null for this. Po and DP come from GetListOfPolygons and
                    // boreholesFile.getDynamicFromHole, and CD holds the merged charge
                    // description.
                    main.boreholes.Add(
                   new PHPBorehole()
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
                       Fi = b.FirstBorehole ? 1 : 0,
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
                       UBP = b.UseBurdenVectorPosition ? 1 : 0,
                       USP = b.UseSpacingVectorPostion ? 1 : 0,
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
                       CB = b.CalculateBurden ? 1 : 0,
                       STy = b.StemType.ToString(),
                       InCh = JsonConvert.SerializeObject(b.InputedChargeList),
                       Po = GetListOfPolygons(b),
                       DP = boreholesFile.getDynamicFromHole(b),
                       CD = JsonConvert.SerializeObject(tempCompleteChargeDescription)
                   });
                }

                // Total charge over all boreholes, ghost holes included, with two decimals and a
                // dot, such as "1523.40".
                postParas["QTotalKG"] = string.Format("{0:0.00}", boreholes.Sum(x => x.getCharge)).Replace(",", ".");
                // The first borehole in list order that has an in-hole detonator decides the
                // ignition type: electronic gives "electronic", cord gives "cord", and InHoleDelay
                // gives "nonel". Any other type, or no in-hole detonator at all, leaves the field
                // as "".
                string ignition = "";
                if (boreholes.Count > 0)
                {
                    if (boreholes.Any(x => x.InholeDetonator != null))
                    {
                        Elements_Class.Borehole.Borehole bointhe = boreholes.First(x => x.InholeDetonator != null);
                        if (bointhe.InholeDetonator.TypeDetonator == Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Electronic)
                        {
                            ignition = "electronic";
                        }
                        else if (bointhe.InholeDetonator.TypeDetonator == Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.Cord)
                        {
                            ignition = "cord";
                        }
                        else if (bointhe.InholeDetonator.TypeDetonator == Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.InHoleDelay || bointhe.InholeDetonator.TypeDetonator == Elements_Class.DetonatorAndConnections.Detonator.typeOfDetonator.InHoleDelay)
                        {
                            ignition = "nonel";
                        }
                    }
                }
                postParas["Ignition"] = ignition;
                // Taken from the same DbResponsible value that also goes into the blast
                // information below.
                postParas["BlastSupervisorSign"] = Main.BlastInformation.DbResponsible;
                // Ghost holes are excluded from this count and from every per-hole statistic that
                // follows.
                postParas["NumberOfHoles"] = boreholes.Where(x => x.Type != Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost).Count().ToString();
                // Sends the most common non-ghost diameter in millimetres, treating diameters
                // within 0.001 as equal. OrderByDescending is stable, so a tie goes to the hole
                // that comes first. For example, 0.089, 0.102 and 0.089 give "89.00". The count is
                // recomputed for each hole, so the work grows with the square of the hole count.
                // With no non-ghost holes the field is "" rather than "0".
                postParas["HoleDiameterMM"] = boreholes.Any(x => x.Type != Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost) ? string.Format("{0:0.00}", boreholes.Where(x => x.Type != Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost).Select(x => new { x = x, counter = boreholes.Where(p => p.Type != Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost && Math.Abs(p.Diameter - x.Diameter) < 0.001).Count() }).OrderByDescending(x => x.counter).First().x.Diameter * 1000).Replace(",", ".") : "";
                // Average burden of the non-ghost holes, sent under the key ContinuedM, or "0"
                // when none exist.
                postParas["ContinuedM"] = boreholes.Any(x => x.Type != Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost) ? string.Format("{0:0.00}", (boreholes.Where(x => x.Type != Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost).Average(x => x.Burden))).Replace(",", ".") : "0";
                // Average spacing of the non-ghost holes, or "0" when none exist.
                postParas["HoleIntervalM"] = boreholes.Any(x => x.Type != Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost) ? string.Format("{0:0.00}", (boreholes.Where(x => x.Type != Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost).Average(x => x.Spacing))).Replace(",", ".") : "0";
                // HoleDepthM averages realLength() rather than the Length field used for the
                // boreholes above.
                postParas["HoleDepthM"] = boreholes.Any(x => x.Type != Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost) ? string.Format("{0:0.00}", (boreholes.Where(x => x.Type != Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost).Average(x => x.realLength()))).Replace(",", ".") : "0";
                // Total drilled length, the sum of realLength() over the non-ghost holes.
                postParas["DuringDrillingM"] = boreholes.Any(x => x.Type != Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost) ? string.Format("{0:0.00}", (boreholes.Where(x => x.Type != Elements_Class.Borehole.Borehole.typeOfBorehole.Ghost).Sum(x => x.realLength()))).Replace(",", ".") : "0";

                // Get Detonators.
                List<Elements_Class.DetonatorAndConnections.Detonator> detonators = Main.AllDetonators.Where(x => Main.getTerrain().ListConnections.Any(p => p.Detonator.Name == x.Name) || Main.getTerrain().BoreholesList.Where(p => p.InholeDetonator != null).Any(p => p.InholeDetonator.Name == x.Name)).ToList();
                // The starting list holds catalogue detonators used by a connection or as an
                // in-hole detonator. This loop then adds the connection's own detonator object
                // whenever no detonator with that name is present yet, which covers one missing
                // from AllDetonators. Names are the only identity used for de-duplication
                // throughout.
                for (int i = 0; i < Main.getTerrain().ListConnections.Count; i++)
                {
                    if (!detonators.Any(x => x.Name == Main.getTerrain().ListConnections[i].Detonator.Name))
                    {
                        detonators.Add(Main.getTerrain().ListConnections[i].Detonator);
                    }
                }
                // Detonators and connectors referenced by decks and extra detonators are gathered
                // here first, nulls included, and merged into the main list afterwards.
                List<Elements_Class.DetonatorAndConnections.Detonator> detonatorsInTheDecksAUX = new List<Elements_Class.DetonatorAndConnections.Detonator>();
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    for (int a = 0; a < Main.getTerrain().BoreholesList[i].Deck.Count; a++)
                    {
                        // Only decks whose index also exists in DecksAux are read. A hole with
                        // three decks but two auxiliary entries contributes nothing from its third
                        // deck.
                        if (a < Main.getTerrain().BoreholesList[i].DecksAux.Count)
                        {
                            // The deck's Mode picks what to collect: 0 takes the connector, 1 and
                            // 3 take the detonator, and 2 takes both. Other modes add nothing.
                            switch (Main.getTerrain().BoreholesList[i].Deck[a].Mode)
                            {
                                case 0:
                                    // In modes 0 and 2 the connector is added even when it is
                                    // null. The merge below skips null items.
                                    detonatorsInTheDecksAUX.Add(Main.getTerrain().BoreholesList[i].Deck[a].Connector); break;
                                case 1:
                                    detonatorsInTheDecksAUX.Add(Main.getTerrain().BoreholesList[i].Deck[a].Detonator); break;
                                case 2:
                                    detonatorsInTheDecksAUX.Add(Main.getTerrain().BoreholesList[i].Deck[a].Detonator); detonatorsInTheDecksAUX.Add(Main.getTerrain().BoreholesList[i].Deck[a].Connector); break;
                                case 3:
                                    detonatorsInTheDecksAUX.Add(Main.getTerrain().BoreholesList[i].Deck[a].Detonator); break;
                            }
                        }
                    }
                    // Extra detonators are always collected, regardless of deck count.
                    detonatorsInTheDecksAUX.AddRange(Main.getTerrain().BoreholesList[i].ExtraDetonators.Select(x => x.detonator).ToList());
                    // An in-hole detonator missing from AllDetonators is added here by name, just
                    // as connection detonators were added above.
                    if (Main.getTerrain().BoreholesList[i].InholeDetonator != null && !detonators.Any(x => x.Name == Main.getTerrain().BoreholesList[i].InholeDetonator.Name))
                    {
                        detonators.Add(Main.getTerrain().BoreholesList[i].InholeDetonator);
                    }
                }
                // Because the first object with a given name wins, catalogue and connection
                // detonators keep their attributes over same-named deck objects.
                foreach (Elements_Class.DetonatorAndConnections.Detonator d in detonatorsInTheDecksAUX)
                {
                    if (d != null && !detonators.Any(x => x.Name == d.Name))
                    {
                        detonators.Add(d);
                    }
                }
                // Each unique detonator is converted once. Its colour is turned into text by
                // generalFunctions.colorToString.
                for (int i = 0; i < detonators.Count; i++)
                {
                    var d = detonators[i];
                    main.detonators.Add(new PHPDetonator()
                    {
                        Color = generalFunctions.colorToString(d.Color),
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


                // Only charge rules whose Code is used by at least one borehole are sent.
                List<Elements_Class.Borehole.ChargeRule> ChargeRules = Main.AllChargeRules.Where(x => Main.getTerrain().BoreholesList.Any(p => p.ChargeRuleCode == x.Code)).ToList();

                for (int i = 0; i < ChargeRules.Count; i++)
                {
                    var cr = ChargeRules[i];
                    // GalrevelAccessories is sent as JSON text, or as "" when it is null.
                    main.chargeRules.Add(new PHPChargeRule()
                    {
                        BlastPlanId = 0,
                        Code = cr.Code,
                        DeckPosition = cr.DeckNumber,
                        ExplosiveId = 0,
                        ExplosiveName = cr.Explosive.ExplosiveName,
                        Id = 0,
                        Metric = cr.Metric ? 1 : 0,
                        Name = cr.RuleName,
                        Qty = cr.Qty,
                        accessories = cr.GalrevelAccessories == null ? "" : JsonConvert.SerializeObject(cr.GalrevelAccessories)
                    });
                }
                // The explosive list starts from catalogue explosives named by the used charge
                // rules. It then adds, by name and without duplicates, each hole's inputed
                // explosives and the rule explosives themselves, so one absent from AllExplosives
                // is still sent.
                List<Elements_Class.Explosives> allExplosives = Main.AllExplosives.Where(x => ChargeRules.Any(p => p.Explosive.ExplosiveName == x.ExplosiveName)).ToList();
                for (int i = 0; i < Main.getTerrain().BoreholesList.Count; i++)
                {
                    for (int a = 0; a < Main.getTerrain().BoreholesList[i].InputedChargeList.Count; a++)
                    {
                        Elements_Class.Borehole.InputedChargeAuxiliar icl = Main.getTerrain().BoreholesList[i].InputedChargeList[a];
                        if (icl.Explosive != null && !allExplosives.Any(x => x.ExplosiveName == icl.Explosive.ExplosiveName))
                        {
                            allExplosives.Add(icl.Explosive);
                        }
                    }
                    // The Any check only guards the foreach, which over an empty match would add
                    // nothing anyway.
                    if (Main.AllChargeRules.Any(x => x.Code == Main.getTerrain().BoreholesList[i].ChargeRuleCode))
                    {
                        foreach (Elements_Class.Borehole.ChargeRule cr in Main.AllChargeRules.Where(x => x.Code == Main.getTerrain().BoreholesList[i].ChargeRuleCode))
                        {
                            if (!allExplosives.Any(x => x.ExplosiveName == cr.Explosive.ExplosiveName))
                            {
                                allExplosives.Add(cr.Explosive);
                            }
                        }
                    }

                }

                for (int i = 0; i < allExplosives.Count; i++)
                {
                    Elements_Class.Explosives e = allExplosives[i];
                    // Null entries are skipped, so they produce no PHPExplosive.
                    if (e != null)
                    {
                        main.explosives.Add(new PHPExplosive()
                        {
                            BlastPlanId = 0,
                            Density = e.Density,
                            Id = 0,
                            Length = e.Length,
                            Name = e.ExplosiveName,
                            Price = e.Price,
                            Rws = e.Rws,
                            Type = e.TypeExplosive.ToString(),
                            VoD = e.VoD,
                            Weight = e.Weight,
                            Width = e.Width,
                            Crushing = e.Crushing,
                            EfEnergy = e.EffectiveEnergy
                        });
                    }
                }
                // Connections are sent by the borehole Number of both ends rather than by object,
                // so the receiver must pair them with the boreholes' Nu values.
                List<Elements_Class.DetonatorAndConnections.Connection> conns = Main.getTerrain().ListConnections;
                for (int i = 0; i < conns.Count; i++)
                {
                    Elements_Class.DetonatorAndConnections.Connection c = conns[i];
                    main.connections.Add(new PHPConnection()
                    {
                        BId = 0,
                        B1 = c.Borehole1.Number,
                        B2 = c.Borehole2.Number,
                        Ch = 0,
                        Cto = 0,
                        DId = 0,
                        DN = c.Detonator.Name,
                        El = 0,
                        Id = 0
                    });
                }
                // Date.ToString() follows the current culture. The hour field is built without
                // zero padding, so 9:05:03 is sent as "9:5:3".
                PHPBlastInformation bi = new PHPBlastInformation();
                bi.BlastPlanId = 0;
                bi.Comments = Main.BlastInformation.Comments;
                bi.Country = Main.BlastInformation.Country;
                bi.Date = Main.BlastInformation.Date.ToString();
                bi.DbResponsible = Main.BlastInformation.DbResponsible;
                bi.day = Main.BlastInformation.Date.Day.ToString();
                bi.hour = Main.BlastInformation.Date.Hour.ToString() + ":" + Main.BlastInformation.Date.Minute.ToString() + ":" + Main.BlastInformation.Date.Second.ToString();
                bi.Id = 0;
                bi.Location = Main.BlastInformation.Location;
                bi.month = Main.BlastInformation.Date.Month.ToString();
                bi.Shotfirer = Main.BlastInformation.Shotfirer;
                bi.SiteName = Main.BlastInformation.SiteName;
                bi.year = Main.BlastInformation.Date.Year.ToString();
                // Taken from the UI checkbox state at the moment of upload and sent as 1 or 0.
                bi.useBlastMat = Main.getCheckboxUseBlastingMat() ? 1 : 0;
                main.blastInformation = bi;

                // Null crest and toe lists are replaced on the terrain itself, so the empty lists
                // remain afterwards and the JSON becomes "[]".
                if (Main.getTerrain().CrestAndToe.Crest == null)
                {
                    Main.getTerrain().CrestAndToe.Crest = new List<Vector3>();
                }
                string crest = JsonConvert.SerializeObject(Main.getTerrain().CrestAndToe.Crest.Select(p => new PHPVector3(p.X, p.Y, p.Z)).ToList());
                if (Main.getTerrain().CrestAndToe.Toe == null)
                {
                    Main.getTerrain().CrestAndToe.Toe = new List<Vector3>();
                }
                string toe = JsonConvert.SerializeObject(Main.getTerrain().CrestAndToe.Toe.Select(p => new PHPVector3(p.X, p.Y, p.Z)).ToList());

                // Rulers are converted by rulerToSave before serialization, while extra costs are
                // serialized as stored.
                string ruler = JsonConvert.SerializeObject(rulerToSave.toBeSaved(Main.getTerrain().RulerList));
                string extraCost = JsonConvert.SerializeObject(Main.getTerrain().ExtraCosts);
                // The detonating-cord JSON is produced by getDetonatingCord, defined elsewhere in
                // this partial class.
                string dCord = getDetonatingCord();

                // The blast centre is used only when CenterOfBlast has at least three entries;
                // otherwise all three coordinates are 0. getInitialCoordinates must return at
                // least three values.
                PHPBlastGeneralInformation bgi = new PHPBlastGeneralInformation()
                {
                    BenchAltitud = Main.getBenchBottom().Level,
                    BenchAngle = Main.getBenchBottom().Inclination,
                    BenchAzimuth = Main.getBenchBottom().Azimuth,
                    BlastPlanId = 0,
                    CenterX = Main.getTerrain().CenterOfBlast.Count >= 3 ? Main.getTerrain().CenterOfBlast[0] : 0,
                    CenterY = Main.getTerrain().CenterOfBlast.Count >= 3 ? Main.getTerrain().CenterOfBlast[1] : 0,
                    CenterZ = Main.getTerrain().CenterOfBlast.Count >= 3 ? Main.getTerrain().CenterOfBlast[2] : 0,
                    Crest = crest,
                    Toe = toe,
                    Id = 0,
                    InitialX = Main.getConfiguration().getInitialCoordinates()[0],
                    InitialY = Main.getConfiguration().getInitialCoordinates()[1],
                    InitialZ = Main.getConfiguration().getInitialCoordinates()[2],
                    version = Application.ProductVersion.ToString(),
                    allMeasures = ruler,
                    extracosts = extraCost,
                    detonatingCord = dCord
                };
                main.blastGeneralInformation = bgi;
                // Default rock properties are created when none exist and are kept on Main, so
                // later code sees them too.
                if (Main.RockProperties == null)
                {
                    Main.RockProperties = new RockProperties(Main);

                }
                main.rockProperties = new PHPRockProperties()
                {
                    BlastPlanId = 0,
                    Compressive = Main.RockProperties.Compressive,
                    density = Main.RockProperties.Density,
                    Id = 0,
                    RockFator = Main.RockProperties.RockFactor,
                    RockName = Main.RockProperties.RockName,
                    Young = Main.RockProperties.Young,
                    CompressiveStrength = Main.RockProperties.DynamicCompresive,
                    Confined = Main.RockProperties.DynamicConfined,
                    Poisson = Main.RockProperties.PoissonsRatios,
                    Tensile = Main.RockProperties.DynamicTensile
                };

                // Only each point's circle radius and sphere position are kept.
                List<GeometricDrawsPoints> gdp = Main.getTerrain().GeometricalPoints.Select(
                    x => new GeometricDrawsPoints()
                    {
                        CircleRadio = x.circleRadio,
                        Position = new GeometricDrawsPoints.myVector3()
                        {
                            X = x.sphere.Position.X,
                            Y = x.sphere.Position.Y,
                            Z = x.sphere.Position.Z
                        }
                    }).ToList();
                // Points are dropped from the end until the JSON is at most 65000 characters, so
                // the earliest points survive. Each pass reserializes the whole list, so cost
                // grows with the number removed. An empty list serializes as "[]", which ends the
                // loop.
                while (JsonConvert.SerializeObject(gdp).Length > 65000)
                {
                    gdp.RemoveAt(gdp.Count - 1);
                }
                main.geometricalDrawPoints = new PHPGeometricalDrawPoints()
                {
                    BlastPlanId = 0,
                    Id = 0,
                    json = JsonConvert.SerializeObject(gdp)
                };

                // Each line keeps the sphere positions of its two end points and the arrow flag.
                List<WinFormsGraphicsDevice.Class.SaveFiles.GeometricDrawLines> gdl = Main.getTerrain().GeometricalLines.Select(
                    x => new WinFormsGraphicsDevice.Class.SaveFiles.GeometricDrawLines()
                    {
                        Position1 = new GeometricDrawLines.myVector3()
                        {
                            X = x.p1.sphere.Position.X,
                            Y = x.p1.sphere.Position.Y,
                            Z = x.p1.sphere.Position.Z
                        },
                        Position2 = new GeometricDrawLines.myVector3()
                        {
                            X = x.p2.sphere.Position.X,
                            Y = x.p2.sphere.Position.Y,
                            Z = x.p2.sphere.Position.Z
                        },
                        UseArrow = x.ArrowLine
                    }).ToList();
                // The same 65000-character trimming as for points, removing the most recently
                // added lines first.
                while (JsonConvert.SerializeObject(gdl).Length > 65000)
                {
                    gdl.RemoveAt(gdl.Count - 1);
                }
                main.geometricalDrawLines = new PHPGeometricalDrawLines()
                {
                    BlastPlanId = 0,
                    Id = 0,
                    json = JsonConvert.SerializeObject(gdl)
                };

                // With no offset vectors, the object is sent with its lists unset, as constructed.
                WinFormsGraphicsDevice.Class.SaveFiles.boreholesOffSetToSave boObj = new WinFormsGraphicsDevice.Class.SaveFiles.boreholesOffSetToSave();

                // The three per-hole lists are filled in step from vectorsAndNumber, so index i in
                // each describes the same entry.
                if (Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber != null && Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber.Count > 0)
                {
                    boObj.Borehole1 = new List<myVector3>();
                    boObj.Borehole2 = new List<myVector3>();
                    boObj.BoreholeLineNumber = new List<int>();
                    boObj.BoreholeNumber = new List<int>();
                    boObj.BoreholeStart = new List<myVector3>();
                    boObj.OffSet1 = new List<myVector3>();
                    boObj.OffSet2 = new List<myVector3>();
                    for (int i = 0; i < Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber.Count; i++)
                    {
                        boObj.Borehole1.Add(new myVector3()
                        {
                            X = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v1.X,
                            Y = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v1.Y,
                            Z = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v1.Z
                        });
                        boObj.Borehole2.Add(new myVector3()
                        {
                            X = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v2.X,
                            Y = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v2.Y,
                            Z = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].v2.Z
                        });
                        boObj.BoreholeStart.Add(new myVector3()
                        {
                            X = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].vStart.X,
                            Y = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].vStart.Y,
                            Z = Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].vStart.Z
                        });
                        boObj.BoreholeLineNumber.Add(Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].boreholeLineNumber);
                        boObj.BoreholeNumber.Add(Main.getTerrain().LineBoreholesOffSet.vectorsAndNumber[i].boreholeNumber);
                    }
                    // Each offsets entry must hold at least two vectors: the first goes to OffSet1
                    // and the second to OffSet2.
                    for (int i = 0; i < Main.getTerrain().LineBoreholesOffSet.offSets.Count; i++)
                    {
                        boObj.OffSet1.Add(new myVector3()
                        {
                            X = Main.getTerrain().LineBoreholesOffSet.offSets[i][0].X,
                            Y = Main.getTerrain().LineBoreholesOffSet.offSets[i][0].Y,
                            Z = Main.getTerrain().LineBoreholesOffSet.offSets[i][0].Z
                        });
                        boObj.OffSet2.Add(new myVector3()
                        {
                            X = Main.getTerrain().LineBoreholesOffSet.offSets[i][1].X,
                            Y = Main.getTerrain().LineBoreholesOffSet.offSets[i][1].Y,
                            Z = Main.getTerrain().LineBoreholesOffSet.offSets[i][1].Z
                        });
                    }
                }
                // Unlike points and lines, oversized offsets are not trimmed. An object over 65000
                // characters is replaced by a fresh empty one, so no offsets are sent.
                if (JsonConvert.SerializeObject(boObj).Length > 65000)
                {
                    boObj = new WinFormsGraphicsDevice.Class.SaveFiles.boreholesOffSetToSave();
                }
                main.offSetBoreholes = new PHPOffSetBoreholes()
                {
                    BlastPlanId = 0,
                    Id = 0,
                    json = JsonConvert.SerializeObject(boObj)
                };

                // A local variable is used, so substituting an empty list for null or oversized
                // data leaves Main.ListFragmentation unchanged.
                List<Fragmentation> listFragmentation = Main.ListFragmentation;
                if (listFragmentation == null)
                {
                    listFragmentation = new List<Fragmentation>();
                }
                // Fragmentation data over 65000 characters is dropped entirely rather than
                // trimmed.
                if (JsonConvert.SerializeObject(listFragmentation).Length > 65000)
                {
                    listFragmentation = new List<Fragmentation>();
                }
                main.fragmentationAnalise = new PHPFragmentationAnalise()
                {
                    BlastPlanId = 0,
                    Id = 0,
                    json = JsonConvert.SerializeObject(listFragmentation)
                };
                // Serializing main embeds the nested JSON strings built above as escaped string
                // values, so the receiver has to decode them a second time.
                string json = JsonConvert.SerializeObject(main);

                postParas["json"] = json;

                // The temp terrain file is complete and closed, so it can be reopened here as the
                // upload stream.
                objFileStream = File.Open(filePath, FileMode.Open);

                // The PDF folder is created if missing and then emptied, subfolders included, so
                // only this upload's report remains. A file that cannot be deleted throws and
                // aborts the upload.
                if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\temppdf"))
                {
                    Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\temppdf");
                }
                DirectoryInfo directory = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\temppdf");
                foreach (FileInfo file in directory.GetFiles()) file.Delete();
                foreach (DirectoryInfo subDirectory in directory.GetDirectories()) subDirectory.Delete(true);


                // The file name is the current time in culture format with ":" and "/" removed, so
                // spaces and other separators stay in the name.
                string filePathPdf = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra\\temppdf\\" + DateTime.Now.ToString().Replace(":", "").Replace("/", "") + ".pdf";
                if (File.Exists(filePathPdf))
                {
                    File.Delete(filePathPdf);
                }
                // The report is generated for the current design with the title "Blast Id: " plus
                // the normalized blast name, then opened as the second upload stream.
                createPDF pcd = new createPDF();
                pcd.generatePDF(Main, printOptions, filePathPdf, "Blast Id: " + blastName);
                pdfFileStream = File.Open(filePathPdf, FileMode.Open);

                // The files become multipart parts named "file" and "filepdf". The binary terrain
                // file is labelled text/plain.
                UploadFile[] files = new UploadFile[]
                {
                    new UploadFile
                    {
                        Name = "file",
                        Filename = Path.GetFileName(filePath),
                        ContentType = "text/plain",
                        Stream = objFileStream
                    },
                    new UploadFile
                    {
                        Name = "filepdf",
                        Filename = Path.GetFileName(filePathPdf),
                        ContentType = "application/pdf",
                        Stream = pdfFileStream
                    }
            };
                // First throws when no "serverAddress" configuration exists, and the catch then
                // records that exception's message as the result.
                String place = DatabaseExtraction.getAllConfigurations().First((x) => x.configName == "serverAddress").stringValue + "//APIBlasts.php?p=insert";
                if (Main.hololensChecked())
                {
                    postParas["useHololens"] = "useHololens";
                    // A random sample of up to 20000 terrain vertices, plus every borehole
                    // position, is retriangulated to build a lighter surface for the hololens
                    // field.
                    List<Vector3> samplePoints = RandomSample.getSample(Main.getTriangulation().getVertexs().Select(x => x.getPosition()).ToList(), 20000);
                    if (Main.getTerrain().BoreholesList.Count > 0)
                    {
                        samplePoints.AddRange(Main.getTerrain().BoreholesList.Select(x => x.Position).ToList()); 
                    }
                    ListVector3AndIndex myList = TriangulationOperations.getTriangulation(samplePoints);
                    List<PHPTriangles> triangles = new List<PHPTriangles>();
                    // The indices are read in groups of three, one triangle per group. A count
                    // that is not a multiple of three would throw on the last partial group.
                    for (int i = 0; i < myList.indices.Count; i += 3)
                    {
                        triangles.Add(new PHPTriangles(myList.indices[i], myList.indices[i + 1], myList.indices[i + 2]));
                    }

                    phpHololensTerrain pht = new phpHololensTerrain()
                    {
                        points = myList.vertices.Select(x => new PHPVector3(x.X, x.Y, x.Z)).ToList(),
                        triangles = triangles
                    };
                    // The configured down and up colours go along as RGB byte triples.
                    pht.colorDown = new PHPVector3(Main.getConfiguration().getDownColor().R, Main.getConfiguration().getDownColor().G, Main.getConfiguration().getDownColor().B);
                    pht.colorTop = new PHPVector3(Main.getConfiguration().getUpColor().R, Main.getConfiguration().getUpColor().G, Main.getConfiguration().getUpColor().B);
                    // Coordinates are rounded to three decimals after triangulation to shorten the
                    // JSON; the triangles still index the same points.
                    pht.points = pht.points.Select(x => new PHPVector3(Math.Round(x.X, 3), Math.Round(x.Y, 3), Math.Round(x.Z, 3))).ToList();
                    string hololensTerrain = JsonConvert.SerializeObject(pht);
                    postParas["hololensTerrain"] = hololensTerrain;
                }
                else
                {
                    // The server still receives a useHololens field, set to "dontUse", and no
                    // terrain sample is built.
                    postParas["useHololens"] = "dontUse";
                }


                // This blocks until the server replies. Its response bytes are decoded as ASCII,
                // so any non-ASCII byte appears as '?' in the stored result.
                byte[] responseArray = UploadFiles(place, files.ToArray(), postParas);

                WebServices.resultCreateBlast = Encoding.ASCII.GetString(responseArray);
                // The streams are released only after the reply. If UploadFiles throws, the outer
                // catch closes them instead.
                try
                {
                    objFileStream.Close();
                    pdfFileStream.Close();
                }
                catch
                {

                }

            }
            catch (System.Exception exp)
            {
                // The exception message takes the place of the server reply, so the caller can
                // tell the two apart only by the text itself.
                WebServices.resultCreateBlast = exp.Message;
                try
                {
                    objFileStream.Close();
                }
                catch
                {

                }
                try
                {
                    pdfFileStream.Close();
                }
                catch { }
            }
        }
    }

}
