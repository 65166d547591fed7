using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Shared names, ports and timeouts used by the hub and its clients.
    /// </summary>
    public static class QuickLinkConstants
    {
        public const string ClientConnectionDataMemberName = "Connections";

        /// <summary>
        /// Must contain both IP address and port no.
        /// </summary>
        public const string ConfigStoreConnectionCategory = "Connection";
        /// <summary>
        /// Need these constants as well since our message is the port and address is what's passed in.
        /// </summary>
        public const string ConfigStoreDiscoveryPort = "DiscoveryPort";
        /// <summary>
        /// Also used as the listener port element name in server signature files.
        /// </summary>
        public const string ConfigStoreListenerPort = "ListenerPort";

        /// <summary>
        /// Connection settings are read from the application configuration file store.
        /// </summary>
        public const DorsaVo.Common.Interface.ConfigurationStoreType ConfigStoreType = ConfigurationStoreType.ApplicationFile;

        public const string CountDataMemberName = "Counts";

        /// <summary>
        /// The port for the server to listen for connections on
        /// </summary>
        public const int DefaultHubDiscoveryPort = 31959;
        
        /// <summary>
        /// The port for listener clients to make incoming connections on
        /// </summary>
        public const int DefaultHubPort = 31958;

        /// <summary>
        /// Used as the default for the WaitTimeout setting.
        /// </summary>
        public const int DefaultWaitTimeout = 2;

        /// <summary>
        /// 3600000 milliseconds is one hour.
        /// </summary>
        public const int MaxWaitTime = 3600000;

        /// <summary>
        /// After hub quits wait this long to come back online and provided it didn't use QuickLinkData.dll to revet to hub offline.
        /// </summary>
        public const double QuickLinkHubOfflineTimerInterval = 900000;

        /// <summary>
        /// The Windows service name of the hub; renaming it breaks service lookups.
        /// </summary>
        public const string QuickLinkHubServiceName = "QuickLinkHub";

        public const string SeatListDataMemberName = "Seats";

        public const string WaitTimeout = "WaitTimeout";

        public const string ServerSignatureCustomerName = "CustomerName";

        public const string ServerSignatureCustomerNumber = "CustomerNumber";
        /// <summary>
        /// The other ServerSignature constants name the entries inside this file.
        /// </summary>
        public const string ServerSignatureFileName = "ServerSignature.xml";
        public const string ServerSignatureHubName = "HubName";
        public const string ServerSignatureListenerAddress = "ListenerAddress";
        public const string ServerSignatureListenerPort = "ListenerPort";
        public const string ServerSignatureOwnerID = "OwnerID";
    }
}
