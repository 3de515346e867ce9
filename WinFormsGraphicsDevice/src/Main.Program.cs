using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using Calvobex.GoogleMap;
using Calvobex.GoogleMap.Cultures;
using DevComponents.DotNetBar;
using WinFormsGraphicsDevice.Controles;
using WinFormsGraphicsDevice.Class.Logging;
using WinFormsGraphicsDevice.Class.Database;

namespace WinFormsGraphicsDevice
{

    public partial class Main : RibbonForm
    {
        public enum DualOrSurface
        {
            Dual       = 0,
            Surface    = 1,
            Cord       = 2,
        }
        private enum InholeOrNone
        {
            Inhole       = 0,
            None         = 1,
            Cord = 2,
        }
    }

    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Configuration de l'application Windows Forms
            Application.EnableVisualStyles();
            
            // Rendu du texte via GDI (TextRenderer)
#pragma warning disable CS0618 // Type ou membre est obsolète
            Application.SetCompatibleTextRenderingDefault(false);
#pragma warning restore CS0618
            
            // Configuration de la gestion globale des exceptions
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // With CatchException, UI-thread exceptions come here and the app keeps running. The
            // AppDomain handler sees exceptions from other threads, which still end the process.
            Application.ThreadException += new ThreadExceptionEventHandler(GlobalThreadExceptionHandler);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(GlobalExceptionHandler);
            
            // The database is made from the shipped schema, and pending steps run, before any
            // configuration is read.
            DatabaseCommands.prepareDatabase();

            // Configuration de la culture en fonction de la configuration utilisateur
            CultureInfo ci;
            string lang = "en-US";
            SplashScreen splashScreen;
            try
            {
                List<DatabaseDefaultConfiguration> configurationValues = DatabaseExtraction.getAllConfigurations();
                if (configurationValues.Any(x => x.configName == "actualLanguage"))
                {
                    string l = configurationValues.First(x => x.configName == "actualLanguage").stringValue;
                    // An empty value or es-ES leaves the default en-US in place. So does any
                    // failure reading the configuration, because the catch below swallows it.
                    if (l != "" && l != "es-ES") lang = l;
                }
            }
            catch { }
            // The stored code zh-CN is mapped to zh-Hans only for culture creation. The lang
            // variable keeps "zh-CN" so the splash screen check further down still matches.
            ci = CultureInfo.CreateSpecificCulture(lang == "zh-CN" ? "zh-Hans" : lang);
            // Whatever the language, numbers are formatted and parsed with a dot, so 2.5 never
            // becomes 2,5. The culture from CreateSpecificCulture is writable, which allows this
            // change.
            ci.NumberFormat.NumberDecimalSeparator = ".";
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;
            
            // Migration des paramètres vers la nouvelle version
            if (Properties.Settings.Default.UpdateSettings)
            {
                // The flag is cleared and saved right after Upgrade, so previous-version settings
                // are carried over only once.
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.UpdateSettings = false;
                Properties.Settings.Default.Save();
            }
            
            // Création du répertoire O-jalnetra s'il n'existe pas
            if (!Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra"))
            {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\O-jalnetra");
            }
            
            // Initialisation de la carte
            initcorewebview();
           
            // Lancement de l'interface utilisateur
            if (args.Length == 0)
            {
                 splashScreen = new SplashScreen();
            }
            else
            {
                splashScreen = new SplashScreen(args[0]);
            }
           
           
             // This tests the stored language code, not the mapped culture name.
             if (lang == "zh-CN")
            {
                splashScreen.isChinese = true;
            }

            // The server address is overwritten in the configuration on every start, before any
            // window opens.
            SetServerUrlHttps();
            Application.Run(splashScreen);


        }
        // Initialisation de la carte
         static async void initcorewebview()
            {
            try
            {
                string apiKey = "MAP_LICENSE_KEY_PLACEHOLDER";
                string apiKey2 = "MAP_API_KEY_PLACEHOLDER";
                string apiMapID = "Your Map ID";

                Map.Initialize(ECultureType.French_France, apiKey, apiKey2, apiMapID);
            }
            catch (Exception ex)
            {
                // A map initialization failure is only shown. Startup continues afterwards.
                MessageBox.Show("ERRO    " + ex.Message + "    " + ex.StackTrace);
            }

        }
        private static void GlobalThreadExceptionHandler(object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                // Logging failures are swallowed so the handler itself never throws.
                Logger.LogException(e.Exception, "GlobalThreadExceptionHandler", "GlobalThreadExceptionHandler");
            }
            catch { }
        }

        private static void GlobalExceptionHandler(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                Logger.LogException((Exception)e.ExceptionObject, "GlobalExceptionHandler", "GlobalExceptionHandler");
            }
            catch { }
        }
        private static void SetServerUrlHttps()
        {
            // Cette méthode est utilisée pour initialiser l'URL du serveur
            // Elle est appelée au démarrage de l'application
            // Elle permet de s'assurer que l'URL est correcte et que la communication avec le serveur se fait via HTTPS
            DatabaseUpdate.updateConfiguration("serverAddress", 0, "https://server.example", 0f);
           
        }
    }
    /// <summary>
    /// Main service container.
    /// </summary>
    public class ServiceContainer : IServiceProvider
    {
        public void AddService<T>(T service)
        {
            // The key is the static type T, not the runtime type. Registering the same T twice
            // throws.
            services.Add(typeof(T), service);
        }

        public object GetService(Type serviceType)
        {
            object service;
            // Returns null for an unregistered type.
            services.TryGetValue(serviceType, out service);

            return service;
        }

        Dictionary<Type, object> services = new Dictionary<Type, object>();
    }
}
