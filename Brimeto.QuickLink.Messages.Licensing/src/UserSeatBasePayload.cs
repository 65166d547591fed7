using System.Net;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    /// <summary>
    /// Base payload for those messages that refer to a user or users. This contains the
    /// basic information that identifies the user on a computer or system. A user can be assigned
    /// a role by the server, and is given a unique ID in the messages. This payload
    /// identifies the username, computer, domain, product, module, and whether they are saying
    /// hello or goodbye and which messages they require.
    /// </summary>
    public abstract class UserSeatBasePayload : ProductPayloadBase, IUniqueConnectionID
    {
        protected UserSeatBasePayload()
        {
        }

        /// <summary>
        /// Based on the ListenerAddress and ListenerPort, create an endpoint where
        /// the client or server can be reached.
        /// </summary>
        public IPEndPoint ClientIPEndPoint
        {
            // Parsed on every read from the current ListenerAddress and ListenerPort, so changing
            // either property changes the endpoint returned next time.
            get { return IPSocketHelper.ParseIPEndPoint(ListenerAddress, ListenerPort); }
        }

        /// <summary>
        /// The name of the computer that the UserID is running on.
        /// </summary>
        [XmlPayload(ElementName="ClientComputerName")]
        public string ComputerName { get; set; }
        
        /// <summary>
        /// Optional value, when the server has multiple databases, the client can specify
        /// exactly which one they specifically would like to talk to.
        /// </summary>
        [XmlPayload(IgnoreIfDefault = true)]
        public string Database { get; set; }

        /// <summary>
        /// Left out of the XML when it holds its default value, as with Database.
        /// </summary>
        [XmlPayload(IgnoreIfDefault = true)]
        public string ProductVersion { get; set; }

        /// <summary>
        /// The name of the domain that the card is running on. This information
        /// is useful when the name isn't unique, and the computer name does not give adequate
        /// information to identify the unit.
        /// </summary>
        [XmlPayload(ElementName="ClientDomainName")]
        public string DomainName { get; set; }

        /// <summary>
        /// The address or IP that the server can reach the client on.
        /// </summary>
        [XmlPayload(ElementName="Listener", AttributeName="Address")]
        public string ListenerAddress { get; set; }
        
        /// <summary>
        /// The port that the server can talk to the client on.
        /// </summary>
        [XmlPayload(ElementName="Listener", AttributeName="Port")]
        public int ListenerPort { get; set; }

        /// <summary>
        /// The module name, which name describes the sub function of a product.
        /// </summary>
        [XmlPayload]
        public string Module { get; set; }
        
        /// <summary>
        /// Copies the fields that identify a connection from another IUniqueConnectionID, so a
        /// reply can carry the same identity as its request.
        /// </summary>
        public void CloneUniqueConnectionID(IUniqueConnectionID cloneFrom)
        {
            UniqueConnectionIdHelper.Clone(this, cloneFrom);
        }

        public void InitializeDefaultValues(IPEndPoint endPoint)
        {
            // Defaults are filled first so that the listener address and port taken from the
            // endpoint below overwrite whatever the helper set.
            UniqueConnectionIdHelper.FillDefaultValues(this);
            // Override the ListenerPort by the port one used
            this.ListenerPort = endPoint.Port;
            // The address is stored as text because ListenerAddress is serialised as a string
            // attribute; ClientIPEndPoint parses it back.
            this.ListenerAddress = endPoint.Address.ToString();
        }

        /// <summary>
        /// Two payloads count as the same connection when the helper finds their identifying fields
        /// match, whatever the payload type.
        /// </summary>
        public bool IsUniqueConnectionIDEqualTo(IUniqueConnectionID compareTo)
        {
            return UniqueConnectionIdHelper.Compare(this, compareTo);
        }

        /// <summary>
        /// Explicit interface property that forwards to the inherited Product, so the interface and
        /// the payload always share one value.
        /// </summary>
        Product IUniqueConnectionID.Product { get { return Product; } set { Product = value; } }
    }
}
