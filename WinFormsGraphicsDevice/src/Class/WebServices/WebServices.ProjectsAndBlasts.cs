/*
 * Fetches and sends cloud data for projects, blasts, shared products and the latest version number
 * by running each request on a BackgroundWorker, so the form stays responsive. Each public method
 * checks internet access first. If the check fails it shows a toast and returns; otherwise it
 * copies its inputs into instance fields, wires a new worker's handlers and starts it. DoWork
 * reads "serverAddress" from the stored configurations, builds a GET URL with escaped query
 * values, downloads the response and stores it in a field, swallowing any exception so the field
 * keeps its preset value. RunWorkerCompleted then hands that field to Main or ImportShared and
 * switches the progress spinner off. Inputs and results of one kind share a single field, so a
 * second call before the first worker completes replaces values the first worker still reads.
 */
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;
using WinFormsGraphicsDevice.Properties;
using JsonConvert = Newtonsoft.Json.JsonConvert;

namespace WinFormsGraphicsDevice.Class.WebServices
{

    public partial class WebServices
    {
        /// <summary>
        /// Looks up the drilling ID for one hole; jalberenInsertTeste says whether the result is
        /// passed on for insertion once it arrives.
        /// </summary>
        public void getJalberenIdByHoleGlobalId(string globalId, bool jalberenInsertTeste = false)
        {
            // The connectivity check comes before any field is written, so going offline leaves
            // the previous request's state untouched and starts no worker.
            if (!WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            // Kept in a field because the completion handler reads it from there, not from the
            // worker's event arguments.
            this.jalberenInsertTeste = jalberenInsertTeste;
            // A fresh worker is built on every call; an earlier worker that is still running keeps
            // going and writes to the same jalberenId field.
            BackgroundWorkerGetJalberenId = new BackgroundWorker();
            BackgroundWorkerGetJalberenId.DoWork += new DoWorkEventHandler(BackgroundWorkerGetJalberenId_DoWork);
            BackgroundWorkerGetJalberenId.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerGetJalberenId_RunWorkerCompleted);
            globalHoleId = globalId;
            // Reset before starting so that a failed download leaves "" rather than an older ID,
            // and "" is what the completion handler then stores.
            jalberenId = "";
            BackgroundWorkerGetJalberenId.RunWorkerAsync();
        }

        private void BackgroundWorkerGetJalberenId_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // First() throws when no "serverAddress" row exists; the catch below absorbs it
                // and jalberenId stays "".
                string serverAddress = DatabaseExtraction.getAllConfigurations().Where(x => x.configName == "serverAddress").First().stringValue;
                // Escaping keeps the value inside its own parameter, e.g. "A&B 1" is sent as
                // "A%26B%201" instead of opening a new parameter at the ampersand.
                string requestURLformatted = serverAddress + "/APIBlasts.php?p=getJalberenIdByHoleGlobalId&login=cloud.user@mail.example&globalId=" + QueryValue(globalHoleId);
                using (WebClient client = new WebClient())
                {
                    // The raw response body is taken as the ID without any parsing or trimming.
                    jalberenId = client.DownloadString(requestURLformatted);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Null is turned into "", so the parameter is still sent, just empty; every query value
        /// built in this class passes through here.
        /// </summary>
        private static string QueryValue(string value)
        {
            return Uri.EscapeDataString(value ?? "");
        }

        /// <summary>
        /// Runs after DoWork has finished, so the downloaded value, or "" on failure, is always
        /// written to the configuration.
        /// </summary>
        private void BackgroundWorkerGetJalberenId_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.getConfiguration().JalberenBlastId = jalberenId;
            // The ID is forwarded for insertion only when the caller asked for it; otherwise it is
            // only recorded in the configuration.
            if (jalberenInsertTeste)
            {
                Main.receiveInformationBeforeInsertJalberenInformation(jalberenId);
            }
        }

