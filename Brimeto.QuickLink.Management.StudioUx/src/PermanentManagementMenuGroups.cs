// Stands in for the missing names of the studio's ribbon groups.
using Brimeto.QuickLink.Core.Ux;

namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class PermanentManagementMenuGroups
    {
        public const string Manage = RibbonPageGroupNames.Manage;
    }
}
