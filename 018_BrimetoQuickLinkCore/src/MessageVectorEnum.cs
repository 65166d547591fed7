using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// The other details like the MessageDirection and Agent name are subsumed into this value.
    /// </summary>
    public enum MessageVectorEnum
    {
        /// <summary>
        /// Each value fixes both the sender and receiver of a message; Unknown is the default when
        /// no vector is set.
        /// </summary>
        Unknown = 0,
        ClientToHub = 1,
        ClientToAgent = 2,
        HubToClient = 3,
        AgentToClient = 4,
        AgentToQuickLinkCentral = 5,
        QuickLinkCentralToAgent = 6
    }
}
