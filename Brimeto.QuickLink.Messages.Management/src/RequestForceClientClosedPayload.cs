using System;
using Brimeto.QuickLink.Core;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Messages.Management
{
    /// <summary>
    /// Payload for MessageType.RequestForceClientClosedMessageMessage
    /// </summary>
    public class RequestForceClientClosedPayload : ProductPayloadBase
    {
        /// <summary>
        /// Creates a new instance of the payload MessageType.RequestForceClientClosedMessageMessage
        /// </summary>
        public RequestForceClientClosedPayload()
            : base()
        {
            // All is the default, so a payload built without setting ForceCloseType targets every
            // application type.
            ForceCloseType = ForceCloseType.All;
        }

        /// <summary>
        /// The type of application the force close should be for.
        /// </summary>
        [XmlPayload()]
        public ForceCloseType ForceCloseType { get; set; }

        /// <summary>
        /// If the QuickLink protocol receives the close from the Hub, it notifies the
        /// Client app/agent and a EventType.RequestForceClientClosedMessageMessage event is
        /// fired.  If the Client acknowledges that the event was processed then the
        /// Hub checks for any Agents that support the listener address.  The Agent 
        /// notifies the agent that the Client should be terminated.  
        /// </summary>
        [XmlPayload(ElementName = "Listener", AttributeName = "Address")]
        public string ListenerAddress { get; set; }   

        /// <summary>
        /// If the QuickLink protocol receives the close from the Hub, it notifies the
        /// Client app/agent and a EventType.RequestForceClientClosedMessageMessage event is
        /// fired.  If the Client acknowledges that the event was processed then the
        /// Hub checks for any Agents that support the listener address.  The Agent 
        /// notifies the agent that the Client should be terminated.  
        /// </summary>
        [XmlPayload(ElementName = "Listener", AttributeName = "Port")]
        public Int32 ListenerPort { get; set; }

        /// <summary>
        /// Message to instruct the user of the termination.
        /// </summary>
        [XmlPayload()]
        public string Message { get; set; }
        
    }
}
