// Stands in for the missing state and event names of the studio commands.
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class Constants
    {
        /// <summary>
        /// The hub name shown in the rename box.
        /// </summary>
        public const string StateSetServerName = QuickLinkStateNames.QuickLinkHubName;

        /// <summary>
        /// Rebuilds the product-based ribbon of the main form.
        /// </summary>
        public const string EventBroker_ResetUX = QuickLinkEventTopicNames.RefreshLicenseUx;

        /// <summary>
        /// The cached list of products that use QuickLink, which the client communications
        /// manager keeps in state beside its file.
        /// </summary>
        public const string LicensedProducts = "Client.Communications.ProductListWhichUseQuickLink";

        public const string UserDataSetModeState = QuickLinkStateNames.UserDataSetModeIsFull;

        public const string EventBroker_UserDataSetMode = "EventBroker_UserDataSetMode";
    }
}
