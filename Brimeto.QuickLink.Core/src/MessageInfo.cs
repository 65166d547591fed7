using System;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
	/// <summary>
	/// Message "local" information. 
    /// Default values are put into these fields.
	/// Its really a bucket of information containing
	/// information that relates to the message but allows
    /// intializers and accessors to be customized for more
    /// usefulness.
	/// </summary>
	public class MessageInfo
	{
		#region Data Members

        /// <summary>
        /// Reference message owner.
        /// </summary>
        private readonly IMessage owner;
		/// <summary>
		/// Metadata about the computer that the message originated from.
		/// </summary>
		private string computerName;
		/// <summary>
		/// Meta data about the domain that the message originated 
		/// from. Note...if the machine is not part of a domain then this
        /// value will be empty.
		/// </summary>
		private string domainName;

        /// <summary>
        /// Metadata about the ip address that the message originated from.
        /// </summary>
        private IPAddress ipAddress;
        /// <summary>
        /// Metadata about the ip port (numeric port) that the 
        /// message originated from.
        /// </summary>
        private int? ipPort;

        /// <summary>
        /// the end point of  my listener
        /// 
        /// NOTE: it can be null  if there is no registered status entity
        /// </summary>
        private IPEndPoint myListenerEndPoint;

        /// <summary>
        /// Store name of this message.
        /// </summary>
        private string name;
		/// <summary>
		/// General information from the entity that the message
		/// originated from about a logical "product" name. This could
		/// be used to differentiate a base entity from version "x" been
		/// processing messages to show how one should interact with the
		/// other.
		/// </summary>
        private string productName;
        /// <summary>
        /// Time that this message was created
        /// </summary>
        private DateTime? messageTimeUtc = null;

        /// <summary>
		/// Meta data about the windows user name that the message 
		/// originated from.
		/// </summary>
		private string windowsLoginName;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageInfo"/> class.
        /// </summary>
        /// <param name="owner">
        /// The owner.
        /// </param>
        public MessageInfo(IMessage owner)
        {
            // store owner
            this.owner = owner;

            // monitor up an IP Address (if I dont' know it then alway get it at runtime)
            // why here? because its costly to creat an IP address for  all the messages
            // in system.
            this.ipAddress = null;

            // locate my entity
            IState myEntity = CreationFactory.Factory.GetInterfacedInstance<IState>();

            // if valid 
            if ((myEntity != null) && (myEntity.Contains(QuickLinkStateNames.MyListenerEndPoint)))
            {
                // compute my listener port
                myListenerEndPoint = IPSocketHelper.ParseIPEndPoint(myEntity.GetState<string>(QuickLinkStateNames.MyListenerEndPoint));
            }
            else
            {
                // set to defau;t
                myListenerEndPoint = null;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a friendly name for the agent that the message ID
        /// originated from based on the environment
        /// </summary>
        public string AgentName
        {
            // Throws if the owner passed to the constructor was null; the owner is read here,
            // never at construction.
            get { return AgentIdentificationHelper.AgentName(this.owner.AgentID); }
        }

        /// <summary>
        /// Gets or sets meta data about the computer that the message originated from
        /// </summary>
        /// <value>The computer name.</value>
        public string ComputerName
        {
            // Lazy fallback: an empty or null stored name is replaced by the local machine name on
            // first read, so a sender's name that arrives empty reads as this machine's name.
            get
            {
                // check for null 
                if (string.IsNullOrEmpty(this.computerName))
                {
                    // use environment to generate the (which could be wrong all the time)
                    this.computerName = EnvironmentHelper.MachineName;
                }

                // return our internal computer
                return this.computerName;
            }
            set
            {
                this.computerName = value;
            }
        }

        /// <summary>
		/// Gets or sets meta data about the domain that the message originated from.
		/// 
		/// Note: if the machine is not part of a domain then this value will be empty.
		/// </summary>
		/// <value>The domain name.</value>
		public string DomainName
		{
			// Assigning an empty value does not stick; the next read fills in the local user
			// domain, which may itself be empty on a machine outside a domain.
			get 
            {
                // check for empty
				if (string.IsNullOrEmpty(this.domainName))
				{
                    // use environment
                    DomainName = EnvironmentHelper.UserDomainName;
				}

				return this.domainName;
			}
			set
			{
				this.domainName = value;
			}
		}

        /// <summary>
        /// Package guid. Used to track uniqueness across messages.
        /// </summary>
        public Guid Guid { get; set; }

        /// <summary>
        /// Gets or sets the IP address.
        /// </summary>
        public IPAddress IPAddress
        {
            get
            {
                // do we need to compute the value?
                if (this.ipAddress == null)
                {
                    // Prefer the address of the registered listener endpoint so replies can reach
                    // it; only without one fall back to the default local address.
                    this.ipAddress = this.myListenerEndPoint != null ? this.myListenerEndPoint.Address : IPSocketHelper.GetDefaultIPAddress();
                }

                return this.ipAddress;
            }
            set
            {
                this.ipAddress = value;
            }
        }

        /// <summary>
        /// Gets or sets the IP port.
        /// </summary>
        /// <value>The IP port.</value>
        public int? IPPort
        {
            get
            {
                // do we need to compute the value?
                if (!ipPort.HasValue)
                {
                    // With no listener endpoint the port is cached as 0, not left null, so later
                    // reads never return null unless null is set explicitly.
                    this.ipPort = this.myListenerEndPoint != null ? this.myListenerEndPoint.Port : 0;
                }

                return ipPort;
            }
            set
            {
                this.ipPort = value;
            }
        }

        /// <summary>
        /// Gets time message was sent in UTC from my enviroment
        /// </summary>
        public DateTime MessageTimeUtc
        {
            get
            {
                // The time is fixed at first read, not at construction, so a message whose time is
                // never read before sending gets the time of that first read.
                if (this.messageTimeUtc == null)
                {
                    this.messageTimeUtc = DateTime.UtcNow; 
                }

                return (DateTime)this.messageTimeUtc;
            }
        }

        /// <summary>
        /// Gets or sets the name of this instance.
        /// </summary>
        public virtual string Name
        {
            // Empty names are resolved from the owner's agent and message IDs; this throws if the
            // owner is null.
            get
            {
                // check for name
                if (string.IsNullOrEmpty(this.name))
                {
                    // nope..then use the owner to get to the base
                    // name
                    this.name = AgentMessageIdsManager.Singleton.GetMessageName(
                        this.owner.AgentID, this.owner.MessageID);
                }

                // return internal name
                return this.name;
            }
            set
            {
                // store name for later
                this.name = value;
            }
        }

        /// <summary>
		/// Meta data of the product name that sent the message.
		/// </summary>
		/// <value>The name of the product.</value>
		public string ProductName
		{
			get 
            {
				// Product name defaults to the registered product abbreviation, or the
				// unknown-product constant when no product information is registered.
				if (string.IsNullOrEmpty(this.productName))
				{
					IProductInformation productInformation = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();

					if (productInformation == null)
					{
						this.productName = QuickLinkMessageConstants.UnknownProduct;
					}
					else
					{
						this.productName = productInformation.NameAbbreviation;
					}
				}

				return this.productName;
			}
			set
			{
				this.productName = value;
			}
		}

        /// <summary>
		/// Get the MessageVector which indicates the source
		/// and direction of the message.
		/// </summary>
		/// <value></value>
        public MessageVector Vector { get; set; }

        /// <summary>
		/// Gets or sets meta data about the name of the logged in
		/// user
		/// </summary>
		/// <value>The name of the windows login.</value>
		public string WindowsLoginName
		{
			get 
            {
                if (string.IsNullOrEmpty(this.windowsLoginName))
				{
                    // use environment to figure out (not good!)
                    this.windowsLoginName = EnvironmentHelper.UserName;
				}

				return this.windowsLoginName;
			}
			set 
            {
				this.windowsLoginName = value;
			}
		}

        #endregion

        #region Public methods

        /// <summary>
		/// Clones the incoming data. Used to copy data
		/// from a responding message to the original
		/// message from where we want to keep certain
		/// data.
		/// </summary>
		/// <param name="sourceMessageInfo"></param>
		public void Clone(MessageInfo sourceMessageInfo)
		{            
            // Guid and time are taken from the source so a response can be matched to its request
            // by Guid.
            Guid = sourceMessageInfo.Guid;

            // Reading the source's property forces its time to be fixed if it was not yet set.
            messageTimeUtc = sourceMessageInfo.MessageTimeUtc;

            Name = sourceMessageInfo.Name;

            Vector = sourceMessageInfo.Vector;

            // Reads the raw field, not the property, so an empty source login stays empty here and
            // is filled from this machine on the next read.
            WindowsLoginName = sourceMessageInfo.windowsLoginName;

            ProductName = sourceMessageInfo.ProductName;
		}

        /// <summary>
		/// Copies shared fields from the source message to this message.  That
		/// is, it "re-sychronizes" the fields so they are the same due to previous
		/// changes.  Every message contains information about itself.  When a
		/// message is responded to, the information was carried with the first message.
		/// This allows us to take advantage of that information when it is
		/// available.
		/// </summary>
		/// <param name="sourceMessage">Source message</param>
		public void CopySharedFieldsFromMessage(IMessage sourceMessage)
		{
			// just copy the common information from the original message
            Guid = sourceMessage.MessageInfo.Guid;
           
		}

        /// <summary>
        /// Sets the object from the XDocument.
        /// </summary>
        /// <param name="document">The document.</param>
        public void FromXml(XDocument document)
        {
            // Order does not matter between these reads; each setter only stores the value.
            Guid = MessageInfoHelper.GetMessageGuid(document);

            Name = MessageInfoHelper.GetMessageName(document);

            Vector = MessageInfoHelper.GetMessageVector(document);

            WindowsLoginName = MessageInfoHelper.GetWindowsLoginName(document);

            ComputerName = MessageInfoHelper.GetComputerName(document);

            DomainName = MessageInfoHelper.GetDomainName(document);

            // A missing address in the document leaves the field null, so the next read recomputes
            // it locally.
            IPAddress = MessageInfoHelper.GetIPAddress(document);

            IPPort = MessageInfoHelper.GetIPPort(document);

            // The product name is never read from the document; it is always replaced by this
            // process's own product information.
            IProductInformation productInformation = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();

            if (productInformation == null)
            {
                ProductName = QuickLinkMessageConstants.UnknownProduct;
            }
            else
            {
                ProductName = productInformation.NameAbbreviation;
            }
        }
		#endregion
	}
}
