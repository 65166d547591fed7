using System;
using System.Net;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// This is an extension to the underlying Communications manager in the DorsaVo interface
    /// </summary>
    public interface IQuickLinkCommunicationsManager : DorsaVo.Common.Interface.IDorsaVoCommunicationsManager
        , IDorsaVoSendMessage
        , IBroadcastMessage
        , IQuickLinkSendMessage 
        , IDisposable
    {
        /// <summary>
        /// Whether we should consider it an error and kill the client if the protocol is too old
        /// </summary>
        bool KillIfOldServerVersion { get; set; }

        /// <summary>
        /// Tells whether to save a copy of the message that was last sent.
        /// </summary>
        MessageStore MessageStore { get; }

        /// <summary>
        /// If this is true then we'll not send the UnexpectedResponse message to the user if the message client side crashed because of an unexpected response
        /// </summary>
        bool SuppressUnexpectedResponseMessage { get; set; }

        /// <summary>
        /// Don't waite - request client spend himself
        /// </summary>
        /// <param name="endPoint"></param>
        /// <param name="product"></param>
        /// <param name="dieMessage"></param>
        /// <returns>if okay</returns>
        bool RequestClientForceClose(IPEndPoint endPoint, Product product, string dieMessage);

    }
}
