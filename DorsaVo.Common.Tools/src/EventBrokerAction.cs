using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Event broker topics fired by the tools; each is the topic its subscribers listen on.
    /// </summary>
    public static class EventBrokerAction
    {
        public const string NetworkAddressChanged = EventTopicNames.NetworkAddressChanged;
        public const string NetworkAvailabilityChanged = EventTopicNames.NetworkAvailabilityChanged;
        public const string PowerModeChanged = EventTopicNames.PowerModeChange;

        /// <summary>
        /// Data is true when a listener starts and false when it stops.
        /// </summary>
        public const string ListeningStartedStopped = EventTopicNames.SocketListenerStateChanged;

        /// <summary>
        /// Data is true while waiting and false when the wait is over.
        /// </summary>
        public const string WaitNotifier = EventTopicNames.ChangeWaitStaus;
    }
}
