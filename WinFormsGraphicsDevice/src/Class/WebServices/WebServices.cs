/*
 * Runs the program's web calls without blocking the main form. Each public entry method first
 * checks AccesoInternet; when the check fails it shows a toast, or for the blast-name check it
 * simply returns. Otherwise it stores its input in an instance field and starts a
 * BackgroundWorker. The DoWork handler makes the network call and leaves its outcome in a shared
 * string field. The RunWorkerCompleted handler then reads that field, either to show a toast on
 * Main or to call back a control such as JalberenInput or LogoOnline.
 */
using DevComponents.DotNetBar;
using DotSpatial.Projections;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using WinFormsGraphicsDevice;
using WinFormsGraphicsDevice.Class;
using WinFormsGraphicsDevice.Class.Database;
using WinFormsGraphicsDevice.Class.DynamicPressure;
using WinFormsGraphicsDevice.Class.GalrevelAccessories;
using WinFormsGraphicsDevice.Class.Elements_Class;
using WinFormsGraphicsDevice.Class.Elements_Class.DetonatorAndConnections;
using static WinFormsGraphicsDevice.Class.SaveFiles.createPDF;
using WinFormsGraphicsDevice.Class.SaveFiles;
using WinFormsGraphicsDevice.Class.TerrainClass;
using WinFormsGraphicsDevice.Class.WebServices.WebPHP;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Controles.WebControls;
using WinFormsGraphicsDevice.Controles.ImportAndExport;
using WinFormsGraphicsDevice.Controles.FragmentationAndVibration;
using WinFormsGraphicsDevice.Jalberen;
using WinFormsGraphicsDevice.Class.General_Class;

namespace WinFormsGraphicsDevice.Class.WebServices
{
    public partial class WebServices
    {
        /// <summary>
        /// Owner form: the parent of every toast, passed to each PhpComunication, and the source of
        /// the Login sent with logo requests.
        /// </summary>
        Main Main;
        private string createProjectName = "";
        private string blastName = "";
        private string blastExtraOptions = "";
        private string emailToInvite = "";
        private string blastToDelete = "";
        private string userToLeaveProject = "";
        private string userToMakeOwner = "";
        private string projectNewName = "";
        private string blastId = "";
        private string blastOwner = "";
        private string updateHoles = "";
        /// <summary>
        /// Holds the reply for the latest blast-name check; it is reset to "error" before each
        /// check starts.
        /// </summary>
        private string verifyBlastName = "";
        private string globalHoleId = "";
        private string jalberenId = "";
        private string blastAndProjectData = "";
        private string downloadBlastReportName = "";
        private string resultDeleteProject = "";
        private string resultInviteUserToProject = "";
        private string resultDeleteBlast = "";
        private string resultGetAdrress = "";
        private string resultCreateProject = "";
        private string resultCloseOpenBlast = "";
        private string resultImportLayers = "";
        /// <summary>
        /// Shared by the six cloud uploads (charge rule, accessories, detonators, dynamic pressure,
        /// drillers, products): each DoWork resets it to a fallback message and each completion
        /// handler shows it.
        /// </summary>
        public string resultCreateBlast = "";
        public string resultLoadBlastFromServer = "";
        public string resultUpdateBlast = "";
        public string resultUploadProductsForCloud = "";
        private string resultCloneBlast1 = "";
        private string resultLeaveProject = "";
        private string resultExcludeFromProject = "";
        private string resultMakeOwner = "";
        private string resultChangeName = "";
        private string resultSendBlastReport = "";
        private string generateBlastReportFormat = "";
        private string resultSetHololens = "";
        private string resultGetManual = "";
        private string resultGetETRS = "";
        private string resultUploadVibrationData = "";

