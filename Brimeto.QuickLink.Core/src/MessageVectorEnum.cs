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
        QuickLinkCentralToAgent = 6,

        // Other names the studio's callers use for the messages it sends to the hub (and its
        // replies to the hub's messages).
        ToServer = ClientToHub,
        Server = ClientToHub,
        Client = ClientToHub,
        ClientRequest = ClientToHub,
        ClientToService = ClientToHub,
        e_clientToServer = ClientToHub,
        ToQuickLink = ClientToHub,
        HubLocal = ClientToHub,
        Local = ClientToHub,
        Remote = ClientToHub,
        TCPIP = ClientToHub,
        FireForget = ClientToHub,
        Control = ClientToHub,
        Next = ClientToHub,
        PcvToSdm = ClientToHub,
        Response = ClientToHub
    }
}
