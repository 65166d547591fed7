namespace Brimeto.QuickLink.Core
{
    using System.Xml.Linq;

    using DorsaVo.Common.Interface;

    /// <summary>
    /// Provides helper methods for creating, reading and parsing Unexpected Response data within a QuickLink Message Payload
    /// </summary>
    public static partial class MessageUnexpectedResponseHelper
    {
        #region Public Methods

        /// <summary>
        /// Gets the primary text from the Unepected Response Node.
        /// This call gets the contents of the element "UnexpectedResponse"
        /// </summary>
        /// <param name="document">
        /// The document to read the element from.
        /// </param>
        /// <returns>
        /// The Text value from the UnexpectedResponse element. 
        /// The value is null if the document does not contain an "UnexpectedResponse" element
        /// </returns>
        public static string GetText(XDocument document)
        {
            var val = MessageHelperCore.GetElementValue<string>(document, UnexpectedResponseNodeName, "Text");
            return val;
        }

        public static string GetTextEnUS(XDocument document)
        {
            var val = MessageHelperCore.GetElementValue<string>(document, UnexpectedResponseNodeName, QuickLinkMessageConstants.MessageUnexpectedResponseTextEnUS);
            return val;
        }

        public static MessageType GetLevel(XDocument document)
        {
            var val = MessageHelperCore.GetAttributeValue<MessageType>(document, "Level", UnexpectedResponseNodeName);
            return val;
        }

        public static UnexpectedResponseSpecialType GetSpecialInstruction(XDocument document)
        {
            var val = MessageHelperCore.GetAttributeValue<UnexpectedResponseSpecialType>(
                document, 
                QuickLinkMessageConstants.MessageUnexpectedResponseSpecialInstruction, 
                UnexpectedResponseNodeName);
            return val;
        }

        /// <summary>
        /// Determines if the message has an "UnexpectedResponse" element
        /// </summary>
        /// <param name="document">
        /// The document to read the element from.
        /// </param>
        /// <returns>
        /// True if "UnexpectedResponse" element found, False otherwise
        /// </returns>
        public static bool HasUnexpectedResponse(XDocument document)
        {
            return document.Root.Element(UnexpectedResponseNodeName) != null;
        }

        #endregion
   }
}
