using System.Collections.Generic;
using System.Linq;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// This is the interface used to broadcast messages from the Hub to all listening clients
    /// </summary>
    public interface IBroadcastMessage
    {
        /// <summary>
        /// Send the message out everyone
        /// </summary>
        /// <param name="message">
        /// The message to send
        /// </param>
        /// <returns>
        /// True if there were no errors sending
        /// </returns>
        bool BroadcastMessage(IMessage message);
        /// <summary>
        /// Send this to this list of IP Endpoints
        /// </summary>
        /// <param name="message">
        /// The message to send
        /// </param>
        /// <param name="sendToList">
        /// The list of IP endpoints that should get this message
        /// </param>
        /// <returns>
        /// True if there were no errors sending and delivering the message
        /// </returns>
        bool BroadcastMessage(IMessage message, System.Collections.Generic.IList<System.Net.IPEndPoint> sendToList);
        /// <summary>
        /// Send in just to this one endpoint
        /// </summary>
        /// <param name="message">
        /// The message to send
        /// </param>
        /// <param name="endPoint"></param>
        /// <returns>
        /// True if there were no errors sending and delivering the message
        /// </returns>
        bool BroadcastMessage(IMessage message, System.Net.IPEndPoint endPoint);
        /// <summary>
        /// Broad send this only to a specific product
        /// </summary>
        /// <param name="message">
        /// The message to send
        /// </param>
        /// <param name="product">
        /// The product that should get this. Fro QuickLink Core this is not implemented. Effectively a message will never be sent.
        /// </param>
        /// <returns>
        /// True if there were no errors sending and delivering the message
        /// </returns>
        bool BroadcastMessage(IMessage message, Product product);
    }
}
