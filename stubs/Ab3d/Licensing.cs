// Stand-in for the licence helpers of Ab3d.PowerToys and Ab3d.DXEngine. The key is kept and never
// accepted: this stand-in grants no licence.
namespace Ab3d.Licensing.PowerToys
{
    public static class LicenseHelper
    {
        public static string LicenseOwner { get; private set; }
        public static bool IsLicensed => false;

        public static void SetLicense(string licenseOwner, string licenseType, string license)
        {
            LicenseOwner = licenseOwner;
        }
    }
}

namespace Ab3d.Licensing.DXEngine
{
    public static class LicenseHelper
    {
        public static string LicenseOwner { get; private set; }
        public static bool IsLicensed => false;

        public static void SetLicense(string licenseOwner, string licenseType, string license)
        {
            LicenseOwner = licenseOwner;
        }
    }
}
