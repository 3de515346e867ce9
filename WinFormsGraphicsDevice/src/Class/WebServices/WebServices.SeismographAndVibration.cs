/*
 * Runs background exchanges with the server named by the "serverAddress" configuration entry:
 * vibration/seismograph upload and download, ETRS data, a manual link, a Hololens flag on a blast
 * and a boreholes report. Each public method checks internet access, stores its inputs in instance
 * fields and starts a fresh BackgroundWorker. The worker's DoWork makes the request off the UI
 * thread and writes the reply into a shared result field. The worker's RunWorkerCompleted handler
 * then reads that field to show a toast or update the calling form. Fields such as tempWebProject
 * and resultUploadVibrationData are shared by several operations, so a new call replaces them
 * before an earlier worker has finished with them.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.WebControls;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    /// <summary>
    /// Class for the communication with the files server...
    /// </summary>
    public partial class WebServices
    {
        /// <summary>
        /// Set seismograph data
        /// </summary>
        /// <param name="tempWebProject"></param>
        /// <param name="json"></param>
        /// <param name="uploadSeismographData"></param>
        public void setSeismographData(
            WebProject tempWebProject,
            String json,
            WinFormsGraphicsDevice.Controles.FragmentationAndVibration.uploadSeismographData uploadSeismographData)
        {
            // Any exception from the connectivity check or from worker setup is swallowed here, so
            // the caller gets no signal that nothing started.
            try
            {
                // When there is no connection, the method returns before any field is changed, so
                // a running worker's inputs stay intact.
                if (!generalFunctions.AccesoInternet())
                {
                    // The toast is anchored to the upload form rather than the main window, so it
                    // appears over the window the user is working in.
                    DevComponents.DotNetBar.ToastNotification.Show(uploadSeismographData, "You need internet connection...", null, 3000, eToastGlowColor.None);
                    return;
                }
                // Set results...
                resultUploadVibrationData = "";

                // Set data...
                this.uploadSeismographData = uploadSeismographData;
                // These fields are the only way the inputs reach DoWork, so they must be assigned
                // before RunWorkerAsync is called.
                this.tempWebProject = tempWebProject;
                this.json = json;

                // Let's go...
                BackgroundWorkersetSeismographData = new BackgroundWorker();
                BackgroundWorkersetSeismographData.WorkerReportsProgress = true;
                BackgroundWorkersetSeismographData.WorkerSupportsCancellation = true;
                BackgroundWorkersetSeismographData.DoWork += new DoWorkEventHandler(BackgroundWorkersetSeismographData_DoWork);
                BackgroundWorkersetSeismographData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkersetSeismographData_RunWorkerCompleted);
                // RunWorkerAsync returns at once. When started from the UI thread, the completed
                // handler is raised back on that thread, which is why it may touch controls.
                BackgroundWorkersetSeismographData.RunWorkerAsync();

            }
            catch
            {
            }
        }

        /// <summary>
        /// BackgroundWorker 
        /// <para> --------------------------------------------</para>
        /// <para> Initializate thread for set seismograph data. </para>
        /// <para> --------------------------------------------</para>
        /// </summary>
        private void BackgroundWorkersetSeismographData_DoWork (object sender, DoWorkEventArgs e)
        {
            // Any failure leaves resultUploadVibrationData as the empty string set by the caller,
            // and that empty text is what the completed handler shows.
            try
            {
                NameValueCollection postData = new NameValueCollection();
                postData["json"] = json;
                postData["user"] = this.Main.getUsuario().Login;
                postData["projectId"] = tempWebProject.ServerId.ToString();
                // First throws if no configuration is named "serverAddress". The empty catch
                // absorbs that, and no request is sent. A base value B gives B +
                // "/APIProjects.php?p=setVibration".
                string address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIProjects.php?p=setVibration";
                // Create a new communication instance...
                PHPCommunication = new PhpComunication(this.Main, this);
                // No files are passed, so only the three form fields are posted. The raw response
                // bytes come back for decoding.
                byte[] responseArray = PHPCommunication.UploadFiles(address, null, postData);
                // ASCII decoding turns any byte above 127 into '?', and the decoded text is later
                // shown verbatim as the toast message.
                resultUploadVibrationData = System.Text.Encoding.ASCII.GetString(responseArray);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Done set seismographs data....
        /// </summary>
        private void BackgroundWorkersetSeismographData_RunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The server reply is displayed as-is, whether it reports success or failure;
                // there is no check of its content.
                DevComponents.DotNetBar.ToastNotification.Show(uploadSeismographData, resultUploadVibrationData, null, 3000, eToastGlowColor.None);
                uploadSeismographData.finalizeCircular();
                // finalizeCircular stops the progress indicator, and LoadSeismographs then
                // refreshes the list even when the upload failed.
                uploadSeismographData.LoadSeismographs();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Get project vibration data from server...
        /// </summary>
        /// <param name="tempWebProject"></param>
        /// <param name="uploadSeismographData"></param>
        public void getSeismographData(WebProject tempWebProject, uploadSeismographData uploadSeismographData)
        {
            // Unlike setSeismographData, this setup is not inside a try, so exceptions thrown here
            // reach the caller.
            if (!generalFunctions.AccesoInternet())
            {
                DevComponents.DotNetBar.ToastNotification.Show(uploadSeismographData, "You need internet connection...", null, 3000, eToastGlowColor.None);
                return;
            }
            // Set results...
            resultUploadVibrationData = "";

            // Set data...
            this.uploadSeismographData = uploadSeismographData;
            // The project is read by DoWork to build the query string; the form is read by both
            // handlers.
            this.tempWebProject = tempWebProject;

            // Let's go...
            BackgroundWorkergetSeismographData = new BackgroundWorker();
            BackgroundWorkergetSeismographData.WorkerReportsProgress = true;
            BackgroundWorkergetSeismographData.WorkerSupportsCancellation = true;
            BackgroundWorkergetSeismographData.DoWork += new DoWorkEventHandler(BackgroundWorkergetSeismographData_DoWork);
            BackgroundWorkergetSeismographData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkergetSeismographData_RunWorkerCompleted);
            // The completed handler runs after the catch in DoWork, so any error toast posted
            // there is queued before completion is processed.
            BackgroundWorkergetSeismographData.RunWorkerAsync();
        }

        /// <summary>
        /// BackgroundWorker 
        /// <para> --------------------------------------------</para>
        /// <para> Initializate thread for get seismograph data. </para>
        /// <para> --------------------------------------------</para>
        /// </summary>
        private void BackgroundWorkergetSeismographData_DoWork(object sender, DoWorkEventArgs e)
        {
            // The list is reset first, so a failed call leaves an empty list rather than data from
            // an earlier project.
            vibrationData = new List<WinFormsGraphicsDevice.Class.Elements_Class.vibrationData>();
            try
            {
                // The error text is set up front and is replaced by "ok" only when both the
                // download and the JSON parse succeed. This string is the success flag checked on
                // completion.
                resultUploadVibrationData = "Error exporting data...";
                // The user login and project id are appended to the query string by plain
                // concatenation. For project id 42, the address ends with "&projectId=42".
                string address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIProjects.php?p=getVibrationData&user=" + this.Main.getUsuario().Login + "&projectId=" + tempWebProject.ServerId.ToString();
                WebClient webClient = new WebClient();
                string serializedObject = webClient.DownloadString(address);
                // The JSON reply is expected to be an array of vibrationData objects; any parse
                // error jumps to the catch with the error text still set.
                vibrationData = JsonConvert.DeserializeObject<List<vibrationData>>(serializedObject);
                resultUploadVibrationData = "ok";
            }
            catch (Exception ex)
            {
                // This toast is marshalled from the worker thread onto the form's UI thread.
                string toastText = resultUploadVibrationData;
                // DoWork runs on a worker thread, so the toast is posted to the form's thread with
                // BeginInvoke. Copying the text into a local fixes the message shown, even if the
                // field changes later.
                uploadSeismographData.BeginInvoke(new Action(() => DevComponents.DotNetBar.ToastNotification.Show(uploadSeismographData, toastText, null, 3000, eToastGlowColor.None)));
            }
        }
        /// <summary>
        /// Check the result of the get seismographs list...
        /// </summary>
        private void BackgroundWorkergetSeismographData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Only an exact "ok" passes the data to the form; on failure the form just has its
                // progress indicator stopped.
                if (resultUploadVibrationData == "ok")
                {
                    // prepareDataServer receives the list before mountServerData is called, so
                    // this order must be kept.
                    uploadSeismographData.prepareDataServer(vibrationData);
                    uploadSeismographData.mountServerData();
                }
                // This runs on both paths, so the progress indicator is stopped whether or not
                // data arrived.
                uploadSeismographData.finalizeCircular();
            }
            catch
            {
            }

        }


        /// <summary>
        /// Upload vibration data...
        /// </summary>
        /// <param name="vibrationDataString"></param>
        public void uploadVibrationData(string vibrationDataString, WebProject tempWebProject, exportVibrationData exportVibrationData)
        {
            // The three inputs are stored in fields for the worker, and the main window's progress
            // indicator is used instead of a form's.
            if (!generalFunctions.AccesoInternet())
            {
                DevComponents.DotNetBar.ToastNotification.Show(this.Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                return;
            }
            this.exportVibrationData = exportVibrationData;
            this.tempWebProject = tempWebProject;
            // Set tmp data...
            this.vibrationDataString = vibrationDataString;
            // The indicator is switched off at the end of the completed handler, outside its try,
            // so it is cleared even if that handler throws.
            Main.circularProgressUserProject(true);

            // Let's go...
            BackgroundWorkerUploadVibrationData = new BackgroundWorker();
            BackgroundWorkerUploadVibrationData.WorkerReportsProgress = true;
            BackgroundWorkerUploadVibrationData.WorkerSupportsCancellation = true;
            BackgroundWorkerUploadVibrationData.DoWork += new DoWorkEventHandler(BackgroundWorkerUploadVibrationData_DoWork);
            BackgroundWorkerUploadVibrationData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerUploadVibrationData_RunWorkerCompleted);
            // The worker is created anew on each call, so the handlers are attached once per
            // instance and never accumulate.
            BackgroundWorkerUploadVibrationData.RunWorkerAsync();

        }

        /// <summary>
        /// BackgroundWorker 
        /// <para> --------------------------------------------</para>
        /// <para> Initializate thread for upload vibration data. </para>
        /// <para> --------------------------------------------</para>
        /// </summary>
        private void BackgroundWorkerUploadVibrationData_DoWork (object sender, DoWorkEventArgs e)
        {
            // On failure the result field keeps whatever text it held before. This method does not
            // reset it, so a stale message from an earlier call may be shown.
            try
            {
                NameValueCollection postData = new NameValueCollection();
                postData["json"] = vibrationDataString;
                postData["user"] = this.Main.getUsuario().Login;
                postData["projectId"] = tempWebProject.ServerId.ToString();
                // The address has the same base lookup as setVibration but uses p=uploadVibration;
                // the same three form fields are posted.
                string address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIProjects.php?p=uploadVibration";
                // Create a new communication instance...
                PHPCommunication = new  WinFormsGraphicsDevice.Class.WebServices.WebPHP.PhpComunication(this.Main, this);
                byte[] responseArray = PHPCommunication.UploadFiles(address, null, postData);
                // The reply is decoded to text and later compared with an exact success phrase.
                resultUploadVibrationData = System.Text.Encoding.ASCII.GetString(responseArray);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Done...
        /// </summary>
        private void BackgroundWorkerUploadVibrationData_RunWorkerCompleted (object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The toast shows the reply on the main window before the reply is checked.
                DevComponents.DotNetBar.ToastNotification.Show(this.Main, resultUploadVibrationData, null, 3000, eToastGlowColor.None);
                // Only this exact reply counts as success. Any other text, including a server
                // error, leaves the export window open so the user can retry.
                if (resultUploadVibrationData == "Vibration data uploaded...")
                {
                    exportVibrationData.Close();
                    // The list is refreshed through the export window's own uploadSeismographData
                    // reference, after that window has been closed.
                    exportVibrationData.uploadSeismographData.LoadSeismographs();
                }
            }
            catch
            {
            }
            // This is outside the try, so it runs even when closing or reloading throws.
            Main.circularProgressUserProject(false);
        }

        /// <summary>
        /// Init the thread for get the ETRS data...
        /// </summary>
        public void getETRS(string filter)
        {
            if (!generalFunctions.AccesoInternet())
            {
                DevComponents.DotNetBar.ToastNotification.Show(this.Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                return;
            }
            // The filter is parked in resultGetETRS and used as the address to download; after the
            // download the same field holds the reply text. If the download fails, the field is
            // cleared, update is skipped and an error toast is shown.
            resultGetETRS = filter;
            // Let's go...
            BackgroundWorkerGetETRS = new BackgroundWorker();
            // The worker reads resultGetETRS as its download address, so the field must be
            // assigned before this point.
            BackgroundWorkerGetETRS.WorkerReportsProgress = true;
            BackgroundWorkerGetETRS.WorkerSupportsCancellation = true;
            BackgroundWorkerGetETRS.DoWork += new DoWorkEventHandler(BackgroundWorkerGetETRS_DoWork);
            BackgroundWorkerGetETRS.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerGetETRS_RunWorkerCompleted);
            BackgroundWorkerGetETRS.RunWorkerAsync();
        }

        /// <summary>
        /// BackgroundWorker 
        /// <para> --------------------------------------------</para>
        /// <para> Initializate thread for get ETRS data... </para>
        /// <para> --------------------------------------------</para>
        /// </summary>
        private void BackgroundWorkerGetETRS_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                WebClient webClient = new WebClient();
                // If the filter is not a valid absolute address, DownloadString throws and the
                // catch below marks the failure.
                string resultString = webClient.DownloadString(resultGetETRS);
                resultGetETRS = resultString;

            }
            catch
            {
                // Null is the failure marker checked by the completed handler; an empty reply from
                // the server still counts as success.
                resultGetETRS = null;
            }


        }

        /// <summary>
        /// Runs on the UI thread. It passes the downloaded text to the ETRS form's update, or shows
        /// an error toast on that same form.
        /// </summary>
        private void BackgroundWorkerGetETRS_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Set data in global class...
                if (resultGetETRS != null)
                    Main.TransformCoordinates.GetETRS().update(resultGetETRS);
                else
                    DevComponents.DotNetBar.ToastNotification.Show(Main.TransformCoordinates.GetETRS(), "Error getting data...", null, 3000, eToastGlowColor.None);
            }
            catch
            {
            }
        }




        /// <summary>
        /// Init the thread for get the manual...
        /// </summary>
        public void getManual()
        {
            if (!generalFunctions.AccesoInternet())
            {
                DevComponents.DotNetBar.ToastNotification.Show(this.Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                return;
            }
            // Window for chooce language to download...
            chooseManualLanguage chooseManualLanguage = new chooseManualLanguage(this);
            // ShowDialog blocks until the language window closes. The dialog receives this
            // instance, and the choice is then read from chooseLanguageResult.
            chooseManualLanguage.ShowDialog();
            // When the choice is language.None, no worker starts and no message is shown.
            if (chooseLanguageResult != language.None)
            {
                // Let's go...
                BackgroundWorkerGetManual = new BackgroundWorker();
                BackgroundWorkerGetManual.WorkerReportsProgress = true;
                BackgroundWorkerGetManual.WorkerSupportsCancellation = true;
                BackgroundWorkerGetManual.DoWork += new DoWorkEventHandler(BackgroundWorkerGetManual_DoWork);
                BackgroundWorkerGetManual.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerGetManual_RunWorkerCompleted);
                BackgroundWorkerGetManual.RunWorkerAsync();

            }
        }

        /// <summary>
        /// BackgroundWorker 
        /// <para> --------------------------------------------</para>
        /// <para> Initializate thread for get manual from server... </para>
        /// <para> --------------------------------------------</para>
        /// </summary>
        private void BackgroundWorkerGetManual_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // This text remains as the result if the request fails, and the completed handler
                // then finds it is not a URL.
                resultGetManual = "Problems with the server...";
                // The language is sent as the enum member name that ToString produces.
                string address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIUsuarios.php?p=getManualOpit&language=" + chooseLanguageResult.ToString();

                // download server string with json vectors...
                WebClient webClient = new WebClient();
                string resultString = webClient.DownloadString(address);
                // The server reply is expected to be a link to the manual, not the manual itself.
                resultGetManual = resultString;

            }
            catch
            {

            }


        }

        private void BackgroundWorkerGetManual_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Download...
                Uri manualUri;
                // The trimmed reply is opened only if it parses as an absolute http or https
                // address. The preset error text fails this test, so on failure nothing opens and
                // no message is shown.
                if (Uri.TryCreate(resultGetManual.Trim(), UriKind.Absolute, out manualUri)
                    && (manualUri.Scheme == Uri.UriSchemeHttp || manualUri.Scheme == Uri.UriSchemeHttps))
                {
                    // Process.Start hands the address to the shell, which opens it with the
                    // default handler for web links.
                    Process.Start(manualUri.AbsoluteUri);
                }
            }
            catch
            {
            }
            // This sits outside the try, so the main window's controls are re-enabled even if
            // opening the link throws.
            this.Main.enabledAll(true);
        }






        /// <summary>
        /// Init the thread for set the blast as Hololens project...
        /// </summary>
        public void setHololens(string blastId)
        {
            if (!generalFunctions.AccesoInternet())
            {
                DevComponents.DotNetBar.ToastNotification.Show(this.Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                return;
            }
            // The blast progress indicator is switched off first thing in the completed handler,
            // which is not wrapped in a try.
            Main.circularProgressUserBlast(true);
            // Set data as global...
            this.blastId = blastId;

            // Let's go...
            BackgroundWorkerSetHololensProject = new BackgroundWorker();
            BackgroundWorkerSetHololensProject.WorkerReportsProgress = true;
            BackgroundWorkerSetHololensProject.WorkerSupportsCancellation = true;
            BackgroundWorkerSetHololensProject.DoWork += new DoWorkEventHandler(BackgroundWorkerSetHololensProject_DoWork);
            BackgroundWorkerSetHololensProject.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerSetHololensProject_RunWorkerCompleted);
            BackgroundWorkerSetHololensProject.RunWorkerAsync();

        }

        /// <summary>
        /// BackgroundWorker 
        /// <para> --------------------------------------------</para>
        /// <para> Initializate thread for set Hololens project...</para>
        /// <para> --------------------------------------------</para>
        /// </summary>
        private void BackgroundWorkerSetHololensProject_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                resultSetHololens = "Problems with the server...";
                // The blast id and user login are concatenated into the query string of a GET
                // request that sets the Hololens flag on the server.
                string address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIBlasts.php?p=setHololensBlast&blastId=" + blastId + "&user=" + this.Main.getUsuario().Login;

                // download server string with json vectors...
                WebClient webClient = new WebClient();
                string resultString = webClient.DownloadString(address);
                // On success the server's reply replaces the preset text; on failure the preset
                // text remains and is what the user sees.
                resultSetHololens = resultString;

            }
            catch
            {
            }
        }

        /// <summary>
        /// Both outcomes end in a toast of resultSetHololens, whether that holds the server's reply
        /// or the preset error message.
        /// </summary>
        private void BackgroundWorkerSetHololensProject_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.circularProgressUserBlast(false);
            // Show message...
            DevComponents.DotNetBar.ToastNotification.Show(this.Main, resultSetHololens, null, 3000, eToastGlowColor.None);
        }




        /// <summary>
        /// Init the thread for get the boreholes report...
        /// </summary>
        public void generateBoreholesReport(string blastId, string format, string name = "")
        {
            if (!generalFunctions.AccesoInternet())
            {
                DevComponents.DotNetBar.ToastNotification.Show(this.Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                return;
            }
            Main.circularProgressUserBlast(true);
            // Set report...
            generateBlastReportFormat = format;
            // Set data as global...
            this.blastId = blastId;
            // Every ampersand is replaced, so "Rock & Ore" is stored as "Rock and Ore".
            name = name.Replace("&", "and");
            blastName = name;

            // Let's go...
            BackgroundWorkerGetBoreholesReport = new BackgroundWorker();
            BackgroundWorkerGetBoreholesReport.WorkerReportsProgress = true;
            BackgroundWorkerGetBoreholesReport.WorkerSupportsCancellation = true;
            BackgroundWorkerGetBoreholesReport.DoWork += new DoWorkEventHandler(BackgroundWorkerGetBoreholesReport_DoWork);
            BackgroundWorkerGetBoreholesReport.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerGetBoreholesReport_RunWorkerCompleted);
            // Each call builds a new worker, so an earlier report worker still running keeps its
            // own handlers but shares blastId and phpBoreholes.
            BackgroundWorkerGetBoreholesReport.RunWorkerAsync();
        }

        /// <summary>
        /// BackgroundWorker 
        /// <para> --------------------------------------------</para>
        /// <para> Initializate thread for get boreholes report. </para>
        /// <para> --------------------------------------------</para>
        /// </summary>
        private void BackgroundWorkerGetBoreholesReport_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Only the blast id goes into this request's query string.
                string address = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIBlasts.php?p=getboreholesreport&blastId=" + blastId;
                WebClient webClient = new WebClient();
                string serializedObject = webClient.DownloadString(address);
                // The JSON reply is parsed into a list of PHPBoreholeReport objects and kept in
                // phpBoreholes. On any error the catch leaves phpBoreholes unchanged, so it may
                // still hold a previous report.
                phpBoreholes = JsonConvert.DeserializeObject<List<WinFormsGraphicsDevice.Class.WebServices.WebPHP.PHPBoreholeReport>>(serializedObject);
            }
            catch (Exception ex)
            {
            }
        }
    }
}
