namespace DorsaVo.Common.Interface
{
    using System;
    using System.Net;
    
    /// <summary>
    /// Sends and listens for messages between programs; dispose it to release its sockets.
    /// </summary>
    public interface IDorsaVoCommunicationsManager : IDorsaVoSendMessage, IDisposable
    {
        IPEndPoint ListenerEndPoint { get; }

        /// <summary>
        /// Running totals for this manager, useful for diagnostics.
        /// </summary>
        int ReceivedMessageCount { get; }

        int SentMessageCount { get; }

        /// <summary>
        /// Connect as listen.
        /// </summary>
        /// <returns>True on success, otherwise false.</returns>
        bool Connect(IPEndPoint iPEndPoint);
    }
}
