using System.Xml;
using System.Xml.Linq;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// In a message the payload contains the major message. The payload object must implement serialization and deserialization from XML.
    /// </summary>
    public interface IMessagePayload
    {
        /// <summary>
        /// Name of the payload being sent
        /// </summary>
        string PayloadName { get; set; }

        /// <summary>
        /// Serialize the payload from an XML doc
        /// </summary>
        /// <param name="document"></param>
        /// <returns>True if successful</returns>
        bool FromXml(XDocument document);
        /// <summary>
        /// Serialize the payload from an XML string
        /// </summary>
        /// <param name="xml"></param>
        /// <returns>True if successful</returns>
        bool FromXml(string xml);

        /// <summary>
        /// Serialize this payload to an XML node
        /// </summary>
        /// <param name="node"></param>
        void ToXmlNode(XmlNode node);
        /// <summary>
        /// Serialize this payload to an XML string
        /// </summary>
        /// <returns>Valid XML</returns>
        string ToXmlString();
    }
}
