// Stands in for the missing message ids of the studio's hub commands.
using Brimeto.QuickLink.Messages.Management;

namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class QuickLinkMessageEnum
    {
        public const int SetHubName = ManagementMessageIds.SetQuickLinkHubNameID;

        public const int ForcePing = ManagementMessageIds.ClientPingRequestID;

        public const int LicenseLock = ManagementMessageIds.LockLicensingID;
    }
}
