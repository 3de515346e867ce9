using System;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Database;
using System.Net.Cache;
using WinFormsGraphicsDevice.Class.WebServices;
using System.Windows.Forms;
using System.Net.Http;
using DevComponents.DotNetBar;

namespace WinFormsGraphicsDevice.Class.Error_Class
{
    /// <summary>
    /// Holds error-reporting entry points; every method here returns without acting on its
    /// arguments.
    /// </summary>
    public class ErrorManagement
    {
        private System.ComponentModel.BackgroundWorker BackgroundWorkerSendError;

        /// <summary>
        /// Any exception inside is swallowed, so callers never see a failure from this call.
        /// </summary>
        public static void sendAutomaticallyAskForHelp(Main Main, Exception ex)
        {
            try
            {
            }
            catch
            {

            }
        }

        /// <summary>
        /// Both overloads accept the reporting method and exception and take no action.
        /// </summary>
        public static void receiveNewError(System.Reflection.MethodBase method, Exception ex, Usuario user)
        {
        }

        public static void receiveNewError(System.Reflection.MethodBase method, Exception ex)
        {
        }

        /// <summary>
        /// Exceptions are swallowed; callers get no result or error back.
        /// </summary>
        public void tryUpdateToServer()
        {
            try
            {
            }
            catch
            {
            }
        }

        private void BackgroundWorkerSendError_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
            }
            catch
            {
            }
        }
    }
}
