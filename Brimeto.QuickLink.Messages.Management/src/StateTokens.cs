// Stands in for the missing StateTokens: state keys read by the management payloads.
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    public static class StateTokens
    {
        /// <summary>
        /// The QuickLink server's name, which QuickLinkApplicationHelper.SetHubStateInformation puts into the state.
        /// </summary>
        public const string QuickLinkServerHost = QuickLinkResources.Strings.QuickLinkServerKeyPath;
    }
}
