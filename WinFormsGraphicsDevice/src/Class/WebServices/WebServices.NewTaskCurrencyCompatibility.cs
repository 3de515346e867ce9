/*
 * Sends a help task to a server and refreshes currency and compatibility data, each through a
 * BackgroundWorker so that network calls run off the UI thread. Each public entry point first
 * checks internet access. It then stores its inputs in shared instance fields and starts a worker
 * whose DoWork reads those fields and whose completion handler reacts on the UI thread. The two
 * task overloads share one worker field and one completion handler, and they differ only through
 * avoidFinalWorkAskForHelp. The currency and compatibility fetches leave their result string empty
 * when the download fails.
 */
using DevComponents.DotNetBar;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    public partial class WebServices
    {
        /// <summary>
        /// Full-form submission with five picture values; clearing avoidFinalWorkAskForHelp makes
        /// completion show the result and notify the AskForHelp form.
        /// </summary>
        public void sendNewTask(string taskTitle, string taskComment, string taskPic1, string taskPic2, string taskPic3, string taskPic4, string taskPic5)
        {
            avoidFinalWorkAskForHelp = false;

            if (!generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(this.Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                return;
            }

            this.taskTitle = taskTitle;
            this.taskComment = taskComment;
            this.taskPic1 = taskPic1;
            this.taskPic2 = taskPic2;
            this.taskPic3 = taskPic3;
            this.taskPic4 = taskPic4;
            this.taskPic5 = taskPic5;

            // Preset so that, unless something changes it before completion, the message shown
            // reports a connection problem.
            this.sendTaskResult = "Problems connecting with the server";

            // A new worker is built on each call, and its handlers are attached before
            // RunWorkerAsync so the completion event cannot be missed.
            BackgroundWorkerSendTask = new BackgroundWorker();
            BackgroundWorkerSendTask.WorkerReportsProgress = true;
            BackgroundWorkerSendTask.WorkerSupportsCancellation = true;
            BackgroundWorkerSendTask.DoWork += new DoWorkEventHandler(BackgroundWorkerSendTask_DoWork);
            BackgroundWorkerSendTask.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerSendTask_RunWorkerCompleted);
            BackgroundWorkerSendTask.RunWorkerAsync();
        }
        /// <summary>
        /// Title-and-comment submission; setting avoidFinalWorkAskForHelp makes completion return
        /// without a message box or the AskForHelp step.
        /// </summary>
        public void sendNewTask( string taskTitle, string taskComment )
        {
            avoidFinalWorkAskForHelp = true;

            if (!generalFunctions.AccesoInternet())
            {
                ToastNotification.Show(this.Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                return;
            }

            this.taskTitle = taskTitle;
            this.taskComment = taskComment;

            // Blanked so that picture values from an earlier full submission are not sent again.
            taskPic1 = "";
            taskPic2 = "";
            taskPic3 = "";
            taskPic4 = "";
            taskPic5 = "";

            this.sendTaskResult = "Problems connecting with the server";

            BackgroundWorkerSendTask = new BackgroundWorker();
            BackgroundWorkerSendTask.WorkerReportsProgress = true;
            BackgroundWorkerSendTask.WorkerSupportsCancellation = true;
            BackgroundWorkerSendTask.DoWork += new DoWorkEventHandler(BackgroundWorkerSendTask_DoWork);
            BackgroundWorkerSendTask.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerSendTask_RunWorkerCompleted);
            BackgroundWorkerSendTask.RunWorkerAsync();
        }
        void BackgroundWorkerSendTask_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread using the fields stored by sendNewTask; a fresh
            // PhpComunication is created for each send.
            PHPCommunication = new PhpComunication(this.Main,this);
            PHPCommunication.sendNewTask(taskTitle, taskComment, taskPic1, taskPic2, taskPic3, taskPic4, taskPic5);
        }
        void BackgroundWorkerSendTask_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Set by whichever overload started this send; true means the send finishes silently.
            if (avoidFinalWorkAskForHelp)
            {
                return;
            }

            MessageBox.Show(this.sendTaskResult, "Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Runs after the modal message box is dismissed, so the form is told the send is
            // finalized only once the user has seen the result.
            this.Main.AskForHelp.finalized(this.sendTaskResult);
        }

        public void updateCurrency()
        {
            if (!generalFunctions.AccesoInternet())
            {
                return;
            }

            // Reset so that a failed download leaves it empty and the completion handler skips the
            // update.
            this.updateCurrencyString = "";

            BackgroundWorkerTryUpdateCurrencyData = new BackgroundWorker();
            BackgroundWorkerTryUpdateCurrencyData.WorkerReportsProgress = true;
            BackgroundWorkerTryUpdateCurrencyData.WorkerSupportsCancellation = true;
            BackgroundWorkerTryUpdateCurrencyData.DoWork += new DoWorkEventHandler(BackgroundWorkerTryUpdateCurrencyData_DoWork);
            BackgroundWorkerTryUpdateCurrencyData.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerTryUpdateCurrencyData_RunWorkerCompleted);
            BackgroundWorkerTryUpdateCurrencyData.RunWorkerAsync();
        }
        private void BackgroundWorkerTryUpdateCurrencyData_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string getUrl = "https://analytics.example/api/currency.json";
                // Any download error is swallowed here, which leaves updateCurrencyString empty.
                updateCurrencyString = new System.Net.WebClient().DownloadString(getUrl);
            }
            catch ( Exception )
            {
            }
        }
        private void BackgroundWorkerTryUpdateCurrencyData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An empty string means no data arrived, so the currencies are not updated.
            if (this.updateCurrencyString != "")
            {
                Main.tryUpdateAllCurrencies(updateCurrencyString);
            }
        }

        public void updateCompatibility()
        {
            if (!generalFunctions.AccesoInternet())
            {
                return;
            }

            json = "";

            BackgroundWorker bg = new BackgroundWorker();
            bg.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerCompatibility_RunWorkerCompleted);
            bg.DoWork += new DoWorkEventHandler(BackgroundWorkerCompatibility_DoWork);

            // Sends "force=yes" only when no stored JSON entry is named compatibilityVersion, for
            // example when none has been saved yet; otherwise it sends "force=no".
            this.compatibilityUrl = "&force=no";

            if (!DatabaseExtraction.getAllJson().Any(x => x.configName == "compatibilityVersion"))
            {
                this.compatibilityUrl = "&force=yes";
            }

            bg.RunWorkerAsync();
        }
        private void BackgroundWorkerCompatibility_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The URL joins the stored serverAddress value, the running ProductVersion and the
                // force flag. First throws if serverAddress is absent, and the empty catch absorbs
                // that error, which leaves json empty.
                string getUrl = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue + "/compatibilityVersions.php?clientVersion=" + Application.ProductVersion.ToString() + this.compatibilityUrl;
                json = new System.Net.WebClient().DownloadString(getUrl);
            }
            catch
            {
            }
        }
    }
}
