using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using WpfApp.Model.Blast;
using WpfApp.Model.Blast.Status;
using WpfApp.Util.Database;
using WpfApp.Util.ImportExport;
using WpfApp.View._3D_environment;

namespace WpfApp.ViewModel
{
    /// <summary>
    /// The main window's view model: switches the edit modes, imports and exports designs, and on
    /// closing writes export_exit.json beside the file the program was started with (the file
    /// O-jalnetra reads back when this program ends) and saves the settings.
    /// </summary>
    public class MainViewModel
    {
        private readonly UserControl3DComponent userControl3D;

        public MainViewModel(UserControl3DComponent userControl3D)
        {
            this.userControl3D = userControl3D;
        }

        private Blast Blast => userControl3D?.UserControl3DComponentViewModel?.Blast;

        public bool IsDragConnection { get; private set; }

        /// <summary>
        /// Enters the drag &amp; connect mode, or leaves it for the free camera when it is on.
        /// </summary>
        public void OnDragConnection()
        {
            Blast?.SetStatus(IsDragConnection ? typeof(FreeCam) : typeof(AddDragPath));
            IsDragConnection = !IsDragConnection;
        }

        public void OnFreeCan()
        {
            Blast?.SetStatus(typeof(FreeCam));
            IsDragConnection = false;
        }

        public void OnMoveBorehole() => SetStatus(typeof(MoveBorehole));

        public void OnDeleteBorehole() => SetStatus(typeof(DeleteBorehole));

        public void OnAddPath() => SetStatus(typeof(AddPath));

        private void SetStatus(Type status)
        {
            Blast?.SetStatus(status);
            IsDragConnection = false;
        }

        public void ImportHoleJsonFromFileDialog(string path)
        {
            userControl3D.ImportHoleJson(path);
        }

        public void ExportHoles(string path, bool syncData)
        {
            if (Blast != null) Export.ExportJson(Blast.Boreholes, path, Blast.DictStatus, syncData);
        }

        /// <summary>
        /// The file the program was started with (its last argument), or null.
        /// </summary>
        public static string StartFile => Environment.GetCommandLineArgs().Skip(1).LastOrDefault(File.Exists);

        /// <summary>
        /// export.json gives export_exit.json in the same folder, the name O-jalnetra waits for.
        /// </summary>
        public static string ExitFile(string startFile) =>
            Path.Combine(Path.GetDirectoryName(startFile) ?? "", "export_exit" + Path.GetExtension(startFile));

        public void MainWindow_Closing(object sender, CancelEventArgs e, UserControl3DComponentViewModel userControl3DComponentViewModel)
        {
            var blast = userControl3DComponentViewModel?.Blast;
            if (blast == null) return;

            if (StartFile is string startFile)
            {
                Export.ExportJson(blast.Boreholes, ExitFile(startFile), blast.DictStatus, true);
            }

            if (blast.Configuration != null)
            {
                blast.Configuration.SaveConfigurationToDictionary(blast.Configuration.DictionatyConfigurations, blast.Configuration);
                ConfigManager.SaveConfig(blast.Configuration.DictionatyConfigurations);
            }
        }
    }
}
