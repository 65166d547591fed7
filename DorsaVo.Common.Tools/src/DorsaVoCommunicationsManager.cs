/*
 * Abstract base for a messaging endpoint that pairs a listener with a sender. Subclasses supply
 * Connect and SendRawText and assign the protected Listener and Sender, and the public status
 * properties report on those two objects. StopListening sets the listener's stop flag and then
 * opens a short loopback connection to the listener's own port.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Tools
{
    // This class keeps communications between applications or services...

    public abstract class DorsaVoCommunicationsManager : IDorsaVoCommunicationsManager, IDorsaVoSendMessage, IDisposable
    {
        protected IPEndPoint IPEndPoint;
        protected IState state;

        /// <summary>
        /// Unexpected-response messages are not suppressed unless a caller sets the property
        /// afterwards.
        /// </summary>
        public DorsaVoCommunicationsManager(IState state)
        {
            this.state = state;
            SuppressUnexpectedResponseMessage = false;
        }

        public abstract bool Connect(IPEndPoint ipEndPoint);

        /// <summary>
        /// Listener must be assigned by the subclass before these properties are read, since each
        /// one dereferences it without a null check.
        /// </summary>
        public bool Connected
        {
            get { return Listener.Connected; }
        }

        public IPEndPoint ListenerEndPoint
        {
            get { return Listener.ListenerEndPoint; }
        }

        public int ReceivedMessageCount
        {
            get { return Listener.MessageCount; }
        }

        public int SentMessageCount
        {
            get { return Sender.MessageCount; }
        }

        public bool SuppressUnexpectedResponseMessage { get; set; }

        /// <summary>
        /// Set by subclasses; StopListening and the status properties depend on both being present.
        /// </summary>
        protected IDorsaVoListener Listener { get; set; }
        protected IDorsaVoSender Sender { get; set; }

        public abstract bool SendRawText(string text, MustRespondType mustRespond, out string responseMessageXml);

        public virtual void Dispose()
        {
        }

        public void StopListening()
        {
            // The stop flag is set first so that, when the wake-up connection arrives, the
            // listener sees it and does not start another accept cycle.
            Listener.StopListening();

            // Send an affirmation message so the blocking AcceptTcpClient()
            // gets a kick in the pants so we can stop the thread.

            if (Listener.ListenerEndPoint.Port > 0)
                using (var clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
                {
                    // Uses the loopback address with the listener's port so the connection reaches
                    // the local listener.
                    var notifyEndPoint = new IPEndPoint(
                        IPAddress.Loopback,
                        Listener.ListenerEndPoint.Port);

                    // Connect blocks, and if nothing accepts on that port it throws a
                    // SocketException, which this method does not catch.
                    clientSocket.Connect(notifyEndPoint);

                    var message = Encoding.UTF8.GetBytes("<STOP/>");

                    clientSocket.Send(message);

                    clientSocket.Close();
                }
        }
    }
}
