/*
 * Runs server requests for blasts and shared projects, each in three stages: a public entry method
 * checks internet access, copies its inputs into instance fields and starts a new
 * BackgroundWorker; the DoWork handler builds a query URL from the "serverAddress" configuration
 * value and downloads a string; the RunWorkerCompleted handler passes the stored result to the
 * interface as a toast, a ProjectDetails callback, a dialog or a terrain rebuild. The stages share
 * data only through fields such as tempWebProject, blastName, ProjectDetails and the result
 * strings, which hold one operation's inputs at a time. Query values pass through
 * encodeQueryValue, and several entry points also turn "&" into "and" in names.
 */
using DevComponents.DotNetBar;
using static GlobalData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.Elements_Class.Borehole;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;
using WinFormsGraphicsDevice.Controles.WebControls;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    public partial class WebServices
    {
        /// <summary>
        /// Picks the toast from e.Error, which is set because the DoWork handler rethrows its
        /// exceptions; the empty catch only absorbs failures from showing the toast itself.
        /// </summary>
        private void BackgroundWorkerDownloadBlastReport2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    ToastNotification.Show(this.Main, "Problems downloading the report...", null, 3000, eToastGlowColor.Blue);
                }
                else
                {
                    ToastNotification.Show(this.Main, "The report was saved successfully", null, 3000, eToastGlowColor.Blue);
                }
            }
            catch { }
        }

        /// <summary>
        /// Saves the file at the server address plus "/" plus resultSendBlastReport to the local
        /// path in downloadBlastReportName, so both fields must hold usable values before the
        /// worker starts; resultSendBlastReport is also written by
        /// BackgroundWorkerSendBlastPlan_DoWork below.
        /// </summary>
        private void BackgroundWorkerDownloadBlastReport2_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                WebClient client = new WebClient();
                // First throws when no configuration is named serverAddress, and that exception
                // also reaches the completed handler through e.Error.
                client.DownloadFile(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/" + this.resultSendBlastReport, downloadBlastReportName);
            }
            catch
            {
                // Rethrowing keeps the failure visible to the completed handler; swallowing it
                // would make every failed download report success.
                throw;
            }
        }

        /// <summary>
        /// Asks the server for a blast plan report and shows the server's reply as a toast.
        /// </summary>
        public void sendEmailBlastPlan(string blastId)
        {
            if (!generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }

            // The DoWork handler runs on another thread and reads this field, so it is set before
            // RunWorkerAsync.
            this.blastId = blastId;

            // A new worker is created on each call and the field is overwritten; an earlier worker
            // still running is not stopped by this.
            BackgroundWorkerSendBlastPlan = new BackgroundWorker();
            BackgroundWorkerSendBlastPlan.WorkerReportsProgress = true;
            BackgroundWorkerSendBlastPlan.WorkerSupportsCancellation = true;
            BackgroundWorkerSendBlastPlan.DoWork += BackgroundWorkerSendBlastPlan_DoWork;
            BackgroundWorkerSendBlastPlan.RunWorkerCompleted += BackgroundWorkerSendBlastPlan_RunWorkerCompleted;
            BackgroundWorkerSendBlastPlan.RunWorkerAsync();
        }

        private void BackgroundWorkerSendBlastPlan_DoWork(object sender, DoWorkEventArgs e)
        {
            // Preset failure text, kept by the empty catch when the request throws, so the toast
            // always has a message.
            resultSendBlastReport = "Problems with the server...";
            try
            {

                // Or you can get the file content without saving it:
                WebClient webClient = new WebClient();
                // The reply text becomes the toast message unchanged; for example, a blastId of
                // "12 A" is sent as "12%20A".
                resultSendBlastReport = webClient.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIBlasts.php?p=reportplan&blastId=" + encodeQueryValue(blastId) + "&user=" + encodeQueryValue(Main.getUsuario().Login)));


            }
            catch
            {
            }


        }

        private void BackgroundWorkerSendBlastPlan_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Shows either the server reply or the preset failure text from DoWork.
            ToastNotification.Show(Main, resultSendBlastReport, null, 3000, eToastGlowColor.Blue);
        }

        /// <summary>
        /// Escapes one query value with Uri.EscapeDataString, turning null into an empty value; for
        /// example "A&amp;B" becomes "A%26B", so an ampersand cannot split the query into two
        /// parameters.
        /// </summary>
        private static string encodeQueryValue(string value)
        {
            return Uri.EscapeDataString(value ?? "");
        }

        /// <summary>
        /// Asks the server to make userLogin the owner of the project; the reply is handed to
        /// ProjectDetails.completPassOwner.
        /// </summary>
        public void makeOwner(WebProject WebProject, string userLogin, ProjectDetails ProjectDetails)
        {
            if (!generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            // These fields are read later by the worker handlers; the ProjectDetails field is
            // shared with excludeFromProject, leaveProject and getDetails, so the form from the
            // latest call gets the callback.
            this.ProjectDetails = ProjectDetails;
            tempWebProject = WebProject;
            userToMakeOwner = userLogin;

            BackgroundWorkerMakeOwner = new BackgroundWorker();
            BackgroundWorkerMakeOwner.WorkerReportsProgress = true;
            BackgroundWorkerMakeOwner.WorkerSupportsCancellation = true;
            BackgroundWorkerMakeOwner.DoWork += BackgroundWorkerMakeOwner_DoWork;
            BackgroundWorkerMakeOwner.RunWorkerCompleted += BackgroundWorkerMakeOwner_RunWorkerCompleted;
            BackgroundWorkerMakeOwner.RunWorkerAsync();
        }

        /// <summary>
        /// Sends the makeowner request built from the fields stored by makeOwner.
        /// </summary>
        private void BackgroundWorkerMakeOwner_DoWork(object sender, DoWorkEventArgs e)
        {
            // Preset text that remains when the request throws, so the callback always gets a
            // string.
            resultMakeOwner = "Problems with the server...";
            try
            {

                // Or you can get the file content without saving it:
                WebClient webClient = new WebClient();
                // Same query shape as the exclude and leave requests, with only the p value
                // different; the target user goes in projectInvited.
                resultMakeOwner = webClient.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIProjects.php?p=makeowner&projectName=" + encodeQueryValue(tempWebProject.Name) + "&projectOwner=" + encodeQueryValue(tempWebProject.Owner) + "&projectInvited=" + encodeQueryValue(userToMakeOwner)));


            }
            catch
            {
            }


        }

        /// <summary>
        /// Passes the raw server reply, or the preset failure text, to the form that started the
        /// request.
        /// </summary>
        private void BackgroundWorkerMakeOwner_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ProjectDetails.completPassOwner(resultMakeOwner);

        }

        /// <summary>
        /// Asks the server to remove userLogin from the project; the reply goes to
        /// ProjectDetails.completExclude.
        /// </summary>
        public void excludeFromProject(WebProject WebProject, string userLogin, ProjectDetails ProjectDetails)
        {
            if (!generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            this.ProjectDetails = ProjectDetails;
            tempWebProject = WebProject;
            // Uses the same userToLeaveProject field as leaveProject.
            userToLeaveProject = userLogin;

            BackgroundWorkerExcludeFromProject = new BackgroundWorker();
            BackgroundWorkerExcludeFromProject.WorkerReportsProgress = true;
            BackgroundWorkerExcludeFromProject.WorkerSupportsCancellation = true;
            BackgroundWorkerExcludeFromProject.DoWork += BackgroundWorkerExcludeFromProject_DoWork;
            BackgroundWorkerExcludeFromProject.RunWorkerCompleted += BackgroundWorkerExcludeFromProject_RunWorkerCompleted;
            BackgroundWorkerExcludeFromProject.RunWorkerAsync();
        }

        /// <summary>
        /// Sends the exclude request built from the fields stored by excludeFromProject.
        /// </summary>
        private void BackgroundWorkerExcludeFromProject_DoWork(object sender, DoWorkEventArgs e)
        {
            // Preset text kept when the request throws.
            resultExcludeFromProject = "Problems with the server...";
            try
            {

                // Or you can get the file content without saving it:
                WebClient webClient = new WebClient();
                // The removed user goes in projectInvited, with the project's name and owner
                // identifying it.
                resultExcludeFromProject = webClient.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIProjects.php?p=exclude&projectName=" + encodeQueryValue(tempWebProject.Name) + "&projectOwner=" + encodeQueryValue(tempWebProject.Owner) + "&projectInvited=" + encodeQueryValue(userToLeaveProject)));


            }
            catch
            {
            }


        }

        /// <summary>
        /// Passes the reply or preset failure text to the form's exclude callback.
        /// </summary>
        private void BackgroundWorkerExcludeFromProject_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ProjectDetails.completExclude(resultExcludeFromProject);

        }

        /// <summary>
        /// Asks the server to take userLogin out of the project; the reply goes to
        /// ProjectDetails.completLeave.
        /// </summary>
        public void leaveProject(WebProject WebProject, string userLogin, ProjectDetails ProjectDetails)
        {
            if (!generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            this.ProjectDetails = ProjectDetails;
            tempWebProject = WebProject;
            userToLeaveProject = userLogin;

            BackgroundWorkerLeaveProject = new BackgroundWorker();
            BackgroundWorkerLeaveProject.WorkerReportsProgress = true;
            BackgroundWorkerLeaveProject.WorkerSupportsCancellation = true;
            BackgroundWorkerLeaveProject.DoWork += BackgroundWorkerLeaveProject_DoWork;
            BackgroundWorkerLeaveProject.RunWorkerCompleted += BackgroundWorkerLeaveProject_RunWorkerCompleted;
            BackgroundWorkerLeaveProject.RunWorkerAsync();
        }

        /// <summary>
        /// Sends the leave request built from the fields stored by leaveProject.
        /// </summary>
        private void BackgroundWorkerLeaveProject_DoWork(object sender, DoWorkEventArgs e)
        {
            // Preset text kept when the request throws.
            resultLeaveProject = "Problems with the server...";
            try
            {

                // Or you can get the file content without saving it:
                WebClient webClient = new WebClient();
                // Same as the exclude request except for p=leave.
                resultLeaveProject = webClient.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIProjects.php?p=leave&projectName=" + encodeQueryValue(tempWebProject.Name) + "&projectOwner=" + encodeQueryValue(tempWebProject.Owner) + "&projectInvited=" + encodeQueryValue(userToLeaveProject)));


            }
            catch
            {
            }


        }

        /// <summary>
        /// Passes the reply or preset failure text to the form's leave callback.
        /// </summary>
        private void BackgroundWorkerLeaveProject_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ProjectDetails.completLeave(resultLeaveProject);

        }

        /// <summary>
        /// Fetches the project's member list and hands it to ProjectDetails.fill.
        /// </summary>
        public void getDetails(WebProject WebProject, ProjectDetails ProjectDetails)
        {
            if (!generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            this.ProjectDetails = ProjectDetails;
            tempWebProject = WebProject;

            BackgroundWorkerGetDetails = new BackgroundWorker();
            BackgroundWorkerGetDetails.WorkerReportsProgress = true;
            BackgroundWorkerGetDetails.WorkerSupportsCancellation = true;
            BackgroundWorkerGetDetails.DoWork += BackgroundWorkerGetDetails_DoWork;
            BackgroundWorkerGetDetails.RunWorkerCompleted += BackgroundWorkerGetDetails_RunWorkerCompleted;
            BackgroundWorkerGetDetails.RunWorkerAsync();
        }

        /// <summary>
        /// Downloads the member list as JSON and parses it into ListProjectDetailsUserAndAccepted.
        /// </summary>
        private void BackgroundWorkerGetDetails_DoWork(object sender, DoWorkEventArgs e)
        {
            // Reset before the request so a failed download or parse does not leave the previous
            // project's members in the field.
            ListProjectDetailsUserAndAccepted = new List<projectDetailsUserAndAccepted>();
            try
            {
                // Owner and project name are encoded; the reply is parsed as a JSON array of
                // projectDetailsUserAndAccepted.
                string url = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIProjects.php?p=details&owner=" + encodeQueryValue(tempWebProject.Owner) + "&clave=YOUR_API_KEY&project=" + encodeQueryValue(tempWebProject.Name);
                var webClient = new WebClient();
                string Response = webClient.DownloadString(url);
                ListProjectDetailsUserAndAccepted = JsonConvert.DeserializeObject<List<projectDetailsUserAndAccepted>>(Response);
            }
            catch (Exception) { }

        }

        private void BackgroundWorkerGetDetails_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Receives the parsed list, or the empty list set at the start of DoWork when the
            // request or parse threw.
            ProjectDetails.fill(ListProjectDetailsUserAndAccepted);

        }

        //CLONE BLAST

        public void cloneBlast(string blastName, WebProject oldWebProject, WebProject newWebProject)
        {
            // Copies a blast from oldWebProject into newWebProject in two server requests: look up
            // the blast's address, then ask for the clone.
            if (!generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            this.oldWebProject = oldWebProject;
            this.newWebProject = newWebProject;
            // For example "Pit & Bench" is sent to both requests as "Pit and Bench".
            blastName = blastName.Replace("&", "and");
            this.blastName = blastName;

            // Turned off first thing in the completed handler, which runs on every path because
            // DoWork catches its own exceptions.
            Main.circularProgressUserBlast(true);

            BackgroundWorkerCloneBlast = new BackgroundWorker();
            BackgroundWorkerCloneBlast.WorkerReportsProgress = true;
            BackgroundWorkerCloneBlast.WorkerSupportsCancellation = true;
            BackgroundWorkerCloneBlast.DoWork += BackgroundWorkerCloneBlast_DoWork;
            BackgroundWorkerCloneBlast.RunWorkerCompleted += BackgroundWorkerCloneBlast_RunWorkerCompleted;
            BackgroundWorkerCloneBlast.RunWorkerAsync();
        }

        /// <summary>
        /// Runs the two clone requests in order; the second needs the first reply as its address
        /// value.
        /// </summary>
        private void BackgroundWorkerCloneBlast_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Both results are preset so a throw in the first request leaves readable text;
                // the outer catch also sets resultCreateBlast.
                resultCreateBlast = "Problems connecting with the server...";
                resultCloneBlast1 = "Problems connecting with the server...";
                // Or you can get the file content without saving it:
                WebClient webClient3 = new WebClient();
                // The first reply is the blast's address in the old project, used as the address
                // parameter of the clone request.
                resultCloneBlast1 = webClient3.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "//APIBlasts.php?p=address&project=" + encodeQueryValue(this.oldWebProject.Name) + "&owner=" + encodeQueryValue(this.oldWebProject.Owner) + "&blast=" + encodeQueryValue(blastName)));

                // Only this exact reply stops the clone; any other reply, including other error
                // text, is sent on as the address.
                if (resultCloneBlast1 == "This blast was not found...")
                {
                    // Copied so the completed handler shows the not-found text as its toast.
                    resultCreateBlast = resultCloneBlast1;
                    return;
                }

                try
                {
                    WebClient webClient2 = new WebClient();
                    // Sends the target project, the current user's login, the blast name, the
                    // looked-up address and the source project; a reply of exactly "ok" is read as
                    // success.
                    resultCreateBlast = webClient2.DownloadString(new Uri(DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIBlasts.php?p=clone&newProject=" + encodeQueryValue(this.newWebProject.Name) + "&newOwner=" + encodeQueryValue(this.newWebProject.Owner) + "&user=" + encodeQueryValue(Main.getUsuario().Login) + "&blast=" + encodeQueryValue(blastName) + "&address=" + encodeQueryValue(resultCloneBlast1) + "&project=" + encodeQueryValue(this.oldWebProject.Name) + "&owner=" + encodeQueryValue(this.oldWebProject.Owner)));
                }
                catch
                {
                    // Failure in the second step gets different text from a failure in the first.
                    resultCreateBlast = "Problems with the server...";
                }
            }
            catch
            {
                resultCreateBlast = "Problems connecting with the server...";
            }
        }

        private void BackgroundWorkerCloneBlast_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Main.circularProgressUserBlast(false);
            // Exact, case-sensitive match; any other reply is shown as the message.
            if (resultCreateBlast == "ok")
            {
                ToastNotification.Show(this.Main, "Blast cloned...", null, 3000, eToastGlowColor.Blue);

            }
            else
            {
                ToastNotification.Show(this.Main, resultCreateBlast, null, 3000, eToastGlowColor.Blue);
            }
        }



        //UPDATE HOLES FROM SERVER
        public void updateHolesFromServer(int blastId, string blastName)
        {
            // The try also covers setup, so an exception while starting the worker is swallowed
            // and nothing is shown.
            try
            {
                if (!generalFunctions.AccesoInternet())
                {
                    ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                    return;
                }
                // The server id is stored for the DoWork URL; being an int it needs no escaping.
                serverIdBlast = blastId;
                blastName = blastName.Replace("&", "and");
                this.blastName = blastName;

                Main.circularProgressUserBlast(true);
                Main.circularProgressUserProject(true);

                // Cleared so a failed download does not leave an earlier reply in the field for
                // the completed handler to parse.
                updateHoles = "";

                BackgroundWorkerUpdateHoleFromServer = new BackgroundWorker();
                BackgroundWorkerUpdateHoleFromServer.WorkerReportsProgress = true;
                BackgroundWorkerUpdateHoleFromServer.WorkerSupportsCancellation = true;
                BackgroundWorkerUpdateHoleFromServer.ProgressChanged += BackgroundWorkerUpdateHoleFromServer_ProgressChanged;
                BackgroundWorkerUpdateHoleFromServer.RunWorkerCompleted += BackgroundWorkerUpdateHoleFromServer_RunWorkerCompleted;
                BackgroundWorkerUpdateHoleFromServer.DoWork += BackgroundWorkerUpdateHoleFromServer_DoWork;
                BackgroundWorkerUpdateHoleFromServer.RunWorkerAsync();


            }
            catch { }
        }

        /// <summary>
        /// Downloads the blast's holes as JSON text into updateHoles; failures leave it empty.
        /// </summary>
        private void BackgroundWorkerUpdateHoleFromServer_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string url = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/APIBlasts.php?p=getRealHolesForBlast&user=" + encodeQueryValue(Main.getUsuario().Login) + "&blastID=" + serverIdBlast.ToString();
                var webClient = new WebClient();
                updateHoles = webClient.DownloadString(url);
            }
            catch { }

        }

        /// <summary>
        /// Sorts the downloaded holes into three lists and opens the updateHolesFromServer dialog
        /// with them.
        /// </summary>
        private void BackgroundWorkerUpdateHoleFromServer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Indicators go off before parsing so they clear even when parsing throws into the
                // catch.
                Main.circularProgressUserBlast(false);
                Main.circularProgressUserProject(false);

                List<PHPBorehole> points = JsonConvert.DeserializeObject<List<PHPBorehole>>(updateHoles);
                // Holes with IdBo equal to -1 go to packed; all others are then sorted by their
                // number Nu.
                List<PHPBorehole> packed = points.Where(x => x.IdBo == -1).ToList();
                List<PHPBorehole> queryNewNoPacked = points.Where(x => x.IdBo != -1).ToList();
                // Keeps the holes whose Nu equals the Number of a borehole already on the terrain;
                // with terrain holes 1, 2, 3 and server holes 2 and 7, hole 2 lands here.
                List<PHPBorehole> newOk = queryNewNoPacked.Where(x => (this.Main.getTerrain().BoreholesList.Any(p => p.Number == x.Nu))).ToList();
                // The rest of the non-packed holes, such as hole 7 in that example; the == test
                // compares references, which matches because newOk holds the same objects taken
                // from queryNewNoPacked.
                List<PHPBorehole> newDuplicated = queryNewNoPacked.Where(x => !newOk.Any(p => p == x)).ToList();

                // Modal dialog owned by the main form, given the three lists and the blast name.
                new updateHolesFromServer(this.Main, newOk, newDuplicated, packed, blastName) { Owner = Main }.ShowDialog();
            }
            catch { }
        }

        /// <summary>
        /// Empty because DoWork never reports progress.
        /// </summary>
        private void BackgroundWorkerUpdateHoleFromServer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        //LOAD BLAST FRON SERVER

        //Start method
        public void loadBlastFromServer(WebProject WebProject, string blastName, string blastOwner)
        {
            if (!generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.Blue);
                return;
            }
            this.blastOwner = blastOwner;
            blastName = blastName.Replace("&", "and");
            // The project's name gets the same "&" to "and" rewrite before it is stored in
            // tempWebProject.
            WebProject.Name = WebProject.Name.Replace("&", "and");
            this.blastName = blastName;
            tempWebProject = WebProject;

            // Both indicators are turned off at the end of the completed handler, on success and
            // failure alike.
            Main.circularProgressUserBlast(true);
            Main.circularProgressUserProject(true);

            BackgroundWorkerLoadBlastFromServer = new BackgroundWorker();
            BackgroundWorkerLoadBlastFromServer.WorkerReportsProgress = true;
            BackgroundWorkerLoadBlastFromServer.WorkerSupportsCancellation = true;
            BackgroundWorkerLoadBlastFromServer.DoWork += BackgroundWorkerLoadBlastFromServer_DoWork;
            BackgroundWorkerLoadBlastFromServer.RunWorkerCompleted += BackgroundWorkerLoadBlastFromServer_RunWorkerCompleted;
            BackgroundWorkerLoadBlastFromServer.ProgressChanged += BackgroundWorkerLoadBlastFromServer_ProgressChanged;
            BackgroundWorkerLoadBlastFromServer.RunWorkerAsync();
        }

        //Do work BGW
        private void BackgroundWorkerLoadBlastFromServer_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only this preset is written here; the completed handler treats any value other than
            // "ok", ignoring case, as a message to show.
            resultLoadBlastFromServer = "Problems with the server...";
            // A new instance per load; the completed handler reads its index, PointsTerrain and
            // initialPosition.
            PHPCommunication = new WebPHP.PhpComunication(Main, this);
            PHPCommunication.loadBlastFromServer(tempWebProject, blastName, blastOwner);


        }

        //Completed BGW
        private void BackgroundWorkerLoadBlastFromServer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // ToLower makes "OK" and "ok" both count as success.
            if (resultLoadBlastFromServer.ToLower() != "ok")
            {
                ToastNotification.Show(Main, resultLoadBlastFromServer, null, 3000, eToastGlowColor.Blue);
            }
            else
            {
                // The project and blast grids are refreshed before the terrain is rebuilt.
                GlobalData.Cloud.UpdateProjectIndex(Main.dataGridViewAllProjects);
                GlobalData.Cloud.UpdateBlastIndex(Main.dataGridViewAllBlasts);

                // An empty index list uses the overload without indices; otherwise the indices are
                // passed to the triangulation too.
                if (PHPCommunication.index.Count == 0)
                {
                    Main.getTriangulationOperations().StartTriangulation(PHPCommunication.PointsTerrain, PHPCommunication.initialPosition, true, true, true);
                }
                else
                {
                    Main.getTriangulationOperations().StartTriangulation(PHPCommunication.PointsTerrain, PHPCommunication.initialPosition, true, true, true, PHPCommunication.index);
                }
                // Clears the title file after a successful load.
                Main.TitleFile = "";




            }
            // Runs after both branches, so isolines are prepared even when the load failed.
            Isolines.prepareIsolinesDetonatingTime(Main, Main.IsolineInterval);
            Main.circularProgressUserBlast(false);
            Main.circularProgressUserProject(false);
            // The ribbon is enabled again on both paths.
            Main.setEnableRibbonControl(true);
        }

        /// <summary>
        /// Empty because DoWork never reports progress.
        /// </summary>
        private void BackgroundWorkerLoadBlastFromServer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }
    }

}
