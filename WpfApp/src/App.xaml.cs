using Ab3d.Licensing.PowerToys;
using Syncfusion.Licensing;
using System.IO;
using System.Linq;
using System.Windows;
using LicenseHelper = Ab3d.Licensing.DXEngine.LicenseHelper;

namespace WpfApp;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App : Application
{
    public App()
    {
        // Registered in the constructor, before Startup creates any Syncfusion control.
        SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
        RegisterAB3D();
    }
    /// <summary>
    /// Applies when the program starts. In this method, the. MainWindow is opened in the window.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ApplicationStartup(object sender, StartupEventArgs e)
    {
        // Create and show the main window
        MainWindow mainWindow = new MainWindow();
        // The window is shown first so Usercontrol3D exists before a file is imported into it.
        mainWindow.Show();

        //Recibe files from the window explore
        string[] args = e.Args;
        // When a file is opened from Explorer its path arrives as an argument. Only the last
        // argument is used.
        if (args.Count() > 0)
        {
            string fileJson = args.Last<string>();
            // A path that does not exist is ignored without any message.
            if (File.Exists(fileJson))
            {
                mainWindow.Usercontrol3D.ImportHoleJson(fileJson);
            }
        }
    }
    /// <summary>
    /// Activates the ab3d and DxEngine license so that you can use the features that correspond to the respective libraries
    /// </summary>
    private void RegisterAB3D ()
    {        
        //Licenças para o ab3d
        Ab3d.Licensing.PowerToys.LicenseHelper.SetLicense("O-Jalnetra", "SiteDeveloperLicense", "YOUR_AB3D_POWERTOYS_LICENSE_KEY");
        LicenseHelper.SetLicense("O-Jalnetra", "SiteDeveloperLicense", "YOUR_AB3D_DXENGINE_LICENSE_KEY");
    }
}