        public void chargeAllBlasts(WebProject WebProject, int selectedBlastIndex = 0)
        {
            if (!WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            // Stored so the completion handler can tell the grid which blast row to select once
            // the list is refilled.
            selectedBlast = selectedBlastIndex;
            tempWebProject = WebProject;
            // Spinner on here; it is turned off only in the completion handler.
            Main.circularProgressUserBlast(true);
            BackgroundWorkerGetAllBlasts = new BackgroundWorker();
            BackgroundWorkerGetAllBlasts.WorkerReportsProgress = true;
            BackgroundWorkerGetAllBlasts.WorkerSupportsCancellation = true;
            BackgroundWorkerGetAllBlasts.DoWork += new DoWorkEventHandler(BackgroundWorkerGetAllBlasts_DoWork);
            BackgroundWorkerGetAllBlasts.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerGetAllBlasts_RunWorkerCompleted);
            BackgroundWorkerGetAllBlasts.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorkerGetAllBlasts_ProgressChanged);
            BackgroundWorkerGetAllBlasts.RunWorkerAsync();
        }

        private void BackgroundWorkerGetAllBlasts_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string serverAddress = DatabaseExtraction.getAllConfigurations().Where(x => x.configName == "serverAddress").First().stringValue;
                // Lists the blasts of one project, identified by its name and owner.
                string requestURLformatted = serverAddress + "/APIBlasts.php?p=listall&project=" + QueryValue(tempWebProject.Name) + "&owner=" + QueryValue(tempWebProject.Owner) + "&clave=YOUR_API_KEY";
                string resultString;
                using (WebClient client = new WebClient())
                {
                    resultString = client.DownloadString(requestURLformatted);
                }
                // If the download or the JSON parsing fails, webBlasts is not reassigned and still
                // holds the list from the previous call.
                webBlasts = JsonConvert.DeserializeObject<List<WebBlast>>(resultString);
            }
            catch (Exception)
            {
            }
        }
        private void BackgroundWorkerGetAllBlasts_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A list whose only entry has no Name is treated as empty, e.g. a response of [{}]
            // gives zero rows instead of one blank row.
            if (webBlasts.Count == 1 && webBlasts[0].Name == null)
            {
                webBlasts = new List<WebBlast>();
            }
            // The grid is refilled first and the spinner turned off afterwards.
            Main.fillBlastsFromServer(webBlasts, selectedBlast);
            Main.circularProgressUserBlast(false);
        }
        private void BackgroundWorkerGetAllBlasts_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        public void chargeProjects()
        {
            if (!WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            // Remembers the selected project row, using 0 when no row is selected or the selected
            // index is negative.
            if (Main.dataGridViewAllProjects.SelectedRows.Count > 0)
            {
                if (Main.dataGridViewAllProjects.SelectedRows[0].Index >= 0)
                {
                    selectedProject = Main.dataGridViewAllProjects.SelectedRows[0].Index;
                }
                else
                {
                    selectedProject = 0;
                }
            }
            else
            {
                selectedProject = 0;
            }

            // The same index is copied for the invite-persons logic; the completion handler sets
            // it back to 0.
            selectedIndexInvitePersons = selectedProject;
            // The grids are cleared before the download starts, so old rows do not stay visible
            // while the new list loads.
            Main.clearDatagridAllProjectsAndAllblasts();
            Main.circularProgressUserProject(true);
            BackgroundWorkerChargeProjects = new BackgroundWorker();
            BackgroundWorkerChargeProjects.WorkerReportsProgress = true;
            BackgroundWorkerChargeProjects.WorkerSupportsCancellation = true;
            BackgroundWorkerChargeProjects.DoWork += new DoWorkEventHandler(BackgroundWorkerChargeProjects_DoWork);
            BackgroundWorkerChargeProjects.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerChargeProjects_RunWorkerCompleted);
            BackgroundWorkerChargeProjects.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorkerChargeProjects_ProgressChanged);
            BackgroundWorkerChargeProjects.RunWorkerAsync();
        }

        private void BackgroundWorkerChargeProjects_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string serverAddress = DatabaseExtraction.getAllConfigurations().Where(x => x.configName == "serverAddress").First().stringValue;
                // Asks for the projects of the currently logged-in user.
                string requestURLformatted = serverAddress + "/APIProjects.php?p=listall&clave=YOUR_API_KEY&login=" + QueryValue(Main.getUsuario().Login);
                string resultString;
                using (WebClient client = new WebClient())
                {
                    resultString = client.DownloadString(requestURLformatted);
                }
                // On failure Projects is not reassigned and keeps its earlier value.
                Projects = JsonConvert.DeserializeObject<List<WebProject>>(resultString);
            }
            catch (Exception)
            {
            }
        }
        private void BackgroundWorkerChargeProjects_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Same empty-list rule as for blasts: a single entry with a null Name becomes an
                // empty list.
                if (projects.Count == 1 && projects[0].Name == null)
                {
                    projects = new List<WebProject>();
                }

                // The rows to reselect come from GlobalData.Cloud, which updateBlast and
                // createBlast set before they upload, not from selectedProject.
                Main.updateAllProjects(Projects, GlobalData.Cloud.SelectedProjectIndex, GlobalData.Cloud.SelectedBlastIndex);
                selectedIndexInvitePersons = 0;
                // The spinner is switched off only when the grid update above completes without
                // throwing.
                Main.circularProgressUserProject(false);
            }
            catch
            {
            }
        }
        private void BackgroundWorkerChargeProjects_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        public void createProject(string name)
        {
            if (!WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            // Ampersands are spelled out before sending, e.g. "Pit & Dump" is created as "Pit and
            // Dump".
            createProjectName = name.Replace("&", "and");
            Main.circularProgressUserProject(true);
            BackgroundWorkerCreateProject = new BackgroundWorker();
            BackgroundWorkerCreateProject.WorkerReportsProgress = true;
            BackgroundWorkerCreateProject.WorkerSupportsCancellation = true;
            BackgroundWorkerCreateProject.DoWork += new DoWorkEventHandler(BackgroundWorkerCreateProject_DoWork);
            BackgroundWorkerCreateProject.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerCreateProject_RunWorkerCompleted);
            BackgroundWorkerCreateProject.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorkerCreateProject_ProgressChanged);
            BackgroundWorkerCreateProject.RunWorkerAsync();
        }

        private void BackgroundWorkerCreateProject_DoWork(object sender, DoWorkEventArgs e)
        {
            // Preset so that a failed request leaves this text, which the completion handler then
            // shows as the toast.
            resultCreateProject = "Problems with the server...";
            try
            {
                using (WebClient client = new WebClient())
                {
                    string serverAddress = DatabaseExtraction.getAllConfigurations().Where(x => x.configName == "serverAddress").First().stringValue;
                    string requestURLformatted = serverAddress + "/APIProjects.php?p=insert&projectsName=" + QueryValue(createProjectName) + "&login=" + QueryValue(Main.getUsuario().Login);
                    // The whole response body is the result: "ok" means created, and any other
                    // text is shown to the user as is.
                    resultCreateProject = client.DownloadString(new Uri(requestURLformatted));
                }
            }
            catch
            {
            }
        }
        private void BackgroundWorkerCreateProject_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Exact comparison; "OK" or "ok" followed by a newline would be shown as a message
            // instead.
            if (resultCreateProject == "ok")
            {
                ToastNotification.Show(Main, "Project created...", null, 3000, eToastGlowColor.Blue);
            }
            else
            {
                ToastNotification.Show(Main, resultCreateProject, null, 3000, eToastGlowColor.Blue);
            }
            Main.circularProgressUserProject(false);
            // The project list reloads only when createProjectResult is zero or more.
            if (createProjectResult >= 0)
            {
                chargeProjects();
            }
        }
        private void BackgroundWorkerCreateProject_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        public void updateBlast(string blastName, WebProject webProject, int blastIndexSelected, bool sendMelbemexUsers = true)
        {
            if (!WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            // The index is saved both locally and in GlobalData.Cloud, so the reload that follows
            // a successful update selects the same blast again.
            selectedBlast = blastIndexSelected;
            GlobalData.Cloud.SelectedBlastIndex = blastIndexSelected;
            // Records the project row that is currently selected, to be restored after the reload.
            GlobalData.Cloud.UpdateProjectIndex(Main.dataGridViewAllProjects);
            tempWebProject = webProject;
            blastName = blastName.Replace("&", "and");
            // This changes the Name of the caller's WebProject object itself, not a copy, so the
            // replaced name stays after the call.
            webProject.Name = webProject.Name.Replace("&", "and");
            this.blastName = blastName;
            Main.circularProgressUserBlast(true);
            BackgroundWorkerUpdateBlast = new BackgroundWorker();
            BackgroundWorkerUpdateBlast.WorkerReportsProgress = true;
            BackgroundWorkerUpdateBlast.WorkerSupportsCancellation = true;
            BackgroundWorkerUpdateBlast.DoWork += new DoWorkEventHandler(BackgroundWorkerUpdateBlast_DoWork);
            BackgroundWorkerUpdateBlast.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerUpdateBlast_RunWorkerCompleted);
            // Reset on every call so that an earlier "Yes" does not carry over.
            melbemexCredentials = false;
            // The question is asked only when a melbemex credential is saved and the caller allows
            // sending; with two bools, & gives the same result as &&.
            if (Settings.Default.MelbemexCredentials != "" & sendMelbemexUsers)
            {
                // An owner form with TopMost set keeps the question in front of other windows.
                DialogResult result = MessageBox.Show(new Form() { TopMost = true }, "You have a melbemex id associated to your account.\nDo you want to send email for the users list?", "Question",
                                       MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    // Cancel aborts the upload: the spinner is turned off and the worker that was
                    // already built is never started; "No" continues without sending the emails.
                    Main.circularProgressUserBlast(false);
                    return;
                }
                else if (result == DialogResult.Yes)
                {
                    melbemexCredentials = true;
                }
            }
            // The print options are read on the UI thread before the worker starts, so the worker
            // only uses this copied reference.
            printOptions = WinFormsGraphicsDevice.Main.GetInstance(null).getPrintOptions();
            BackgroundWorkerUpdateBlast.RunWorkerAsync();
        }

        private void BackgroundWorkerUpdateBlast_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Preset to the error text; the completion handler shows whatever this field holds
                // once updateBlastForServer returns, and this instance is passed to
                // PhpComunication.
                resultUpdateBlast = "Problems with the server...";
                PHPCommunication = new PhpComunication(Main, this);
                PHPCommunication.updateBlastForServer(blastName, tempWebProject, melbemexCredentials, printOptions);
            }
            catch
            {
            }
        }
        private void BackgroundWorkerUpdateBlast_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.circularProgressUserBlast(false);
            // On success the projects are reloaded, which also refreshes the blast grid with the
            // reselected index.
            if (resultUpdateBlast == "ok")
            {
                ToastNotification.Show(Main, "Blast was updated...", null, 3000, eToastGlowColor.Blue);
                chargeProjects();
            }
            else
            {
                ToastNotification.Show(Main, resultUpdateBlast, null, 3000, eToastGlowColor.Blue);
            }
        }


        public void createBlast(string blastName, WebProject webProject, string mine, string blast, string bank, string fase, string jalberenId = "", int nextBlastIndex = 0)
        {
            if (!WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            // Asks for confirmation when both hole types exist; answering No returns before any
            // field is changed or any worker is built.
            if (Main.iredesExist(true))
            {
                if (MessageBox.Show("You have both Drill Plan and Drill Quality holes. Only Drill Plan will be uploaded to the Cloud. Continue?", "Question",
                                      MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            tempWebProject = webProject;
            // Stored in GlobalData.Cloud as well, so the reload after saving selects the new
            // blast.
            selectedBlast = nextBlastIndex;
            GlobalData.Cloud.SelectedBlastIndex = nextBlastIndex;
            GlobalData.Cloud.UpdateProjectIndex(Main.dataGridViewAllProjects);
            this.blastName = blastName;
            // The extras go as one JSON array in fixed order: mine, blast, bank, fase, jalberenId.
            // With no drilling ID the last entry is "".
            blastExtraOptions = JsonConvert.SerializeObject(new List<string> { mine, blast, bank, fase, jalberenId });
            // The spinner is turned on before the melbemex question, so the Cancel branch below
            // has to turn it off again.
            Main.circularProgressUserBlast(true);
            BackgroundWorkerCreateBlasts = new BackgroundWorker();
            BackgroundWorkerCreateBlasts.WorkerReportsProgress = true;
            BackgroundWorkerCreateBlasts.WorkerSupportsCancellation = true;
            BackgroundWorkerCreateBlasts.DoWork += new DoWorkEventHandler(BackgroundWorkerCreateBlasts_DoWork);
            BackgroundWorkerCreateBlasts.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerCreateBlasts_RunWorkerCompleted);
            BackgroundWorkerCreateBlasts.ProgressChanged += new ProgressChangedEventHandler(BackgroundWorkerCreateBlasts_ProgressChanged);
            melbemexCredentials = false;
            // Unlike updateBlast, the question here depends only on the saved credential, and the
            // box has no owner form.
            if (Settings.Default.MelbemexCredentials != "")
            {
                DialogResult result = MessageBox.Show("You have a melbemex id associated to your account.\nDo you want to send email for the users list?", "Question",
                                       MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Cancel)
                {
                    Main.circularProgressUserBlast(false);
                    return;
                }
                else if (result == DialogResult.Yes)
                {
                    melbemexCredentials = true;
                }
            }
            // Captured on the UI thread, as in updateBlast, before the worker starts.
            printOptions = Main.getPrintOptions();
            BackgroundWorkerCreateBlasts.RunWorkerAsync();
        }

        private void BackgroundWorkerCreateBlasts_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Preset so that an exception during upload leaves the error text for the
                // completion handler to show.
                resultCreateBlast = "Problems with the server...";
                PHPCommunication = new PhpComunication(Main, this);
                PHPCommunication.uploadBlastForServer(blastName, tempWebProject, melbemexCredentials, blastExtraOptions, printOptions);
            }
            catch (Exception)
            {
            }
        }
        private void BackgroundWorkerCreateBlasts_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.circularProgressUserBlast(false);
            // Only the exact string "ok" counts as success; anything else is shown as the message.
            if (resultCreateBlast == "ok")
            {
                ToastNotification.Show(Main, "Blast was saved...", null, 3000, eToastGlowColor.Blue);
                chargeProjects();
            }
            else
            {
                ToastNotification.Show(Main, resultCreateBlast, null, 3000, eToastGlowColor.Blue);
            }
        }
        private void BackgroundWorkerCreateBlasts_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        public void getCloudGalrevelAccessories(Controles.ImportAndExport.ImportShared ImportShared)
        {
            try
            {
                // Stored before the connectivity check because the offline toast and the worker
                // handlers both use this control.
                this.ImportShared = ImportShared;
                if (!WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet())
                {
                    ToastNotification.Show(ImportShared, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                    return;
                }
                // Cleared so that a failed download hands "" to updateCloudProducts instead of an
                // earlier result.
                cloudProducts = "";
                ImportShared.circularProgressShareCode_(true);
                BackgroundWorkergetCloudAccessories = new BackgroundWorker();
                BackgroundWorkergetCloudAccessories.DoWork += new DoWorkEventHandler(BackgroundWorkergetCloudAccessories_DoWork);
                BackgroundWorkergetCloudAccessories.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkergetCloudAccessories_RunWorkerCompleted);
                BackgroundWorkergetCloudAccessories.RunWorkerAsync();
            }
            catch
            {
            }
        }

        private void BackgroundWorkergetCloudAccessories_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    string serverAddress = DatabaseExtraction.getAllConfigurations().Where(x => x.configName == "serverAddress").First().stringValue;
                    // getCode() is called here on the worker thread, and the share code is escaped
                    // like every other query value.
                    string requestURLformatted = serverAddress + "/APIUsuarios.php?p=getCloudAccessoriesShared&code=" + QueryValue(ImportShared.getCode());
                    cloudProducts = client.DownloadString(new Uri(requestURLformatted));
                }
            }
            catch
            {
            }
        }
        private void BackgroundWorkergetCloudAccessories_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                ImportShared.circularProgressShareCode_(false);
                // The string is passed on unparsed; it may be "" when the download failed.
                ImportShared.updateCloudProducts(cloudProducts);
            }
            catch
            {
            }
        }

        public void GetActualVersion(Action<List<int>> actionGetActualVersion)
        {
            // The callback is stored first; it is never called when there is no connection or when
            // the version cannot be read.
            this.actionGetActualVersion = actionGetActualVersion;
            if (!WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(ImportShared, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            // A local worker, unlike the other requests that keep their worker in a field.
            BackgroundWorker BackgroundWorkerGetActualVersion = new BackgroundWorker();
            BackgroundWorkerGetActualVersion.RunWorkerCompleted += BackgroundWorkerGetActualVersion_RunWorkerCompleted;
            BackgroundWorkerGetActualVersion.DoWork += BackgroundWorkerGetActualVersion_DoWork;
            BackgroundWorkerGetActualVersion.RunWorkerAsync();
        }

        private void BackgroundWorkerGetActualVersion_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    // Reset before downloading so that a failure leaves "" and the completion
                    // handler skips the callback.
                    actualVersion = "";
                    // The version is read from a fixed address, not from the configured
                    // serverAddress.
                    actualVersion = client.DownloadString(new Uri("https://downloads.vendor.example/latest.php"));
                }
            }
            catch
            {
            }
        }

        private void BackgroundWorkerGetActualVersion_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // An empty response, including one left by a failed download, skips the callback.
                if (actualVersion != "")
                {
                    dynamic resultServer = JsonConvert.DeserializeObject(actualVersion);
                    // Splits the dotted version into numbers, e.g. {"version_number":"2.10.3"}
                    // gives [2, 10, 3]; a missing key or a non-numeric part throws, is caught, and
                    // the callback is not called.
                    List<int> lastVersion = new List<int>(((string)resultServer["version_number"]).Split('.').Select(x => Convert.ToInt32(x)));
                    actionGetActualVersion(lastVersion);
                }
            }
            catch
            {
            }
        }

        public void getCloudProducts(Controles.ImportAndExport.ImportShared ImportShared, bool importDetonatorsCloud)
        {
            try
            {
                // The flag picks the endpoint in DoWork, so it has to be set before the worker
                // starts.
                this.importDetonatorsCloud = importDetonatorsCloud;
                this.ImportShared = ImportShared;
                if (!WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet())
                {
                    ToastNotification.Show(ImportShared, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                    return;
                }
                // Cleared so that a failed request passes "" to ImportShared.
                cloudProducts = "";
                ImportShared.circularProgressShareCode_(true);
                BackgroundWorkergetCloudProducts = new BackgroundWorker();
                BackgroundWorkergetCloudProducts.WorkerReportsProgress = true;
                BackgroundWorkergetCloudProducts.WorkerSupportsCancellation = true;
                BackgroundWorkergetCloudProducts.DoWork += new DoWorkEventHandler(BackgroundWorkergetCloudProducts_DoWork);
                BackgroundWorkergetCloudProducts.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkergetCloudProducts_RunWorkerCompleted);
                BackgroundWorkergetCloudProducts.RunWorkerAsync();
            }
            catch
            {
            }
        }

        private void BackgroundWorkergetCloudProducts_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    string serverAddress = DatabaseExtraction.getAllConfigurations().Where(x => x.configName == "serverAddress").First().stringValue;
                    string requestURLformatted;
                    // false asks for the shared products and true for the shared detonators; both
                    // responses land in the same cloudProducts field.
                    if (!importDetonatorsCloud)
                    {
                        requestURLformatted = serverAddress + "/APIUsuarios.php?p=getCloudProductsShared&code=" + QueryValue(ImportShared.getCode());
                        cloudProducts = client.DownloadString(new Uri(requestURLformatted));
                    }
                    else
                    {
                        requestURLformatted = serverAddress + "/APIUsuarios.php?p=getCloudDetonatorsShared&code=" + QueryValue(ImportShared.getCode());
                        cloudProducts = client.DownloadString(new Uri(requestURLformatted));
                    }
                }
            }
            catch
            {
            }
        }

        private void BackgroundWorkergetCloudProducts_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                ImportShared.circularProgressShareCode_(false);
                // Both kinds of response go to the same updateCloudProducts call, which receives
                // the text unparsed.
                ImportShared.updateCloudProducts(cloudProducts);
            }
            catch
            {
            }
        }

        public void getCloudChargeRules(Controles.ImportAndExport.ImportShared ImportShared)
        {
            try
            {
                // Stored first so the offline toast can be shown on this control.
                this.ImportShared = ImportShared;
                if (!WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet())
                {
                    ToastNotification.Show(ImportShared, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                    return;
                }
                // Charge rules use the same cloudProducts field as products and accessories, so
                // only one of these share-code requests should be running at a time.
                cloudProducts = "";
                ImportShared.circularProgressShareCode_(true);
                BackgroundWorkergetCloudChargeRule = new BackgroundWorker();
                BackgroundWorkergetCloudChargeRule.WorkerReportsProgress = true;
                BackgroundWorkergetCloudChargeRule.WorkerSupportsCancellation = true;
                BackgroundWorkergetCloudChargeRule.DoWork += new DoWorkEventHandler(BackgroundWorkergetCloudChargeRule_DoWork);
                BackgroundWorkergetCloudChargeRule.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkergetCloudChargeRule_RunWorkerCompleted);
                BackgroundWorkergetCloudChargeRule.RunWorkerAsync();
            }
            catch
            {
            }
        }
    }
}
