/*
 * Uploads locally stored access records to a server address taken from the configuration, on a
 * background worker so the caller is not blocked. tryUpdateToServer starts the worker only when
 * AccesoInternet returns true. The worker reads every record and sends each one as query
 * parameters in an HTTP GET. A record is marked through DatabaseUpdate.updateControlAccess only
 * when the reply body is exactly "ok".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Threading;
using WinFormsGraphicsDevice.Class.Database;
using static WinFormsGraphicsDevice.Class.Database.DatabaseExtraction;
using static WinFormsGraphicsDevice.Class.General_Class.generalFunctions;

namespace WinFormsGraphicsDevice.Class.General_Class
{
    public class AccessControlClass
    {

        private BackgroundWorker BackgroundWorkerSendAccess;

        /// <summary>
        /// Each call builds a new worker. Any exception while checking connectivity or starting the
        /// worker is swallowed, so nothing is sent and no error reaches the caller.
        /// </summary>
        public void tryUpdateToServer()
        {
            try
            {
                if (AccesoInternet())
                {
                    BackgroundWorkerSendAccess = new BackgroundWorker();
                    BackgroundWorkerSendAccess.DoWork += BackgroundWorkerSendAccess_DoWork;
                    BackgroundWorkerSendAccess.RunWorkerAsync();
                }
            }
            catch
            {

            }

        }
        void BackgroundWorkerSendAccess_DoWork(object sender, DoWorkEventArgs e)
        {

            List<accessControlStruct> accessList = getAllAccessConntrol();
            Mutex processMutex = new Mutex();

            // First throws if there is no "serverAddress" row, which ends the worker before any
            // request is made.
            string baseURL = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue;
            if (baseURL == "")
            {
                return;
            }

        
            foreach (var info in accessList)
            {
                // The release sits after the catch, so it runs whether or not the request failed.
                processMutex.WaitOne();
                try
                {

                    // Null strings are sent as empty text. For example, usuario "a b", localData
                    // null and tempo 30 give
                    // "/APIAcessos.php?p=insertar&usuario=a%20b&localdata=&tempo=30" after the
                    // base address.
                    string url = baseURL + "/APIAcessos.php?p=insertar&usuario=" + Uri.EscapeDataString(info.usuario ?? "") + "&localdata=" + Uri.EscapeDataString(info.localData ?? "") + "&tempo=" + info.tempo;

                    WebClient client = new WebClient();

                  
                    string result2 = client.DownloadString(new Uri(url));

                    // Any other reply, or an exception, leaves the record unmarked.
                    if(result2 == "ok")
                    {
                        DatabaseUpdate.updateControlAccess(info.index);
                    }

                }
                catch
                {

                }

                processMutex.ReleaseMutex();
            }

        }

        public struct accessControlStruct
        {
            public string usuario { get; set; }
            public string localData { get; set; }
            public int tempo { get; set; }

            /// <summary>
            /// Row identifier passed to updateControlAccess once the server accepts the record.
            /// </summary>
            public int index { get; set; }
        }
    }
}
