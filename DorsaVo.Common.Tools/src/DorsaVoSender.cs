using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Sends a text message over TCP to an end point and, when the message asks for an answer on
    /// the sender's socket, reads the response on the same connection. The derived class tells the
    /// size of a message and decides what a failure turns into.
    /// </summary>
    public abstract class DorsaVoSender : IDorsaVoSender
    {
        /// <summary>
        /// Two minutes, in milliseconds.
        /// </summary>
        public const int DefaultWaitTimeout = 2 * 60 * 1000;

        protected DorsaVoSender()
        {
            WaitTimeout = DefaultWaitTimeout;
            WriteMessage = null;
        }

        /// <summary>
        /// Count of messages sent through this sender.
        /// </summary>
        public int MessageCount { get; protected set; }

        /// <summary>
        /// Milliseconds a send or a read of the response may take.
        /// </summary>
        public int WaitTimeout { get; set; }

        /// <summary>
        /// Gets every message sent and every response received, when set.
        /// </summary>
        public WriteMessage WriteMessage { get; set; }

        /// <summary>
        /// The whole size of a message, in bytes, read from the start of its text; zero or less
        /// while it cannot be told. A response is complete once that many bytes have arrived, or
        /// when the other side closes the connection.
        /// </summary>
        protected abstract int GetMessageSize(string text);

        /// <summary>
        /// Gives the response text to return when the end point could not be reached.
        /// </summary>
        protected virtual void CouldNotConnectToIPEndPoint(out string responseText)
        {
            responseText = string.Empty;
        }

        protected virtual void HandleConnectSocketException(SocketException socketException)
        {
            EventBroker.LogException("Could not connect to the end point.", socketException, LoggerLevel.Error);
        }

        /// <summary>
        /// Called when a response was awaited but none came back.
        /// </summary>
        protected virtual void HandleEmptyResponse()
        {
        }

        /// <summary>
        /// Gives the response text to return when the send or the response took too long.
        /// </summary>
        protected virtual void HandleTimeout(out string responseText)
        {
            responseText = string.Empty;
        }

        protected virtual bool ValidateResponse(string responseMessageXml)
        {
            return true;
        }

        /// <summary>
        /// Only RespondOnSendersSocket waits for a response; for the other kinds the text is sent
        /// and the connection closed. False when the end point cannot be reached, on a timeout, when
        /// an awaited response is empty, or when the response is not valid.
        /// </summary>
        public bool SendRawText(string text, IPEndPoint sendTo, MustRespondType mustRespond, out string responseMessage)
        {
            responseMessage = string.Empty;
            IPEndPoint localEndPoint = null;
            if (sendTo == null)
            {
                CouldNotConnectToIPEndPoint(out responseMessage);
                return false;
            }

            using (var client = new ClientSocket())
            {
                try
                {
                    client.Connect(sendTo);
                }
                catch (SocketException socketException)
                {
                    HandleConnectSocketException(socketException);
                    CouldNotConnectToIPEndPoint(out responseMessage);
                    return false;
                }

                client.SendTimeout = WaitTimeout;
                client.ReceiveTimeout = WaitTimeout;
                localEndPoint = client.Client.LocalEndPoint as IPEndPoint;

                try
                {
                    NetworkStream stream = client.GetStream();
                    byte[] bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Flush();
                    MessageCount++;
                    WriteMessageText(localEndPoint, sendTo, SendMessageDirection.Request, text);

                    if (mustRespond != MustRespondType.RespondOnSendersSocket)
                    {
                        client.Close();
                        return true;
                    }

                    responseMessage = ReadResponse(stream);
                }
                catch (IOException exception)
                {
                    var socketException = exception.InnerException as SocketException;
                    if (socketException != null && socketException.SocketErrorCode == SocketError.TimedOut)
                    {
                        HandleTimeout(out responseMessage);
                        return false;
                    }

                    EventBroker.LogException(string.Format("The message to {0} could not be sent or answered.", sendTo), exception, LoggerLevel.Error);
                    CouldNotConnectToIPEndPoint(out responseMessage);
                    return false;
                }
                catch (SocketException socketException)
                {
                    HandleConnectSocketException(socketException);
                    CouldNotConnectToIPEndPoint(out responseMessage);
                    return false;
                }
            }

            if (string.IsNullOrEmpty(responseMessage))
            {
                HandleEmptyResponse();
                CouldNotConnectToIPEndPoint(out responseMessage);
                return false;
            }

            WriteMessageText(sendTo, localEndPoint, SendMessageDirection.Response, responseMessage);
            return ValidateResponse(responseMessage);
        }

        private string ReadResponse(NetworkStream stream)
        {
            var received = new MemoryStream();
            var buffer = new byte[64 * 1024];
            int expectedSize = -1;
            while (true)
            {
                int byteCount = stream.Read(buffer, 0, buffer.Length);
                if (byteCount <= 0)
                {
                    break;
                }

                received.Write(buffer, 0, byteCount);
                if (expectedSize <= 0)
                {
                    expectedSize = GetMessageSize(Encoding.UTF8.GetString(received.GetBuffer(), 0, (int)received.Length));
                }

                if (expectedSize > 0 && received.Length >= expectedSize)
                {
                    break;
                }
            }

            return Encoding.UTF8.GetString(received.GetBuffer(), 0, (int)received.Length);
        }

        private void WriteMessageText(IPEndPoint fromEndPoint, IPEndPoint toEndPoint, SendMessageDirection direction, string text)
        {
            if (WriteMessage != null)
            {
                WriteMessage(fromEndPoint, toEndPoint, direction, DateTime.Now, text);
            }
        }
    }
}