        private string vibrationDataString = "";
        /// <summary>
        /// Payload handed from an upload entry method to its DoWork handler; each upload call
        /// overwrites it with its own serialized data.
        /// </summary>
        private string json = "";
        private string compatibilityUrl = "";
        private string updateCurrencyString = "";
        private string shareCodeString = "";
        private string cloudProducts = "";
        /// <summary>
        /// Reply of the latest logo request; the get and clear handlers reset it to empty before
        /// sending, and the update handler does not.
        /// </summary>
        public string resultLogoOnline = "";
        public string sendTaskResult = "";
        public string taskTitle = "";
        public string taskComment = "";
        /// <summary>
        /// Besides task pictures, this field carries the picture passed to updateLogoOnline into
        /// its worker.
        /// </summary>
        public string taskPic1 = "";
        public string taskPic2 = "";
        public string taskPic3 = "";
        public string taskPic4 = "";
        public string taskPic5 = "";
        /// <summary>
        /// Each worker field is given a new BackgroundWorker on every call that uses it, so it
        /// refers only to the most recently started worker of that kind.
        /// </summary>
        private BackgroundWorker BackgroundWorkerChargeProjects;
        private BackgroundWorker BackgroundWorkerCreateProject;
        private BackgroundWorker BackgroundWorkerCreateBlasts;
        private BackgroundWorker BackgroundWorkerUpdateBlast;
        private BackgroundWorker BackgroundWorkerDeleteProject;
        private BackgroundWorker BackgroundWorkerInviteToProject;
        private BackgroundWorker BackgroundWorkerDeleteBlast;
        private BackgroundWorker BackgroundWorkerGetAllBlasts;
        private BackgroundWorker BackgroundWorkerGetJalberenId;
        private BackgroundWorker BackgroundWorkerLoadBlastFromServer;
        private BackgroundWorker BackgroundWorkerCloneBlast;
        private BackgroundWorker BackgroundWorkerGetDetails;
        private BackgroundWorker BackgroundWorkerLeaveProject;
        private BackgroundWorker BackgroundWorkerExcludeFromProject;
        private BackgroundWorker BackgroundWorkerMakeOwner;
        private BackgroundWorker BackgroundWorkerChangeName;
        private BackgroundWorker BackgroundWorkerSendBlastReport;
        private BackgroundWorker BackgroundWorkerDownloadBlastReport;
        private BackgroundWorker BackgroundWorkerDownloadBlastReport2;
        private BackgroundWorker BackgroundWorkerSendBlastPlan;
        private BackgroundWorker BackgroundWorkerGetBoreholesReport;
        private BackgroundWorker BackgroundWorkerSetHololensProject;
        private BackgroundWorker BackgroundWorkerGetManual;
        private BackgroundWorker BackgroundWorkerUploadVibrationData;
        private BackgroundWorker BackgroundWorkergetSeismographData;
        private BackgroundWorker BackgroundWorkersetSeismographData;
        private BackgroundWorker BackgroundWorkerTryUpdateCurrencyData;
        private BackgroundWorker BackgroundWorkerSendTask;
        private BackgroundWorker BackgroundWorkerGetETRS;
        private BackgroundWorker BackgroundWorkerGetLogoOnline;
        private BackgroundWorker BackgroundWorkerClearLogoOnline;
        private BackgroundWorker BackgroundWorkerUpdateLogoOnline;
        private BackgroundWorker BackgroundWorkerUpdateHoleFromServer;
        private BackgroundWorker BackgroundWorkerUploadProductToCloud;
        private BackgroundWorker BackgroundWorkerUploadDetonatorsToCloud;
        private BackgroundWorker BackgroundWorkerUploadAccessoriesToCloud;
        private BackgroundWorker BackgroundWorkerUploadDrillersToCloud;
        private BackgroundWorker BackgroundWorkershareCode;
        private BackgroundWorker BackgroundWorkergetCloudProducts;
        private BackgroundWorker BackgroundWorkergetCloudAccessories;
        private BackgroundWorker BackgroundWorkergetCloudDrillers;
        private BackgroundWorker BackgroundWorkerCloseOpenBlast;
        private BackgroundWorker BackgroundWorkerUploadChargeRule;
        private BackgroundWorker BackgroundWorkergetCloudChargeRule;
        private BackgroundWorker BackgroundWorkerImportLayer;
        private int selectedProject = -1;
        public Controles.WebControls.language chooseLanguageResult = Controles.WebControls.language.English;
        private bool melbemexCredentials = false;
        private bool jalberenInsertTeste = false;
        private int createProjectResult = 0;
        private int selectedIndexInvitePersons = -1;
        private int serverIdBlast = -1;
        private int rowProject = -1;
        private int selectedBlast = 0;

        public bool UseInfoFromServer = false;

        /// <summary>
        /// Exposes the same list object; assigning replaces the reference rather than copying
        /// items.
        /// </summary>
        private List<WebProject> projects = new List<WebProject>();
        public List<WebProject> Projects
        {
            get { return projects; }
            set { projects = value; }
        }

        private List<WebBlast> webBlasts = new List<WebBlast>();
        public List<WebBlast> WebBlasts
        {
            get { return webBlasts; }
            set { webBlasts = value; }
        }

