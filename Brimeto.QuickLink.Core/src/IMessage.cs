using System.Linq;
using System.Xml.Linq;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// This is the universal shared QuickLink module.
    /// </summary>
    public interface IMessage
    {
        /// <summary>
        /// Gets and sets the ID of the agent the message is intended for.
        /// </summary>
        int AgentID { get; set; }
 
        /// <summary>
        /// The licensing mechanism information for a message
        /// </summary>
        MessageCredentials Credentials { get; set; }

        /// <summary>
        /// Free form string that can be used to debug the agent.
        /// </summary>
        string Debug { get; set; }

        /// <summary>
        /// Three character local culture information. Unused.
        /// </summary>
        string Language { get; set; }

        /// <summary>
        /// Get/set the message type.
        /// </summary>
        int MessageID { get; set; }

        /// <summary>
        /// Gets and sets data for the receiving party to identify the message and where it originated.
        /// </summary>
        MessageInfo MessageInfo { get; set; }

        /// <summary>
        /// Determines if this message requires a response. Future - not implemented in QuickLink
        /// </summary>
        MustRespondType MustRespond { get; set; }
        /// <summary>
        /// The message receiver can respond with this object to inform the sender of the message that they have received bad data. It could also be used to communicate a message back
        /// to the sending party and the agent. Today in all Brimeto products there is a crash handler that uses this response to alert the Brimeto Customer Support center.
        /// </summary>
        UnexpectedResponse UnexpectedResponse { get; set; }

        /// <summary>
        /// True if the message was valided
        /// </summary>
        bool Valid { get; }

        /// <summary>
        /// Create a message from an XML string
        /// </summary>
        /// <param name="xml">
        /// The well formed XML of the message
        /// </param>
        /// <returns>
        /// True if the XML was serialized into a valid message
        /// </returns>
        bool InitializeMessageFromXml(string xml);
        /// <summary>
        /// Create a message from an XML string. The difference between this and the prior call is that the XML has already been parsed into an XDocument.
        /// </summary>
        /// <param name="document">
        /// An xml document
        /// </param>
        /// <returns>
        /// True if the XML was serialized into a valid message
        /// </returns>
        bool InitializeMessageFromXml(XDocument document);

        /// <summary>
        /// Serialize the entire message to XML.
        /// </summary>
        /// <returns></returns>
        string ToXmlString();
    }
}
