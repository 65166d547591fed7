// Stands in for the missing QuickLinkStates: state keys the client listener sets.
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Client
{
    public static class QuickLinkStates
    {
        public const string HubIsOnline = QuickLinkStateNames.HubIsOnline;

        /// <summary>
        /// The hub name the user gave; dropped when the hub starts again.
        /// </summary>
        public const string UserDefinedHubName = "UserDefinedHubName";
    }
}
