using System;
using System.Net;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    /// <summary>
    /// Asks the hub to register or unregister the listed hub events for a client/agent listener.
    /// </summary>
    public class RegisterHubEventPayload : MessagePayloadBase
    {
        /// <summary>
        /// The list is never null after construction, and by default the request registers.
        /// </summary>
        public RegisterHubEventPayload()
        {
            HubEvents = new HubEventList();
            RegisterType = HubEventRegisterType.Register;
        }

        /// <summary>
        /// Type of registration requested for the hub events
        /// </summary>
        [XmlPayload()]
        public HubEventRegisterType RegisterType { get; set; }

        /// <summary>
        /// If supported, the TCP/IP address of the client/agent listener.
        /// </summary>
        [XmlPayload(ElementName = "Listener", AttributeName = "Address")]
        public string ListenerAddress { get; set; }

        /// <summary>
        /// If supported, the client/agent listener socket to listen for inbound commands. 
        /// </summary>
        [XmlPayload(ElementName = "Listener", AttributeName = "Port")]
        public Int32 ListenerPort { get; set; }

        /// <summary>
        /// List of events that the client/agent registered for.
        /// </summary>
        [XmlPayload(RequiresSpecialProcessing = true)]
        public HubEventList HubEvents { get; set; }

        /// <summary>
        /// Builds the listener end point from the address and port fields; what happens on bad
        /// input is up to IPSocketHelper.
        /// </summary>
        public IPEndPoint EndPoint()
        {
            return IPSocketHelper.ParseIPEndPoint(ListenerAddress, ListenerPort);
        }
    }
}
