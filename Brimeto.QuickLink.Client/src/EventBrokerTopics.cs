// Stands in for the missing EventBrokerTopics: the event topics the client listener fires.
using Brimeto.QuickLink.Core;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Client
{
    public static class EventBrokerTopics
    {
        /// <summary>
        /// A HubEventInfo from the hub; the studio's screens subscribe to it.
        /// </summary>
        public const string HubInformation = QuickLinkEventTopicNames.HubEventNotification;

        /// <summary>
        /// A message (ShowMessageEventArgs) to show to the user as an alert; the main form shows it
        /// and keeps it in the message store (Messages Received).
        /// </summary>
        public const string ShowMessage = EventTopicNames.ShowAlertMessage;

        /// <summary>
        /// Whether the hub is online (bool).
        /// </summary>
        public const string HubIsOnline = "HubIsOnline";

        /// <summary>
        /// A message or message code the listener does not handle itself.
        /// </summary>
        public const string MessageCode = "MessageCode";

        /// <summary>
        /// The hub is starting and may come up at a new address.
        /// </summary>
        public const string ForceListenThreadToGetNewIpAddress = "ForceListenThreadToGetNewIpAddress";
    }
}