        private List<projectDetailsUserAndAccepted> ListProjectDetailsUserAndAccepted = new List<projectDetailsUserAndAccepted>();

        List<PHPBoreholeReport> phpBoreholes = new List<PHPBoreholeReport>();

        WebProject tempWebProject = new WebProject();
        WebProject oldWebProject = new WebProject();
        WebProject newWebProject = new WebProject();

        WebBlast tempWebBlast = new WebBlast();

        private ProjectDetails ProjectDetails;
        private ChangeProjectName ChangeProjectName;
        private exportVibrationData exportVibrationData;
        private uploadSeismographData uploadSeismographData;
        /// <summary>
        /// Control from the latest getLogoOnline, clearLogoOnline or updateLogoOnline call; the
        /// matching completion handler calls back into it.
        /// </summary>
        private LogoOnline LogoOnline;
        private ImportShared ImportShared;
        private bool importDetonatorsCloud;
        private printOptions printOptions;

        private string actualVersion = "";
        private Action<List<int>> actionGetActualVersion;

        bool avoidFinalWorkAskForHelp = false;

        List<Class.Elements_Class.vibrationData> vibrationData = new List<Class.Elements_Class.vibrationData>();

        /// <summary>
        /// Replaced by a new PhpComunication, built with Main and this instance, in every upload
        /// DoWork handler, so it always refers to the latest one.
        /// </summary>
        public WebPHP.PhpComunication PHPCommunication;

        //Construtor
        public WebServices(Main Main)
        {
            // Only the form is stored; every worker is created later, when its entry method runs.
            this.Main = Main;
        }


        /// <summary>
        /// Starts an asynchronous check of the current blast name against the server for the owner
        /// and project held by JalberenInput.
        /// </summary>
        public void verifyBlastNameIsValid()
        {
            // Without a connection the method returns silently, so
            // ReceiveResultFromBlastNameVerification is not called and JalberenInput gets no
            // reply.
            if (WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet() == false)
                return;

            // A local worker is used here, so each check gets its own worker and handlers; the
            // handlers are attached before RunWorkerAsync so completion is always delivered.
            BackgroundWorker BackgroundWorkerVerifyBlastName = new BackgroundWorker();
            BackgroundWorkerVerifyBlastName.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerVerifyBlastName_RunWorkerCompleted);

            BackgroundWorkerVerifyBlastName.DoWork += new DoWorkEventHandler(BackgroundWorkerVerifyBlastName_DoWork);
            // Set before the worker starts, so any failure in DoWork leaves "error" as the reply.
            verifyBlastName = "error";
            BackgroundWorkerVerifyBlastName.RunWorkerAsync();
        }

