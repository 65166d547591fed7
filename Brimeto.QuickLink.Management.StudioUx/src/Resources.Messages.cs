// Stands in for the missing keys this part reads through the name Messages.Resources.
namespace Brimeto.QuickLink.Messages
{
    internal static class Resources
    {
        public const string ManageLicenseUserControl__LicenseNotAvailable = "ManageLicenseUserControl__LicenseNotAvailable";
    }
}
