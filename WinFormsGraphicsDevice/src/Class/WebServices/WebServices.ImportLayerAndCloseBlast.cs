/*
 * Sends two server requests for a single blast on background workers: one fetches its layer data,
 * and one flips it between open and closed. There is also a completion handler that turns a JSON
 * reply about a blast into a project record and updates the last row of the blast grid. Each
 * public entry point first checks for internet access and stores the blast in the shared
 * tempWebBlast field. It then turns on the progress indicators and starts a new BackgroundWorker.
 * DoWork writes the raw server reply into a shared string field, and the completion handler reads
 * that string afterwards. Two small data classes for invitation status and a mail result sit
 * alongside.
 */
using ClosedXML.Excel;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using netDxf;
using netDxf.Entities;
using netDxf.Header;
using netDxf.Tables;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.WebServices;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using System.Net.NetworkInformation;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    public partial class WebServices
    {
        #region getInfoBYId
        //Get Blast and Project User Name based on Blast id 

        private void BackgroundWorkerGetInfoByJalberenId_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The reply is parsed only when it is not empty. Bad JSON, a missing field or a
                // failed cast all land in the empty catch, so nothing is updated.
                if (blastAndProjectData != "")
                {
                    dynamic x = JsonConvert.DeserializeObject(this.blastAndProjectData);

                    //IF EXISTS ANY DATA FOR THE BLAST JALBEREN ID
                    if ((bool)x.result == true)
                    {
                        //GET THE DATA AND ADD TO THE WEBVARIABLE
                        dynamic webData = x.data;

                        // Each dynamic value is cast explicitly, so a missing or mistyped field
                        // throws here and the update below is skipped.
                        WebProject webBlast = new WebProject()
                        {
                            ServerId = (int)webData.ServerId,
                            Name = (string)webData.Name,
                            CreationData = (string)webData.CreationData,
                            Owner = (string)webData.Owner,
                            SharedWith = (int)webData.SharedWith
                        };

                        //CALL THE CLASS TO UPDATE THE REMAINS FIELDS
                        WebProject webBlastToEdit = webBlast;

                        //GET THE CORRECT ROW
                        int rowIndextoEdit = Main.dataGridViewAllBlasts.RowCount - 1;

                        //SEND TO UPDATE


                        Main.WebServices.updateBlast((string)webData.blastName, webBlastToEdit, rowIndextoEdit, false);
                    }
                }
            }
            catch
            {

            }
        }
        #endregion

        #region Import Data From the Layers

        //GET LAYERS INFORMATION
        public void importLayer(WebBlast webBlast)
        {
            //GET THE INFORMATION ABOUT THE BLAST
            //IF THERE IS INTERNET CONNECTION CONTINUE
            if (!generalFunctions.AccesoInternet())
            {
                //NO INTERNET - SHOW MESSAGE
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }


            // The close/open flow uses this same field. If a second call starts before the first
            // worker finishes, DoWork sends whichever blast was stored last.
            tempWebBlast = webBlast;

            //NEW THREAD TASKS

            //SHOW THE LOADING
            Main.circularProgressUserBlast(true);
            Main.circularProgressUserProject(true);

            // A new worker is made on every call, and its handlers are attached before
            // RunWorkerAsync starts it. Progress reporting is switched on, but the progress
            // handler does nothing.
            BackgroundWorkerImportLayer = new BackgroundWorker();
            BackgroundWorkerImportLayer.WorkerReportsProgress = true;
            BackgroundWorkerImportLayer.WorkerSupportsCancellation = true;
            BackgroundWorkerImportLayer.DoWork += this.BackgroundWorkerImportLayer_DoWork;
            BackgroundWorkerImportLayer.RunWorkerCompleted += this.BackgroundWorkerImportLayer_RunWorkerCompleted;
            BackgroundWorkerImportLayer.ProgressChanged += this.BackgroundWorkerImportLayer_ProgressChanged;

            BackgroundWorkerImportLayer.RunWorkerAsync();
        }

        private void BackgroundWorkerImportLayer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //COMPLETED SHOW WINDOW - IMPORT DATA FROM THE LAYERS
            if (resultImportLayers == "Problems with the server...")
            {
                //SHOW ERROR IMPORT LAYER
                ToastNotification.Show(Main, "Was not possible import the data...", null, 3000, eToastGlowColor.Blue);
            }
            else
            {
                // Any reply other than the error text is treated as JSON for an ImportDrillLog; a
                // reply that cannot be read or has no holes list is reported as no data.
                ImportDrillLog importDrillLogValue = null;
                // A reply that is not valid JSON leaves importDrillLogValue null, so the no-data
                // branch below handles it.
                try
                {
                    importDrillLogValue = JsonConvert.DeserializeObject<ImportDrillLog>(resultImportLayers);
                }
                catch (JsonException)
                {
                }
                if (importDrillLogValue == null || importDrillLogValue.holes == null || importDrillLogValue.holes.Count == 0)
                {
                    //SHOW ERROR IMPORT LAYER
                    ToastNotification.Show(Main, "No data was found...", null, 3000, eToastGlowColor.Blue);
                }
                else
                {
                    //SEND TO THE CURRENT PATTERN THE INFORMATION
                    ImportLayerFromCloud importLayerFromCloud = new ImportLayerFromCloud(importDrillLogValue, Main);
                    // Passing Main makes the import window an owned form of the main window.
                    importLayerFromCloud.Show(Main);

                }
            }


            //DISABLED PROGRESS
            Main.circularProgressUserBlast(false);
            // The progress indicators are switched off on every path, so the error toasts above do
            // not leave them spinning.
            Main.circularProgressUserProject(false);

        }

        private void BackgroundWorkerImportLayer_DoWork(object sender, DoWorkEventArgs e)
        {
            // This text is set first so that any exception during the download leaves it in place.
            // The completion handler compares the reply against this exact text to detect failure.
            resultImportLayers = "Problems with the server...";

            try
            {
                WebClient client = new WebClient();
                // The URL starts with the serverAddress configuration value, and First throws if
                // that entry is missing; the catch then keeps the error text. For example, address
                // X, ServerId 12 and login user1 give
                // X/APIBlasts.php?p=getLayers&blastId=12&login=user1.
                resultImportLayers = client.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().Where(x => x.configName == "serverAddress").First().stringValue + "/APIBlasts.php?p=getLayers&blastId=" + tempWebBlast.ServerId + "&login=" + Main.getUsuario().Login));
            }
            catch
            {

            }
        }

        private void BackgroundWorkerImportLayer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        #endregion


        #region Open/Close Blast

        /// <summary>
        /// Works the same way as importLayer, but only the blast progress indicator is shown.
        /// </summary>
        public void CloseOpenBlast(WebBlast webBlast)
        {
            //GET THE INFORMATION ABOUT THE BLAST
            //IF THERE IS INTERNET CONNECTION CONTINUE
            if (!generalFunctions.AccesoInternet())
            {
                //NO INTERNET - SHOW MESSAGE
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }


            tempWebBlast = webBlast;

            //NEW THREAD TASKS

            //SHOW THE LOADING
            Main.circularProgressUserBlast(true);

            BackgroundWorkerCloseOpenBlast = new BackgroundWorker();
            BackgroundWorkerCloseOpenBlast.WorkerReportsProgress = true;
            BackgroundWorkerCloseOpenBlast.WorkerSupportsCancellation = true;
            BackgroundWorkerCloseOpenBlast.DoWork += this.BackgroundWorkerCloseOpenBlast_DoWork;
            BackgroundWorkerCloseOpenBlast.RunWorkerCompleted += this.BackgroundWorkerCloseOpenBlast_RunWorkerCompleted;
            BackgroundWorkerCloseOpenBlast.ProgressChanged += this.BackgroundWorkerCloseOpenBlast_ProgressChanged;

            BackgroundWorkerCloseOpenBlast.RunWorkerAsync();
        }


        private void BackgroundWorkerCloseOpenBlast_DoWork(object sender, DoWorkEventArgs e)
        {
            resultCloseOpenBlast = "Problems with the server...";

            try
            {
                WebClient client = new WebClient();
                // The close parameter is the reverse of the current state. With Closed equal to 1
                // it sends close=0 (reopen), and any other value sends close=1. For example,
                // ServerId 7 with Closed 1 gives ...p=closeBlast&close=0&idBlast=7&login=...
                resultCloseOpenBlast = client.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().Where(x => x.configName == "serverAddress").First().stringValue + "/APIBlasts.php?p=closeBlast&close=" + (tempWebBlast.Closed == 1 ? 0 : 1) + "&idBlast=" + tempWebBlast.ServerId + "&login=" + Main.getUsuario().Login));
            }
            catch
            {

            }
        }

        private void BackgroundWorkerCloseOpenBlast_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            //COMPLETED SHOW THE MENU TO THE USER - OPENED / CLOSED
            if (resultCloseOpenBlast.ToLower() == "ok")
            {
                //SHOW MESSAGE (sync)
                ToastNotification.Show(Main, tempWebBlast.Closed == 1 ? "The blast was opened" : "The blast was closed", null, 3000, eToastGlowColor.Blue);

                //RELOAD THE LIST WITH THE PROJECTS
                chargeProjects();
            }
            else
            {
                // Any other reply is shown word for word, including the error text set in DoWork.
                ToastNotification.Show(Main, resultCloseOpenBlast, null, 3000, eToastGlowColor.Blue);
            }

            //DISABLED PROGRESS
            Main.circularProgressUserBlast(false);
        }

        private void BackgroundWorkerCloseOpenBlast_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        #endregion

    }




    /// <summary>
    /// Holds one invitation row: who was invited and whether they accepted, kept both as display
    /// text and as a flag.
    /// </summary>
    public class projectDetailsUserAndAccepted
    {
        string invited;
        public string Invited { get { return invited; } set { invited = value; } }

        string accepted;
        public string Accepted { get { return accepted; } set { accepted = value; } }

        bool IsAccepted;
        public bool isAccepted
        {
            get { return IsAccepted; }
            set
            {
                IsAccepted = value;
                // Setting the flag keeps the Accepted text in step as "Yes" or "No". Setting
                // Accepted directly does not change the flag.
                accepted = value ? "Yes" : "No";
            }
        }
    }

    /// <summary>
    /// Holds a reply that has a single result string.
    /// </summary>
    public class resultJsonSendMail
    {
        public string result { get; set; }
    }

}
