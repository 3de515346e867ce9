/*
 * Concrete configuration that uses SurfaceCamera. It fills its own properties from the dictionary
 * the base constructor has already loaded.
 */
using WpfApp.Util;


namespace WpfApp.Model.Blast.Configuration
{
    public class SurfaceConfiguration : Configuration
    {
        public SurfaceConfiguration()
        {
            LoadConfiguration();
        }

        public override void SetCameraConfiguration()
        {
            CameraConfiguration = new SurfaceCamera();
        }

        public override void LoadConfiguration()
        {
            LoadConfigurationToDictionary(DictionatyConfigurations, this);
        }
    }
}
