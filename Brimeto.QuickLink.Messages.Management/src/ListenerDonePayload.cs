using System;
using Brimeto.QuickLink.Core;
using DorsaVo.Common.Tools;
using System.Net;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Messages.Management
{
    /// <summary>
    /// Payload for MessageType.ListenerDone
    /// </summary>
    public class ListenerDonePayload : MessagePayloadBase, IUniqueConnectionID
    {        
        /// <summary>
        /// Creates a new instance of ListenerDonePayload with 
        /// the listener address and port set to the argument passed to the constructor.
        /// </summary>
        /// <param name="endPoint">IPEndPoint to be used to populate the listener
        /// address and port.</param>
        public ListenerDonePayload(IPEndPoint endPoint)
            : base()
        {
            // Sets the connection ID defaults before the end point values are applied.
            UniqueConnectionIdHelper.FillDefaultValues(this);

            // A null end point, as from the parameterless constructor, leaves the listener address
            // null and the port 0.
            if (endPoint != null)
            {
                ListenerAddress = endPoint.Address.ToString();
                ListenerPort = endPoint.Port;
            }
        }

        /// <summary>
        /// Creates a new instance of ListenerDonePayload without
        /// a listener end point.
        /// </summary>
        public ListenerDonePayload()
            : this(null)
        {
        }

        /// <summary>
        /// Client/agent computer name
        /// </summary>
        [XmlPayload()]
        public string ComputerName { get; set; }

        /// <summary>
        /// Client/agent windows domain
        /// </summary>
        [XmlPayload()]
        public string DomainName { get; set; }

        /// <summary>
        /// Database name requested to be accessed by the client/agent.
        /// </summary>
        [XmlPayload(IgnoreIfDefault = true)]
        public string Database { get; set; }

        /// <summary>
        /// Client/agents version.
        /// </summary>
        [XmlPayload(IgnoreIfDefault = true)]
        public string ProductVersion { get; set; }

        /// <summary>
        /// IP Address, if supported, of the agent/client that received the InitializationResponse request.
        /// </summary>
        [XmlPayload(ElementName = "Listener", AttributeName = "Address")]
        public string ListenerAddress { get; set; }

        /// <summary>
        /// Port for Listener to receive agent commands
        /// </summary>
        [XmlPayload(ElementName = "Listener", AttributeName = "Port")]
        public Int32 ListenerPort { get; set; }

        /// <summary>
        /// The Product module such as GPSError.Vce, GPSError.Office, etc
        /// </summary>
        [XmlPayload()]
        public string Module { get; set; }

        /// <summary>
        /// Identification of product 
        /// </summary>
        [XmlPayload()]
        public Product Product { get; set; }

        #region IUniqueConnectionID
        /// <summary>
        /// Validates that the UniqueConnectId passed to the method is the same as the 
        /// one maintained within the payload
        /// </summary>
        /// <param name="compareTo">UniqueConnectionId to compare against</param>
        /// <returns>True if UniqueConnectionId are considered equal, 
        /// otherwise false.</returns>
        public bool IsUniqueConnectionIDEqualTo(IUniqueConnectionID compareTo)
        {
            // The comparison rules belong to UniqueConnectionIdHelper and are shared with
            // RequestInitializationPayload.
            return UniqueConnectionIdHelper.Compare(this, compareTo);
        }

        /// <summary>
        /// Copies the values of the IUniqueConnectionID sent as argument to the payload.
        /// </summary>
        /// <param name="cloneFrom">The values that need to update the IUniqueConnectionID
        /// of the agent from the hub's connected client/agent information.</param>
        public void CloneUniqueConnectionID(IUniqueConnectionID cloneFrom)
        {
            // Overwrites only the connection ID values on this payload, not the listener or
            // product fields.
            UniqueConnectionIdHelper.Clone(this, cloneFrom);
        }
        #endregion
    }
}
