using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Implements the event listener
    /// </summary>
    public interface IQuickLinkListener : IDorsaVoListener
    {
        /// <summary>
        /// Message is incoming, process it!
        /// </summary>
        /// <param name="incomingMessage"></param>
        /// <returns>True if the message was processed without error. False on error - the agent should shutdown.</returns>
        bool ProcessMessage(IMessage incomingMessage);
        /// <summary>
        /// This is used to communicate back a message to the caller. For instance a message is sent from the client to the hub. It is processed and the hub sends back a response.
        /// This API dispenses with the need to spin off another thread in the agent since the hub will block on the response to get a response.
        /// </summary>
        /// <param name="incomingMessage">
        /// The message to process in the agent and send back a response to the hub.
        /// </param>
        /// <param name="socketState">
        /// The raw client socket.
        /// </param>
        /// <returns>
        /// True if the processing was successful and a response was sent to the hub. Returning false is not recommended any true failures should occur in the
        /// transmission to the hub or during the processing of the message. Other interaction with the hub are possible.
        /// </returns>
        bool ProcessMessage(IMessage incomingMessage, SocketState socketState);
        /// <summary>
        /// This is used to write data out to the trace log.
        /// </summary>
        WriteMessage WriteMessage { get; set; }
    }
}
