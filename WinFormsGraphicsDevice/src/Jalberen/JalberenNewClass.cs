/*
 * Checks a user's login against a remote service and prepares downloads of blast data, using
 * credentials kept as a JSON configuration record named "JalberenCredentials". Each request runs
 * on a BackgroundWorker: the public method first copies its arguments into instance fields, the
 * DoWork handler reads those fields on a worker thread, and the completion handler passes
 * resultRequest on. The login, tenant and source fields are therefore shared state between the
 * starter and its handlers, and must be set before RunWorkerAsync is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice.Jalberen
{
    public partial class JalberenNewClass
    {
        public string fieldType { get; set; }
        public string fieldStatus { get; set; }
        public string fieldName { get; set; }
        public string sourceName { get; set; }
        private bool checkConsistency;
        private bool validateBeforeUpdate;
        /// <summary>
        /// Cleared before each background run; the login completion handler forwards whatever it
        /// holds at that point.
        /// </summary>
        private string resultRequest = "";

        private string login = "";
        private string tenant = "";

        /// <summary>
        /// Holds the blast id given to GetBlastData for use after the worker starts.
        /// </summary>
        private string auxString = "";

        /// <summary>
        /// Default service address, used when the stored credentials have no usable source value.
        /// </summary>
        private string source = "https://gate.example";

        public JalberenNewClass()
        {
            // These ServicePointManager settings are process-wide, so creating any instance
            // affects every later HTTP connection in the application. Assigning Tls12 replaces the
            // protocol set rather than adding to it.
            System.Net.ServicePointManager.Expect100Continue = true;
            System.Net.ServicePointManager.SecurityProtocol =
                System.Net.SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Returns the first matching credentials record parsed as dynamic JSON. Returns null when
        /// no record matches or when reading or parsing throws.
        /// </summary>
        public static dynamic getUser()
        {
            try
            {
                List<DatabaseDefaultConfiguration> allJson = DatabaseExtraction.getAllJson();
                if (allJson.Any(x => x.configName == "JalberenCredentials"))
                {
                    return Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(allJson.First(x => x.configName == "JalberenCredentials").stringValue);
                }
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// The arguments go into fields because DoWork runs on another thread and reads them from
        /// there.
        /// </summary>
        public void VerifyLoginInJalberenServer(string login, string tenant, string sourceName)
        {
            try
            {
                this.sourceName = sourceName;
                this.login = login;
                this.tenant = tenant;
                BackgroundWorker backgroundWorker = new BackgroundWorker();
                backgroundWorker.RunWorkerCompleted += BackgroundVerifyLoginInJalberenServer_RunWorkerCompleted;
                backgroundWorker.DoWork += BackgroundVerifyLoginInJalberenServer_DoWork;
                resultRequest = "";
                // Loading mode is switched on before the worker starts, and the credentials screen
                // then receives the response.
                JalberenCredentials.GetInstance().LoadingMode(true);
                backgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void BackgroundVerifyLoginInJalberenServer_DoWork(object sender, DoWorkEventArgs e)
        {
            executeInServer(sourceName + "/checkAuth", login, tenant, "", "GET");
        }

        /// <summary>
        /// Any exception raised while handing the response to the credentials screen is discarded.
        /// </summary>
        private void BackgroundVerifyLoginInJalberenServer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                JalberenCredentials.GetInstance().ReceiveCredentials(resultRequest);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Credentials are re-read from storage on every call, replacing any values left by an
        /// earlier login check.
        /// </summary>
        public void GetBlastData(string blastId, bool checkConsistency = true, bool validateBeforeUpdate = false)
        {
            try
            {
                this.validateBeforeUpdate = validateBeforeUpdate;
                this.checkConsistency = checkConsistency;
                List<DatabaseDefaultConfiguration> allJson = DatabaseExtraction.getAllJson();
                if (allJson.Any(x => x.configName == "JalberenCredentials"))
                {
                    dynamic val = Newtonsoft.Json.JsonConvert.DeserializeObject<dynamic>(allJson.First(x => x.configName == "JalberenCredentials").stringValue);
                    this.login = (string)val.username;
                    this.tenant = (string)val.tenant;
                    try
                    {
                        // A missing source, or one that cannot be cast to string, falls back to
                        // the default address.
                        this.source = (this.source = ((val.source == null) ? ("https://gate.example") : ((string)val.source)));
                    }
                    catch
                    {
                        this.source = "https://gate.example";
                    }
                }
                else if (validateBeforeUpdate)
                {
                    // After reporting missing credentials to the caller the download is not
                    // started.
                    Main.GetInstance().ReceiveResultFromUpdateForaware(false, true, "Invalid credentials");
                    return;
                }
                else
                {
                    // Without credentials and without pre-update validation, the user is told
                    // directly and the consistency screen's loading mode is turned off.
                    MessageBox.Show("Invalid credentials");
                    JalberenCheckBlastConsistency.GetInstance().LoadingMode(false);
                    return;
                }
                BackgroundWorker backgroundWorker = new BackgroundWorker();
                backgroundWorker.RunWorkerCompleted += BackGroundWorkerGetBlast_RunWorkerCompleted;
                backgroundWorker.DoWork += BackGroundWorkerGetBlast_DoWork;
                resultRequest = "";
                this.auxString = blastId;
                backgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
