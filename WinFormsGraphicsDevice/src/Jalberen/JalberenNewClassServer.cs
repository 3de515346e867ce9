/*
 * Gateway client code that re-reads the blast to start an update and posts holes to the blast's
 * holes endpoint. Every request goes through executeInServer, which sends user and tenant as
 * headers. It leaves the reply body, or "error", in the shared resultRequest field instead of
 * returning it, so callers read that field after the call. The GET worker depends on source,
 * auxString, login and tenant having been set before it runs.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Jalberen
{
    public partial class JalberenNewClass
    {
        /// <summary>
        /// Second step of an upload checked against the drilling gateway: the blast is read again
        /// and, with neither check nor validation, its holes are updated (updateBlast).
        /// </summary>
        public void updateBlastInitialStep()
        {
            GetBlastData(Main.GetInstance().getConfiguration().JalberenBlastId, false, false);
        }

        private void BackGroundWorkerGetBlast_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the BackgroundWorker's thread. The URL is the gateway address plus
            // auxString, and a GET sends no body.
            executeInServer(source + "/" + auxString, login, tenant, "", "GET");
        }

        /// <summary>
        /// Sends the holes (JSON list in the insert format) to the blast on the gateway.
        /// </summary>
        public void AddHoleToServer(string json)
        {
            try
            {
                // Default base address, used when the stored credentials carry no source.
                string url = "https://gate.drilling-partner.example/" + Main.GetInstance().getConfiguration().JalberenBlastId + "/" + "holes";
                List<DatabaseDefaultConfiguration> defaults = DatabaseExtraction.getAllJson();
                // Without stored credentials nothing is sent, and the main form is told the
                // credentials are invalid.
                if (defaults.Any(x => x.configName == "JalberenCredentials"))
                {
                    var credentialJson = JsonConvert.DeserializeObject<dynamic>(defaults.First(x => x.configName == "JalberenCredentials").stringValue);
                    string username = credentialJson.username;
                    string tenant = credentialJson.tenant;
                    try
                    {
                        // A stored source replaces the default base address; a null source keeps
                        // the default. If reading it throws, the catch builds the default URL
                        // again.
                        url = (credentialJson.source == null ? "https://gate.drilling-partner.example" : credentialJson.source) + "/" + Main.GetInstance().getConfiguration().JalberenBlastId + "/" + "holes";
                    }
                    catch
                    {
                        url = "https://gate.drilling-partner.example/" + Main.GetInstance().getConfiguration().JalberenBlastId + "/" + "holes";
                    }
                    // POST with the holes JSON as the request body.
                    executeInServer(url, username, tenant, json, "POST");
                }
                else
                {
                    Main.GetInstance().ReceiveJalberenUpdateResult("Invalid credentials.");
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sends one request to the gateway with the credentials; the answer (or "error") is kept
        /// in resultRequest.
        /// </summary>
        private void executeInServer(string url, string username, string apiTenant, string json, string postoOrGet)
        {
            try
            {
                try
                {
                    // Preset so that any failure before a reply is read leaves "error" as the
                    // result.
                    resultRequest = "error";
                    // Stops the client from sending Expect: 100-continue and waiting for an
                    // interim reply before it sends the body.
                    ServicePointManager.Expect100Continue = false;
                    WebRequest request = WebRequest.Create(url);

                    request.Headers["api-username"] = username;
                    request.Headers["api-tenant"] = apiTenant;
                    request.Headers["x-api-key"] = "YOUR_JALBEREN_API_KEY";
                    request.Method = postoOrGet;
                    // Only non-GET requests carry a body. The JSON is encoded as UTF-8 and
                    // ContentLength is the byte count, not the character count: "é" is 1 character
                    // but 2 bytes.
                    if (request.Method != "GET")
                    {
                        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(json);
                        request.ContentLength = bytes.Length;
                        request.ContentType = "application/json";
                        using (Stream requestStream = request.GetRequestStream())
                        {
                            requestStream.Write(bytes, 0, bytes.Length);
                        }
                    }
                    using (WebResponse webResponse = request.GetResponse())
                    using (StreamReader responseReader = new StreamReader(webResponse.GetResponseStream()))
                    {
                        resultRequest = responseReader.ReadToEnd();
                    }
                }
                catch (WebException ex)
                {
                    // An HTTP error status still comes with a body, which is kept as the result so
                    // callers see the gateway's message. When there is no response at all, reading
                    // it throws and the outer catch sets "error".
                    resultRequest = new StreamReader(ex.Response.GetResponseStream()).ReadToEnd();
                }
            }
            catch (Exception)
            {
                resultRequest = "error";
            }
        }
    }
}
