/*
 * Provides a lazily created, process-wide client manager bound to the ManagementStudio product,
 * with two hub requests built on the base class's communications. Each request first calls
 * InitializeCommunications and then sends over the inherited clientCommunications to the server
 * vector. The notification request asks for no reply and only logs a failed send, while
 * GetWebServiceInformation sends a Login message and copies the reply's web service type and
 * key/value data into the caller's objects.
 */
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Messages.Management;

namespace Brimeto.QuickLink.ManagementStudio.Core
{
    /// <summary>
    /// A client manager class to assist in some studio specific tasks for communications with the hub.
    /// </summary>
    public class ManagementStudioClientManager : BaseQuickLinkClientManager, IQuickLinkClientManager
    {
        /// <summary>
        /// The private constructor forces use of Singleton.
        /// </summary>
        private ManagementStudioClientManager()
        {
        }

        private static ManagementStudioClientManager singleton;
        private static readonly object padlock = new object();

        public override Product Product
        {
            get { return Product.ManagementStudio; }
        }

        public static ManagementStudioClientManager Singleton
        {
            get
            {
                // The lock makes the check and the creation atomic, so concurrent first reads get
                // the same instance; later reads still take the lock.
                lock (padlock)
                {
                    if (singleton == null)
                    {
                        singleton = new ManagementStudioClientManager();
                    }

                    return singleton;
                }
            }
        }

        public void RequestAllServerNotifications()
        {
            InitializeCommunications();
            QuickLinkMessage<UniqueConnectionIDPayload> requestNotifications =
                new QuickLinkMessage<UniqueConnectionIDPayload>(new UniqueConnectionIDPayload(), ManagementMessageType.RequestAllNotifications, AgentIdentification.Management, MustRespondType.Never, new MessageVector(MessageVectorEnum.Server));

            string response;
            // With MustRespondType.Never, success only reflects the send. A failure is logged at
            // Error level and no exception is thrown.
            if (!clientCommunications.SendMessage(requestNotifications, out response))
            {
                EventBroker.Log("Either the hub has stopped, or network is not reachable.", LoggerLevel.Error);
            }
        }

        public void GetWebServiceInformation(KeyValueInformation<string> webServiceInformation, out WebService webService)
        {
            // Stays Unknown if the send fails, and webServiceInformation is then left unchanged.
            webService = WebService.Unknown;
            InitializeCommunications();
            QuickLinkMessage<EmptyPayload> message =
                new QuickLinkMessage<EmptyPayload>(new EmptyPayload(), CoreMessageType.Login, AgentIdentification.Management, MustRespondType.Always, new MessageVector(MessageVectorEnum.Server));

            string response;
            if (clientCommunications.SendMessage(message, out response))
            {
                QuickLinkMessage<WebServiceInformationPayload> qResponse = new QuickLinkMessage<WebServiceInformationPayload>(response);
                webService = qResponse.Payload.WebService;

                // Each key from the reply is looked up and added to the caller's collection, which
                // is appended to rather than cleared.
                foreach (string s in qResponse.Payload.WebServiceInformation.Keys)
                {
                    string x;
                    if (qResponse.Payload.WebServiceInformation.TryGetValue(s, out x))
                    {
                        webServiceInformation.Add(s, x);
                    }
                }
            }
        }
    }
}
