// Stands in for the missing role names the backup page checks.
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class BrimetoRoles
    {
        public const string Administrator = UserRoleStrings.Administrator;
    }
}
