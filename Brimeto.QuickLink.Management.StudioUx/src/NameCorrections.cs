// Stands in for the missing event name the quick start wizard fires when it changed the licence.
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class NameCorrections
    {
        /// <summary>
        /// The client communications manager then drops its cached licensed products and reloads
        /// the basic licence information.
        /// </summary>
        public const string NotificationsHubNotifyLicenseHasChanged = QuickLinkEventTopicNames.LicenseFileChanged;
    }
}
