using System;
using System.Linq;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.General_Class;
using System.Net.Cache;
using WinFormsGraphicsDevice.Class.WebServices;
using System.Windows.Forms;
using System.Net.Http;
using DevComponents.DotNetBar;

namespace WinFormsGraphicsDevice.Class.Error_Class
{
    /// <summary>
    /// Error reporting: an error is written to the log file (Logger) and kept in the ErrorControl
    /// table, and the kept errors are sent to the configured server on a background thread, each
    /// one marked once the server accepts it, as AccessControlClass does for access records.
    /// </summary>
    public class ErrorManagement
    {
        private System.ComponentModel.BackgroundWorker BackgroundWorkerSendError;

        /// <summary>
        /// Reports a failure of the method that threw without asking the user: the error is
        /// recorded and the recorded errors are sent at once. Any exception inside is swallowed,
        /// so callers never see a failure from this call.
        /// </summary>
        public static void sendAutomaticallyAskForHelp(Main Main, Exception ex)
        {
            try
            {
                receiveNewError(ex.TargetSite, ex);
                new ErrorManagement().tryUpdateToServer();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Logs the error and keeps it in ErrorControl under the user's login, with the class and
        /// method that reported it, until it is sent to the server.
        /// </summary>
        public static void receiveNewError(System.Reflection.MethodBase method, Exception ex, Usuario user)
        {
            try
            {
                Logging.Logger.LogException(ex, method == null ? "" : method.DeclaringType?.Name + "." + method.Name);
                DatabaseInserction.addRowTableErrorControl(new Error
                {
                    User = user == null ? "" : user.Login,
                    Mensage = ex.Message,
                    Class = method?.DeclaringType?.FullName ?? "",
                    Method = method?.Name ?? "",
                    localDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// The same under the user signed in on this machine.
        /// </summary>
        public static void receiveNewError(System.Reflection.MethodBase method, Exception ex)
        {
            Usuario user = null;
            try
            {
                user = DatabaseExtraction.getSystemUser();
            }
            catch
            {
            }
            receiveNewError(method, ex, user);
        }

        /// <summary>
        /// Starts sending the kept errors when the machine is online. Exceptions are swallowed;
        /// callers get no result or error back.
        /// </summary>
        public void tryUpdateToServer()
        {
            try
            {
                if (generalFunctions.AccesoInternet())
                {
                    BackgroundWorkerSendError = new System.ComponentModel.BackgroundWorker();
                    BackgroundWorkerSendError.DoWork += BackgroundWorkerSendError_DoWork;
                    BackgroundWorkerSendError.RunWorkerAsync();
                }
            }
            catch
            {
            }
        }

        private void BackgroundWorkerSendError_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Nothing is sent while no "serverAddress" is set.
                string baseURL = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue;
                if (baseURL == "")
                {
                    return;
                }
                foreach (Error error in DatabaseExtraction.getAllErrorsForSend())
                {
                    try
                    {
                        string url = baseURL + "/APIErrores.php?p=insertar&usuario=" + Uri.EscapeDataString(error.User ?? "")
                            + "&mensaje=" + Uri.EscapeDataString(error.Mensage ?? "") + "&clase=" + Uri.EscapeDataString(error.Class ?? "")
                            + "&metodo=" + Uri.EscapeDataString(error.Method ?? "") + "&localdata=" + Uri.EscapeDataString(error.localDate ?? "");
                        // An error is marked sent only on the exact reply "ok"; other replies and
                        // failures keep it for a later attempt.
                        if (new System.Net.WebClient().DownloadString(new Uri(url)) == "ok")
                        {
                            DatabaseUpdate.updateErrorStatusServer(error);
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }
        }
    }
}
