// Stands in for the QuickLink Hub's listener: the project's QuickLinkListener, bound to 127.0.0.1 only, handing each message to the hub.
using System;
using System.Net;
using System.Net.Sockets;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.HubStandIn
{
    /// <summary>
    /// Listens on the loopback address only; every complete message goes to HubServer.Handle on the
    /// thread that read it.
    /// </summary>
    public class HubListener : QuickLinkListener
    {
        private readonly HubServer hub;

        public HubListener(HubServer hub, IState state, ILocalization localization, ILogger logger)
            : base(state, localization, logger)
        {
            this.hub = hub;
        }

        /// <summary>
        /// The port the listener is bound to; 0 before Bind.
        /// </summary>
        public int Port { get; private set; }

        /// <summary>
        /// Binds 127.0.0.1 at the port (0 takes a free one) and starts it, so a port already in use
        /// fails here and not on the listening thread.
        /// </summary>
        public void Bind(int port)
        {
            listener = new ServerSocket(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>
        /// Runs the accept loop on the socket made by Bind (StartListening reuses it); blocks until
        /// Stop.
        /// </summary>
        public void Listen()
        {
            StartListening(Port);
        }

        /// <summary>
        /// Ends the accept loop: the flag is set, then one connection wakes the waiting accept.
        /// </summary>
        public void Stop()
        {
            if (listener == null)
            {
                return;
            }

            StopListening();
            try
            {
                using (var wake = new TcpClient())
                {
                    wake.Connect(IPAddress.Loopback, Port);
                }
            }
            catch (SocketException)
            {
            }
        }

        public override bool ProcessMessage(string incomingMessage, SocketState socketState)
        {
            hub.Handle(incomingMessage, socketState);
            return true;
        }

        public override bool ProcessMessage(IMessage message)
        {
            return false;
        }

        public override bool ProcessMessage(IMessage incomingMessage, SocketState socketState)
        {
            return false;
        }

        /// <summary>
        /// Answers on the socket the request came in on, as the request's MustRespond asks.
        /// </summary>
        public void Respond(IMessage response, MustRespondType mustRespond, SocketState socketState)
        {
            try
            {
                SendResponse(response, mustRespond, socketState);
            }
            catch (SocketException)
            {
                // The sender has already closed its socket.
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// Answers with ready-made text (used for text that was not a message at all).
        /// </summary>
        public void RespondRaw(string responseXml, SocketState socketState)
        {
            try
            {
                SendResponse(responseXml, socketState);
            }
            catch (SocketException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