        private void BackgroundWorkerVerifyBlastName_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The owner, project and blast names are read from the JalberenInput singleton at
                // the moment DoWork runs and appended to the query string as they are.
                string url = "https://blastserver.example/APIBlasts.php?p=validateName&owner=" + JalberenInput.GetInstance().owner +
                    "&project=" + JalberenInput.GetInstance().projectName + "&blast=" + JalberenInput.GetInstance().blastName;
                // On any exception the catch below leaves verifyBlastName at "error".
                verifyBlastName = new WebClient().DownloadString(url);
            }
            catch (Exception) { }
        }

        private void BackgroundWorkerVerifyBlastName_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // When the check was started from the UI thread, this runs there, so JalberenInput
            // receives either the server text or "error" on the thread that owns it.
            JalberenInput.GetInstance().ReceiveResultFromBlastNameVerification(verifyBlastName);
        }

        /// <summary>
        /// Unlike the other uploads, the caller passes already-serialized JSON, which is stored
        /// unchanged.
        /// </summary>
        public void uploadChargeRuleToCloud(string json)
        {
            // Any exception while setting up the worker is swallowed, so no worker starts and no
            // toast appears.
            try
            {
                if (WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet() == false)
                {
                    ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                    return;
                }
                this.json = json;
                BackgroundWorkerUploadChargeRule = new BackgroundWorker();
                BackgroundWorkerUploadChargeRule.DoWork += new DoWorkEventHandler(BackgroundWorkerUploadChargeRule_DoWork);
                BackgroundWorkerUploadChargeRule.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerUploadChargeRule_RunWorkerCompleted);
                BackgroundWorkerUploadChargeRule.RunWorkerAsync();

            }
            catch { }
        }
        /// <summary>
        /// The fallback text is set before the call; this instance is given to PhpComunication, and
        /// the completion handler shows whatever the field holds when the call returns.
        /// </summary>
        private void BackgroundWorkerUploadChargeRule_DoWork(object sender, DoWorkEventArgs e)
        {
            resultUploadProductsForCloud = "Problems with communication";
            PHPCommunication = new WebPHP.PhpComunication(Main, this);
            
            PHPCommunication.sendCloudChargeRule(json);
        }
        /// <summary>
        /// Shows either the fallback text or the value left in resultUploadProductsForCloud by the
        /// time the call returned.
        /// </summary>
        private void BackgroundWorkerUploadChargeRule_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ToastNotification.Show(Main, resultUploadProductsForCloud, null, 3000, eToastGlowColor.None);
        }
        /// <summary>
        /// Accessories are serialized directly, with no conversion to a separate PHP type.
        /// </summary>
        public void updateGalrevelAccessproesToCloud(List<GalrevelAccessories.GalrevelAccessories> accessories)
        {
            try
            {
                if (WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet() == false)
                {
                    ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                    return;
                }
                // Serializing here, on the calling thread, fixes the payload as a string before
                // the worker starts, so later changes to the list do not alter what is sent.
                json = JsonConvert.SerializeObject(accessories);
                BackgroundWorkerUploadAccessoriesToCloud = new BackgroundWorker();
                BackgroundWorkerUploadAccessoriesToCloud.DoWork += new DoWorkEventHandler(BackgroundWorkerUploadAccessoriesToCloud_DoWork);
                BackgroundWorkerUploadAccessoriesToCloud.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerUploadAccessoriesToCloud_RunWorkerCompleted);
                BackgroundWorkerUploadAccessoriesToCloud.RunWorkerAsync();

            }
            catch { }
        }
        /// <summary>
        /// Same sequence as the charge-rule upload: reset the fallback, make a new PhpComunication,
        /// send the json field.
        /// </summary>
        private void BackgroundWorkerUploadAccessoriesToCloud_DoWork(object sender, DoWorkEventArgs e)
        {
            resultUploadProductsForCloud = "Problems with communication";
            PHPCommunication = new WebPHP.PhpComunication(Main, this);
            PHPCommunication.sendCloudGalrevelAccessories(json);
        }
        private void BackgroundWorkerUploadAccessoriesToCloud_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ToastNotification.Show(Main, resultUploadProductsForCloud, null, 3000, eToastGlowColor.None);
        }
        public void updateDetonatorsToCloud(List<Detonator> detonators)
        {
            try
            {
                if (WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet() == false)
                {
                    ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                    return;
                }
                // Each Detonator is first converted by detonator_2_PHPDetonator, so the JSON
                // carries the PHPDetonator layout rather than the Detonator one.
                json = JsonConvert.SerializeObject(detonators.Select(x => PHPDetonator.detonator_2_PHPDetonator(x)).ToList());
                BackgroundWorkerUploadDetonatorsToCloud = new BackgroundWorker();
                BackgroundWorkerUploadDetonatorsToCloud.DoWork += new DoWorkEventHandler(BackgroundWorkerUploadDetonatorsToCloud_DoWork);
                BackgroundWorkerUploadDetonatorsToCloud.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerUploadDetonatorsToCloud_RunWorkerCompleted);
                BackgroundWorkerUploadDetonatorsToCloud.RunWorkerAsync();

            }
            catch { }
        }
        /// <summary>
        /// The detonator payload goes to sendCloudDetonators and its outcome is read through
        /// resultUploadProductsForCloud.
        /// </summary>
        private void BackgroundWorkerUploadDetonatorsToCloud_DoWork(object sender, DoWorkEventArgs e)
        {
            resultUploadProductsForCloud = "Problems with communication";
            PHPCommunication = new WebPHP.PhpComunication(Main, this);
            PHPCommunication.sendCloudDetonators(json);
        }
        private void BackgroundWorkerUploadDetonatorsToCloud_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ToastNotification.Show(Main, resultUploadProductsForCloud, null, 3000, eToastGlowColor.None);
        }
        /// <summary>
        /// Dynamic pressures are serialized as they are; unlike the other uploads, the worker is a
        /// local variable rather than a field.
        /// </summary>
        public void updateDynamicPressureToCloud(List<DynamicPressure.DynamicPressure> dynamicPressures)
        {
            try
            {
                if (WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet() == false)
                {
                    ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                    return;
                }
                
                json = JsonConvert.SerializeObject(dynamicPressures);
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new DoWorkEventHandler(BackgroundWorkerDynamicPressure_DoWork);
                bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerDynamicPressure_RunWorkerCompleted);
                bw.RunWorkerAsync();

            }
            catch { }
        }
        /// <summary>
        /// Resets the shared fallback, then sends the dynamic-pressure json through a new
        /// PhpComunication.
        /// </summary>
        private void BackgroundWorkerDynamicPressure_DoWork(object sender, DoWorkEventArgs e)
        {
            resultUploadProductsForCloud = "Problems with communication";
            PHPCommunication = new WebPHP.PhpComunication(Main, this);
            PHPCommunication.sendCloudDynamicPressure(json);
        }
        private void BackgroundWorkerDynamicPressure_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ToastNotification.Show(Main, resultUploadProductsForCloud, null, 3000, eToastGlowColor.None);
        }

        /// <summary>
        /// Drillers are serialized as they are and go out through sendCloudDrillers.
        /// </summary>
        public void updateDrillersToCloud(List<Drilling> drillers)
        {
            try
            {
                if (WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet() == false)
                {
                    ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                    return;
                }
                json = JsonConvert.SerializeObject(drillers);
                BackgroundWorkerUploadDrillersToCloud = new BackgroundWorker();
                BackgroundWorkerUploadDrillersToCloud.DoWork += new DoWorkEventHandler(BackgroundWorkerUploadDrillersToCloud_DoWork);
                BackgroundWorkerUploadDrillersToCloud.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerUploadDrillersToCloud_RunWorkerCompleted);
                BackgroundWorkerUploadDrillersToCloud.RunWorkerAsync();

            }
            catch { }
        }
        /// <summary>
        /// Resets the shared fallback, then sends the drillers json through a new PhpComunication.
        /// </summary>
        private void BackgroundWorkerUploadDrillersToCloud_DoWork(object sender, DoWorkEventArgs e)
        {
            resultUploadProductsForCloud = "Problems with communication";
            PHPCommunication = new WebPHP.PhpComunication(Main, this);
            PHPCommunication.sendCloudDrillers(json);
        }
        private void BackgroundWorkerUploadDrillersToCloud_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ToastNotification.Show(Main, resultUploadProductsForCloud, null, 3000, eToastGlowColor.None);
        }
        public void updateProductsToCloud(List<Explosives> explosives)
        {

            try
            {
                if (WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet() == false)
                {
                    ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                    return;
                }

                // Entries whose name is exactly "DECK" (case-sensitive) are left out of the
                // upload; for example the names A, DECK, B send only A and B. Reassigning the
                // parameter builds a new list, so the caller's list keeps all three.
                explosives = explosives.Where(x => x.ExplosiveName != "DECK").ToList();

                // Each remaining explosive is converted by explosive_2_PHPExplosive before
                // serialization.
                json = JsonConvert.SerializeObject(explosives.Select(x => WebPHP.PHPExplosive.explosive_2_PHPExplosive(x)).ToList());
                BackgroundWorkerUploadProductToCloud = new BackgroundWorker();
                BackgroundWorkerUploadProductToCloud.DoWork += new DoWorkEventHandler(BackgroundWorkerUploadProductToCloud_DoWork);
                BackgroundWorkerUploadProductToCloud.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerUploadProductToCloud_RunWorkerCompleted);
                BackgroundWorkerUploadProductToCloud.RunWorkerAsync();

            }
            catch { }
        }
        /// <summary>
        /// The completion handler is declared before DoWork here; the order of declaration has no
        /// effect, because the handlers are attached explicitly in updateProductsToCloud.
        /// </summary>
        private void BackgroundWorkerUploadProductToCloud_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ToastNotification.Show(Main, resultUploadProductsForCloud, null, 3000, eToastGlowColor.None);
        }
        /// <summary>
        /// Resets the shared fallback, then sends the products json through a new PhpComunication.
        /// </summary>
        private void BackgroundWorkerUploadProductToCloud_DoWork(object sender, DoWorkEventArgs e)
        {
            resultUploadProductsForCloud = "Problems with communication";
            PHPCommunication = new WebPHP.PhpComunication(Main, this);
            PHPCommunication.sendCloudProducts(json);
        }
        /// <summary>
        /// The new logo picture is stored in taskPic1, which is also used for task pictures, and
        /// the target control is stored in LogoOnline.
        /// </summary>
        public void updateLogoOnline(LogoOnline LogoOnline, string taskPic1)
        {
            try
            {
                if (WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet() == false)
                {
                    ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                    return;
                }
                this.taskPic1 = taskPic1;
                this.LogoOnline = LogoOnline;
                BackgroundWorkerUpdateLogoOnline = new BackgroundWorker();
                BackgroundWorkerUpdateLogoOnline.DoWork += new DoWorkEventHandler(BackgroundWorkerUpdateLogoOnline_DoWork);
                BackgroundWorkerUpdateLogoOnline.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerUpdateLogoOnline_RunWorkerCompleted);
                BackgroundWorkerUpdateLogoOnline.RunWorkerAsync();

            }
            catch { }
        }
        /// <summary>
        /// Unlike updateLogoOnline, setup here is not wrapped in a try, so an exception while
        /// creating or starting the worker reaches the caller.
        /// </summary>
        public void clearLogoOnline(LogoOnline LogoOnline)
        {
            if (WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet() == false)
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                return;
            }
            this.LogoOnline = LogoOnline;
            BackgroundWorkerClearLogoOnline = new BackgroundWorker();
            BackgroundWorkerClearLogoOnline.DoWork += new DoWorkEventHandler(BackgroundWorkerClearLogoOnline_DoWork);
            BackgroundWorkerClearLogoOnline.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerClearLogoOnline_RunWorkerCompleted);
            BackgroundWorkerClearLogoOnline.RunWorkerAsync();
        }
        /// <summary>
        /// Same setup as clearLogoOnline; the reply is passed to LogoOnline.setLogo when the worker
        /// finishes.
        /// </summary>
        public void getLogoOnline(LogoOnline LogoOnline)
        {
            if (WinFormsGraphicsDevice.Class.General_Class.generalFunctions.AccesoInternet() == false)
            {
                ToastNotification.Show(Main, "You need internet connection...", null, 3000, eToastGlowColor.None);
                return;
            }
            this.LogoOnline = LogoOnline;
            BackgroundWorkerGetLogoOnline = new BackgroundWorker();
            BackgroundWorkerGetLogoOnline.DoWork += new DoWorkEventHandler(BackgroundWorkerGetLogoOnline_DoWork);
            BackgroundWorkerGetLogoOnline.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BackgroundWorkerGetLogoOnline_RunWorkerCompleted);
            BackgroundWorkerGetLogoOnline.RunWorkerAsync();
        }
        private void BackgroundWorkerClearLogoOnline_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                resultLogoOnline = "";
                // The server base address comes from the configuration entry named
                // "serverAddress"; if none exists, First throws, the catch swallows it, and
                // resultLogoOnline stays empty.
                string server = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue;
                // Sends a clearLogo request for the current user's Login and keeps the raw server
                // reply.
                resultLogoOnline = new WebClient().DownloadString(server + "/APIUsuarios.php?p=clearLogo&login=" + Main.getUsuario().Login);
            }
            catch (Exception) { }
        }
        private void BackgroundWorkerClearLogoOnline_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // LogoOnline gets the server reply, or an empty string when the request failed;
                // exceptions thrown inside clearLogo are swallowed.
                LogoOnline.clearLogo(resultLogoOnline);
            }
            catch { }
        }
        private void BackgroundWorkerGetLogoOnline_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Cleared first, so a failed request hands an empty string to setLogo instead of
                // the reply from an earlier request.
                resultLogoOnline = "";
                string server = DatabaseExtraction.getAllConfigurations().First(x => x.configName == "serverAddress").stringValue;
                // Sends a getLogo request for the current user's Login and keeps the raw reply.
                resultLogoOnline = new WebClient().DownloadString(server + "/APIUsuarios.php?p=getLogo&login=" + Main.getUsuario().Login);
            }
            catch (Exception) { }
        }
        private void BackgroundWorkerGetLogoOnline_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // setLogo receives the reply or an empty string; exceptions thrown by it are
                // swallowed.
                LogoOnline.setLogo(resultLogoOnline);
            }
            catch { }
        }
        private void BackgroundWorkerUpdateLogoOnline_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // resultLogoOnline is not reset here, so the completion handler sees the value
                // from an earlier logo request unless sendNewLogo, which receives this instance,
                // changes it.
                PHPCommunication = new WebPHP.PhpComunication(Main, this);
                // The picture stored by updateLogoOnline is sent together with this instance.
                PHPCommunication.sendNewLogo(taskPic1, this);
            }
            catch { }
        }
        private void BackgroundWorkerUpdateLogoOnline_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // logoUploaded is passed whatever resultLogoOnline holds when the upload returns;
                // exceptions thrown by it are swallowed.
                LogoOnline.logoUploaded(resultLogoOnline);
            }
            catch { }
        }
    }
}
