/*
 * Sends hole updates and hole deletions for the configured blast to a remote service. Each method
 * first reads stored credentials from the database configuration. It then builds the endpoint from
 * the blast id, replacing the host with the stored source when one is set, and passes the URL,
 * username, tenant and the caller's JSON to executeInServer with PUT. Missing credentials are
 * reported as "Invalid credentials." through Main, and any other exception is dropped silently.
 */
using Newtonsoft.Json;
using WinFormsGraphicsDevice.Class.Database;
using System.Collections.Generic;
using System.Linq;

namespace WinFormsGraphicsDevice.Jalberen
{
    public partial class JalberenNewClass
    {
        /// <summary>
        /// The caller supplies the request body as ready JSON; nothing here validates it.
        /// </summary>
        public void UpdateHoleToServer(string json)
        {
            try
            {
                string url = "https://gate.drilling-partner.example/" + Main.GetInstance().getConfiguration().JalberenBlastId + "/" + "holes";
                List<DatabaseDefaultConfiguration> defaults = DatabaseExtraction.getAllJson();
                if (defaults.Any(x => x.configName == "JalberenCredentials"))
                {
                    // Only the first "JalberenCredentials" entry is read; later duplicates are
                    // ignored. Malformed JSON throws and is swallowed by the outer catch, so no
                    // result is reported.
                    var credentialJson = JsonConvert.DeserializeObject<dynamic>(defaults.First(x => x.configName == "JalberenCredentials").stringValue);
                    // A missing username or tenant field yields null rather than throwing.
                    string username = credentialJson.username;
                    string tenant = credentialJson.tenant;
                    try
                    {
                        url = (credentialJson.source == null ? "https://gate.drilling-partner.example" : credentialJson.source) + "/" + Main.GetInstance().getConfiguration().JalberenBlastId + "/" + "holes";
                    }
                    catch
                    {
                        url = "https://gate.drilling-partner.example/" + Main.GetInstance().getConfiguration().JalberenBlastId + "/" + "holes";
                    }
                    executeInServer(url, username, tenant, json, "PUT");
                }
                else
                {
                    // This message is sent only when no credentials entry exists; failures after
                    // this check report nothing.
                    Main.GetInstance().ReceiveJalberenUpdateResult("Invalid credentials.");
                }

            }
            catch
            {
                //do nothing.
            }
        }

        /// <summary>
        /// Mirrors UpdateHoleToServer, differing only in the deleteHoles path segment; the verb is
        /// still PUT.
        /// </summary>
        public void DeleteHoleOnServer(string json)
        {
            try
            {
                string url = "https://gate.drilling-partner.example/" + Main.GetInstance().getConfiguration().JalberenBlastId + "/" + "deleteHoles";
                List<DatabaseDefaultConfiguration> defaults = DatabaseExtraction.getAllJson();
                if (defaults.Any(x => x.configName == "JalberenCredentials"))
                {
                    var credentialJson = JsonConvert.DeserializeObject<dynamic>(defaults.First(x => x.configName == "JalberenCredentials").stringValue);
                    string username = credentialJson.username;
                    string tenant = credentialJson.tenant;
                    try
                    {
                        url = (credentialJson.source == null ? "https://gate.drilling-partner.example" : credentialJson.source) + "/" + Main.GetInstance().getConfiguration().JalberenBlastId + "/" + "deleteHoles";
                    }
                    catch
                    {
                        url = "https://gate.drilling-partner.example/" + Main.GetInstance().getConfiguration().JalberenBlastId + "/" + "deleteHoles";
                    }
                    executeInServer(url, username, tenant, json, "PUT");
                }
                else
                {
                    Main.GetInstance().ReceiveJalberenUpdateResult("Invalid credentials.");
                }

            }
            catch
            {
                //do nothing.
            }
        }
    }
}
