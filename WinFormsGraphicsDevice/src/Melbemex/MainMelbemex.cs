/*
 * Talks to two JSON-over-HTTP services. One is a project server reached with the current user's
 * login. The other is a remote measurement service whose login, password and optional url come
 * from a JSON string in the application settings. Every request goes through executeInServer,
 * which POSTs a JSON body with Basic authentication and leaves the reply text and an "ok" or error
 * message in two instance fields that each caller reads right after the call, so calls on one
 * instance must not overlap. Readers deserialize replies into typed classes and fall back to error
 * objects, null or empty values on failure. updateSync keeps project links consistent on both
 * sides, and getLatLgt converts planar coordinates to latitude and longitude.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using WinFormsGraphicsDevice.Class.Elements_Class;

namespace WinFormsGraphicsDevice.Melbemex
{
    public class MainMelbemex
    {
        /// <summary>
        /// Owning object; it supplies getUsuario for project server calls and is handed to the
        /// extra instances that updateSync creates.
        /// </summary>
        private Main Main;
        /// <summary>
        /// Raw reply body of the last request that completed; a failed request does not reset it,
        /// so it is only meaningful while resultFromExecuteInServer is "ok".
        /// </summary>
        private string jsonFromExecuteInServer;
        /// <summary>
        /// Holds "ok" after a request completes and the exception message otherwise; every caller
        /// compares it with "ok" before touching the reply.
        /// </summary>
        private string resultFromExecuteInServer;

        public MainMelbemex(Main Main)
        {
            this.Main = Main;
        }

        /// <summary>
        /// Sends the select command for projects to the project server with the current user's
        /// credentials and deserializes the reply; any failure gives an object whose only set field
        /// is status "error".
        /// </summary>
        public opitProjectsClass getOpitProjects()
        {
            try
            {
                executeInServer("{\"command\":\"select\",\"type\":\"projects\"}", Main.getUsuario(), "https://api.blastplanner.example/melbemex/post");
                if (resultFromExecuteInServer == "ok")
                {
                    return JsonConvert.DeserializeObject<opitProjectsClass>(jsonFromExecuteInServer);
                }
            }
            catch { }
            // Reached both when the request fails and when deserialization throws.
            return new opitProjectsClass() { status = "error" };
        }

        /// <summary>
        /// Same request as getOpitProjects but with type projectsMerge.
        /// </summary>
        public opitProjectsClass getOpitProjectsMerge()
        {
            try
            {
                executeInServer("{\"command\":\"select\",\"type\":\"projectsMerge\"}", Main.getUsuario(), "https://api.blastplanner.example/melbemex/post");
                if (resultFromExecuteInServer == "ok")
                {
                    return JsonConvert.DeserializeObject<opitProjectsClass>(jsonFromExecuteInServer);
                }
            }
            catch { }
            return new opitProjectsClass() { status = "error" };
        }

        /// <summary>
        /// Reads every remote project with the credentials from settings, which must hold login and
        /// password members and may hold url.
        /// </summary>
        public melbemexProjectClass getMelbemexProjects()
        {
            try
            {
                string password = Properties.Settings.Default.MelbemexCredentials;
                dynamic crd = new ExpandoObject();
                // Parsing into an ExpandoObject lets members be read dynamically; a missing login
                // or password throws at the string cast inside the call, so the catch returns
                // command "error" without the credentials hint.
                crd = JsonConvert.DeserializeObject<ExpandoObject>(password);
                // Casting to a dictionary allows checking whether url is present without the
                // exception a missing dynamic member would raise.
                if (!((IDictionary<string, dynamic>)crd).ContainsKey("url"))
                {
                    crd.url = "https://vibration-monitor.example/WCF/Service.svc/GenericPost";
                }
                executeInServer("{\"command\":\"ReadItems\",\"type\":\"Projects\",\"cultureInfo\":\"sv-SE\"}", new Usuario() { Login = (string)crd.login, Password = (string)crd.password }, crd.url);
                if (resultFromExecuteInServer == "ok")
                {
                    return JsonConvert.DeserializeObject<melbemexProjectClass>(jsonFromExecuteInServer);
                }
                // Request failures such as network errors, HTTP error statuses or a rejected login
                // arrive here with a hint in type; parsing exceptions go to the catch instead.
                return new melbemexProjectClass() { command = "error", type = "Please verify your melbemex credentials" };
            }
            catch { }
            return new melbemexProjectClass() { command = "error" };
        }

        /// <summary>
        /// Sends the whole project object as the request body, so the caller must already have set
        /// command and features; updateSync sends InsertItems with a single feature.
        /// </summary>
        public melbemexProjectClass updateIdOpitInMelbemex(melbemexProjectClass project)
        {
            try
            {
                string json = JsonConvert.SerializeObject(project);
                string password = Properties.Settings.Default.MelbemexCredentials;
                dynamic crd = new ExpandoObject();
                crd = JsonConvert.DeserializeObject<ExpandoObject>(password);
                if (!((IDictionary<string, dynamic>)crd).ContainsKey("url"))
                {
                    crd.url = "https://vibration-monitor.example/WCF/Service.svc/GenericPost";
                }
                executeInServer(json, new Usuario() { Login = (string)crd.login, Password = (string)crd.password }, crd.url);
                if (resultFromExecuteInServer == "ok")
                {
                    return JsonConvert.DeserializeObject<melbemexProjectClass>(jsonFromExecuteInServer);
                }
                return new melbemexProjectClass() { command = "error", type = "Please verify your melbemex credentials" };
            }
            catch { }
            return new melbemexProjectClass() { command = "error" };
        }

        /// <summary>
        /// Wraps one blast, converted by toMeasurementBlastsJson, in an InsertItems request of type
        /// Blasts and returns the server's parsed reply.
        /// </summary>
        public getMeasurementBlasts updateBlastInMelbemex(MeasurementBlasts blast)
        {
            try
            {
                getMeasurementBlastJson jsonObj = new getMeasurementBlastJson() { command = "InsertItems", type = "Blasts", features = new List<MeasurementBlastsJson>() { blast.toMeasurementBlastsJson() }, cultureInfo = "sv-SE" };
                string json = JsonConvert.SerializeObject(jsonObj);
                string password = Properties.Settings.Default.MelbemexCredentials;
                dynamic crd = new ExpandoObject();
                crd = JsonConvert.DeserializeObject<ExpandoObject>(password);
                if (!((IDictionary<string, dynamic>)crd).ContainsKey("url"))
                {
                    crd.url = "https://vibration-monitor.example/WCF/Service.svc/GenericPost";
                }
                executeInServer(json, new Usuario() { Login = (string)crd.login, Password = (string)crd.password }, crd.url);
                if (resultFromExecuteInServer == "ok")
                {
                    return JsonConvert.DeserializeObject<getMeasurementBlasts>(jsonFromExecuteInServer);
                }
                return new getMeasurementBlasts() { command = "error", type = "Please verify your melbemex credentials" };
            }
            catch { }
            return new getMeasurementBlasts() { command = "error" };
        }

        /// <summary>
        /// Reconciles project links in both directions. Each side stores the other's id: local
        /// MelbemexID and remote WeldeTixId. A link is kept only when both ids point at each other;
        /// a one-sided link is cleared. All failures are swallowed.
        /// </summary>
        public void updateSync()
        {
            try
            {
                opitProjectsClass opitProjectFile = getOpitProjects();
                melbemexProjectClass melbemexProject = getMelbemexProjects();
                WebClient wClient = new WebClient(); ;
                // The first pass runs only when at least one local project has MelbemexID 0.
                // Inside it, only projects that do have a MelbemexID are checked.
                if (opitProjectFile.data.Any(x => x.MelbemexID == 0))
                {
                    // Example: local projects {Id 5, MelbemexID 12} and {Id 6, MelbemexID 0}; the
                    // second lets the pass run and the filtered list holds only project 5.
                    List<opitProjectsDataClass> opProjFiltered = opitProjectFile.data.Where(x => x.MelbemexID != 0).ToList();
                    for (int i = 0; i < opProjFiltered.Count; i++)
                    {
                        // The link of project 5 survives only if some remote feature has Id 12 and
                        // WeldeTixId 5; a remote {Id 12, WeldeTixId 7} fails this test, so project
                        // 5 is unlinked.
                        if (!melbemexProject.features.Any(x => x.WeldeTixId == opProjFiltered[i].Id && x.Id == opProjFiltered[i].MelbemexID))
                        {
                            // Clears the local link through the server API. The remote project it
                            // pointed to, if it still exists, then has its WeldeTixId cleared too.
                            wClient.DownloadString(new Uri(Class.Database.DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIProjects.php?p=replaceMelbemexId&idProject=" + opProjFiltered[i].Id + "&idMelbemex=0&loginOwner=" + Main.getUsuario().Login));

                            // Works on a copy so that melbemexProject stays intact for the
                            // remaining iterations. The copy is cut down to the single feature
                            // being sent.
                            var melbemexProjectForUpdate = melbemexProject.getCopy();
                            // Guards the First call below, which would throw if the remote project
                            // no longer exists.
                            if (melbemexProjectForUpdate.features.Any(x => x.Id == opProjFiltered[i].MelbemexID))
                            {
                                melbemexProjectForUpdate.features = new List<melbemexProjectsDataClass>() { melbemexProjectForUpdate.features.First(x => x.Id == opProjFiltered[i].MelbemexID) };
                                melbemexProjectForUpdate.features.First().WeldeTixId = null;

                                // InsertItems makes the server store the sent feature, and status
                                // is cleared so the status from the earlier read reply is not sent
                                // back.
                                melbemexProjectForUpdate.command = "InsertItems";
                                melbemexProjectForUpdate.status = "";
                                // Sending through a new instance leaves this instance's reply
                                // fields untouched.
                                MainMelbemex MainVippnordic = new MainMelbemex(Main);
                                MainVippnordic.updateIdOpitInMelbemex(melbemexProjectForUpdate);
                            }
                        }
                    }
                }

                // Both lists are read again so the second pass sees the links cleared by the
                // first.
                opitProjectFile = getOpitProjects();
                melbemexProject = getMelbemexProjects();
                // The mirror pass runs only when some remote project has no WeldeTixId. Each
                // remote project whose WeldeTixId has no matching local project pointing back gets
                // that value cleared.
                if (melbemexProject.features.Any(x => !x.WeldeTixId.HasValue))
                {
                    // Example: a remote {Id 12, WeldeTixId 7} is kept only if a local project has
                    // Id 7 and MelbemexID 12.
                    List<melbemexProjectsDataClass> vipnProjFiltered = melbemexProject.features.Where(x => x.WeldeTixId.HasValue).ToList();
                    for (int i = 0; i < vipnProjFiltered.Count; i++)
                    {
                        if (!opitProjectFile.data.Any(x => x.MelbemexID == vipnProjFiltered[i].Id && x.Id == vipnProjFiltered[i].WeldeTixId))
                        {
                            var melbemexProjectForUpdate = melbemexProject.getCopy();
                            // The feature comes from the original list, not from the copy, so
                            // clearing WeldeTixId also changes that object inside melbemexProject;
                            // later iterations read only other entries.
                            melbemexProjectForUpdate.features = new List<melbemexProjectsDataClass>() { vipnProjFiltered[i] };
                            melbemexProjectForUpdate.features.First().WeldeTixId = null;
                            melbemexProjectForUpdate.command = "InsertItems";
                            melbemexProjectForUpdate.status = "";
                            MainMelbemex MainVippnordic = new MainMelbemex(Main);
                            MainVippnordic.updateIdOpitInMelbemex(melbemexProjectForUpdate);
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads the measurement points of one remote project; returns the features list, or null
        /// on any failure or non-"ok" result.
        /// </summary>
        public List<MeasurementPoints> getMeasuredPoints(int prjId)
        {
            try
            {
                string password = Properties.Settings.Default.MelbemexCredentials;
                dynamic crd = new ExpandoObject();
                crd = JsonConvert.DeserializeObject<ExpandoObject>(password);
                if (!((IDictionary<string, dynamic>)crd).ContainsKey("url"))
                {
                    crd.url = "https://vibration-monitor.example/WCF/Service.svc/GenericPost";
                }
                // prjId is an int, so concatenation yields a JSON number; for 42 the body ends
                // with features [{"ProjectId":42}].
                executeInServer("{\"command\":\"ReadItems\",\"type\":\"Measurementpoints\",\"cultureInfo\":\"sv-SE\",\"features\":[{\"ProjectId\":" + prjId + "}]}", new Usuario() { Login = (string)crd.login, Password = (string)crd.password }, crd.url);
                if (resultFromExecuteInServer == "ok")
                {
                    getMeasurementPoints result = JsonConvert.DeserializeObject<getMeasurementPoints>(jsonFromExecuteInServer);
                    return result.features;
                }
            }
            catch (Exception ex) { }
            return null;
        }

        /// <summary>
        /// Same request shape as getMeasuredPoints but for measurement values; null on failure.
        /// </summary>
        public List<MeasurementValues> getMeasuredValues(int prjId)
        {
            try
            {
                string password = Properties.Settings.Default.MelbemexCredentials;
                dynamic crd = new ExpandoObject();
                crd = JsonConvert.DeserializeObject<ExpandoObject>(password);
                if (!((IDictionary<string, dynamic>)crd).ContainsKey("url"))
                {
                    crd.url = "https://vibration-monitor.example/WCF/Service.svc/GenericPost";
                }
                executeInServer("{\"command\":\"ReadItems\",\"type\":\"Measurementvalue\",\"cultureInfo\":\"sv-SE\",\"features\":[{\"ProjectId\":" + prjId + "}]}", new Usuario() { Login = (string)crd.login, Password = (string)crd.password }, crd.url);
                if (resultFromExecuteInServer == "ok")
                {
                    getMeasurementValues result = JsonConvert.DeserializeObject<getMeasurementValues>(jsonFromExecuteInServer);
                    return result.features;
                }
            }
            catch (Exception ex) { }
            return null;
        }

        /// <summary>
        /// Same request shape for blasts; the returned MeasurementBlasts can be passed to getLatLgt
        /// to fill their coordinates.
        /// </summary>
        public List<MeasurementBlasts> getMeasuredBlasts(int prjId)
        {
            try
            {
                string password = Properties.Settings.Default.MelbemexCredentials;
                dynamic crd = new ExpandoObject();
                crd = JsonConvert.DeserializeObject<ExpandoObject>(password);
                if (!((IDictionary<string, dynamic>)crd).ContainsKey("url"))
                {
                    crd.url = "https://vibration-monitor.example/WCF/Service.svc/GenericPost";
                }
                executeInServer("{\"command\":\"ReadItems\",\"type\":\"Blasts\",\"cultureInfo\":\"sv-SE\",\"features\":[{\"ProjectId\":" + prjId + "}]}", new Usuario() { Login = (string)crd.login, Password = (string)crd.password }, crd.url);
                if (resultFromExecuteInServer == "ok")
                {
                    getMeasurementBlasts result = JsonConvert.DeserializeObject<getMeasurementBlasts>(jsonFromExecuteInServer);
                    return result.features;
                }
            }
            catch (Exception ex) { }
            return null;
        }

        /// <summary>
        /// Fetches one measurement value by project and value id and returns its base64 payload
        /// decoded as ASCII text; request failure, a status other than "OK!" or a decoding error
        /// all give "".
        /// </summary>
        public string getBase64Data(int prjId, int valueId)
        {
            try
            {
                string password = Properties.Settings.Default.MelbemexCredentials;
                dynamic crd = new ExpandoObject();
                crd = JsonConvert.DeserializeObject<ExpandoObject>(password);
                if (!((IDictionary<string, dynamic>)crd).ContainsKey("url"))
                {
                    crd.url = "https://vibration-monitor.example/WCF/Service.svc/GenericPost";
                }
                executeInServer("{\"command\":\"ReadItems\",\"type\":\"Measurementvalue\",\"cultureInfo\":\"sv-SE\",\"features\":[{\"ProjectId\":" + prjId + ",\"measurementvalueId\":" + valueId + "}]}", new Usuario() { Login = (string)crd.login, Password = (string)crd.password }, crd.url);
                if (resultFromExecuteInServer == "ok")
                {
                    getMeasurementValues result = JsonConvert.DeserializeObject<getMeasurementValues>(jsonFromExecuteInServer);
                    // The comparison is exact and case-sensitive, so "OK" or "ok!" count as
                    // failure.
                    if (result.status == "OK!")
                    {
                        // Only the first feature is used; an empty list makes First throw, which
                        // yields "".
                        byte[] data = Convert.FromBase64String(result.features.First().ByteArrayAsBase64);
                        // ASCII decoding turns any byte above 127 into '?'.
                        return ASCIIEncoding.ASCII.GetString(data);
                    }
                }
            }
            catch { }
            return "";
        }

        /// <summary>
        /// Posts blast identifiers and a time window to the project server's blast API,
        /// authenticating with the settings credentials rather than the current user; returns an
        /// empty micClass on failure.
        /// </summary>
        public micClass getMic(string blasts, int timeWindow)
        {
            try
            {
                string password = Properties.Settings.Default.MelbemexCredentials;
                dynamic crd = new ExpandoObject();
                crd = JsonConvert.DeserializeObject<ExpandoObject>(password);

                // blasts is inserted verbatim between quotes, so it must contain no quote or
                // backslash for the body to stay valid JSON.
                string json = "{\"blasts\":\"" + blasts + "\",\"timeWindow\":" + timeWindow + "}";
                string url = "https://www.blastplanner.example/myserver/APIBlasts.php?p=getBlastMic";
                Usuario usr = new Usuario() { Login = (string)crd.login, Password = (string)crd.password };
                executeInServer(json, usr, url);
                if (resultFromExecuteInServer == "ok")
                {
                    return JsonConvert.DeserializeObject<micClass>(jsonFromExecuteInServer);
                }
            }
            catch { }
            return new micClass();
        }

        /// <summary>
        /// Fills lat and lgt in place on blasts when blast is true, otherwise on points, with one
        /// transformation request per distinct coordinate system id and results matched back by
        /// order.
        /// </summary>
        public void getLatLgt(List<MeasurementBlasts> blasts, List<MeasurementPoints> points, bool blast)
        {
            try
            {
                string rs = "";
                List<int?> sources = new List<int?>();
                if (blast)
                {
                    // Distinct keeps null as one of the ids; it is removed after the early-return
                    // checks.
                    sources = blasts.Select(x => x.CoordinateSystemId).Distinct().ToList();

                    // The two checks are independent: one item may supply the system id and
                    // another the coordinates, so passing them does not guarantee any item has
                    // both.
                    if (!blasts.Any(x => x.CoordinateSystemId.HasValue) || !blasts.Any(x => x.X.HasValue && x.Y.HasValue))
                        return;
                }
                else
                {
                    sources = points.Select(x => x.CoordinateSystemId).Distinct().ToList();

                    if (!points.Any(x => x.CoordinateSystemId.HasValue) || !points.Any(x => x.X.HasValue && x.Y.HasValue))
                        return;
                }
                sources = sources.Where(x => x.HasValue).ToList();

                for (int i = 0; i < sources.Count; i++)
                {
                    string[] items;
                    if (blast)
                    {
                        // Each pair becomes "X,Y" with commas replaced by points, because ToString
                        // follows the current culture; under a comma culture X 100,5 and Y 200
                        // become "100.5,200", and pairs are joined with ";".
                        items = blasts.Where(x => x.CoordinateSystemId == sources[i] && x.X.HasValue && x.Y.HasValue).Select(x => x.X.ToString().Replace(",", ".") + "," + x.Y.ToString().Replace(",", ".")).ToArray();
                        rs = String.Join(";", items);
                    }
                    else
                    {
                        items = points.Where(x => x.CoordinateSystemId == sources[i] && x.X.HasValue && x.Y.HasValue).Select(x => x.X.ToString().Replace(",", ".") + "," + x.Y.ToString().Replace(",", ".")).ToArray();
                        rs = String.Join(";", items);
                    }

                    // The item's system id is sent as the source EPSG code; target 4326 is WGS 84
                    // latitude and longitude.
                    string url = "http://epsg.io/trans?data=" + rs + "&s_srs=" + sources[i] + "&t_srs=4326";

                    WebClient client = new WebClient();
                    string s = client.DownloadString(url);

                    List<latlgtResult> lgtlst = new List<latlgtResult>();
                    // The reply must be a JSON array with one x, y, z entry per sent pair, in the
                    // same order.
                    lgtlst = JsonConvert.DeserializeObject<List<latlgtResult>>(s);

                    // lgtIndex keeps the scan position so the jth result goes to the jth item that
                    // passed the filter: if matching blasts sit at indices 0 and 2, result 0 lands
                    // on blasts[0] and the scan for result 1 starts at 1 and lands on blasts[2].
                    int lgtIndex = 0;
                    for (int j = 0; j < lgtlst.Count(); j++)
                    {
                        if (blast)
                            for (int k = lgtIndex; k < blasts.Count; k++)
                            {
                                if (blasts[k].CoordinateSystemId == sources[i] && blasts[k].X.HasValue && blasts[k].Y.HasValue)
                                {
                                    // The result's y is stored as latitude and x as longitude.
                                    blasts[k].lat = lgtlst[j].y;
                                    blasts[k].lgt = lgtlst[j].x;
                                    lgtIndex = k + 1;
                                    break;
                                }
                            }
                        else
                        {
                            for (int k = lgtIndex; k < points.Count; k++)
                            {
                                if (points[k].CoordinateSystemId == sources[i] && points[k].X.HasValue && points[k].Y.HasValue)
                                {
                                    points[k].lat = lgtlst[j].y;
                                    points[k].lgt = lgtlst[j].x;
                                    lgtIndex = k + 1;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { }
        }

        /// <summary>
        /// One entry of the transformation reply; Json.NET fills the properties by name, and z is
        /// not read here.
        /// </summary>
        public struct latlgtResult
        {
            public double x { get; set; }
            public double y { get; set; }
            public double z { get; set; }
        }

        /// <summary>
        /// Sets the result to "ok" first and replaces it with the exception message if anything
        /// throws; the reply field changes only on success, so an older reply survives a failure.
        /// </summary>
        public void executeInServer(string json, Usuario user, string url)
        {
            try
            {
                resultFromExecuteInServer = "ok";

                // This is a process-wide setting: the body is then sent without first waiting for
                // a 100-Continue reply.
                ServicePointManager.Expect100Continue = false;
                WebRequest request = WebRequest.Create(url);
                request.Method = "POST";
                string postData = json;
                byte[] byteArray = Encoding.UTF8.GetBytes(postData);
                // The Basic header encodes "login:password" with the system default encoding,
                // while the body uses UTF-8.
                request.Headers["Authorization"] = "Basic " + Convert.ToBase64String(Encoding.Default.GetBytes(user.Login + ":" + user.Password));
                request.ContentType = "application/x-www-form-urlencoded";
                // The length is the UTF-8 byte count, not the character count; "å" counts as two
                // bytes.
                request.ContentLength = byteArray.Length;
                Stream dataStream = request.GetRequestStream();
                dataStream.Write(byteArray, 0, byteArray.Length);
                dataStream.Close();
                // GetResponse throws a WebException for HTTP error statuses, so those also end up
                // as the error message.
                WebResponse response = request.GetResponse();
                Stream dataStreamResponse = response.GetResponseStream();
                StreamReader reader = new StreamReader(dataStreamResponse);
                string responseFromServer = reader.ReadToEnd();
                jsonFromExecuteInServer = responseFromServer;
                reader.Close();
                dataStreamResponse.Close();
                response.Close();
            }
            catch (Exception ex)
            {
                resultFromExecuteInServer = ex.Message;
            }
        }
    }
}
