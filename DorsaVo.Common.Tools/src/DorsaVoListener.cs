using DorsaVo.Common.Interface;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Accepts TCP connections and reads each message in chunks until the derived class reports it
    /// complete.
    /// </summary>
    public abstract class DorsaVoListener
    {
        protected ServerSocket listener;
        protected ILocalization localization;
        protected ILogger logger;
        protected IState state;

        /// <summary>
        /// Milliseconds each accept wait blocks before the loop checks CancelListening again.
        /// </summary>
        protected int waitTimeout;

        public abstract bool ProcessMessage(string incomingMessage, SocketState socketState);

        protected abstract int GetMessageSize(string message);

        protected abstract bool MessageIsComplete(SocketState socketState);

        public DorsaVoListener(IState state, ILocalization localization, ILogger logger)
        {
            this.state = state;
            this.logger = logger;
            this.localization = localization;

            WriteMessage = null;
            CancelListening = false;
            waitTimeout = 1;
        }

        public bool CancelListening { get; set; }

        public bool Connected
        {
            get
            {
                if (listener == null || listener.Server == null)
                    return false;
                return listener.Server.Connected;
            }
        }

        public int MessageCount
        {
            get
            {
                // Always zero; no received messages are counted here.
                return 0;
            }
        }

        public WriteMessage WriteMessage { get; set; }

        public void StartListening()
        {
            StartListening(0);
        }

        public void StartListening(int port)
        {
            // Cleared first so a listener that was stopped earlier can be started again.
            CancelListening = false;
                
            // Reuses an existing socket so a port chosen on an earlier call is kept.
            if (listener == null)
            {
                listener = new ServerSocket(IPAddress.Any, port);
            }

            listener.Start();

            // Fired before the loop starts, so subscribers hear of the start while this call is
            // still blocking.
            EventBroker.Fire(this, EventBrokerAction.ListeningStartedStopped, new EventBrokerArgs(true));

            // Blocks the calling thread until StopListening sets CancelListening.
            IAsyncResult asyncResult = null;
            while (!CancelListening)
            {
                try
                {
                    // A new accept is begun only once the previous one has completed, so at most
                    // one is pending at a time.
                    if (asyncResult == null || asyncResult.IsCompleted)
                        asyncResult = listener.BeginAcceptTcpClient(ReceiveMessage, listener);
                    var success = asyncResult.AsyncWaitHandle.WaitOne(waitTimeout);
                }
                catch (IOException ex)
                {
                    var message = String.Format("StartListening IOException [{0}]", ex.Message);
                    logger.LogException(message, ex, LoggerLevel.Severe);
                    Trace.WriteLine(message);
                }
            }

            // Clearing the field makes the next StartListening create a fresh socket.
            listener.Stop();

            listener = null;
        }

        public void StopListening()
        {
            // The event fires before the flag is set, so the loop may still run briefly after
            // subscribers are told.
            EventBroker.Fire(this, EventBrokerAction.ListeningStartedStopped, new EventBrokerArgs(false));
            CancelListening = true;
        }

        protected virtual void SendResponse(string responseMessageXml, SocketState socketState)
        {
            // The byte count is taken from the same UTF-8 encoding, so multibyte characters are
            // sent in full.
            var asyncResult = socketState.Socket.Client.BeginSend(
                Encoding.UTF8.GetBytes(responseMessageXml),
                0, Encoding.UTF8.GetByteCount(responseMessageXml), SocketFlags.None,
                new AsyncCallback(SendCallback), socketState
                );
        }

        protected void WriteMessageText(IPEndPoint fromEndPoint, IPEndPoint toEndPoint, SendMessageDirection messageDirection, DateTime messageDateTime, string message)
        {
            if (WriteMessage != null)
                WriteMessage(fromEndPoint, toEndPoint, messageDirection, messageDateTime, message);
        }

        private static ClientSocket GetClientSocket(Socket socket)
        {
            var clientSocket = new ClientSocket()
            {
                Client = socket
            };
            return clientSocket;
        }

        /// <summary>
        /// Each pass appends one chunk; SocketState carries the text gathered across passes.
        /// </summary>
        private void ReceiveCallback(IAsyncResult asyncResult)
        {
            // This method is called when a 'Begin' on the Client
            // (not the listener) Socket stream detects "some" data.
            // This method is called to process the data that arrives.

            // State is 'SockectState'
            var socketState = (SocketState)asyncResult.AsyncState;

            try
            {
                // If byteCount count is 0, the connection on the remote machine has been closed.

                var byteCount = socketState.Socket.Client.EndReceive(asyncResult);

                if (byteCount > 0)
                {
                    // To see this on Visual Studio Output Debug pane, 
                    // add reference: using System.Diagnostics 

                    Trace.WriteLine(String.Format("{0} {1} (ReceiveCallback byteCount: {2})",
                        Thread.CurrentThread.GetHashCode(),
                        Thread.CurrentThread.ThreadState,
                        byteCount));

                    // Only the first byteCount bytes are valid; the rest of the buffer may hold
                    // older data.
                    socketState.AppendText(socketState.Buffer, byteCount);

                    // get the expected size of the message if we haven't already.
                    if (socketState.ExpectedSize <= 0)
                    {
                        // Computed once from the first chunk; a result of zero or less makes the
                        // next chunk try again.
                        socketState.ExpectedSize = GetMessageSize(socketState.Text);
                    }

                    // check to see if we have a full message to process.
                    if (MessageIsComplete(socketState))
                    {
                        // The socket is not closed here whatever ProcessMessage returns; the
                        // message handler owns its lifetime.
                        var closeSocket = ProcessMessage(socketState.Text, socketState);
                    }
                    else
                    {
                        // get the remaining bytes.
                        var availableSize = socketState.ExpectedSize - socketState.TextByteCount;

                        // if the size is not yet known or the remainder is larger than our buffer, just set it to the size of our buffer.
                        if (availableSize <= 0 || availableSize > socketState.Buffer.Length)
                            availableSize = socketState.Buffer.Length;

                        // fill the buffer with the next packet.
                        socketState.Socket.Client.BeginReceive(socketState.Buffer, 0, availableSize, SocketFlags.None,
                            new AsyncCallback(ReceiveCallback), socketState);
                    }
                }
                else
                {
                    // Close the connection: byteCount == 0.
                    socketState.Socket.Client.Close();
                }

            }
            catch (SocketException ex)
            {
                Trace.WriteLine(String.Format("ReceiveCallback SocketException {0} {1}",
                    ex.ErrorCode, ex.Message));

                // Any socket error drops the connection and the partial message with it.
                socketState.Socket.Client.Close();
            }
        }

        /// <summary>
        /// Runs for each accept begun in StartListening, on a thread-pool thread.
        /// </summary>
        private void ReceiveMessage(IAsyncResult asyncResult)
        {
            // This method is called when a 'BeginAcceptTcpClient' on the SERVER (not the Client)
            // Stream detects data. At this point the client has connected and we don't need
            // the Listener anymore. We accept the connection and start listening again.

            // We expect that there is data waiting to be read.

            // State is 'Socket'.

            if (CancelListening)
                return;

            ClientSocket thisSocket;

            // AsyncState is the ServerSocket passed to BeginAcceptTcpClient; any other type is
            // ignored.
            if (asyncResult.AsyncState.GetType() == typeof(ClientSocket))
            {
                // Part of multipart message.
                thisSocket = (ClientSocket)asyncResult.AsyncState;
            }
            else if (asyncResult.AsyncState.GetType() == typeof(ServerSocket))
            {
                // First call.
                thisSocket = GetClientSocket(((ServerSocket)asyncResult.AsyncState).Server);
            }
            else
                return;

            ClientSocket clientSocket = null;

            try
            {
                // Create a new Socket object, all data to reply to this 
                // request will be sent to this new Socket.

                clientSocket = GetClientSocket(thisSocket.Client.EndAccept(asyncResult));

                Trace.WriteLine(String.Format("{0} {1} (ReceiveMessage RemoteEndPoint: {2})",
                    Thread.CurrentThread.GetHashCode(),
                    Thread.CurrentThread.ThreadState,
                    clientSocket.RemoteEndPoint));

                // Next, receive the data.
                SocketState socketState = new SocketState(clientSocket);

                var thisAsyncResult = clientSocket.Client.BeginReceive(
                    socketState.Buffer,
                    0,
                    socketState.Buffer.Length,
                    SocketFlags.None,
                    new AsyncCallback(ReceiveCallback),
                    socketState);

                // Most of the logic that may originally be in this area has been moved to the 
                // ProcessMessage() method, which is called from ReceiveCallback().

                // There will be another trip to ReceiveMessage() after the call to BeginReceive()
                // above - for the very next message.
            }
            catch (SocketException ex)
            {
                Trace.WriteLine(String.Format("ReceiveCallback SocketException {0} {1}",
                    ex.ErrorCode, ex.Message));

                if (clientSocket != null)
                    clientSocket.Close();
            }
            catch (IOException ex)
            {
                var message = String.Format("StartListening IOException [{0}]", ex.Message);
                logger.LogException(message, ex, LoggerLevel.Severe);
            }
        }

        /// <summary>
        /// After a response is sent, the same connection is read again so it can carry another
        /// message.
        /// </summary>
        private void SendCallback(IAsyncResult asyncResult)
        {
            // This method is called when a 'BeginSend' on the Client Socket completes.

            // State is 'SocketState'.
            var socketState = (SocketState)asyncResult.AsyncState;

            try
            {
                int byteCount = socketState.Socket.Client.EndSend(asyncResult);

                Trace.WriteLine(String.Format("{0} {1} (SendCallback byteCount: {2})",
                    Thread.CurrentThread.GetHashCode(),
                    Thread.CurrentThread.ThreadState,
                    byteCount));

                // Init for receiving responses, using the same socketState,

                var asyncReceiveResult = socketState.Socket.Client.BeginReceive(
                    socketState.Buffer,
                    0,
                    socketState.Buffer.Length,
                    SocketFlags.None,
                    new AsyncCallback(ReceiveCallback),
                    socketState);
            }
            catch (SocketException ex)
            {
                Trace.WriteLine(String.Format("ReceiveCallback SocketException {0} {1}",
                    ex.ErrorCode, ex.Message));

                socketState.Socket.Client.Close();
            }
            catch (IOException ex)
            {
                var message = String.Format("StartListening IOException [{0}]", ex.Message);
                logger.LogException(message, ex, LoggerLevel.Severe);
            }
        }
    }
}
