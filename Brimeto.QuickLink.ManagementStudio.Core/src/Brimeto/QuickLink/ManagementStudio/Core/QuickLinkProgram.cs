// Stands in for the missing QuickLinkProgram key class: the event topics the studio core fires.
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.ManagementStudio.Core
{
    public static class QuickLinkProgram
    {
        public static class EventNames
        {
            /// <summary>
            /// Fired when the hub's licence changed; the licence views refresh on it, as they do
            /// when seats change.
            /// </summary>
            public const string ClientLicenseChanged = QuickLinkEventTopicNames.RefreshLicenseUx;
        }
    }
}
