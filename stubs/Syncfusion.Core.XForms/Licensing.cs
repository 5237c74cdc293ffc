// Stand-in for the vendor licence registration (Syncfusion.Licensing). It keeps the key it is
// given and validates nothing; no key is made here.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        static string registeredKey;

        public static void RegisterLicense(string licenseKey)
        {
            registeredKey = licenseKey;
        }
    }
}
