// Stands in for the missing message identifiers of the client UX: the ids of the requests it sends and the agents that take them.
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.Management;

namespace Brimeto.QuickLink.Client.Ux
{
    /// <summary>
    /// Requests sent from the client UX, by message id.
    /// </summary>
    internal static class RequestType
    {
        public const int RequestTechSupport = ManagementMessageIds.TechSupportMessageID;
    }

    /// <summary>
    /// The hub's agents that take the requests, by agent id.
    /// </summary>
    internal static class ServerType
    {
        public const int Bms = AgentIdentification.Management;
    }

    /// <summary>
    /// Names in the data set of the message store (MessageStore.GetDataSet).
    /// </summary>
    internal static class ReceivedMessage
    {
        public const string TableName = "ExpectedResponse";

        public const string TextPropertyName = "Text";
    }
}

namespace Brimeto.QuickLink.Client
{
    /// <summary>
    /// Where a logon request goes, by agent id.
    /// </summary>
    internal enum MessageReceiver
    {
        ForwardToHub = AgentIdentification.Management
    }
}
