/*
 * Runs the cloud calls behind the import-shared screen and the user's project list: fetching
 * shared charge rules, dynamic pressures and drillers for a code, requesting a share code,
 * deleting projects and blasts, inviting users to a project, and fetching project and blast data
 * for an id. Each public starter checks internet access, copies its inputs into instance fields,
 * turns on a progress indicator and starts a BackgroundWorker. DoWork builds a GET request from
 * the serverAddress configuration plus escaped query values and stores the response text in a
 * field. RunWorkerCompleted reads that field, updates the form and turns the indicator off.
 * Several flows share fields, such as cloudProducts for the three fetches and tempWebProject for
 * invites and blast deletion, so a completion handler reads whatever was written last.
 */
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ChargingHole;

using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Controles.ImportAndExport;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    public partial class WebServices
    {
        /// <summary>
        /// Runs on a worker thread. The URL joins the stored serverAddress value with the code read
        /// from ImportShared, and the raw response goes into cloudProducts. Any failure is
        /// swallowed, such as First throwing when no serverAddress entry exists, a malformed URI or
        /// a network error, and cloudProducts then keeps its previous value.
        /// </summary>
        private void BackgroundWorkergetCloudChargeRule_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                System.Net.WebClient webClient = new System.Net.WebClient();
                cloudProducts = webClient.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIUsuarios.php?p=getCloudChargeruleShared&code=" + EscapeQueryValue(ImportShared.getCode())));
            }
            catch
            {

            }

        }
        /// <summary>
        /// Runs after DoWork finishes. It stops the progress indicator first, then hands the
        /// response text, which may be empty, to ImportShared to parse. Exceptions from either call
        /// are swallowed.
        /// </summary>
        private void BackgroundWorkergetCloudChargeRule_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                ImportShared.circularProgressShareCode_(false);
                ImportShared.updateCloudChargeRules(cloudProducts);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Starts the fetch of dynamic pressures shared under ImportShared's code. The form is kept
        /// in a field because both worker handlers read its code and call back into it.
        /// </summary>
        public void getCloudDynamicPressures(ImportShared ImportShared)
        {
            try
            {
                this.ImportShared = ImportShared;
                // With no internet a toast is shown on the given form, and the method returns
                // before the progress indicator is turned on.
                if (!generalFunctions.AccesoInternet())
                {
                    ToastNotification.Show(ImportShared, "You need internet connection...");
                    return;
                }

                // Cleared before the worker starts, so the completion handler never parses text
                // left in this shared field by an earlier fetch.
                cloudProducts = "";

                ImportShared.circularProgressShareCode_(true);
                // A new worker is created for each call and is held only in this local variable.
                BackgroundWorker BackgroundWorker_ = new BackgroundWorker();

                BackgroundWorker_.DoWork += new DoWorkEventHandler(
            BackgroundWorkerGetDynamicPressures_DoWork);
                BackgroundWorker_.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerGetDynamicPressures_RunWorkerCompleted);

                BackgroundWorker_.RunWorkerAsync();
            }
            catch
            {
            }
        }
        /// <summary>
        /// This handler has no try block. An exception from First, the URI or the download is
        /// captured by BackgroundWorker into e.Error, and the completed handler still runs with
        /// cloudProducts still empty.
        /// </summary>
        private void BackgroundWorkerGetDynamicPressures_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Net.WebClient webClient = new System.Net.WebClient();
            cloudProducts = webClient.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIUsuarios.php?p=getCloudDynamicPressure&code=" + EscapeQueryValue(ImportShared.getCode())));

        }
        /// <summary>
        /// e.Error is not checked; whatever cloudProducts holds is passed on. With no try block
        /// here, an exception from the update is raised from the completion event.
        /// </summary>
        private void BackgroundWorkerGetDynamicPressures_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ImportShared.circularProgressShareCode_(false);
            ImportShared.updateCloudDynamicPressure(cloudProducts);
        }


        /// <summary>
        /// Same sequence as getCloudDynamicPressures, except that the worker is kept in a field and
        /// flagged for progress reporting and cancellation, neither of which the handlers shown
        /// here use.
        /// </summary>
        public void getCloudDrillers(ImportShared ImportShared)
        {
            try
            {
                this.ImportShared = ImportShared;
                if (!generalFunctions.AccesoInternet())
                {
                    ToastNotification.Show(ImportShared, "You need internet connection...");
                    return;
                }

                cloudProducts = "";
                ImportShared.circularProgressShareCode_(true);
                BackgroundWorkergetCloudDrillers = new System.ComponentModel.BackgroundWorker();

                BackgroundWorkergetCloudDrillers.WorkerReportsProgress = true;

                BackgroundWorkergetCloudDrillers.WorkerSupportsCancellation = true;

                BackgroundWorkergetCloudDrillers.DoWork += new DoWorkEventHandler(
            BackgroundWorkergetCloudDrillers_DoWork);
                BackgroundWorkergetCloudDrillers.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
            BackgroundWorkergetCloudDrillers_RunWorkerCompleted);

                BackgroundWorkergetCloudDrillers.RunWorkerAsync();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Failures are swallowed, so on error cloudProducts stays the empty string set by
        /// getCloudDrillers.
        /// </summary>
        private void BackgroundWorkergetCloudDrillers_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                System.Net.WebClient webClient = new System.Net.WebClient();
                cloudProducts = webClient.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIUsuarios.php?p=getCloudDrillersShared&code=" + EscapeQueryValue(ImportShared.getCode())));
            }
            catch
            {

            }

        }
        private void BackgroundWorkergetCloudDrillers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                ImportShared.circularProgressShareCode_(false);
                ImportShared.updateCloudDrillers(cloudProducts);
            }
            catch
            {
            }
        }



        #region Shared Code
        /// <summary>
        /// Asks the server for a share code for the logged-in user. The toast and the progress
        /// indicator use the Main form here, not an ImportShared form.
        /// </summary>
        public void shareCode()
        {
            if (!generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...");
                return;
            }

            // Reset so a failed download leaves an empty string, not a code from an earlier
            // request.
            shareCodeString = "";
            Main.circularProgressShareCode_(true);
            BackgroundWorkershareCode = new System.ComponentModel.BackgroundWorker();

            BackgroundWorkershareCode.WorkerReportsProgress = true;

            BackgroundWorkershareCode.WorkerSupportsCancellation = true;

            BackgroundWorkershareCode.DoWork += new DoWorkEventHandler(
        BackgroundWorkershareCode_DoWork);
            BackgroundWorkershareCode.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
        BackgroundWorkershareCode_RunWorkerCompleted);

            BackgroundWorkershareCode.RunWorkerAsync();
        }
        private void BackgroundWorkershareCode_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                System.Net.WebClient webClient = new System.Net.WebClient();
                // The login is escaped so that characters like @ or & stay inside one query value;
                // for example a@b&c becomes a%40b%26c.
                shareCodeString = webClient.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIUsuarios.php?p=shareCode&login=" + EscapeQueryValue(Main.getUsuario().Login)));
            }
            catch
            {

            }

        }
        /// <summary>
        /// Whatever came back is passed to updateConfiguration under shareCode, and then Main
        /// refreshes its display. If the download failed, shareCodeString is still empty and that
        /// empty string is what gets passed.
        /// </summary>
        private void BackgroundWorkershareCode_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.circularProgressShareCode_(false);
            DatabaseUpdate.updateConfiguration("shareCode", 0, shareCodeString, 0);
            Main.updateShareCode();
        }

        #endregion


        #region Delete Project

        /// <summary>
        /// createProjectName holds the name of the project to delete, and the DoWork handler reads
        /// it back from that field.
        /// </summary>
        public void deleteProject(string name)
        {
            if (!generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...");
                return;
            }

            createProjectName = name;
            Main.circularProgressUserProject(true);
            BackgroundWorkerDeleteProject = new System.ComponentModel.BackgroundWorker();

            BackgroundWorkerDeleteProject.WorkerReportsProgress = true;

            BackgroundWorkerDeleteProject.WorkerSupportsCancellation = true;

            BackgroundWorkerDeleteProject.DoWork += new DoWorkEventHandler(
        BackgroundWorkerDeleteProject_DoWork);
            BackgroundWorkerDeleteProject.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
        BackgroundWorkerDeleteProject_RunWorkerCompleted);
            BackgroundWorkerDeleteProject.ProgressChanged += new ProgressChangedEventHandler(
        BackgroundWorkerDeleteProject_ProgressChanged);

            BackgroundWorkerDeleteProject.RunWorkerAsync();
        }
        private void BackgroundWorkerDeleteProject_DoWork(object sender, DoWorkEventArgs e)
        {
            // Preset so that a swallowed failure still leaves a readable message for the
            // completion handler to show.
            resultDeleteProject = "Problems with the server...";
            try
            {
                System.Net.WebClient webClient = new System.Net.WebClient();
                resultDeleteProject = webClient.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIProjects.php?p=delete&projectsName=" + EscapeQueryValue(createProjectName) + "&login=" + EscapeQueryValue(Main.getUsuario().Login)));
            }
            catch
            {

            }
        }
        private void BackgroundWorkerDeleteProject_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {


            // Only the exact text ok counts as success. Any other response, including the preset
            // message, is shown as a toast. On success both the project and the blast selection
            // indexes are reset to 0 before chargeProjects reloads the list.
            if (resultDeleteProject == "ok")
            {
                ToastNotification.Show(Main, "Project deleted...");
                GlobalData.Cloud.SelectedProjectIndex = 0;
                GlobalData.Cloud.SelectedBlastIndex = 0;
                chargeProjects();
            }
            else
                ToastNotification.Show(Main, resultDeleteProject);

            // Reached after either branch, so the project progress indicator is turned off whether
            // or not the deletion succeeded.
            Main.circularProgressUserProject(false);
        }
        /// <summary>
        /// Attached but empty, since DoWork never calls ReportProgress.
        /// </summary>
        private void BackgroundWorkerDeleteProject_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }
        #endregion


        #region Invite to Project
        /// <summary>
        /// Only the project's owner may invite. Owner is compared with the current login before any
        /// worker starts. The project, the email and the selected row are stored in fields that the
        /// worker and the completion handler read.
        /// </summary>
        public void inviteToProject(WebProject project, string email, int selectedIndex)
        {
            if (!generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...");
                return;
            }

            if (project.Owner != Main.getUsuario().Login)
            {
                ToastNotification.Show(Main, "You must be the owner of the project to invite...");
                return;
            }


            selectedIndexInvitePersons = selectedIndex;
            tempWebProject = project;
            emailToInvite = email;
            Main.circularProgressUserProject(true);
            BackgroundWorkerInviteToProject = new System.ComponentModel.BackgroundWorker();

            BackgroundWorkerInviteToProject.WorkerReportsProgress = true;

            BackgroundWorkerInviteToProject.WorkerSupportsCancellation = true;

            BackgroundWorkerInviteToProject.DoWork += new DoWorkEventHandler(
        BackgroundWorkerInviteToProject_DoWork);
            BackgroundWorkerInviteToProject.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
        BackgroundWorkerInviteToProject_RunWorkerCompleted);
            BackgroundWorkerInviteToProject.ProgressChanged += new ProgressChangedEventHandler(
        BackgroundWorkerInviteToProject_ProgressChanged);

            BackgroundWorkerInviteToProject.RunWorkerAsync();
        }
        private void BackgroundWorkerInviteToProject_DoWork(object sender, DoWorkEventArgs e)
        {
            // Preset so that any swallowed failure still gives the toast a message to show.
            resultInviteUserToProject = "Problems with the server...";
            try
            {
                System.Net.WebClient webClient = new System.Net.WebClient();
                // The owner, the invited email and the project name are escaped separately, so an
                // & or a space in any of them cannot split or end a parameter.
                resultInviteUserToProject = webClient.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIInvites.php?p=invite&owner=" + EscapeQueryValue(tempWebProject.Owner) + "&invited=" + EscapeQueryValue(emailToInvite) + "&project=" + EscapeQueryValue(tempWebProject.Name)));
            }
            catch
            {

            }
        }
        private void BackgroundWorkerInviteToProject_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            try
            {

                // On success selectedIndexInvitePersons keeps the index passed to inviteToProject
                // and chargeProjects reloads. On any other response it is reset to 0 and the
                // server text is shown.
                if (resultInviteUserToProject == "ok")
                {
                    ToastNotification.Show(Main, "User invited...");
                    chargeProjects();
                }
                else
                {
                    selectedIndexInvitePersons = 0;
                    ToastNotification.Show(Main, resultInviteUserToProject);
                }
            }
            catch
            {

            }

            // Placed outside the try, so the indicator is turned off even when the toast or the
            // reload throws.
            Main.circularProgressUserProject(false);
        }
        private void BackgroundWorkerInviteToProject_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }
        #endregion


        #region Delete Blast
        /// <summary>
        /// The row number is stored both in rowProject and in selectedIndexInvitePersons.
        /// tempWebProject is overwritten here, and inviteToProject uses the same field.
        /// </summary>
        public void deleteBlast(string blastName, WebProject project, int rowProject)
        {
            if (!generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...");
                return;
            }

            this.rowProject = rowProject;
            blastToDelete = blastName;
            tempWebProject = project;
            selectedIndexInvitePersons = rowProject;
            Main.circularProgressUserBlast(true);
            BackgroundWorkerDeleteBlast = new System.ComponentModel.BackgroundWorker();

            BackgroundWorkerDeleteBlast.WorkerReportsProgress = true;

            BackgroundWorkerDeleteBlast.WorkerSupportsCancellation = true;

            BackgroundWorkerDeleteBlast.DoWork += new DoWorkEventHandler(
        BackgroundWorkerDeleteBlast_DoWork);
            BackgroundWorkerDeleteBlast.RunWorkerCompleted += new RunWorkerCompletedEventHandler(
        BackgroundWorkerDeleteBlast_RunWorkerCompleted);
            BackgroundWorkerDeleteBlast.ProgressChanged += new ProgressChangedEventHandler(
        BackgroundWorkerDeleteBlast_ProgressChanged);

            BackgroundWorkerDeleteBlast.RunWorkerAsync();
        }
        private void BackgroundWorkerDeleteBlast_DoWork(object sender, DoWorkEventArgs e)
        {
            // Preset so the completion handler has a message to show if the request fails.
            resultDeleteBlast = "Problems with the server...";
            try
            {
                System.Net.WebClient webClient = new System.Net.WebClient();
                // Sends the project name, the owner, the blast name and the current user's login,
                // each escaped on its own.
                resultDeleteBlast = webClient.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIBlasts.php?p=delete&project=" + EscapeQueryValue(tempWebProject.Name) + "&owner=" + EscapeQueryValue(tempWebProject.Owner) + "&blast=" + EscapeQueryValue(blastToDelete) + "&user=" + EscapeQueryValue(Main.getUsuario().Login)));
            }
            catch
            {

            }
        }
        private void BackgroundWorkerDeleteBlast_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            // Success resets only the blast selection to 0. The project selection index is left
            // unchanged before chargeProjects reloads.
            if (resultDeleteBlast == "ok")
            {
                ToastNotification.Show(Main, "Blast deleted...");
                GlobalData.Cloud.SelectedBlastIndex = 0;
                chargeProjects();
            }
            else
            {
                ToastNotification.Show(Main, resultDeleteBlast);
            }

            // Runs after either branch to stop the blast progress indicator.
            Main.circularProgressUserBlast(false);
        }
        private void BackgroundWorkerDeleteBlast_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }
        #endregion


        #region Project and blast data
        /// <summary>
        /// Stores the id in a field and starts a worker whose DoWork fills blastAndProjectData.
        /// Unlike the other starters it turns on no progress indicator.
        /// </summary>
        public void GetProjectAndBlastDatafromJalberenId(string jalberenId)
        {
            if (!generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...");
                return;
            }

            this.jalberenId = jalberenId;
            BackgroundWorker BackgroundWorker_ = new BackgroundWorker();
            BackgroundWorker_.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerGetInfoByJalberenId_RunWorkerCompleted);

            BackgroundWorker_.DoWork += new DoWorkEventHandler(
        BackgroundWorkerGetInfoByJalberenId_DoWork);

            // Cleared before the worker starts. DoWork has no try, so if the download throws, this
            // field stays empty and does not hold an older response.
            blastAndProjectData = "";
            BackgroundWorker_.RunWorkerAsync();
        }

        private void BackgroundWorkerGetInfoByJalberenId_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Net.WebClient webClient = new System.Net.WebClient();
            // The id goes in the fid parameter, together with the current login as user.
            blastAndProjectData = webClient.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIBlasts.php?p=getProjectBlastDataFromJalberenId&fid=" + EscapeQueryValue(jalberenId) + "&user=" + EscapeQueryValue(Main.getUsuario().Login)));

        }
        #endregion

        /// <summary>
        /// Turns any value into one escaped query component. Convert.ToString gives the empty
        /// string for null, and the ?? covers a ToString override that returns null. Example: a
        /// b&amp;c becomes a%20b%26c, so the &amp; cannot start a new parameter.
        /// </summary>
        private static string EscapeQueryValue(object value)
        {
            return Uri.EscapeDataString(Convert.ToString(value) ?? string.Empty);
        }
    }
}
