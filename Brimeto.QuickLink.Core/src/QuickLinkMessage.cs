using System;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core.MessageExtensions;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
	/// Represents a inter-agent and inter-thread message.
	/// </summary>
	public sealed class QuickLinkMessage<T> : IMessageWithPayload<T>
        where T: IMessagePayload
	{ 
		#region Data Members

		private string language;

		#endregion

		#region Constructors

        /// <summary>
        /// Construct a new message from the source message and filling in the
        /// respond type and direction vector.
        /// </summary>
        /// <param name="sourceMessage">The source message.</param>
        /// <param name="mustRespond">Must the message be responded to</param>
        /// <param name="vector">Direction the message is going.</param>
        public QuickLinkMessage(IMessage sourceMessage, MustRespondType mustRespond, MessageVector vector)
            : this(sourceMessage)
		{
		    //	must respond?
		    this.MustRespond = mustRespond;

			/*	Modify message vector with What modules we are messing with
				and the new direction (lest an agentID is involved, then
				the logic between sender (appendor/filter) and receiver
				(constructor) may disagree)
			*/
		    this.MessageInfo.Vector = vector;
		}

		/// <summary>
        /// Simulataneously sets the known source information and the known
		/// message type.
		/// </summary>
		/// <param name="payload">Every message should have a payload attached.
		/// This is the placeholder for it.</param>
        /// <param name="sourceMessage">Contains the source information to use
		/// for this message</param>
		/// <param name="mustRespond">When does the destination thread have to 
		/// respond to this message kind to? See enumeration for details.</param>
		/// <param name="vector">Message vector telling who the sender is, 
		/// its destination, and the kind of message that it is.</param>
		/// <remarks>Every message must have a message ID and where it is
		/// coming from i.e. its source.</remarks>
        public QuickLinkMessage(T payload, IMessage sourceMessage, MustRespondType mustRespond, MessageVector vector)
            : this(sourceMessage, mustRespond, vector)
        {
			//	Payload
			Payload = payload;
		}

		/// <summary>
		/// Simultaneously sets the payload and message type.
		/// </summary>
		/// <param name="payload">The payload.</param>
		/// <param name="messageID">The message ID.</param>
        /// <param name="agentID">ID of the agent issuing the message</param>
        /// <param name="mustRespond">When does the destination thread have to 
		/// respond to this message kind to? See enumeration for details.</param>
		/// <param name="vector">Message vector telling who the sender is, 
		/// its destination, and the kind of message that it is.</param>
        public QuickLinkMessage(T payload, int messageID, int agentID, MustRespondType mustRespond, MessageVector vector)
            : this()
		{
			// container information
			MustRespond = mustRespond;

			//	Set the message type
            AgentID = agentID;
            // AgentID and MessageID are set before the vector and payload so the name lookup in
            // MessageInfo sees them.
            MessageID = messageID;

			/*	Modify message vector with What modules we are messing with
				and the new direction (lest an agentID is involved, then
				the logic between sender (appendor/filter) and receiver
				(constructor) may disagree)
			*/
		    MessageInfo.Vector = vector;
            
			//	Set the payload last because the source contains the "sender"
			//	information (Network Info, Identity Info)
			Payload = payload;
		}

		/// <summary>
		/// Constructs the message from an XML string
		/// </summary>
		/// <param name="xmlContents">XML string to construct the message from</param>
        public QuickLinkMessage(string xmlContents)
            :this()
        {
            // if not init from xml
            if (!InitializeMessageFromXml(xmlContents))
            {
                // Valid is left false when the string cannot be parsed, so callers must check it
                // rather than rely on an exception.
                Valid = false;
            }
        }

		/// <summary>
		/// Constructs a message from a source message..This is not
		/// a clone, its a constructor.
		/// </summary>
		/// <param name="sourceMessage">The source message.</param>
        public QuickLinkMessage(IMessage sourceMessage)
            :this()
        {
            // clone our source message into us
            this.Clone(sourceMessage);

            // seed our payload
            Payload = Activator.CreateInstance<T>();
        }


        /// <summary>
		/// Generic default message creation. This is "dangerous" in the
		/// sense that the common information you would like to fill in (i.e.
		/// message ID and source information are not set here. Presumably
		/// you will modify the message.
		/// </summary>
		private QuickLinkMessage()
		{
            // MessageInfo must exist before Credentials and before any Clone, which writes into
            // both.
            MessageInfo = new MessageInfo(this);
		    Credentials = new MessageCredentials(this);

            // reset unique Guid
            MessageInfo.Guid = Guid.NewGuid();

            // A new Guid is given to every message here; copying from a source message later
            // overwrites it.
            Valid = true;
		}

        #endregion

        #region Private routines

        /// <summary>
        /// Clone the specified source message.
        /// </summary>
        /// <param name="sourceMessage">The source message.</param>
        private void Clone(IMessage sourceMessage)
        {
            // The Guid is also copied in MessageInfo.Clone, so a message built from a source
            // shares its Guid and passes Validate.
            AgentID = sourceMessage.AgentID;
            MessageID = sourceMessage.MessageID;
            MustRespond = sourceMessage.MustRespond;
            Language = sourceMessage.Language;
            Valid = sourceMessage.Valid;

            MessageInfo.Clone(sourceMessage.MessageInfo);
            Credentials.Clone(sourceMessage.Credentials);
        }

        #endregion

        #region Public members

        /// <summary>
        /// Has the document been used in a constructor? It may not contain the right
        /// XML if it has.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if <see cref="Valid"/>; otherwise, <c>false</c>.
        /// </value>
        public bool Valid { get; private set; }

        /// <summary>
        /// Gets or sets the agent ID.
        /// </summary>
        /// <value>The agent ID.</value>
        public int AgentID { get; set; }

        /// <summary>
        /// Gets or sets the credentials for the message.
        /// </summary>
        public MessageCredentials Credentials { get; set; }

		/// <summary>
		/// General Debug field.  Each agent has the right to store anything
		/// apppropriate for helping with debugging of incoming messages.  This
		/// is not required by the spec.  It is simply a helper thing.  Hence, 
		/// not everybody may set this field, nor interpret it in the same manner.
		/// </summary>
		/// <value>The debug.</value>
		public string Debug { get; set; }

		/// <summary>
		/// Locale that this message type is coming from. This informs the receiver 
		/// of the messages locale, i.e. language, of where it should send its culture
		/// specific message information back to,i.e. UI related stuff.
		/// </summary>
		/// <value>The language.</value>
		public string Language
        {
            get
            {
                // An empty language falls back to the current UI culture name at first read.
                if (string.IsNullOrEmpty(language))
                    language = Thread.CurrentThread.CurrentUICulture.Name;

                return language;

            }
            set
            {
                // store incoming language
                language = value;
            }
        }

        /// <summary>
        /// Gets or sets the message ID.
        /// </summary>
        /// <value>The message ID.</value>
        public int MessageID { get; set; }

        /// <summary>
        /// Gets the message information.
        /// </summary>
        /// <value>The message information.</value>
        public MessageInfo MessageInfo { get; set; }

        /// <summary>
        /// How does the incoming message have to response this agent. See
        /// MustRespondType for more details.
        /// </summary>
        /// <value>The must respond.</value>
        public MustRespondType MustRespond { get; set; }

		/// <summary>
		/// Actual payload of this message. Will need to be "cast" into
		/// here...IE: what does the payload mean...at some point should
		/// supply an example and use:
		/// 
		/// foreach(IMessagePayload payload)
		///	{
		///		if(payload is GenericPayload)
		///		{
		///			GenericPayload generic = (GenericPayload) payload;
		///			generic.InitializeSpecificPayload&lt;GenericVersionPayload&gt;();
		///		}
		/// }
		/// </summary>
		/// <value>The payload.</value>
        public T Payload { get; set; }

		/// <summary>
		/// Optional response (from a specific runtime) that indicates that
		/// the client sent an unexpected response and this message is to 
		/// let the client know that something unexpected occurred. Consult
		/// with the runtimes on how to work with this information.
		/// 
		/// The message will take care of de-serialization of the message but
		/// the remaining code is up to the user.
		/// 
		/// NOTE: For Java/C# this uses the framework serialization and
		/// has no control over what is going on...yet.
		/// </summary>
		/// <value></value>
		public UnexpectedResponse UnexpectedResponse { get; set; }

		#endregion

		#region Public methods

		/// <summary>
		/// This initializes this object from a XML message string.
		/// See the DorsaVo.Common.Tests/QLMessageProtocol.txt for details
		/// about this item.
		/// </summary>
		/// <param name="xml">The XML.</param>
		/// <returns>
		/// 	<c>true</c> if [is valid XML] [the specified XML]; otherwise, <c>false</c>.
		/// </returns>
        public bool InitializeMessageFromXml(string xml)
        {
            XDocument document = MessageHelper.GetXDocument(xml);
            if (document == null)
            {
                return false;
            }

            return this.InitializeMessageFromXml(document);
        }

        /// <summary>
        /// Initialize the message from an XML.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <returns>
        /// true if the message was parsed successfully
        /// </returns>
        public bool InitializeMessageFromXml(XDocument document)
        {
            if (document == null)
            {
                return false;
            }

            // Basic fields come first so that the MessageInfo name lookup can use the agent and
            // message IDs read from the document.
            GetBasicMessageInfo(document);
            this.MessageInfo.FromXml(document);
            GetCredentials(document);
            GetDebug(document);
            GetUnexpectedResponse(document);
            // The payload is read last and reuses an existing payload object when one is already
            // set.
            InitializePayloadFromXml(document);

            return true;
        }

        /// <summary>
        /// Write this message to an XML document.
        /// </summary>
        /// <returns></returns>
        public string ToXmlString()
        {
            // The payload element is always written, empty when there is no payload, so readers
            // always find it.
            XmlOutput xmlDoc = new XmlOutput().StandardMessageHeader(this).DebugNode(this);
            XmlNode root = xmlDoc.GetXmlDocument().CreateElement(Strings.Payload);
            if (Payload != null)
            {
                Payload.ToXmlNode(root);
            }

            xmlDoc.GetXmlDocument().DocumentElement.AppendChild(root);

            // The message size is stamped into the final string after all content is written,
            // since it depends on the full output.
            string outputString = MessageHelper.SetMessageSize(xmlDoc.GetOuterXml());

            return outputString;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Gets the message's agent id, message id, "must respond" and language from XML document
        /// </summary>
        /// <param name="document">The document to read the agent ID from</param>
        private void GetBasicMessageInfo(XDocument document)
        {
            AgentID = MessageHelper.GetMessageAgentID(document);
            MessageID = MessageHelper.GetMessageID(document);
            MustRespond = MessageHelper.GetMessageMustRespond(document);
            Language = MessageHelper.GetMessageLanguage(document);
        }

        /// <summary>
        /// Gets the message's credentials from the document
        /// </summary>
        /// <param name="document">The document to read from</param>
        private void GetCredentials(XDocument document)
        {
            // Credentials are replaced only when the document carries them; otherwise the existing
            // ones are kept.
            if (MessageCredentialsHelper.HasCredentials(document))
            {
                Credentials = new MessageCredentials(this);
                Credentials.FromXml(document);
            }            
        }

        /// <summary>
        /// Gets the message's debug field from the XML document.
        /// </summary>
        /// <param name="document">The document to read from.</param>
        private void GetDebug(XDocument document)
        {
            Debug = MessageHelper.GetMessageDebug(document);
        }

		/// <summary>
		/// Fill in the UnexpectedResponse if there is one in the
		/// document
		/// </summary>
		/// <param name="document"></param>
		private void GetUnexpectedResponse(XDocument document)
		{
            if (MessageUnexpectedResponseHelper.HasUnexpectedResponse(document))
            {
                this.UnexpectedResponse = new UnexpectedResponse();
                this.UnexpectedResponse.FromXml(document);
            }            
		}

        /// <summary>
        /// Initializes the payload from an XML document
        /// </summary>
        /// <param name="document">Document to initialize payload from</param>
        private void InitializePayloadFromXml(XDocument document)
        {
            if (Payload == null)
            {
                Payload = Activator.CreateInstance<T>();
            }
            
            Payload.FromXml(document);
        }

        #endregion

		#region Object overrides

		/// <summary>
		/// Gets a string that represents the message
		/// </summary>
		/// <returns>Message description</returns>
		public override string ToString()
		{
            // check
		    string messageName = Payload != null ? Payload.GetType().Name : "payload is missing";
            // Throws if the vector was never set, as a null Vector has no Direction.
            return string.Format("{0}{1}{2}", messageName, MessageInfo.Vector.Direction, MessageInfo.Vector.Vector);
		}

		#endregion
	}
}
