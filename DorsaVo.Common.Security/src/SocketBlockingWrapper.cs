namespace DorsaVo.Common.Security
{
    using System;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using DorsaVo.Common.Interface;

    /// <summary>
    /// A blocking TCP client for the legacy security server: each request is sent as text and the
    /// reply read back on the same connection.
    /// </summary>
    public class SocketBlockingWrapper : ISocketWrapper
    {
        /// <summary>
        /// The port of the legacy security server on this computer.
        /// </summary>
        public const int DefaultServerPort = 20202;

        /// <summary>
        /// Milliseconds a send or a read may take.
        /// </summary>
        public const int Timeout = 10000;

        private TcpClient client;

        public void Close()
        {
            this.Disconnect();
        }

        public void Disconnect()
        {
            if (this.client != null)
            {
                this.client.Close();
                this.client = null;
            }
        }

        public bool IsConnected()
        {
            return (this.client != null) && this.client.Connected;
        }

        /// <summary>
        /// Connects to the legacy security server on this computer.
        /// </summary>
        public bool TryToConnect(out string errorMessage)
        {
            return this.TryToConnect(System.Net.IPAddress.Loopback.ToString(), DefaultServerPort, out errorMessage);
        }

        public bool TryToConnect(string host, int port, out string errorMessage)
        {
            errorMessage = string.Empty;
            this.Disconnect();
            try
            {
                this.client = new TcpClient();
                this.client.SendTimeout = Timeout;
                this.client.ReceiveTimeout = Timeout;
                this.client.Connect(host, port);
                return true;
            }
            catch (SocketException exception)
            {
                errorMessage = exception.Message;
                this.Disconnect();
                return false;
            }
        }

        /// <summary>
        /// The reply is what the server sends until it stops sending or closes the connection.
        /// </summary>
        public bool TryToGetInformation(string request, out string response, out string errorMessage)
        {
            response = string.Empty;
            errorMessage = string.Empty;
            if (!this.IsConnected())
            {
                errorMessage = "Not connected to the server.";
                return false;
            }

            try
            {
                NetworkStream stream = this.client.GetStream();
                byte[] requestBytes = Encoding.ASCII.GetBytes(request ?? string.Empty);
                stream.Write(requestBytes, 0, requestBytes.Length);
                stream.Flush();

                var reply = new StringBuilder();
                var buffer = new byte[4096];
                do
                {
                    int byteCount = stream.Read(buffer, 0, buffer.Length);
                    if (byteCount <= 0)
                    {
                        break;
                    }

                    reply.Append(Encoding.ASCII.GetString(buffer, 0, byteCount));
                }
                while (stream.DataAvailable);

                response = reply.ToString();
                if (response.Length == 0)
                {
                    errorMessage = "The server sent no reply.";
                    return false;
                }

                return true;
            }
            catch (IOException exception)
            {
                errorMessage = exception.Message;
                return false;
            }
            catch (SocketException exception)
            {
                errorMessage = exception.Message;
                return false;
            }
        }
    }
}
