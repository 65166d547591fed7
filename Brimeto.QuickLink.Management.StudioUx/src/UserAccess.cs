// Stands in for the missing role names the studio commands check.
namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class UserAccess
    {
        public const string QuickLinkAdministrator = "QuickLink Administrator";

        public const string QuickLinkPowerUser = "QuickLink Power User";
    }
}
