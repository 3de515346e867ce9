// Stand-in for Syncfusion.Licensing. The key is kept and never accepted: this stand-in grants no licence.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static string RegisteredKey { get; private set; }
        public static bool IsLicensed => false;

        public static void RegisterLicense(string licenseKey)
        {
            RegisteredKey = licenseKey;
        }
    }
}
