/*
 * Sends the bench's drill holes to a remote field server over HTTP and reads field data back, with
 * every request running on a BackgroundWorker thread. GenerateJalberenFile and the update chain
 * started by UpdateJalberenFile each turn the non-ghost boreholes into the public holes list. Each
 * then serializes this object into the json field and POSTs it through executeInServer.
 * getInfoFromJalberenServer instead issues a GET using credentials from the stored
 * "JalberenCredentials" configuration. Workers and completion handlers share resultRequest, json,
 * jalberenBlastId, source, login and tenant, so these must be set before RunWorkerAsync, and
 * results return through Main or JalberenInput.finalizeOperation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using Newtonsoft.Json;
using System.Dynamic;

namespace WinFormsGraphicsDevice.Jalberen
{
    /// <summary>
    /// Each instance doubles as the request body: JsonConvert.SerializeObject(this) writes the
    /// public properties (coordinateSystem, the field properties, comments and holes), while the
    /// private fields below stay out of the JSON.
    /// </summary>
    public class Jalberen
    {
        [field:NonSerialized()]
        Main Main;
        [field: NonSerialized()]
        BackgroundWorker background;
        [field: NonSerialized()]
        JalberenInput finput;
        [field: NonSerialized()]
        string jalberenBlastId;
        [field: NonSerialized()]
        int blastId;
        [field: NonSerialized()]
        string login;
        [field: NonSerialized()]
        string tenant;

        /// <summary>
        /// Holds the raw text of the last request: the server response, an HTTP error body, or
        /// "error"; completion handlers read it after the worker finishes.
        /// </summary>
        [field: NonSerialized()]
        string resultRequest = "";
        /// <summary>
        /// Serialized payload written on the UI side just before a POST worker starts and read by
        /// executeInServer(int) on the worker thread.
        /// </summary>
        [field: NonSerialized()]
        string json = "";

        /// <summary>
        /// Base address for requests; getInfoFromJalberenServer and option 1 of executeInServer
        /// replace it with the stored credential's source value when one is present.
        /// </summary>
        [field: NonSerialized()]
        string source = "https://jalberen-gate.foraware.forcit.cloud";
        /// <summary>
        /// By default is this: "EPSG:3901")
        /// </summary>
        public string coordinateSystem { get; set; } = "EPSG:3901";
        /// <summary>
        /// Keeps the Main reference used for terrain, configuration and result callbacks. The
        /// ServicePointManager settings are process-wide and affect every later connection, not
        /// only this class's requests.
        /// </summary>
        public Jalberen(Main Main)
        {
            this.Main = Main;
            // executeInServer sets this back to false before each request, so this value only
            // lasts until the first send.
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// This function is used to update a jalberen file 
        /// </summary>
        /// <param name="blastId">THE ID OF THE BLAST WHOSE JALBEREN FILE NEEDS TO BE UPDATED</param>
        public void UpdateJalberenFile(int blastId)
        {
            // Only the worker setup is guarded here; failures inside the download surface later in
            // the completion handler, not in this catch.
            try
            {
                // A new local worker per call, separate from the background field, so overlapping
                // calls each get their own completion.
                BackgroundWorker background = new BackgroundWorker();
                background.RunWorkerCompleted += BackgroundGedJalberenId_RunWorkerCompleted;
                background.DoWork += BackgroundGedJalberenId_DoWork;
                // Cleared before the worker starts so that a failed download leaves it empty and
                // the completion reports "Jalberen Id was not found" instead of reusing an older
                // id.
                this.jalberenBlastId = "";
                this.blastId = blastId;
                background.RunWorkerAsync();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Runs on the worker thread and asks the blast server for the remote id linked to blastId;
        /// the response text becomes jalberenBlastId as is.
        /// </summary>
        private void BackgroundGedJalberenId_DoWork(object sender, DoWorkEventArgs e)
        {
            WebClient client = new WebClient();
            // "{0:0}" prints the integer with no decimals, e.g. blastId 42 is sent as "42". An
            // exception here leaves jalberenBlastId empty, as the completion does not inspect
            // e.Error.
            jalberenBlastId = client.DownloadString(new Uri("https://blastserver.example/myserver/APIBlasts.php?p=getJalberenId&blastId=" + String.Format("{0:0}", blastId)));
        }

        /// <summary>
        /// This function will updtae a jalberen file
        /// </summary>
        private void BackgroundGedJalberenId_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Builds the same hole payload as GenerateJalberenFile and then POSTs it with option
            // 2, which targets the existing remote id held in jalberenBlastId.
            try
            {
                bool flag_result = true;
                // Null and empty ids both count as "not found" and skip the upload.
                if (jalberenBlastId == null)
                    flag_result = false;
                else
                {
                    if (jalberenBlastId == "")
                        flag_result = false;
                }

                if (flag_result)
                {
                    List<Borehole> boreholes = Main.getTerrain().BoreholesList;//geting all boreholes in the bench
                    // Reports through Main and stops; no request is sent for an empty bench.
                    if (boreholes.Count == 0) //verifing if there is boreholes
                    {
                        Main.UpdateBlastInServerUsingJalberenInformation("You don't have boreholes!");
                        return;
                    }
                    //remove any ghost hole
                    boreholes = boreholes.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                    // After ghost holes are removed the list may be empty again, e.g. a bench with
                    // only ghost holes.
                    if (boreholes.Count == 0) //verifing if there is boreholes
                    {
                        Main.UpdateBlastInServerUsingJalberenInformation("You don't have valid boreholes!");
                        return;
                    }

                    // Comments are replaced only when the blast has text; with empty text the
                    // property keeps whatever an earlier call left, or null.
                    if (Main.BlastInformation.Comments != "")
                    {
                        comments = new List<Comment>() { new Comment() { message = Main.BlastInformation.Comments} };
                    }
                    holes = new List<Hole>();
                    for (int i = 0; i < boreholes.Count; i++)
                    {
                        Borehole x = boreholes[i];
                        double? detonatingTimingTop = null;
                        double? detonatingTimingBottom = null;
                        // Timing rule: with no deck, or an empty deck list, the hole's own time
                        // goes to the bottom; with decks, the hole's time is the top and the last
                        // deck's time is the bottom. Negative times stay null, e.g. DetonatingTime
                        // 25 with no decks gives bottom 25 and top null.
                        if (x.Deck == null)
                        {
                            if (x.DetonatingTime >= 0 )
                                detonatingTimingBottom = x.DetonatingTime;
                        }
                        else
                            if (x.Deck.Count == 0)
                        {
                            if (x.DetonatingTime >= 0)
                                detonatingTimingBottom = x.DetonatingTime;
                        }
                        else
                        {
                            if (x.DetonatingTime >= 0)
                                detonatingTimingTop = x.DetonatingTime;
                            if (x.Deck.Last().detonatingTime >= 0)
                                detonatingTimingBottom = x.Deck.Last().detonatingTime;
                        }
                            

                        // Positions are shifted by the configured initial coordinates and rounded
                        // to 3 decimals, e.g. X 12.3456 plus origin 500000 gives 500012.346.
                        // Diameter is multiplied by 1000 and rounded to an int, e.g. 0.1143
                        // becomes 114. Deck length is the sum of DecksAux lengths, or 0 when
                        // DecksAux is null or empty.
                        holes.Add(new Hole() 
                        { 
                            holeId = x.GlobalId, 
                            planned = new Planned() 
                            {
                                comments = (x.Comment != "") ? new List<Comment>() { new Comment() { message = x.Comment } } : new List<Comment>(),
                                holeNumber = x.Number.ToString(),  //THIS Hole property has limit of 5 characters
                                label = x.Label ,  
                                holeType = x.Type.ToString(),
                                x = Math.Round(x.Position.X + Main.getConfiguration().getInitialCoordinates()[0] , 3),
                                y = Math.Round(x.Position.Y + Main.getConfiguration().getInitialCoordinates()[1], 3),
                                diameter = (int)Math.Round(x.Diameter * 1000,0),
                                length = Math.Round(x.Length,3),
                                deck = Math.Round((x.DecksAux != null) ? (x.DecksAux.Count > 0 ? x.DecksAux.Sum(d => d.length) : 0) : 0,3),
                                chargedMeters= Math.Round(x.ChargeColumn,3),
                                emulsionKg= Math.Round(x.getChargeBulk,2),
                                cartridgeKg= Math.Round(x.getChargeCartridge, 2),
                                detonatingTimingTop= detonatingTimingTop,
                                detonatingTimingBottom= detonatingTimingBottom,
                            } 
                        });
                        // Rows are labelled "R" plus the line number, e.g. 3 becomes "R3"; for 0
                        // or negative the rowNumber stays unset.
                        if (x.LineNumber > 0)
                            holes.Last().planned.rowNumber = "R" + x.LineNumber.ToString();

                        // The shared converter stores its output, so Latitude and Longitude must
                        // be read right after this call and before the next hole is converted. It
                        // is fed the rounded, shifted x and y using the configured zone and
                        // hemisphere.
                        Main.MyVibrationOptions.Convert.ToLatLon(holes.Last().planned.x, holes.Last().planned.y,Main.MyVibrationOptions.Zone, Main.MyVibrationOptions.hemi); //update convert
                        holes.Last().planned.latitude = Main.MyVibrationOptions.Convert.Latitude;
                        holes.Last().planned.longitude = Main.MyVibrationOptions.Convert.Longitude;
                    }
                    //update in new thread
                    BackgroundWorker background = new BackgroundWorker();
                    background.RunWorkerCompleted += BackgroundUpdate_RunWorkerCompleted;
                    background.DoWork += BackgroundUpdate_DoWork;
                    // json must be written before RunWorkerAsync, because the worker sends
                    // this.json as it stands.
                    json = JsonConvert.SerializeObject(this);
                    background.RunWorkerAsync();
                }
                else
                {
                    // Reached when the id lookup returned null or empty text.
                    Main.UpdateBlastInServerUsingJalberenInformation("Jalberen Id was not found");
                }
            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// Option 2 POSTs the current json to the add-if-new endpoint with the remote id in the
        /// "jalberen-id" header.
        /// </summary>
        private void BackgroundUpdate_DoWork(object sender, DoWorkEventArgs e)
        {
            executeInServer(2);
        }

        /// <summary>
        /// Only a worker exception or the literal "error" counts as failure; any other text,
        /// including an HTTP error body captured by executeInServer, is reported to Main as "ok".
        /// </summary>
        private void BackgroundUpdate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null || resultRequest == "error")
                Main.UpdateBlastInServerUsingJalberenInformation("Was not possible communicate with Jalberen server");
            else
                Main.UpdateBlastInServerUsingJalberenInformation("ok");
        }

        /// <summary>
        /// This function will get information of the bench and send to jalberen server. Also will receive the Jalberen ID. 
        /// </summary>
        /// <param name="finput">Information that the user inputed in the form <see cref="WinFormsGraphicsDevice.Forms.Form_Jalberen"/>> Initialized in this function</param>
        /// <returns></returns>
        public JalberenGetResult GenerateJalberenFile(JalberenInput finput)
        {
            // Returns at once with Result true and Message "waiting"; the server's answer arrives
            // later through finput.finalizeOperation. The early returns carry a message for an
            // empty bench or a bench of only ghost holes, and any exception during the build
            // becomes a false result with its message.
            try
            {
                // Kept in a field so Background_RunWorkerCompleted can hand the response back to
                // the same input object.
                this.finput = finput;
                List<Borehole> boreholes = Main.getTerrain().BoreholesList;//geting all boreholes in the bench
                if (boreholes.Count == 0) //verifing if there is boreholes
                {
                    return new JalberenGetResult() { Message = "no holes found", Result = false };
                }
                //remove any ghost hole
                boreholes = boreholes.Where(x => x.Type != Borehole.typeOfBorehole.Ghost).ToList();
                if (boreholes.Count == 0) //verifing if there is boreholes
                {
                    return new JalberenGetResult() { Message = "only ghost holes found", Result = false };
                }

                // Field name comes from the user's input, while type and status are fixed values
                // for every new field.
                fieldName = finput.FieldName;

                fieldType = "ForAware Altario";
                fieldStatus = "pending";
                if (Main.BlastInformation.Comments != "")
                {
                    comments = new List<Comment>() { new Comment() { message = Main.BlastInformation.Comments } };
                }
                holes = new List<Hole>();
                for (int i = 0; i < boreholes.Count; i++)
                {
                    Borehole x = boreholes[i];
                    double? detonatingTimingTop = null;
                    double? detonatingTimingBottom = null;
                    // Same top/bottom timing rule as the update path: no deck, or an empty deck,
                    // puts the hole's time at the bottom; otherwise the hole's time is the top and
                    // the last deck's time is the bottom, and negative values stay null.
                    if (x.Deck == null)
                    {
                        if (x.DetonatingTime >= 0)
                            detonatingTimingBottom = x.DetonatingTime;
                    }
                    else
                            if (x.Deck.Count == 0)
                    {
                        if (x.DetonatingTime >= 0)
                            detonatingTimingBottom = x.DetonatingTime;
                    }
                    else
                    {
                        if (x.DetonatingTime >= 0)
                            detonatingTimingTop = x.DetonatingTime;
                        if (x.Deck.Last().detonatingTime >= 0)
                            detonatingTimingBottom = x.Deck.Last().detonatingTime;
                    }


                    // Same field mapping as the update path, so any change to one hole layout
                    // needs the same change in BackgroundGedJalberenId_RunWorkerCompleted.
                    holes.Add(new Hole()
                    {
                        holeId = x.GlobalId,
                        planned = new Planned()
                        {
                            comments = (x.Comment != "") ? new List<Comment>() { new Comment() { message = x.Comment } } : new List<Comment>(),
                            holeNumber = x.Number.ToString(),  //THIS Hole property has limit of 5 characters
                            label = x.Label,
                            holeType = x.Type.ToString(),
                            x = Math.Round(x.Position.X + Main.getConfiguration().getInitialCoordinates()[0], 3),
                            y = Math.Round(x.Position.Y + Main.getConfiguration().getInitialCoordinates()[1], 3),
                            diameter = (int)Math.Round(x.Diameter * 1000, 0),
                            length = Math.Round(x.Length, 3),
                            deck = Math.Round((x.DecksAux != null) ? (x.DecksAux.Count > 0 ? x.DecksAux.Sum(d => d.length) : 0) : 0, 3),
                            chargedMeters = Math.Round(x.ChargeColumn,3),
                            emulsionKg = Math.Round(x.getChargeBulk, 2),
                            cartridgeKg = Math.Round(x.getChargeCartridge, 2),
                            detonatingTimingTop = detonatingTimingTop,
                            detonatingTimingBottom = detonatingTimingBottom,
                        }
                    });
                    // Only positive line numbers produce a row label such as "R7".
                    if (x.LineNumber > 0)
                        holes.Last().planned.rowNumber = "R" + x.LineNumber.ToString();

                    // Reads the converter's Latitude and Longitude right after converting this
                    // hole's rounded coordinates.
                    Main.MyVibrationOptions.Convert.ToLatLon(holes.Last().planned.x, holes.Last().planned.y, Main.MyVibrationOptions.Zone, Main.MyVibrationOptions.hemi); //update convert
                    holes.Last().planned.latitude = Main.MyVibrationOptions.Convert.Latitude;
                    holes.Last().planned.longitude = Main.MyVibrationOptions.Convert.Longitude;
                }
                //send the file in new thread
                background = new BackgroundWorker();
                background.RunWorkerCompleted += Background_RunWorkerCompleted;
                background.DoWork += Background_DoWork;
                json = JsonConvert.SerializeObject(this);
                background.RunWorkerAsync();
                return new JalberenGetResult() { Result = true, Message = "waiting" };
            }
            catch (Exception e)
            {
                return new JalberenGetResult() { Result = false, Message = e.Message };
            }
        }

        /// <summary>
        /// Option 1 creates a new remote field; the host is taken from the stored credentials when
        /// present.
        /// </summary>
        private void Background_DoWork(object sender, DoWorkEventArgs e)
        {
            executeInServer(1);
        }

        private void Background_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Passes on the raw text left in resultRequest: the server's response, an HTTP error
            // body, or "error".
            finput.finalizeOperation(resultRequest);
        }

        /// <summary>
        /// Public properties that, together with coordinateSystem, make up the JSON body sent to
        /// the server.
        /// </summary>
        public string jalbeRenFieldId { get; set; }
        public string customerReference { get; set; }
        public string fieldType { get; set; }
        public string fieldStatus { get; set; }
        public string fieldName { get; set; }
        public List<Comment> comments { get; set; }
        public List<Hole> holes { get; set; }

        /// <summary>
        /// This function will update bench information with Jalberen ID
        /// </summary>
        /// <param name="JalberenId"></param>
        public void getInfoFromJalberenServer(string JalberenId)
        {
            // Exceptions during setup are swallowed, so in that case Main receives no result at
            // all.
            try
            {
                // A non-empty id is enough to start the request; an empty one reports "Jalberen Id
                // was not found" to Main.
                this.jalberenBlastId = JalberenId;
                if (this.jalberenBlastId != "")
                {
                    //get all default configuration
                    BackgroundWorker background = new BackgroundWorker();
                    background.RunWorkerCompleted += BackgroundGetJalberenById_RunWorkerCompleted;
                    background.DoWork += BackgroundGetJalberenById_DoWork;
                    //check if the configuration exists
                    List<DatabaseDefaultConfiguration> DatabaseDefaults = DatabaseExtraction.getAllJson();
                    //we will assume here already exists the format for reading
                    if (DatabaseDefaults.Any(x => x.configName == "JalberenCredentials"))
                    {
                        // The stored value is JSON holding username, tenant and an optional
                        // source; login and tenant are kept in fields because the worker thread
                        // reads them.
                        dynamic item = JsonConvert.DeserializeObject<dynamic>(DatabaseDefaults.First(x => x.configName == "JalberenCredentials").stringValue);
                        login = item.username;
                        tenant = item.tenant;
                        try
                        {
                            // A missing source key yields null and falls back to the default host;
                            // any exception while reading it uses the same fallback.
                            source = item.source; //maybe this field does not exist
                            if (source == null)
                                source = "https://jalberen-gate.foraware.forcit.cloud";
                        }
                        catch 
                        {
                            source = "https://jalberen-gate.foraware.forcit.cloud";
                        }
                        // The worker starts only when credentials exist; without them Main is told
                        // to update the credentials and nothing is sent.
                        background.RunWorkerAsync();
                    }
                    else
                    {
                        // Main.GetResultFromJalberenServer always gets an ExpandoObject with a
                        // boolean result and either a message or, on success, the parsed data.
                        dynamic result = new ExpandoObject();
                        result.result = false;
                        result.message = "You need update your Foraware credentials!";
                        Main.GetResultFromJalberenServer(result);
                    }
                }
                else
                {
                    dynamic result = new ExpandoObject();
                    result.result = false;
                    result.message = "Jalberen Id was not found";
                    Main.GetResultFromJalberenServer(result);
                }
            }
            catch (Exception)
            { }
        }

        private void BackgroundGetJalberenById_DoWork(object sender, DoWorkEventArgs e)
        {
            // Issues a GET with an empty body to source plus the JalberenBlastId held in Main's
            // configuration, not the argument stored in jalberenBlastId, using the login and
            // tenant read earlier.
            executeInServer(source + "/" + Main.GetInstance(null).getConfiguration().JalberenBlastId, login,tenant,"","GET");
        }
        private void BackgroundGetJalberenById_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Empty text or "error" both mean no usable answer came back.
                if (resultRequest == "" || resultRequest == "error")
                {
                    dynamic result = new ExpandoObject();
                    result.result = false;

                    result.message = "Was not possible communicate with Jalberen server";
                    Main.GetResultFromJalberenServer(result);
                }
                else
                {
                    dynamic dynData = new ExpandoObject();
                    // The response is parsed as dynamic JSON; a missing "holes" member reads as
                    // null and is reported as no boreholes found.
                    dynData = JsonConvert.DeserializeObject<dynamic>(resultRequest);
                    if (dynData.holes == null)
                    {
                        dynamic result = new ExpandoObject();
                        result.result = false;
                        result.message = "No boreholes were found on Jalberen server.";
                        Main.GetResultFromJalberenServer(result);
                    }
                    else
                    {
                        // On success the whole parsed document is passed to Main as result.data.
                        dynamic result = new ExpandoObject();
                        result.result = true;
                        result.data = dynData;
                        Main.GetResultFromJalberenServer(result);
                    }
                }
            }
            catch
            {
                // Parse errors or any other exception while reading the response end here.
                dynamic result = new ExpandoObject();
                result.result = false;
                result.message = "Invalid answer from Jalberen server";
                Main.GetResultFromJalberenServer(result);
            }
           

        }

        /// <summary>
        /// This function send a query to Jalberen using the default api of JalbeRen
        /// </summary>
        /// <param name="option">
        /// If is 1 then will create a new jalberen file
        /// If is 2 then will add information to existing jalberen id
        /// </param>
        public void executeInServer(int option)
        {
            // Runs on the worker thread and blocks until the server answers; the outcome is left
            // only in resultRequest.
            try
            {
                try
                {
                    // Preset to "error" so that any failure before the response is read leaves a
                    // value the completion handlers treat as failure.
                    resultRequest = "error";
                    // Turns off the Expect: 100-continue handshake, so the body is sent without
                    // waiting for an interim server reply.
                    ServicePointManager.Expect100Continue = false;
                    // Default request is a POST to the base address; option 2 replaces it with its
                    // own endpoint, and option 1 rebuilds it further down.
                    WebRequest request = WebRequest.Create(source+"/");
                    request.Method = "POST";

                    switch (option)
                    {
                        case 2:
                            request = WebRequest.Create("https://testing.blastserver.example/jalberen-add-if-new.php");
                            // The existing remote id travels in a header while the hole data goes
                            // in the body.
                            request.Headers["jalberen-id"] = jalberenBlastId;
                            request.Method = "POST";
                            break;
                        case 3:
                            request = WebRequest.Create(source + "/" + jalberenBlastId);
                            request.Headers["api-username"] = login;
                            request.Headers["api-tenant"] = tenant;
                            request.Headers["x-api-key"] = "YOUR_JALBEREN_API_KEY";
                            request.Method = "GET";
                            break;
                    }

                    // Reads the payload serialized on the UI side before this worker started.
                    string json = this.json;

                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(json);
                    //get the prefixes to send
                    List<DatabaseDefaultConfiguration> DatabaseDefaults = DatabaseExtraction.getAllJson();
                    //we will assume here already exists the format for reading
                    if (DatabaseDefaults.Any(x => x.configName == "JalberenCredentials"))
                    {
                        dynamic item = JsonConvert.DeserializeObject<dynamic>(DatabaseDefaults.First(x => x.configName == "JalberenCredentials").stringValue);
                        try
                        {
                            // Only option 1 takes its host from the stored credentials, so option
                            // 2 keeps its own endpoint while still receiving these headers.
                            if (option == 1)
                            {
                                source = item.source; //maybe this field does not exist
                                if (source == null)
                                    source = "https://jalberen-gate.foraware.forcit.cloud";
                                //restart request
                                 request = WebRequest.Create(source + "/");
                                request.Method = "POST";
                            }
                        }
                        catch
                        {
                            source = "https://jalberen-gate.foraware.forcit.cloud";
                        }
                        // Set after the possible rebuild so the final request object carries the
                        // username and tenant.
                        request.Headers["api-username"] = item.username;
                        request.Headers["api-tenant"] = item.tenant;
                    }

                    request.Headers["x-api-key"] = "YOUR_JALBEREN_API_KEY";
                    request.ContentType = "application/json";
                    // ContentLength is the UTF-8 byte count, not the character count, e.g. "é"
                    // counts as 2 bytes.
                    request.ContentLength = bytes.Length;
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        requestStream.Write(bytes, 0, bytes.Length);
                    }

                    //GET RESPONSE
                    WebResponse webResponse = request.GetResponse();
                    Stream webStream = webResponse.GetResponseStream();
                    StreamReader responseReader = new StreamReader(webStream);
                    string response = responseReader.ReadToEnd();

                    resultRequest = response; //send the id to the parent
                    responseReader.Close();
                    webStream.Close();
                    webResponse.Close();
                }
                catch (WebException ex)
                {
                    // For HTTP error statuses the server's error body becomes resultRequest; when
                    // the exception has no response, reading it throws and the outer catch leaves
                    // "error".
                    string resp = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                    resultRequest = resp;
                }     
            }
            catch (Exception)
            {
                resultRequest = "error";
            }
        }
        /// <summary>
        /// This function send a query to the given Jalberen url using the credentials, the answer is kept in resultRequest
        /// </summary>
        /// <param name="url">Address of the request</param>
        /// <param name="username">Jalberen user name</param>
        /// <param name="apiTenant">Jalberen tenant</param>
        /// <param name="json">Body sent when the method is not GET</param>
        /// <param name="postoOrGet">Http method of the request</param>
        private void executeInServer(string url, string username, string apiTenant, string json, string postoOrGet)
        {
            // Generic request used by the GET path: credentials go in headers and a body is
            // written only for non-GET methods.
            try
            {
                try
                {
                    resultRequest = "error";
                    ServicePointManager.Expect100Continue = false;
                    // The URL is used as given; callers build it from source and the field id.
                    WebRequest request = WebRequest.Create(url);

                    request.Headers["api-username"] = username;
                    request.Headers["api-tenant"] = apiTenant;
                    request.Headers["x-api-key"] = "YOUR_JALBEREN_API_KEY";
                    request.Method = postoOrGet;
                    // A GET sends no body, so the json argument is ignored for GET calls such as
                    // the one in BackgroundGetJalberenById_DoWork.
                    if (request.Method != "GET")
                    {
                        string json_ = json;

                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(json_);
                        request.ContentLength = bytes.Length;
                        request.ContentType = "application/json";
                        using (Stream requestStream = request.GetRequestStream())
                        {
                            requestStream.Write(bytes, 0, bytes.Length);
                        }
                    }
                    ////GET RESPONSE
                    WebResponse webResponse = request.GetResponse();
                    Stream webStream = webResponse.GetResponseStream();
                    StreamReader responseReader = new StreamReader(webStream);
                    string response = responseReader.ReadToEnd();

                    // Successful response text replaces the preset "error" for the completion
                    // handler to parse.
                    resultRequest = response; //send the information to the parent
                    responseReader.Close();
                    webStream.Close();
                    webResponse.Close();
                }
                catch (WebException ex)
                {
                    // HTTP error bodies are kept as the result; a missing response throws into the
                    // outer catch, which restores "error".
                    string resp = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                    resultRequest = resp;
                }
            }
            catch (Exception)
            {
                resultRequest = "error";
            }
        }
    }
}
