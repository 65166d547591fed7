using System.Net;
using System.Net.Sockets;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// This is a utility class to send QuickLink messages. Tt also manages the trace log.
    /// </summary>
    public interface IQuickLinkSendMessage : IDorsaVoSendMessage
    {
        /// <summary>
        /// Send a message to the hub. The hub processes the message and a response is sent back.
        /// </summary>
        /// <param name="message">
        /// The message to send
        /// </param>
        /// <param name="responseMessageXml">
        /// The response XML
        /// </param>
        /// <returns>
        /// True on success. False otherwise.
        /// </returns>
        bool SendMessage(IMessage message, out string responseMessageXml);
        /// <summary>
        /// Send a message to a specific IP endpoint and get back a response that is held in an XML string.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="sendTo"></param>
        /// <param name="responseMessageXml"></param>
        /// <returns>
        /// True if there's no error. False on error
        /// </returns>
        bool SendMessage(IMessage message, IPEndPoint sendTo, out string responseMessageXml);
    }
}
